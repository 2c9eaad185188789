namespace Common
{
    //
    // Please do not change error code definition. There are information
    // stored in database.
    //
    public enum ErrorCodes
    {
        NO_ERROR = 0, // No error
        INVALID_CUSTOMER_STATUS = 1, // Invalid sender customer status.
        NOT_REGISTERED = 2, // Sender customer is not registered.
        NOT_ENOUGH_FUND = 3, // Sender customer does not have enough fund.
        CUSTOMER_SUSPENDED = 4, // Sender customer has been suspended.
        CUSTOMER_DELETED = 5, // Sender customer has been deleted.
        PRE_REGISTERED = 6, // Sender customer has been pre-registered

        INVALID_RECEIVER_STATUS = 21, // Invalid receiver customer status.
        RECEIVER_NOT_REGISTERED = 22, // Receiver customer is not registered.
        RECEIVER_NOT_ENOUGH_FUND = 23, // Receiver customer does not have enough fund.
        RECEIVER_SUSPENDED = 24, // Receiver has been suspended.
        RECEIVER_DELETED = 25, // Receiver has been deleted.
        RECEIVER_PRE_REGISTERED = 26, // Receiver customer has been pre-registered

        INVALID_ORGANIZATION_STATUS = 31, // Invalid organization status.
        ORGANIZATION_SUSPENDED = 34, // Organization has been suspended.
        ORGANIZATION_DELETED = 35, // Organization has been deleted.
        ORGANIZATION_NO_PLAN = 36, // Organization has no plan.

        RECEIVER_PAYS_REQUIRED_FOR_SEND_LIMITED = 90, // Receiver is not set to pay when sending to a send limited customer.
        RECEIVER_SENDER_MUST_BE_SAME_ORGANIZATION_FOR_SEND_LIMITED = 91,
            // When sending to a send limited customer, the sender and receiver must be from the same organization.
        RECEIVER_CANNOT_BE_SEND_LIMITED = 92,
            // When receiver is not setup to pay, it cannot be a send limited customer.

        FT_READY = 100, // Server is ready to process the file.
        FT_NOTFOUND = 101, // Cannot locate file on the server.
        FT_CANCELED = 102, // File is canceled.
        FT_EXPIRED = 103, // File is expired.
        FT_MAXED = 104, // File has reached the maximum download attempt.
        FT_INVALIDPWD = 105, // Invalid password.
        FT_PWLOCKED = 106, // Locked file.
        FT_FILEERROR = 107, // Fatal file server error.
        FT_FCTOOBUSY = 108, // Landavan server is too busy.
        FT_FILELOCKED = 109, // File is locked.
        FT_FILEMISSING = 110, // File is missing.

        CS_ISSUER_DORM = 200, // Issuer is dorm
        CACHE_DISK_FULL = 210, // Cache disk is full.
        CACHE_ISSUER_LIMIT = 211, // The file receiver attempted to download more files than allowed from a single issuer.

        // Names read by the download clients (AutoTransfer, StartAutoTransfer). A name whose
        // meaning a code above already has takes that code's value.
        SUCCESS = FT_READY, // The request succeeded.
        RESERVED = FT_CANCELED, // Reserved; an expired or cancelled ticket comes back as this.
        NotExist = FT_NOTFOUND, // The ticket is removed.
        Expired = FT_EXPIRED, // The ticket has expired.
        AccessLimit = FT_MAXED, // The ticket's download count is exceeded.
        NeedsPassword = FT_PWLOCKED, // The ticket is password locked.
        MISSING_BRIRIRO = FT_NOTFOUND, // The ticket is not found for download.
        CANCELED_BRIRIRO = FT_CANCELED, // The ticket is cancelled.
        EXPIRED_BRIRIRO = FT_EXPIRED, // The ticket has expired.
        TICKET_IS_EXPIRED = FT_EXPIRED, // The ticket has expired.
        LIMIT_BRIRIRO = FT_MAXED, // The ticket has reached its download limit.
        EXCEED_MAX_AC_PER_FILE = FT_MAXED, // The file has reached its maximum access count.
        WRONGPW_BRIRIRO = FT_INVALIDPWD, // Wrong password.
        INVALID_PASSWORD = FT_INVALIDPWD, // Wrong password.
        PW_LOCKED_BRIRIRO = FT_PWLOCKED, // The ticket's password is locked.
        ISSUER_BUSY = FT_FCTOOBUSY, // The issuer is too busy.
        ABORT_DOWNLOAD = FT_CANCELED, // The download is aborted.
        QUOTA_LIMIT = NOT_ENOUGH_FUND, // The issuer has no quota left.
        INSUFFICIENT_FUNDS = RECEIVER_NOT_ENOUGH_FUND, // The paying receiver has not enough fund.
        DOWNLOAD_LIMIT_EXCEEDED = CACHE_ISSUER_LIMIT, // The receiver downloaded more than allowed.

        BlackListFT = 300, // The ticket is black listed.
        NETWORK_EXCEPTION = 301, // Unable to connect to the issuer.
        SYSTEM_DISABLED = 302, // The system is disabled by the issuer.
        IO_EXCEPTION = 303, // Error reading the issuer's meta information.
        AT_VERSION_OLD = 304, // This client version is disabled.
        RSA = 305, // The issuer only accepts receiver-pays or receiver-signs tickets.
        BRIRIRO_DISABLED = 306, // The ticket has not been activated.
        ALLOW_WEBCLIENT_DISABLED = 307, // The issuer does not allow the web client.
        ANONYMOUS = 308, // The issuer does not allow anonymous transfers.
        TIMEOUT = 309, // Timeout when communicating with the issuer.
        BAD_DATE_FORMAT = 310, // Bad date format from the issuer.
        NON_EXISTENT_EMAIL_ADDRESS = 311, // No such email address for a receiver-pays ticket.
        INACTIVE_ACCOUNT = 312, // The receiver's account is inactive.
        IP_ADDRESS_NOT_ALLOWED = 313, // The issuer does not accept transfers from this address.
        RECEIVER_ID_INVALID = 314, // The receiver ID is invalid.
        INVALID_ACCOUNT = 315, // Invalid account.
        ACCOUNT_DISABLED = 316, // The account is disabled.
        INVALID_BLOCK_NUMBER = 317, // The block number is out of range.
        EXPIRED_ARCHIVED_FILE = 318, // The archived file has expired.

        INVALID_USER_NAME = 400, // Invalid user name.
        INVALID_PRODUCT_KEY = 401, // Invalid product key.
        EXPIRED_KEY = 402, // The product key has expired.
        EXCEED_MAX_CHANNEL = 403, // Too many channels.
        NOT_A_REGISTERED_PC = 404, // This computer is not registered.
        NEED_NOT_A_EX_PLUS = 405, // The edition does not allow this.
        REQ_CLIENT_LATEST_VERSION = 406, // The latest client version is required.
        EXCEED_MAX_AC_PER_ADS = 407, // Too many accesses for this advertisement.
        INSTALLED_PC_FORCED_OFF = 408, // The installed computer was forced off.
        NON_ACTIVATED_USER = 409, // The user is not activated.
        EXCEED_MAX_FILE_EX_PLUS = 410, // Too many files for the edition.
    }
}
