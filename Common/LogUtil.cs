/*
 * Process-wide trace logging. The static LogLine and LogLineIf go through a singleton, created
 * lazily, that opens one timestamped log file per process and writes lines at or above a
 * configured level. The static constructor reads LANDAVAN_DEBUG, and when that is false no
 * instance is created and nothing is logged. ERROR messages also go to the Windows event log, and
 * SUPPORT messages are mailed to the configured admin through System.Web.Mail. Errors while
 * opening, writing or mailing are sent to the event log through WriteEvent instead of being
 * thrown.
 */
using System;
using System.Configuration;
using System.Configuration.Assemblies;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Trace = System.Diagnostics.Trace;

namespace Common
{
    public class LogUtil : IDisposable
    {
        static LogUtil m_instance = null;
        static object m_lock = new System.Object();

        int m_debugLevel;
        string m_admin;
        TextWriter m_writer = null;
        string m_emailSender = "support@mailhost.example";
        static bool logit = true;
        string SMTP_SERVER = "localhost";
        string DEFAULT_LOG_DIR = "c:\\LanvitraLogs";


        // declare and add public trtace levels here
        // information level informaiton necessary for debuggign
        public static readonly int INFORMATION = 1;
        public static readonly int WARNING = 2;
        public static readonly int PRODUCTION = 3;
        public static readonly int ERROR = 4;
        public static readonly int LOG = 5;
        public static readonly int SUPPORT = 6;

        static LogUtil()
        {
            try
            {
                // A missing key converts to false and turns logging off, while an unparseable
                // value throws and turns it on.
                logit = Convert.ToBoolean(ConfigurationSettings.AppSettings["LANDAVAN_DEBUG"]);
            }
            catch (Exception)
            {
                logit = true;
            }
        }

        //
        //  Singleton
        //
        private LogUtil()
        {
            if (logit)
            {
                AppSettingsReader r = new AppSettingsReader();

                try
                {
                    // A missing or non-integer InformationLevel falls back to INFORMATION (1),
                    // which lets every level through.
                    m_debugLevel = (int) r.GetValue("InformationLevel", typeof (int));
                }
                catch
                {
                    m_debugLevel = INFORMATION;
                }


                m_admin = ConfigurationSettings.AppSettings["SystemAdmin"];
                string logDir = ConfigurationSettings.AppSettings["LogDir"];

                //
                //  Set SMTP server name
                //
                string strSMTPServer = ConfigurationSettings.AppSettings["SMTPServer"];
                // SmtpMail.SmtpServer is static, so this setting applies to all System.Web.Mail
                // sending in the process.
                if (strSMTPServer == null)
                    System.Web.Mail.SmtpMail.SmtpServer = SMTP_SERVER;
                else
                    System.Web.Mail.SmtpMail.SmtpServer = strSMTPServer;

                //if there is no log dir
                if (logDir == null)
                    logDir = DEFAULT_LOG_DIR;
                //if the directory doesn't exist, create it
                if (!Directory.Exists(logDir))
                    Directory.CreateDirectory(logDir);

                // The name is the process name plus the current tick count, for example "Server"
                // followed by the ticks and ".log", so each start gets a new file.
                string logFilenName =
                    MyProcessName() + DateTime.Now.Ticks.ToString() + ".log";
                string logPath = logDir + "\\" + logFilenName;
                try
                {
                    // Synchronized serializes writes from concurrent threads, and FileShare.Read
                    // lets other processes read the log while it is open.
                    m_writer =
                        TextWriter.Synchronized(
                            new StreamWriter(new FileStream(logPath, FileMode.Create, FileAccess.Write, FileShare.Read)));

                    //grab some important information if anyone wants it
                    m_writer.WriteLine("*******************************************************************");
                    m_writer.WriteLine("*");
                    m_writer.WriteLine("*  Begin Trace for " + MyProcessName() + " PID " + MyProcessID() + " at " +
                                       DateTime.Now.ToString());
                    m_writer.WriteLine("*  Running in: " + Environment.CurrentDirectory);
                    m_writer.WriteLine("*");
                    Assembly a = Assembly.GetExecutingAssembly();
                    m_writer.WriteLine("*  The executing assembly is " + a.FullName + " in " + a.CodeBase +
                                       " loaded as " + a.Location);
                    a = Assembly.GetCallingAssembly();
                    if (null != a)
                        m_writer.WriteLine("*  The calling assembly is " + a.FullName + " in " + a.CodeBase +
                                           " loaded as " + a.Location);
                    a = Assembly.GetEntryAssembly();
                    if (null != a)
                        m_writer.WriteLine("*  The entry assembly is " + a.FullName + " in " + a.CodeBase +
                                           " loaded as " +
                                           a.Location);
                    m_writer.WriteLine("*");
                    m_writer.WriteLine("*******************************************************************");
                    m_writer.Flush();
                }
                catch (Exception e)
                {
                    // If opening the file failed, m_writer stays null, and each later WriteLine
                    // throws inside its try and is redirected here.
                    WriteEvent(e.Message);
                }
            }
        }

        public void Dispose()
        {
            if (m_writer != null)
            {
                try
                {
                    m_writer.Close();
                    m_writer = null;
                }
                catch (Exception e)
                {
                    WriteEvent(e.Message);
                }
            }
        }

        // thread-safe singleton instance grabber
        private static LogUtil GetInstance()
        {
            // The lock makes sure the log file is opened only once, even when threads log at the
            // same moment.
            lock (m_lock)
            {
                if (m_instance == null)
                    m_instance = new LogUtil();
            }
            return m_instance;
        }


        private static string MyProcessName()
        {
            string strName = "FC";

            try
            {
                strName = Process.GetCurrentProcess().ProcessName;
            }
            catch
            {
                // Used when the process name cannot be read; otherwise the real name replaces the
                // initial value.
                strName = "FCS";
            }

            return strName;
        }

        private long MyProcessID()
        {
            long lPid = 0L;

            try
            {
                lPid = Process.GetCurrentProcess().Id;
            }
            catch
            {
            }

            return lPid;
        }

        //
        //  private write that sets lines to null
        //
        private void WriteLine(string msg_, int level_)
        {
            // Example: with a threshold of PRODUCTION (3), WARNING (2) is skipped and ERROR (4) is
            // written.
            if (level_ >= this.m_debugLevel)
            {
                try
                {
                    // The thread's hash code identifies the thread in each line.
                    m_writer.WriteLine(
                        DateTime.Now + " Thread " + Thread.CurrentThread.GetHashCode() + " Trace at " + level_ + ": " +
                        msg_);

                    //original behavior was to send everything out as we get it
                    m_writer.Flush();
                }
                catch (Exception e)
                {
                    WriteEvent(e.Message);
                }
            }

            //right now the way to see a report of errors is figure out whats broke by
            //looking at the event log.
            if (level_ == ERROR)
                WriteEvent(msg_);
            if (level_ == SUPPORT)
            {
                try
                {
                    System.Web.Mail.SmtpMail.Send(m_emailSender, m_admin,
                                                  "Customer support issue", msg_);
                }
                catch (Exception e)
                {
                    WriteEvent(e.Message);
                }
            }
        }

        public static void LogLine(string msg_, int level_)
        {
            // logit is checked first, so when logging is disabled the instance and its log file
            // are never created.
            if (logit)
                GetInstance().WriteLine(msg_, level_);
        }

        public static void LogLineIf(bool flag_, string msg_, int level_)
        {
            if (flag_)
                LogLine(msg_, level_);
        }

        //shortcut to write to the event log
        public static void WriteEvent(string msg_)
        {
            try
            {
                // Entries are written as errors under MisConstants.EVENT_LOG_SOURCE. Any exception
                // is swallowed, because the other catch blocks call this as their last resort.
                EventLog.WriteEntry(MisConstants.EVENT_LOG_SOURCE, msg_, EventLogEntryType.Error);
            }
            catch
            {
            }
        }
    }
}
