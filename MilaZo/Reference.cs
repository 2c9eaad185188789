/*
 * Declares the XML-serializable types carried by SOAP messages in the sender namespace: status
 * enums for issuer requests and downloads, a client-change code, a list of error codes and a
 * request subtype. XmlSerializer writes each enum by member name. Renaming a member therefore
 * changes what goes on the wire, while reordering members only shifts their underlying integers.
 */
namespace MilaZo {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sender.example/webservices/")]
    public enum IssuerRequestStatus {
        
        /// <summary>
        /// As the first member this is value 0. An unset IssuerRequestStatus field therefore reads
        /// as a general error, not as success.
        /// </summary>
        GENERAL_ERROR,
        
        SUCCESS,
        
        PASSWORD_NOT_MATCH,
        
        USER_ACCOUNT_LOCKED,
        
        EMAIL_NOT_FOUND,
        
        ISSUER_NOT_FOUND,
        
        MORE_THAN_ALLOWED_ISSUERS_REGISTERED,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sender.example/webservices/")]
    public enum DownloadStatus {
        
        /// <summary>
        /// INVALID is value 0, so it is the default for any unassigned DownloadStatus.
        /// </summary>
        INVALID,
        
        INCOMPLETE,
        
        COMPLETED,
        
        CANCELLED,
        
        DROPPED,
        
        STOPPED,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sender.example/webservices/")]
    public enum ChangeClientCode {
        
        NOTHING,
        
        POPUP,
        
        MENU_URL,
        
        /// <summary>
        /// The explicit 3 equals what implicit numbering already gives (NOTHING 0, POPUP 1,
        /// MENU_URL 2). It keeps this value fixed even if the members before it change.
        /// </summary>
        MENU_TEXT=3,
    }
    
    /// <summary>
    /// Adds no members of its own; it carries everything from CollectDownloadRequest under its own
    /// XML type name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sender.example/webservices/")]
    public class CachedCollectDownloadRequest : CollectDownloadRequest {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sender.example/webservices/")]
    public enum ErrorCodes {
        
        /// <summary>
        /// NO_ERROR is value 0, so a default ErrorCodes value means no error.
        /// </summary>
        NO_ERROR,
        
        INVALID_CUSTOMER_STATUS,
        
        NOT_REGISTERED,
        
        NOT_ENOUGH_FUND,
        
        CUSTOMER_SUSPENDED,
        
        CUSTOMER_DELETED,
        
        PRE_REGISTERED,
        
        INVALID_RECEIVER_STATUS,
        
        RECEIVER_NOT_REGISTERED,
        
        RECEIVER_NOT_ENOUGH_FUND,
        
        RECEIVER_SUSPENDED,
        
        RECEIVER_DELETED,
        
        RECEIVER_PRE_REGISTERED,
        
        INVALID_ORGANIZATION_STATUS,
        
        ORGANIZATION_SUSPENDED,
        
        ORGANIZATION_DELETED,
        
        ORGANIZATION_NO_PLAN,
        
        RECEIVER_PAYS_REQUIRED_FOR_SEND_LIMITED,
        
        RECEIVER_SENDER_MUST_BE_SAME_ORGANIZATION_FOR_SEND_LIMITED,
        
        RECEIVER_CANNOT_BE_SEND_LIMITED,
        
        FT_READY,
        
        FT_NOTFOUND,
        
        FT_CANCELED,
        
        FT_EXPIRED,
        
        FT_MAXED,
        
        FT_INVALIDPWD,
        
        FT_PWLOCKED,
        
        FT_FILEERROR,
        
        FT_FCTOOBUSY,
        
        FT_FILELOCKED,
        
        FT_FILEMISSING,
        
        CS_ISSUER_DORM,
        
        CACHE_DISK_FULL,
        
        CACHE_ISSUER_LIMIT,
    }
}
