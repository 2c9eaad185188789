/*
 * Declares a SOAP client for a remote download service, built on SoapHttpClientProtocol, along
 * with the XML-serialized types it sends and receives. Each remote operation has a blocking method
 * and a Begin/End pair. All of them pack their arguments into an object array for Invoke or
 * BeginInvoke, then cast slots of the returned array back to typed values. FileHeader and
 * BlockHeader each carry a BririRoIdentity, which is the only argument of ReceiveBlock,
 * CompeteDownload, StopDownload, CancelDownload and the retry overload of ReceiveFileHeader, so an
 * identity returned by one call can be handed to the next. The client keeps no state beyond the
 * inherited Url and connection settings.
 */
namespace DownloadPage {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    

    /// <summary>
    /// DebuggerStepThrough makes the debugger skip these methods when stepping. The binding's
    /// namespace is the one the request and response elements below are declared in.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AdvancedTSoap", Namespace="http://tempuri.org/")]
    public class AdvancedT : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public AdvancedT() {
            // Default endpoint only. Callers can assign Url before any call, because each Invoke
            // reads the current value when it builds its request.
            this.Url = "http://localhost/FC/D/AdvancedT.asmx";
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReceiveFileHeader", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FileHeader ReceiveFileHeader(string bririroParam_, long startBlockNumber_, string password_, bool infoOnly_, ReceiverSignature signature_) {
            // Slots must follow the parameter list, because the framework pairs array entries with
            // parameters by position. results[0] then holds the deserialized return value.
            object[] results = this.Invoke("ReceiveFileHeader", new object[] {
                        bririroParam_,
                        startBlockNumber_,
                        password_,
                        infoOnly_,
                        signature_});
            return ((FileHeader)(results[0]));
        }
        
        /// <summary>
        /// Returns at once. The IAsyncResult given to the callback must be passed to
        /// EndReceiveFileHeader, which yields the FileHeader or rethrows any failure of the call.
        /// </summary>
        public System.IAsyncResult BeginReceiveFileHeader(string bririroParam_, long startBlockNumber_, string password_, bool infoOnly_, ReceiverSignature signature_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReceiveFileHeader", new object[] {
                        bririroParam_,
                        startBlockNumber_,
                        password_,
                        infoOnly_,
                        signature_}, callback, asyncState);
        }
        
        public FileHeader EndReceiveFileHeader(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FileHeader)(results[0]));
        }
        
        /// <summary>
        /// Shares its C# name with the overload above, so WebMethod gives it the separate message
        /// name ReceiveFileHeader1, which the Invoke below must repeat. On the wire it uses the
        /// ReceiveFileHeaderRetry element and action.
        /// </summary>
        [System.Web.Services.WebMethodAttribute(MessageName="ReceiveFileHeader1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReceiveFileHeaderRetry", RequestElementName="ReceiveFileHeaderRetry", RequestNamespace="http://tempuri.org/", ResponseElementName="ReceiveFileHeaderRetryResponse", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReceiveFileHeaderRetryResult")]
        public FileHeader ReceiveFileHeader(ref BririRoIdentity bririRoID_) {
            // Because the parameter is ref, the response carries an updated identity. results[0]
            // is the return value and results[1] is the new BririRoIdentity, which overwrites the
            // caller's variable.
            object[] results = this.Invoke("ReceiveFileHeader1", new object[] {
                        bririRoID_});
            bririRoID_ = ((BririRoIdentity)(results[1]));
            return ((FileHeader)(results[0]));
        }
        
        /// <summary>
        /// The async form takes the identity by value. The updated identity comes back only through
        /// the out parameter of EndReceiveFileHeader1.
        /// </summary>
        public System.IAsyncResult BeginReceiveFileHeader1(BririRoIdentity bririRoID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReceiveFileHeader1", new object[] {
                        bririRoID_}, callback, asyncState);
        }
        
        public FileHeader EndReceiveFileHeader1(System.IAsyncResult asyncResult, out BririRoIdentity bririRoID_) {
            object[] results = this.EndInvoke(asyncResult);
            // Same slot layout as the blocking form: the identity is in slot 1 and the header is
            // in slot 0.
            bririRoID_ = ((BririRoIdentity)(results[1]));
            return ((FileHeader)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReceiveBlock", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BlockHeader ReceiveBlock(BririRoIdentity bririRoID_) {
            // The identity passed in is not written back here. The returned BlockHeader has its
            // own BririRoID field for that.
            object[] results = this.Invoke("ReceiveBlock", new object[] {
                        bririRoID_});
            return ((BlockHeader)(results[0]));
        }
        
        public System.IAsyncResult BeginReceiveBlock(BririRoIdentity bririRoID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReceiveBlock", new object[] {
                        bririRoID_}, callback, asyncState);
        }
        
        public BlockHeader EndReceiveBlock(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((BlockHeader)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CompeteDownload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CompeteDownload(BririRoIdentity bririRoID_) {
            // Nothing comes back to read, but Invoke still throws a SoapException if the service
            // answers with a fault.
            this.Invoke("CompeteDownload", new object[] {
                        bririRoID_});
        }
        
        public System.IAsyncResult BeginCompeteDownload(BririRoIdentity bririRoID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CompeteDownload", new object[] {
                        bririRoID_}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and surfaces any exception raised while it ran. There is no return
        /// value.
        /// </summary>
        public void EndCompeteDownload(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/StopDownload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StopDownload(BririRoIdentity bririRoID_) {
            // Same shape as CompeteDownload: one identity argument and no result.
            this.Invoke("StopDownload", new object[] {
                        bririRoID_});
        }
        
        public System.IAsyncResult BeginStopDownload(BririRoIdentity bririRoID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StopDownload", new object[] {
                        bririRoID_}, callback, asyncState);
        }
        
        public void EndStopDownload(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CancelDownload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelDownload(BririRoIdentity bririRoID_) {
            // Same shape as the other void operations. Only the action and element names differ.
            this.Invoke("CancelDownload", new object[] {
                        bririRoID_});
        }
        
        public System.IAsyncResult BeginCancelDownload(BririRoIdentity bririRoID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelDownload", new object[] {
                        bririRoID_}, callback, asyncState);
        }
        
        public void EndCancelDownload(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }

    /// <summary>
    /// Sent only by the first ReceiveFileHeader overload. Each public field becomes a child element
    /// of the same name in the service's namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ReceiverSignature {

        public string ReceiverEmailAddress;

        public long ReceiverCustomerID;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class BlockHeader {

        public long BlockNumber;

        public bool IsFileEnd;

        /// <summary>
        /// Serialized as base64 text, so the payload grows by a third on the wire. For example,
        /// 3000 bytes become 4000 characters.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DataSent;

        public long Size;

        public BririRoIdentity BririRoID;
    }

    /// <summary>
    /// Every public field is serialized, so the whole record goes out with each call that takes it,
    /// password strings and attempt counter included. It also comes back inside the returned
    /// headers.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class BririRoIdentity {

        public string BririRoPassword;

        public int PasswordAttemptCount;

        /// <summary>
        /// DateTime and the Guid fields below are value types, so XmlSerializer always writes them,
        /// using their default values when they are unset.
        /// </summary>
        public System.DateTime LastPasswordAttempt;

        public long ReceiverCustomerID;

        public string ReceiverEmailAddress;

        public long IssuerID;

        public long FileID;

        public bool IsInfoOnly;

        public System.Guid UniqueID;

        public System.Guid PreviousUniqueID;

        public string TicketPassword;

        public string ReceiverIPAddress;

        public string ReceiverID;

        public string ReceiverCookie;

        public bool IsAdvancedControl;

        /// <summary>
        /// Declared int here, while the first ReceiveFileHeader overload takes its start block
        /// number as long.
        /// </summary>
        public int StartBlockNumber;

        public bool IsDormantIssuer;
    }

    /// <summary>
    /// Lets the service report a problem through ErrorCode and ErrorMessage in an ordinary
    /// response, alongside Size, Name and NumberOfBlocks, instead of through a SOAP fault.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class FileHeader {

        public long Size;

        public string Name;

        public int ErrorCode;

        public string ErrorMessage;

        public System.DateTime ExpirationDate;

        public bool IsPasswordProtected;

        public long NumberOfBlocks;

        public string Signature;

        public string Description;

        /// <summary>
        /// Has the same type that ReceiveBlock and the download-control calls take, so it can be
        /// passed straight to them.
        /// </summary>
        public BririRoIdentity BririRoID;

        public int FileHeaderVersion;

        /// <summary>
        /// MaxDownloadCount and DownloadCount are plain ints. Nothing in this client compares them.
        /// </summary>
        public int MaxDownloadCount;

        public int DownloadCount;
    }
}
