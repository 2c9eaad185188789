/*
 * Holds the fixed text labels that name each kind of customer email: no or low postage, password
 * reminders and resets, funding, registration results and email address changes.
 */
namespace Common
{
    public class CustomerEmailLabels
    {
        /// <summary>
        /// These are static readonly rather than const, so callers read the value at run time
        /// instead of having it built into their own compiled code.
        /// </summary>
        public static readonly string NO_FUND_LEFT_LABEL = "NO POSTAGE";
        public static readonly string FUND_BELOW_THRESHOUD_LABEL = "LOW POSTAGE";
        public static readonly string REMIND_PASSWORD_LABEL = "PWD REMINDER";
        public static readonly string ADD_FUND_LABEL = "ADD FUND";
        public static readonly string REGISTRATION_LABEL = "REG CONFIRM";
        public static readonly string PREREG_REGISTRATION_LABEL = "PREREG REG CONFIRM";
        public static readonly string RESET_PASSWORD_LABEL = "RESET PWD";
        public static readonly string RECHARGE_LABEL = "RECHARGE";
        public static readonly string REGISTRATION_EXISTING_CUSTOMER_LABEL = "REG EXISTING";
        public static readonly string EMAIL_UPDATE_NEW_ADDRESS_LABEL = "EMAIL UPDATE NEW ADDRESS";
        public static readonly string EMAIL_UPDATE_OLD_ADDRESS_LABEL = "EMAIL UPDATE OLD ADDRESS";
        //Self Registration
        public static readonly string REGISTRATION_ONLINE_FAIL = "REG ONLINE FAIL";
        public static readonly string REGISTRATION_ONLINE_SUCCESS = "REG ONLINE SUCCESS";
    }
}
