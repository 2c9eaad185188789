/*
 * A SOAP client for a licensing web service. LicenseWebService turns each call into a
 * document/literal message through the SoapHttpClientProtocol base, and the plain data classes
 * below are what XmlSerializer writes into and reads out of those messages. Every operation has a
 * blocking form plus a Begin/End pair, and an End call must receive the IAsyncResult returned by
 * its own Begin. Request classes form two inheritance trees rooted at the abstract ReceiverRequest
 * and IssuerRequest, whose XmlInclude lists let a derived object travel where a base type is
 * declared. Overloads that share a C# name are kept apart on the wire by MessageName values ending
 * in digits.
 */
namespace MilaZo {
    using System.Xml.Serialization;

    /// <summary>
    /// Makes the debugger step over this class's methods rather than into them, so breaking inside
    /// a call lands in the caller; DesignerCategory("code") makes the designer open the class in
    /// code view instead of as a component surface.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LicenseWebServiceSoap", Namespace="https://licensing.example/webservices/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IssuerRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReceiverRequest))]
    public class LicenseWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// The service address comes from the "Lanvitra.LicenseService" appSettings key when that
        /// key is present. Without it, the proxy falls back to a fixed localhost address, so a
        /// deployment that lacks the key still builds a working object but points at the local
        /// machine.
        /// </summary>
        public LicenseWebService() {
            // AppSettings returns null for an absent key, which is what the test below checks; a
            // key that is present with an empty value is not null and is assigned to Url as it
            // stands.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Lanvitra.LicenseService"];
            if ((urlSetting != null)) {
                // Url is a public property of the base class, so callers may still point an
                // instance elsewhere after construction; each later Invoke or BeginInvoke posts to
                // whatever Url holds at that moment.
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://localhost/Build/MilaZo/LicenseWebService.asmx";
            }
        }
        
        /// <summary>
        /// Document/literal, wrapped: the request body is one element named for the operation,
        /// holding the parameter, and the response is one wrapper whose first child becomes
        /// results[0]; the action URI given here is sent as the SOAPAction header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/RequestSendLimitedVerification", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CustomerProfile RequestSendLimitedVerification(SendLimitedRequest request_) {
            // Invoke blocks until the response arrives, throws a SoapException for a SOAP fault or
            // a WebException for transport errors, and returns the return value at index 0
            // followed by any ref or out values. The string must match this method's name or its
            // MessageName, because the base class finds the attribute metadata by that key.
            object[] results = this.Invoke("RequestSendLimitedVerification", new object[] {
                        request_});
            // A nil or absent result element deserializes to null and the reference cast passes
            // null through, so a caller can receive null here without any exception.
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Starts the same exchange without blocking; callback runs when it finishes, and
        /// asyncState comes back as IAsyncResult.AsyncState. Errors from the exchange surface only
        /// when the matching End method is called.
        /// </summary>
        public System.IAsyncResult BeginRequestSendLimitedVerification(SendLimitedRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestSendLimitedVerification", new object[] {
                        request_}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the call is still running and rethrows any error the exchange raised,
        /// so each Begin needs a matching End for failures to be observed.
        /// </summary>
        public CustomerProfile EndRequestSendLimitedVerification(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Overload for the base DownloadRequest, whose message name is the method name itself. C#
        /// picks among the RequestDownload overloads by the argument's static type: a
        /// CachedDownloadRequest held in a DownloadRequest variable goes out through this method as
        /// a RequestDownload message, with xsi:type naming the derived class.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/RequestDownload", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CustomerProfile RequestDownload(DownloadRequest request_) {
            object[] results = this.Invoke("RequestDownload", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginRequestDownload(DownloadRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestDownload", new object[] {
                        request_}, callback, asyncState);
        }
        
        public CustomerProfile EndRequestDownload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Element names are set explicitly so the wire operation is RequestCertifiedDownload even
        /// though the C# method overloads RequestDownload, and MessageName RequestDownload1 is the
        /// key that Invoke and BeginInvoke look up. Example: a variable of static type
        /// CertifiedDownloadRequest selects this overload, so the body goes out as
        /// RequestCertifiedDownload and the reply is read from RequestCertifiedDownloadResult.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/RequestCertifiedDownload", RequestElementName="RequestCertifiedDownload", RequestNamespace="https://licensing.example/webservices/", ResponseElementName="RequestCertifiedDownloadResponse", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="RequestDownload1")]
        [return: System.Xml.Serialization.XmlElementAttribute("RequestCertifiedDownloadResult")]
        public CustomerProfile RequestDownload(CertifiedDownloadRequest request_) {
            // Must stay equal to the MessageName above; the plain method name would resolve to a
            // different overload's metadata.
            object[] results = this.Invoke("RequestDownload1", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// The Begin/End pair carries the MessageName suffix in its name because End methods cannot
        /// be told apart by argument type: each one takes only an IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginRequestDownload1(CertifiedDownloadRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestDownload1", new object[] {
                        request_}, callback, asyncState);
        }
        
        public CustomerProfile EndRequestDownload1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// CollectDownloadRequest derives from CertifiedDownloadRequest, so an argument typed as
        /// CollectDownloadRequest binds here rather than to the certified overload, and it is sent
        /// as RequestCollectDownload under message name RequestDownload2.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/RequestCollectDownload", RequestElementName="RequestCollectDownload", RequestNamespace="https://licensing.example/webservices/", ResponseElementName="RequestCollectDownloadResponse", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="RequestDownload2")]
        [return: System.Xml.Serialization.XmlElementAttribute("RequestCollectDownloadResult")]
        public CustomerProfile RequestDownload(CollectDownloadRequest request_) {
            object[] results = this.Invoke("RequestDownload2", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginRequestDownload2(CollectDownloadRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestDownload2", new object[] {
                        request_}, callback, asyncState);
        }
        
        public CustomerProfile EndRequestDownload2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// For CachedDownloadRequest, which derives directly from DownloadRequest; sent as
        /// RequestCachedDownload under message name RequestDownload3.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/RequestCachedDownload", RequestElementName="RequestCachedDownload", RequestNamespace="https://licensing.example/webservices/", ResponseElementName="RequestCachedDownloadResponse", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="RequestDownload3")]
        [return: System.Xml.Serialization.XmlElementAttribute("RequestCachedDownloadResult")]
        public CustomerProfile RequestDownload(CachedDownloadRequest request_) {
            object[] results = this.Invoke("RequestDownload3", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginRequestDownload3(CachedDownloadRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestDownload3", new object[] {
                        request_}, callback, asyncState);
        }
        
        public CustomerProfile EndRequestDownload3(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// CachedCertifiedDownloadRequest is the most specific class on the certified branch, so
        /// that static type selects this overload, sent as RequestCachedCertifiedDownload under
        /// RequestDownload4.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/RequestCachedCertifiedDownload", RequestElementName="RequestCachedCertifiedDownload", RequestNamespace="https://licensing.example/webservices/", ResponseElementName="RequestCachedCertifiedDownloadResponse", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="RequestDownload4")]
        [return: System.Xml.Serialization.XmlElementAttribute("RequestCachedCertifiedDownloadResult")]
        public CustomerProfile RequestDownload(CachedCertifiedDownloadRequest request_) {
            object[] results = this.Invoke("RequestDownload4", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginRequestDownload4(CachedCertifiedDownloadRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestDownload4", new object[] {
                        request_}, callback, asyncState);
        }
        
        public CustomerProfile EndRequestDownload4(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Sent as RequestCachedCollectDownload under message name RequestDownload5; the numeric
        /// suffixes only need to be unique among this class's message names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/RequestCachedCollectDownload", RequestElementName="RequestCachedCollectDownload", RequestNamespace="https://licensing.example/webservices/", ResponseElementName="RequestCachedCollectDownloadResponse", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="RequestDownload5")]
        [return: System.Xml.Serialization.XmlElementAttribute("RequestCachedCollectDownloadResult")]
        public CustomerProfile RequestDownload(CachedCollectDownloadRequest request_) {
            object[] results = this.Invoke("RequestDownload5", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginRequestDownload5(CachedCollectDownloadRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestDownload5", new object[] {
                        request_}, callback, asyncState);
        }
        
        public CustomerProfile EndRequestDownload5(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Base acknowledgement overload. Like RequestDownload, AcknowledgeDownload resolves by
        /// static argument type across three classes that form one chain: AcknowledgeRequest,
        /// CertifiedAcknowledgeRequest, CollectAcknowledgeRequest.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/AcknowledgeDownload", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CustomerProfile AcknowledgeDownload(AcknowledgeRequest request_) {
            object[] results = this.Invoke("AcknowledgeDownload", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginAcknowledgeDownload(AcknowledgeRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcknowledgeDownload", new object[] {
                        request_}, callback, asyncState);
        }
        
        public CustomerProfile EndAcknowledgeDownload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Sent as AcknowledgeCertifiedDownload under message name AcknowledgeDownload1; a
        /// CollectAcknowledgeRequest held in a CertifiedAcknowledgeRequest variable comes through
        /// here and is told apart only by its xsi:type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/AcknowledgeCertifiedDownload", RequestElementName="AcknowledgeCertifiedDownload", RequestNamespace="https://licensing.example/webservices/", ResponseElementName="AcknowledgeCertifiedDownloadResponse", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="AcknowledgeDownload1")]
        [return: System.Xml.Serialization.XmlElementAttribute("AcknowledgeCertifiedDownloadResult")]
        public CustomerProfile AcknowledgeDownload(CertifiedAcknowledgeRequest request_) {
            object[] results = this.Invoke("AcknowledgeDownload1", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginAcknowledgeDownload1(CertifiedAcknowledgeRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcknowledgeDownload1", new object[] {
                        request_}, callback, asyncState);
        }
        
        public CustomerProfile EndAcknowledgeDownload1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Most specific acknowledgement overload, sent as AcknowledgeCollectDownload under message
        /// name AcknowledgeDownload2.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/AcknowledgeCollectDownload", RequestElementName="AcknowledgeCollectDownload", RequestNamespace="https://licensing.example/webservices/", ResponseElementName="AcknowledgeCollectDownloadResponse", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="AcknowledgeDownload2")]
        [return: System.Xml.Serialization.XmlElementAttribute("AcknowledgeCollectDownloadResult")]
        public CustomerProfile AcknowledgeDownload(CollectAcknowledgeRequest request_) {
            object[] results = this.Invoke("AcknowledgeDownload2", new object[] {
                        request_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginAcknowledgeDownload2(CollectAcknowledgeRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcknowledgeDownload2", new object[] {
                        request_}, callback, asyncState);
        }
        
        public CustomerProfile EndAcknowledgeDownload2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Registration calls return an IssuerRequestStatus instead of the CustomerProfile used by
        /// the receiver-side calls. Because AffiliatedRegisterRequest derives from RegisterRequest,
        /// this overload also takes an affiliated request whose static type is RegisterRequest, and
        /// that one goes out as FirstTimeRegister with an xsi:type attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/FirstTimeRegister", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IssuerRequestStatus FirstTimeRegister(RegisterRequest request_) {
            object[] results = this.Invoke("FirstTimeRegister", new object[] {
                        request_});
            return ((IssuerRequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginFirstTimeRegister(RegisterRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FirstTimeRegister", new object[] {
                        request_}, callback, asyncState);
        }
        
        public IssuerRequestStatus EndFirstTimeRegister(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IssuerRequestStatus)(results[0]));
        }
        
        /// <summary>
        /// Sent as AffiliatedRegister under message name FirstTimeRegister1, and chosen only when
        /// the argument's static type is AffiliatedRegisterRequest.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/AffiliatedRegister", RequestElementName="AffiliatedRegister", RequestNamespace="https://licensing.example/webservices/", ResponseElementName="AffiliatedRegisterResponse", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="FirstTimeRegister1")]
        [return: System.Xml.Serialization.XmlElementAttribute("AffiliatedRegisterResult")]
        public IssuerRequestStatus FirstTimeRegister(AffiliatedRegisterRequest request_) {
            object[] results = this.Invoke("FirstTimeRegister1", new object[] {
                        request_});
            return ((IssuerRequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginFirstTimeRegister1(AffiliatedRegisterRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FirstTimeRegister1", new object[] {
                        request_}, callback, asyncState);
        }
        
        public IssuerRequestStatus EndFirstTimeRegister1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IssuerRequestStatus)(results[0]));
        }
        
        /// <summary>
        /// The ref parameter makes this a round trip: the request is serialized out, and the
        /// response carries a SignatureRequest that replaces the caller's reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/ReceiverSignature", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IssuerRequestStatus ReceiverSignature(ref SignatureRequest request_) {
            object[] results = this.Invoke("ReceiverSignature", new object[] {
                        request_});
            // Index 1 holds the returned SignatureRequest because index 0 is taken by the return
            // value; the deserialized object is a new instance, so the caller's variable is
            // rebound while the object first passed in is not modified.
            request_ = ((SignatureRequest)(results[1]));
            return ((IssuerRequestStatus)(results[0]));
        }
        
        /// <summary>
        /// The asynchronous form takes the request by value, so the server's version reaches the
        /// caller only through the out parameter of EndReceiverSignature.
        /// </summary>
        public System.IAsyncResult BeginReceiverSignature(SignatureRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReceiverSignature", new object[] {
                        request_}, callback, asyncState);
        }
        
        /// <summary>
        /// Same index layout as the blocking form: status at 0, updated request at 1.
        /// </summary>
        public IssuerRequestStatus EndReceiverSignature(System.IAsyncResult asyncResult, out SignatureRequest request_) {
            object[] results = this.EndInvoke(asyncResult);
            request_ = ((SignatureRequest)(results[1]));
            return ((IssuerRequestStatus)(results[0]));
        }
        
        /// <summary>
        /// ConnectRequest adds no fields to IssuerRequest, so this message carries only
        /// ClientVersion, IssuerIPAddress and MacAddress.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/FirstTimeConnect", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IssuerRequestStatus FirstTimeConnect(ConnectRequest request_) {
            object[] results = this.Invoke("FirstTimeConnect", new object[] {
                        request_});
            return ((IssuerRequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginFirstTimeConnect(ConnectRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FirstTimeConnect", new object[] {
                        request_}, callback, asyncState);
        }
        
        public IssuerRequestStatus EndFirstTimeConnect(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IssuerRequestStatus)(results[0]));
        }
        
        /// <summary>
        /// Takes the session Guid directly rather than a request object; as a value type it is
        /// always serialized, in the standard hyphenated Guid text form.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/GetSessionDownloadStatus", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DownloadStatus GetSessionDownloadStatus(System.Guid sessionID_) {
            object[] results = this.Invoke("GetSessionDownloadStatus", new object[] {
                        sessionID_});
            return ((DownloadStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSessionDownloadStatus(System.Guid sessionID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSessionDownloadStatus", new object[] {
                        sessionID_}, callback, asyncState);
        }
        
        public DownloadStatus EndGetSessionDownloadStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DownloadStatus)(results[0]));
        }
        
        /// <summary>
        /// Same shape as GetSessionDownloadStatus under its own operation name. A blocking call is
        /// bounded by the base class's Timeout property, so a reply that takes longer ends in a
        /// WebException rather than a result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/GetSessionDownloadStatusWait", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DownloadStatus GetSessionDownloadStatusWait(System.Guid sessionID_) {
            object[] results = this.Invoke("GetSessionDownloadStatusWait", new object[] {
                        sessionID_});
            return ((DownloadStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSessionDownloadStatusWait(System.Guid sessionID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSessionDownloadStatusWait", new object[] {
                        sessionID_}, callback, asyncState);
        }
        
        public DownloadStatus EndGetSessionDownloadStatusWait(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DownloadStatus)(results[0]));
        }
        
        /// <summary>
        /// A round trip like ReceiverSignature: the ChangeClientRequest comes back in results[1],
        /// so on return fields such as NextCallInSeconds, ChangeCode and ActionMessage hold
        /// whatever the response carried.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/ChangeClient", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangeClient(ref ChangeClientRequest request_) {
            object[] results = this.Invoke("ChangeClient", new object[] {
                        request_});
            request_ = ((ChangeClientRequest)(results[1]));
            // The cast unboxes the return value; unlike the reference-typed results elsewhere in
            // this class, a null here would throw instead of passing through.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The updated request is available only from the out parameter of EndChangeClient.
        /// </summary>
        public System.IAsyncResult BeginChangeClient(ChangeClientRequest request_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeClient", new object[] {
                        request_}, callback, asyncState);
        }
        
        public bool EndChangeClient(System.IAsyncResult asyncResult, out ChangeClientRequest request_) {
            object[] results = this.EndInvoke(asyncResult);
            request_ = ((ChangeClientRequest)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Takes no arguments, so an empty array is passed; the reply is a single string read from
        /// results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://licensing.example/webservices/Test", RequestNamespace="https://licensing.example/webservices/", ResponseNamespace="https://licensing.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Test() {
            object[] results = this.Invoke("Test", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginTest(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Test", new object[0], callback, asyncState);
        }
        
        public string EndTest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}

namespace MilaZo {
    using System.Xml.Serialization;


    /// <summary>
    /// Lists every request class used by the receiver-side operations so XmlSerializer can write
    /// and read an xsi:type for any of them wherever ReceiverRequest is declared. A class added to
    /// this tree needs an entry here, and its own overload on LicenseWebService if it is to be sent
    /// as a separate operation.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCollectDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCertifiedDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AcknowledgeRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CertifiedAcknowledgeRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CollectAcknowledgeRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CertifiedDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CollectDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SendLimitedRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public abstract class ReceiverRequest {
        
        /// <summary>
        /// Each public field below becomes a child element named after the field. Value-type fields
        /// such as the longs, Guids and bool are always written, zero or false included, while a
        /// string field left null is omitted from the message.
        /// </summary>
        public long ReceiverCustomerID;
        
        public string ReceiverEmailAddress;
        
        public string ReceiverIPAddress;
        
        public string ReceiverID;
        
        public long Status;
        
        public long FileSize;
        
        public string FileName;
        
        public long BririroID;
        
        public string EmailAddress;
        
        public long MacAddress;
        
        public System.Guid SessionID;
        
        /// <summary>
        /// Like SessionID, this Guid is written on every request whatever its value, since a Guid
        /// field cannot be null and so is never omitted.
        /// </summary>
        public System.Guid PreviousSessionID;
        
        public string ReceiverCookie;
        
        public bool IsAdvancedControl;
        
        public string BririroDescription;
    }
    
    /// <summary>
    /// Adds no fields, so only its type sets it apart on the wire; it is the argument type of
    /// RequestSendLimitedVerification.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class SendLimitedRequest : ReceiverRequest {
    }

    /// <summary>
    /// Stands outside both request trees and in this client is passed only to ReceiverSignature,
    /// which takes it by ref, so after a call its fields reflect the copy returned in the response.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class SignatureRequest {
        
        public long CustomerID;
        
        public string Password;
        
        public string Email;
    }
    
    /// <summary>
    /// Root of the issuer-side requests; its XmlInclude list covers the four derived classes so the
    /// serializer can handle any of them where IssuerRequest is declared.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConnectRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AffiliatedRegisterRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ChangeClientRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegisterRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public abstract class IssuerRequest {
        
        /// <summary>
        /// Shared by every issuer-side request, and written before the fields that a derived class
        /// adds.
        /// </summary>
        public string ClientVersion;
        
        public string IssuerIPAddress;
        
        public long MacAddress;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class ChangeClientRequest : IssuerRequest {
        
        /// <summary>
        /// These three fields travel both ways because ChangeClient passes this object by ref, so
        /// values set before the call can be replaced by the response.
        /// </summary>
        public long NextCallInSeconds;
        
        public ChangeClientCode ChangeCode;
        
        public string ActionMessage;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class ConnectRequest : IssuerRequest {
    }
    
    /// <summary>
    /// Carries its own XmlInclude for AffiliatedRegisterRequest so that a value typed as
    /// RegisterRequest but holding the affiliated subclass still serializes with its extra fields.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AffiliatedRegisterRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class RegisterRequest : IssuerRequest {
        
        public int CurrentProcess;
        
        public int CustomerStatusID;
        
        public string Email;
        
        public string Password;
        
        public string PasswordReminderPhrase;
        
        public string FirstName;
        
        /// <summary>
        /// A single char, which XmlSerializer writes as its numeric character code rather than as
        /// text: 'J' goes out as 74, and an unset field as 0.
        /// </summary>
        public char MiddleName;
        
        public string LastName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class AffiliatedRegisterRequest : RegisterRequest {
        
        /// <summary>
        /// The two fields added on top of RegisterRequest; they are written after all inherited
        /// fields.
        /// </summary>
        public string AffiliationLabel;
        
        public bool PreRegistered;
    }
    
    /// <summary>
    /// Response type of every download, acknowledgement and send-limit call in this client; it is
    /// only read from replies and never passed as an argument.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class CustomerProfile {
        
        public bool IsGoodState;
        
        public bool IsSendLimit;
        
        public string Message;
        
        public ErrorCodes ErrorCode;
        
        public string FirstName;
        
        public string LastName;
        
        public string EmailAddress;
        
        /// <summary>
        /// decimal maps to the XML Schema decimal type, so the balance keeps exact base-10 digits
        /// instead of passing through a binary floating-point value.
        /// </summary>
        public decimal RemainingBalance;
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CertifiedAcknowledgeRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CollectAcknowledgeRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class AcknowledgeRequest : ReceiverRequest {
        
        /// <summary>
        /// The same DownloadStatus type that GetSessionDownloadStatus and
        /// GetSessionDownloadStatusWait return, so a status read from either can be placed into an
        /// acknowledgement.
        /// </summary>
        public DownloadStatus TransferStatus;
    }
    
    /// <summary>
    /// Middle of the acknowledgement chain; its XmlInclude lets a CollectAcknowledgeRequest be
    /// written where CertifiedAcknowledgeRequest is declared.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CollectAcknowledgeRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class CertifiedAcknowledgeRequest : AcknowledgeRequest {
    }
    
    /// <summary>
    /// Deepest acknowledgement class; AcknowledgeDownload(CollectAcknowledgeRequest) is its
    /// dedicated overload.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class CollectAcknowledgeRequest : CertifiedAcknowledgeRequest {
    }
    
    /// <summary>
    /// Base of the download requests, with no fields of its own. Each subclass differs only by type
    /// name, so the operation a caller reaches depends on the overload chosen, and xsi:type then
    /// names the concrete class.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CertifiedDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCertifiedDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCollectDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CollectDownloadRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class DownloadRequest : ReceiverRequest {
    }
    
    /// <summary>
    /// Branches straight off DownloadRequest and not off the certified branch, so a
    /// CachedDownloadRequest cannot be passed where a CertifiedDownloadRequest is expected; such a
    /// call does not compile.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class CachedDownloadRequest : DownloadRequest {
    }
    
    /// <summary>
    /// Its includes cover the classes named below it, letting them travel where
    /// CertifiedDownloadRequest is declared.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCertifiedDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CollectDownloadRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCollectDownloadRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class CertifiedDownloadRequest : DownloadRequest {
    }
    
    /// <summary>
    /// Leaf of the certified branch; its own overload sends it as RequestCachedCertifiedDownload.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class CachedCertifiedDownloadRequest : CertifiedDownloadRequest {
    }
    
    /// <summary>
    /// Its XmlInclude for CachedCollectDownloadRequest lets that class be written where
    /// CollectDownloadRequest is declared; an argument with static type CollectDownloadRequest goes
    /// out as RequestCollectDownload.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCollectDownloadRequest))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://licensing.example/webservices/")]
    public class CollectDownloadRequest : CertifiedDownloadRequest {
    }
}
