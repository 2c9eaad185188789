/*
 * Turns two 64-bit values into a compact text key and back again. The numeric constructor
 * interleaves their bytes, compresses them with Compress.PackData and hex-encodes the result with
 * Compress.ByteToString. The string constructor runs the reverse path through
 * Compress.StringToByte and Compress.UnPackData. Any exception on either path is caught and leaves
 * valid false. The ids and the key can only be read after construction, because every setter
 * throws.
 */
using System;

namespace Common
{
    public class BririRoKey
    {
        private ulong m_fcid;
        private ulong m_ftid;
        private string m_strftkey;
        /// <summary>
        /// Set by whichever constructor path ran; false means packing or unpacking threw, so check
        /// it before using KeyString, fcid or ftid.
        /// </summary>
        public bool valid;

        public BririRoKey(ulong fcid_, ulong ftid_)
        {
            m_fcid = fcid_;
            m_ftid = ftid_;

            packft();
        }

        public BririRoKey(string strdata_) //assuming string coming in is a valid ftkey string
        {
            // m_fcid and m_ftid start at zero here and are filled in by unpackft.
            m_strftkey = strdata_; //process will convert to ftid and fcid

            unpackft();
        }

        private void packft()
        {
            try
            {
                int x = 0;
                ulong tmpfcid = m_fcid;
                ulong tmpftid = m_ftid;
                byte[] bytft = new byte[16]; //8 for fcid 8 for ftid

                // Bytes alternate with the low byte first: fcid 0x0102 and ftid 0x0A0B give
                // {02,0B,01,0A,00,...}.
                for (x = 0; x < 16; x += 2)
                {
                    // The mask keeps the value within 0..255, so Convert.ToByte cannot overflow.
                    bytft[x] = System.Convert.ToByte(tmpfcid & 0x00000000000000FF);
                    bytft[x + 1] = System.Convert.ToByte(tmpftid & 0x00000000000000FF);
                    tmpfcid = (tmpfcid >> 8);
                    tmpftid = (tmpftid >> 8);
                }

                // PackData returns null on a compression error; ByteToString then throws, and the
                // catch below sets valid false.
                byte[] bytftcompressed = Compress.PackData(bytft);

                m_strftkey = Compress.ByteToString(bytftcompressed);
                valid = true;
            }
            catch
            {
                valid = false;
            }
        }

        private void unpackft()
        {
            int x = 0;
            ulong lfcid, lftid;
            lfcid = 0;
            lftid = 0;

            try
            {
                byte[] tmp_bytftkey = Compress.StringToByte(m_strftkey);
                byte[] bytftkey = Compress.UnPackData(tmp_bytftkey);

                for (x = 0; x < 16; x += 2)
                {
                    lfcid = bytftkey[x];
                    lftid = bytftkey[x + 1];

                    // x/2 is the byte position 0..7, and each byte lands on its own bits, so
                    // adding works the same as OR.
                    m_fcid += (lfcid << 8*(x/2));
                    m_ftid += (lftid << 8*(x/2));
                }

                valid = true;
            }
            catch
            {
                valid = false;
            }
        }

        private static ushort checksum(ushort[] buffer, int size)
        {
            int cksum = 0;

            for (int i = 0; size > 0; size--)
            {
                cksum += Convert.ToInt32(buffer[i++]);
            }

            cksum = (cksum >> 16) + (cksum & 0xffff);
            cksum += (cksum >> 16);

            return (ushort) ~cksum;
        }

        public UInt64 fcid // the Issue ID or fcid
        {
            get { return m_fcid; }

            set { throw new ArgumentException("Can only set the LandaVan ID via the object constructor"); }
        }

        public UInt64 ftid // the bririro ID
        {
            get { return m_ftid; }

            set { throw new ArgumentException("Can only set the bririro ID via the object constructor."); }
        }

        public string KeyString
        {
            get { return m_strftkey; }

            set
            {
                throw new ArgumentException(
                    "Can only set the Key String via the object constructor with a valid fcid and ftid.");
            }
        }
    }
}
