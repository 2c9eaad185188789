/*
 * Shared read-only constants: the event log source that LogUtil.WriteEvent writes under, and size
 * and transfer values; ONE_MEG is 1,048,576 and HALF_MEG is 524,288.
 */
using System;

namespace Common
{
    public class MisConstants
    {
        public static readonly String EVENT_LOG_SOURCE = "LanviTra Networks LandaVan";
        public static readonly int ISSUER_SIZE_IN_BYTES = 8;
        public static readonly long ONE_MEG = 1024 * 1024;
        public static readonly long HALF_MEG = ONE_MEG/2;
        public static readonly long CLIENT_STOP_TRANSFER = -(2000);
    }
}
