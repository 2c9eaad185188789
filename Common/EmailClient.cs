/*
 * Queues email requests instead of sending them. SendMail checks its arguments, packs them into an
 * EmailSubstance and posts it to the MSMQ queue whose path comes from LanvitraUtil.QueuePath.
 * GetInstance creates one shared EmailClient lazily under a lock, and the queue is opened once in
 * its constructor. Queue errors during construction or sending are written to the event log
 * through LogUtil.WriteEvent and not thrown.
 */
using System;
using System.Messaging;

namespace Common
{
    /// <summary>
    /// The message body put on the queue; MessageQueue's default XML formatter writes out its
    /// public read/write properties.
    /// </summary>
    public class EmailSubstance
    {
        long m_customerID = 0L;
        string m_emailAddress = null;
        string m_label = null;
        object m_parameter;

        public long CustomerID
        {
            get { return m_customerID; }
            set { m_customerID = value; }
        }

        public string EmailAddress
        {
            get { return m_emailAddress; }
            set { m_emailAddress = value; }
        }

        public string Label
        {
            get { return m_label; }
            set { m_label = value; }
        }

        public Object EmailParameter
        {
            get { return m_parameter; }
            set { m_parameter = value; }
        }
    }

    public class EmailClient : IDisposable
    {
        static EmailClient m_instance = null;
        static object m_lock = new System.Object();

        MessageQueue m_messageQueue = null;

        //
        //  Singleton
        //
        EmailClient()
        {
            try
            {
                // If this throws, m_messageQueue stays null, and each later Send fails inside
                // SendMail's try and is only logged.
                m_messageQueue = new MessageQueue(LanvitraUtil.QueuePath());
            }
            catch (Exception e)
            {
                LogUtil.WriteEvent(e.ToString());
            }
        }

        public static EmailClient GetInstance()
        {
            // The lock makes sure that threads racing on first use still create a single instance.
            lock (m_lock)
            {
                if (m_instance == null)
                    m_instance = new EmailClient();
            }
            return m_instance;
        }

        public void SendMail(long customerID_, String emailAddress_, String subject_)
        {
            // The third argument is passed on as the label, and the parameter becomes a boxed
            // integer zero, not null.
            SendMail(customerID_, emailAddress_, subject_, 0);
        }

        public void SendMail(long customerID_, String emailAddress_, String label_,
                             object parameter_)
        {
            EmailSubstance substance = new EmailSubstance();
            // The checks run before anything is queued, so bad input throws to the caller instead
            // of being logged.
            if (customerID_ == 0)
                throw new ArgumentException("Customer id is not set for email.");
            if (emailAddress_ == null)
                throw new ArgumentNullException("Email address cannot be null.");
            if (label_ == null)
                throw new ArgumentNullException("Email label cannot be null.");
            substance.CustomerID = customerID_;
            substance.EmailAddress = emailAddress_;
            substance.Label = label_;
            substance.EmailParameter = parameter_;

            try
            {
                m_messageQueue.Send(substance);
            }
            catch (Exception e)
            {
                LogUtil.WriteEvent(e.ToString());
            }
        }

        public void Dispose()
        {
            if (m_messageQueue != null)
            {
                // After this, GetInstance still returns this instance, and its sends hit the null
                // queue and are logged.
                m_messageQueue.Close();
                this.m_messageQueue = null;
            }
        }
    }
}
