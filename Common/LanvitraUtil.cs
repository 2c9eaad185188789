/*
 * Helpers for shared settings and formatting. QueuePath builds the private MSMQ queue path that
 * EmailClient opens, reading AppSettings with fallbacks. ToCurrency formats amounts as currency
 * for the current culture.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Net;

namespace Common
{
    public class LanvitraUtil
    {
        /// <summary>
        /// Builds a queue name.
        ///
        /// Try to get the machine name from the AppSettings section of the Web.Config
        /// If this isn't there, it uses the local host name.
        ///
        /// Try to get a label from the AppSettings section of the Web.Config. We read "QueueLabel" key
        /// If this isn't there, it uses defaultQueueName_ as the queue name.
        /// Tries to keep a prefix on all LanviTra queues.  Builds backendMachine\private$\lanvitraLabel
        /// If the defautlqueueName is something other than LanvitraMail, it is highly advised
        /// that you change QueueLabel to be the name of your queue
        /// </summary>
        /// <returns></returns>
        public static String QueuePath()
        {
            // With no settings on a host named web01 this gives "web01\private$\LanvitraMail";
            // with QueueMachine "backend" and QueueLabel "Orders" it gives
            // "backend\private$\Orders".
            return BuildQueue("QueueLabel", "LanvitraMail");
        }

        private static String BuildQueue(String label_, String defaultQueueName_)
        {
            //try to get the machine name from the AppSettings section of the Web.Config
            //if this isn't there, it uses the local host name
            string machine = ConfigurationSettings.AppSettings["QueueMachine"];
            // Only a missing key falls back to the local host name.
            if (machine == null)
                machine = Dns.GetHostName();

            //now see if we have a queue label, if not, use a default
            string queueName = ConfigurationSettings.AppSettings[label_];
            if (queueName == null)
                queueName = defaultQueueName_;

            //tries to keep a prefix on all LanviTra queues. Builds backendMachine\private$\lanvitraLabel
            //If the defautlqueueName is something other than LanvitraMail, it is highly advised
            //that you change QueueLabel to be the name of your queue
            return machine + "\\private$\\" + queueName;
        }

        public static String ToCurrency(decimal amount_)
        {
            // The decimal is converted to double first, so amounts with more digits than a double
            // holds can lose precision before formatting.
            return ToCurrency((double) amount_);
        }

        public static String ToCurrency(double amount_)
        {
            // "C" uses the current culture's symbol and currency decimals; under en-US, 12.5
            // becomes "$12.50".
            return amount_.ToString("C", NumberFormatInfo.CurrentInfo);
        }
    }
}
