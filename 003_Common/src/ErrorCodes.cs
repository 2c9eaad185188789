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
    }
}
