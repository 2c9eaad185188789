/*
 * Client-side SOAP proxy and the XML-serialized message types it exchanges with a file-transfer
 * web service. CourierService derives from SoapHttpClientProtocol. Each operation packs its
 * arguments into an object array and hands it to Invoke or BeginInvoke under a message name. It
 * then casts the reply array back, with the return value at index 0 and any ref or out values
 * after it in declaration order. The classes below the proxy are plain field bags that
 * XmlSerializer turns into and out of elements in the service namespace. A BririRoIdentity ticket
 * is passed into many operations, and several of them replace the caller's copy with the one the
 * service sends back.
 */
namespace ZalsaTra {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using Common;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members, and the binding attribute
    /// names the SOAP binding and namespace the proxy targets. Every operation appears as a
    /// synchronous method plus a Begin/End pair. The Begin method only starts the call, and the
    /// matching End method collects the reply from the returned IAsyncResult, raising any SOAP
    /// fault as an exception. An instance keeps its Url and protocol settings between calls, so one
    /// object can serve a whole sequence of operations.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CourierServiceSoap", Namespace="https://transfer.example/webservices/")]
    public class CourierService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// The address comes from the appSettings key Lanvitra.CourierService. The local default is
        /// used only when that key is missing. A value that is present is used exactly as written,
        /// and nothing here checks that it is a reachable URL.
        /// </summary>
        public CourierService() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Lanvitra.CourierService"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://localhost/FC/D/CourierService.asmx";
            }
        }
        
        /// <summary>
        /// Bare parameter style puts each argument directly under the SOAP body instead of inside a
        /// wrapper element. GetRequest sends the ticket, a version string and a message. The reply
        /// carries the status at index 0, a replacement ticket at index 1 and a replacement message
        /// at index 2. Both ref arguments are reassigned from the reply, so the caller's variables
        /// hold newly deserialized values after the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/GetRequest", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public GetRequestStatus GetRequest(ref BririRoIdentity bririRoID_, string version_, ref string message_) {
            object[] results = this.Invoke("GetRequest", new object[] {
                        bririRoID_,
                        version_,
                        message_});
            // The indexes follow the order of the ref parameters in the signature; swapping them
            // would cast a string to BririRoIdentity and throw InvalidCastException.
            bririRoID_ = ((BririRoIdentity)(results[1]));
            message_ = ((string)(results[2]));
            return ((GetRequestStatus)(results[0]));
        }
        
        /// <summary>
        /// Takes the ticket and message by value, because nothing can be written back until the
        /// call finishes; the updated values come out of EndGetRequest instead.
        /// </summary>
        public System.IAsyncResult BeginGetRequest(BririRoIdentity bririRoID_, string version_, string message_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRequest", new object[] {
                        bririRoID_,
                        version_,
                        message_}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginGetRequest; it unpacks the same three-slot reply
        /// as the synchronous form, filling the out parameters from indexes 1 and 2.
        /// </summary>
        public GetRequestStatus EndGetRequest(System.IAsyncResult asyncResult, out BririRoIdentity bririRoID_, out string message_) {
            object[] results = this.EndInvoke(asyncResult);
            bririRoID_ = ((BririRoIdentity)(results[1]));
            message_ = ((string)(results[2]));
            return ((GetRequestStatus)(results[0]));
        }
        
        /// <summary>
        /// Sends only the issuer number; the reply is a single 16-bit code read from index 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/IsRequested", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public short IsRequested(long issuerID_) {
            object[] results = this.Invoke("IsRequested", new object[] {
                        issuerID_});
            return ((short)(results[0]));
        }
        
        public System.IAsyncResult BeginIsRequested(long issuerID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsRequested", new object[] {
                        issuerID_}, callback, asyncState);
        }
        
        public short EndIsRequested(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((short)(results[0]));
        }
        
        /// <summary>
        /// First of five SendFileHeader overloads that differ only in the header type. This one has
        /// no MessageName, so it is invoked under the plain name SendFileHeader, while its SOAP
        /// action and element names say SendCollectFileHeader. The XmlElement attributes on the
        /// parameter and the return value set the element names written to and read from the body.
        /// The numeric suffixes on the other overloads do not follow the order of their action
        /// names, so check the attribute before pairing a header type with a Begin/End method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/SendCollectFileHeader", RequestElementName="SendCollectFileHeader", RequestNamespace="https://transfer.example/webservices/", ResponseElementName="SendCollectFileHeaderResponse", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SendCollectFileHeaderResult")]
        public CustomerProfile SendFileHeader([System.Xml.Serialization.XmlElementAttribute("SendCollectFileHeader")] CollectFileHeader fileHeader_) {
            // The name passed to Invoke selects which overload's SOAP settings are used, so it
            // must stay equal to this overload's message name.
            object[] results = this.Invoke("SendFileHeader", new object[] {
                        fileHeader_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginSendFileHeader(CollectFileHeader fileHeader_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendFileHeader", new object[] {
                        fileHeader_}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginSendFileHeader, which is the asynchronous form of the CollectFileHeader
        /// overload only.
        /// </summary>
        public CustomerProfile EndSendFileHeader(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Overload for CertifiedFileHeader, sent under message name SendFileHeader1 with action
        /// SendCertifiedFileHeader. Because CollectFileHeader derives from CertifiedFileHeader, C#
        /// picks this method for an argument whose compile-time type is CertifiedFileHeader. A
        /// CollectFileHeader held in such a variable also lands here and is written with an
        /// xsi:type marker, which the XmlInclude list on CertifiedFileHeader allows.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/SendCertifiedFileHeader", RequestElementName="SendCertifiedFileHeader", RequestNamespace="https://transfer.example/webservices/", ResponseElementName="SendCertifiedFileHeaderResponse", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SendCertifiedFileHeaderResult")]
        [System.Web.Services.WebMethodAttribute(MessageName="SendFileHeader1")]
        public CustomerProfile SendFileHeader([System.Xml.Serialization.XmlElementAttribute("SendCertifiedFileHeader")] CertifiedFileHeader fileHeader_) {
            object[] results = this.Invoke("SendFileHeader1", new object[] {
                        fileHeader_});
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// The asynchronous pair carries the same suffix as the overload's message name, so
        /// BeginSendFileHeader1 and EndSendFileHeader1 belong together, and the End call must get
        /// the result of this Begin call.
        /// </summary>
        public System.IAsyncResult BeginSendFileHeader1(CertifiedFileHeader fileHeader_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendFileHeader1", new object[] {
                        fileHeader_}, callback, asyncState);
        }
        
        public CustomerProfile EndSendFileHeader1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Overload for the base FileHeader type, using message SendFileHeader2 and action
        /// SendFileHeader. Only an argument whose static type is FileHeader reaches it. A derived
        /// header passed through a FileHeader variable is serialized as its runtime type, which the
        /// XmlInclude attributes on FileHeader permit.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/SendFileHeader", RequestElementName="SendFileHeader", RequestNamespace="https://transfer.example/webservices/", ResponseElementName="SendFileHeaderResponse", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SendFileHeaderResult")]
        [System.Web.Services.WebMethodAttribute(MessageName="SendFileHeader2")]
        public CustomerProfile SendFileHeader([System.Xml.Serialization.XmlElementAttribute("SendFileHeader")] FileHeader fileHeader_) {
            object[] results = this.Invoke("SendFileHeader2", new object[] {
                        fileHeader_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginSendFileHeader2(FileHeader fileHeader_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendFileHeader2", new object[] {
                        fileHeader_}, callback, asyncState);
        }
        
        public CustomerProfile EndSendFileHeader2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Request-response block upload. Only the block header is sent; the out count is never
        /// transmitted and is read from index 1 of the reply. A call with a single argument binds
        /// to the one-way SendDataBlock overload further down instead, so dropping the out argument
        /// changes the message sent and loses both the bool and the count.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/SendDataBlock", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public bool SendDataBlock(BlockHeader blockHeader_, out int blockCount_) {
            object[] results = this.Invoke("SendDataBlock", new object[] {
                        blockHeader_});
            // If Invoke throws, neither value is set and the exception reaches the caller;
            // otherwise both come from the same reply.
            blockCount_ = ((int)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginSendDataBlock(BlockHeader blockHeader_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendDataBlock", new object[] {
                        blockHeader_}, callback, asyncState);
        }
        
        /// <summary>
        /// Gives back the same pair as the synchronous call: the bool at index 0 and the count at
        /// index 1.
        /// </summary>
        public bool EndSendDataBlock(System.IAsyncResult asyncResult, out int blockCount_) {
            object[] results = this.EndInvoke(asyncResult);
            blockCount_ = ((int)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Sends only the issuer number and returns the records deserialized from the reply; each
        /// ActionRecord carries an issuer, a file and a download count.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/RetrieveCacheActionRecords", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public ActionRecord[] RetrieveCacheActionRecords(long issuerId_) {
            object[] results = this.Invoke("RetrieveCacheActionRecords", new object[] {
                        issuerId_});
            return ((ActionRecord[])(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveCacheActionRecords(long issuerId_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveCacheActionRecords", new object[] {
                        issuerId_}, callback, asyncState);
        }
        
        public ActionRecord[] EndRetrieveCacheActionRecords(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ActionRecord[])(results[0]));
        }
        
        /// <summary>
        /// CachedFileHeader overload, using message SendFileHeader3 and action
        /// SendCachedFileHeader. CachedFileHeader adds no fields to FileHeader, so on the wire it
        /// differs from SendFileHeader2 only in the action and element names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/SendCachedFileHeader", RequestElementName="SendCachedFileHeader", RequestNamespace="https://transfer.example/webservices/", ResponseElementName="SendCachedFileHeaderResponse", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SendCachedFileHeaderResult")]
        [System.Web.Services.WebMethodAttribute(MessageName="SendFileHeader3")]
        public CustomerProfile SendFileHeader([System.Xml.Serialization.XmlElementAttribute("SendCachedFileHeader")] CachedFileHeader fileHeader_) {
            object[] results = this.Invoke("SendFileHeader3", new object[] {
                        fileHeader_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginSendFileHeader3(CachedFileHeader fileHeader_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendFileHeader3", new object[] {
                        fileHeader_}, callback, asyncState);
        }
        
        public CustomerProfile EndSendFileHeader3(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Overload for CachedCollectFileHeader, using message SendFileHeader4. This is the most
        /// derived header type, so a variable of this type binds here rather than to the Collect,
        /// Certified or plain overloads, which would also accept it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/SendCachedCollectFileHeader", RequestElementName="SendCachedCollectFileHeader", RequestNamespace="https://transfer.example/webservices/", ResponseElementName="SendCachedCollectFileHeaderResponse", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SendCachedCollectFileHeaderResult")]
        [System.Web.Services.WebMethodAttribute(MessageName="SendFileHeader4")]
        public CustomerProfile SendFileHeader([System.Xml.Serialization.XmlElementAttribute("SendCachedCollectFileHeader")] CachedCollectFileHeader fileHeader_) {
            object[] results = this.Invoke("SendFileHeader4", new object[] {
                        fileHeader_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginSendFileHeader4(CachedCollectFileHeader fileHeader_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendFileHeader4", new object[] {
                        fileHeader_}, callback, asyncState);
        }
        
        public CustomerProfile EndSendFileHeader4(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// Overload for CachedCertifiedFileHeader, using message SendFileHeader5 and action
        /// SendCachedCertifiedFileHeader. An argument declared as CachedCertifiedFileHeader matches
        /// this overload and also the CertifiedFileHeader and FileHeader ones, and C# picks this
        /// one as the most specific. If the same object is declared as CertifiedFileHeader, it goes
        /// to SendFileHeader1 instead.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/SendCachedCertifiedFileHeader", RequestElementName="SendCachedCertifiedFileHeader", RequestNamespace="https://transfer.example/webservices/", ResponseElementName="SendCachedCertifiedFileHeaderResponse", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SendCachedCertifiedFileHeaderResult")]
        [System.Web.Services.WebMethodAttribute(MessageName="SendFileHeader5")]
        public CustomerProfile SendFileHeader([System.Xml.Serialization.XmlElementAttribute("SendCachedCertifiedFileHeader")] CachedCertifiedFileHeader fileHeader_) {
            object[] results = this.Invoke("SendFileHeader5", new object[] {
                        fileHeader_});
            return ((CustomerProfile)(results[0]));
        }
        
        public System.IAsyncResult BeginSendFileHeader5(CachedCertifiedFileHeader fileHeader_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendFileHeader5", new object[] {
                        fileHeader_}, callback, asyncState);
        }
        
        public CustomerProfile EndSendFileHeader5(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomerProfile)(results[0]));
        }
        
        /// <summary>
        /// OneWay means the client does not wait for a reply body, so there is nothing to return
        /// and the service's outcome for the block is not reported back. The attribute gives only a
        /// request namespace for the same reason. SendDataBlock with the out count is the form that
        /// returns a confirmation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/SendDataBlockCache", RequestNamespace="https://transfer.example/webservices/", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void SendDataBlockCache(BlockHeader blockHeader_) {
            // The Invoke result is discarded, because a one-way operation yields no values.
            this.Invoke("SendDataBlockCache", new object[] {
                        blockHeader_});
        }
        
        public System.IAsyncResult BeginSendDataBlockCache(BlockHeader blockHeader_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendDataBlockCache", new object[] {
                        blockHeader_}, callback, asyncState);
        }
        
        public void EndSendDataBlockCache(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Not marked OneWay, so Invoke blocks until the service answers even though nothing is
        /// returned, and a SOAP fault from the service is raised here as an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/CancelCache", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void CancelCache(BririRoIdentity bririRoId_) {
            this.Invoke("CancelCache", new object[] {
                        bririRoId_});
        }
        
        public System.IAsyncResult BeginCancelCache(BririRoIdentity bririRoId_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelCache", new object[] {
                        bririRoId_}, callback, asyncState);
        }
        
        public void EndCancelCache(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// bririRoID_ is sent, then replaced by a newly deserialized ticket from the reply.
        /// Other references to the old ticket object keep their old field values.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/GetJustStartedCache", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public bool GetJustStartedCache(ref BririRoIdentity bririRoID_) {
            object[] results = this.Invoke("GetJustStartedCache", new object[] {
                        bririRoID_});
            bririRoID_ = ((BririRoIdentity)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The ticket goes to the Begin call by value. The reply's ticket comes back only through
        /// the out parameter of EndGetJustStartedCache, and the caller must store it if later calls
        /// should use it.
        /// </summary>
        public System.IAsyncResult BeginGetJustStartedCache(BririRoIdentity bririRoID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetJustStartedCache", new object[] {
                        bririRoID_}, callback, asyncState);
        }
        
        public bool EndGetJustStartedCache(System.IAsyncResult asyncResult, out BririRoIdentity bririRoID_) {
            object[] results = this.EndInvoke(asyncResult);
            bririRoID_ = ((BririRoIdentity)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Uses the same ref-ticket exchange as GetJustStartedCache, but the reply's first slot is
        /// a GetRequestStatus rather than a bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/CheckIncompleteCache", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public GetRequestStatus CheckIncompleteCache(ref BririRoIdentity bririRoID_) {
            object[] results = this.Invoke("CheckIncompleteCache", new object[] {
                        bririRoID_});
            bririRoID_ = ((BririRoIdentity)(results[1]));
            return ((GetRequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckIncompleteCache(BririRoIdentity bririRoID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckIncompleteCache", new object[] {
                        bririRoID_}, callback, asyncState);
        }
        
        public GetRequestStatus EndCheckIncompleteCache(System.IAsyncResult asyncResult, out BririRoIdentity bririRoID_) {
            object[] results = this.EndInvoke(asyncResult);
            bririRoID_ = ((BririRoIdentity)(results[1]));
            return ((GetRequestStatus)(results[0]));
        }
        
        /// <summary>
        /// Uses the identical exchange. The three ticket-returning checks differ only in action
        /// name and return type, so a change to the BririRoIdentity fields affects all of them at
        /// once.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/CheckActionRecord", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public GetRequestStatus CheckActionRecord(ref BririRoIdentity bririRoID_) {
            object[] results = this.Invoke("CheckActionRecord", new object[] {
                        bririRoID_});
            bririRoID_ = ((BririRoIdentity)(results[1]));
            return ((GetRequestStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckActionRecord(BririRoIdentity bririRoID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckActionRecord", new object[] {
                        bririRoID_}, callback, asyncState);
        }
        
        public GetRequestStatus EndCheckActionRecord(System.IAsyncResult asyncResult, out BririRoIdentity bririRoID_) {
            object[] results = this.EndInvoke(asyncResult);
            bririRoID_ = ((BririRoIdentity)(results[1]));
            return ((GetRequestStatus)(results[0]));
        }
        
        /// <summary>
        /// Identified by issuer number alone, with no ticket; the call still waits for the
        /// service's answer even though it returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/CompletedActionRecord", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void CompletedActionRecord(long issuerId_) {
            this.Invoke("CompletedActionRecord", new object[] {
                        issuerId_});
        }
        
        public System.IAsyncResult BeginCompletedActionRecord(long issuerId_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CompletedActionRecord", new object[] {
                        issuerId_}, callback, asyncState);
        }
        
        public void EndCompletedActionRecord(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// One-way overload of SendDataBlock, using message SendDataBlock1 and request element
        /// SendDataBlockOneWay. Its action differs from SendDataBlockCache, so the two uploads
        /// reach different service operations even though both send just a BlockHeader.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/SendDataBlockOneWay", RequestElementName="SendDataBlockOneWay", RequestNamespace="https://transfer.example/webservices/", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [System.Web.Services.WebMethodAttribute(MessageName="SendDataBlock1")]
        public void SendDataBlock(BlockHeader blockHeader_) {
            // The one-way send has no reply array to read, so the block count available from the
            // request-response overload is not obtainable here.
            this.Invoke("SendDataBlock1", new object[] {
                        blockHeader_});
        }
        
        public System.IAsyncResult BeginSendDataBlock1(BlockHeader blockHeader_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendDataBlock1", new object[] {
                        blockHeader_}, callback, asyncState);
        }
        
        public void EndSendDataBlock1(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Request-response with an empty reply. The ticket is sent as is and not replaced, so the
        /// caller's object is unchanged afterwards.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/Disconnect", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void Disconnect(BririRoIdentity bririRoID_) {
            this.Invoke("Disconnect", new object[] {
                        bririRoID_});
        }
        
        public System.IAsyncResult BeginDisconnect(BririRoIdentity bririRoID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Disconnect", new object[] {
                        bririRoID_}, callback, asyncState);
        }
        
        public void EndDisconnect(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Sends only the issuer number and returns the string at index 0 of the reply. The proxy
        /// keeps no state from it, so any value needed later must be held by the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/Connect", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public string Connect(long issuerID_) {
            object[] results = this.Invoke("Connect", new object[] {
                        issuerID_});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginConnect(long issuerID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Connect", new object[] {
                        issuerID_}, callback, asyncState);
        }
        
        public string EndConnect(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The proxy keeps its own Url after this call, so pointing later calls at another address
        /// means setting Url on the instance.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/SearchForServer", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public CourierStatus SearchForServer(long issuerID_) {
            object[] results = this.Invoke("SearchForServer", new object[] {
                        issuerID_});
            return ((CourierStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchForServer(long issuerID_, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchForServer", new object[] {
                        issuerID_}, callback, asyncState);
        }
        
        public CourierStatus EndSearchForServer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CourierStatus)(results[0]));
        }
        
        /// <summary>
        /// Takes no arguments, so an empty array is sent. The reply is typed as object, and the
        /// caller must check the runtime type of whatever the serializer produced.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://transfer.example/webservices/Test", RequestNamespace="https://transfer.example/webservices/", ResponseNamespace="https://transfer.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public object Test() {
            object[] results = this.Invoke("Test", new object[0]);
            return ((object)(results[0]));
        }
        
        public System.IAsyncResult BeginTest(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Test", new object[0], callback, asyncState);
        }
        
        public object EndTest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }
    }
    
    /// <summary>
    /// Ticket passed in and out of most operations. XmlSerializer writes every public field as an
    /// element. When a reply lacks an element, the field keeps its default: 0 for numbers, false
    /// for bools and null for strings. Renaming a field changes its element name, so the renamed
    /// field would no longer be filled from the service's XML.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    public class BririRoIdentity {
        public string BririRoPassword;

        public int PasswordAttemptCount;

        /// <summary>
        /// XmlSerializer writes this DateTime in ISO 8601 text form, and a field never set travels
        /// as DateTime.MinValue.
        /// </summary>
        public System.DateTime LastPasswordAttempt;

        public long ReceiverCustomerID;
        
        public string ReceiverEmailAddress;
        
        public long IssuerID;
        
        public long FileID;
        
        public bool IsInfoOnly;
        
        /// <summary>
        /// UniqueID and PreviousUniqueID are Guids, serialized in their 36-character hyphenated
        /// text form.
        /// </summary>
        public System.Guid UniqueID;
        
        public System.Guid PreviousUniqueID;
        
        public string TicketPassword;
        
        public string ReceiverIPAddress;
        
        public string ReceiverID;
        
        public string ReceiverCookie;
        
        public bool IsAdvancedControl;

        public int StartBlockNumber;

        public bool IsDormantIssuer;
    }
    
    /// <summary>
    /// Reply of SearchForServer, with each of its three fields filled from the element of the same
    /// name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    public class CourierStatus {
        
        public bool IsIssuerFound;
        
        public string NextCourier;
        
        public bool IsCourierFull;
    }
    
    /// <summary>
    /// One entry of the array returned by RetrieveCacheActionRecords. All three fields are 64-bit,
    /// so DownloadCount here is a long while FileHeader.DownloadCount is an int.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    public class ActionRecord {

        public long IssuerId;

        public long FileId;

        public long DownloadCount;
    }
    
    /// <summary>
    /// One chunk of file data plus its ticket, used by all three block-upload operations.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    public class BlockHeader {

        public long BlockNumber;

        public bool IsFileEnd;
        
        /// <summary>
        /// base64Binary makes the serializer write DataSent as Base64 text, four characters for
        /// every three bytes; a 3,000-byte block becomes 4,000 characters in the request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DataSent;

        /// <summary>
        /// Size and BlockNumber are set by the caller independently, and nothing in this class ties
        /// Size to DataSent.Length.
        /// </summary>
        public long Size;
        
        public BririRoIdentity BririRoID;
    }
    
    /// <summary>
    /// Reply of every SendFileHeader overload. ErrorCode is an enum type from the Common namespace,
    /// and XmlSerializer reads and writes enums by member name. A name in the reply that the enum
    /// does not define therefore makes deserialization throw.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    public class CustomerProfile {
        
        public bool IsGoodState;
        
        public bool IsSendLimit;
        
        public string Message;
        
        public ErrorCodes ErrorCode;
        
        public string FirstName;
        
        public string LastName;
        
        public string EmailAddress;
        
        /// <summary>
        /// decimal keeps RemainingBalance exact in base ten, so a value such as 0.10 is not rounded
        /// the way a double would be.
        /// </summary>
        public decimal RemainingBalance;
    }
    
    /// <summary>
    /// Base header type. Each XmlInclude lets the serializer accept one derived type where
    /// FileHeader is declared and write it with an xsi:type marker; without that entry the
    /// serializer rejects the derived instance. The five entries name each of the subclasses
    /// declared below.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedFileHeader))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCertifiedFileHeader))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CollectFileHeader))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCollectFileHeader))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CertifiedFileHeader))]
    public class FileHeader {

        public long Size;

        public string Name;
        
        /// <summary>
        /// Here ErrorCode is a plain int, unlike the ErrorCodes enum in CustomerProfile, and no
        /// mapping between the two happens in this code.
        /// </summary>
        public int ErrorCode;
        
        public string ErrorMessage;

        public System.DateTime ExpirationDate;

        public bool IsPasswordProtected;

        public long NumberOfBlocks;
        
        public string Signature;
        
        public string Description;
        
        /// <summary>
        /// The header carries its own ticket, serialized as a nested element containing every
        /// BririRoIdentity field.
        /// </summary>
        public BririRoIdentity BririRoID;

        public int FileHeaderVersion;

        public int MaxDownloadCount;

        public int DownloadCount;
    }
    
    /// <summary>
    /// Adds no members; it exists so a header can be sent under the SendCachedFileHeader action and
    /// told apart by type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    public class CachedFileHeader : FileHeader {
    }
    
    /// <summary>
    /// Lists the three types below that derive from CertifiedFileHeader, directly or through
    /// CollectFileHeader, so an instance declared as CertifiedFileHeader can still be serialized.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCollectFileHeader))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCertifiedFileHeader))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CollectFileHeader))]
    public class CertifiedFileHeader : FileHeader {
    }

    /// <summary>
    /// Derives from CertifiedFileHeader, not from CachedFileHeader, so it is not a CachedFileHeader
    /// and cannot be passed to the SendFileHeader3 overload.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    public class CachedCertifiedFileHeader : CertifiedFileHeader {
    }

    /// <summary>
    /// Sits under CertifiedFileHeader, so every CollectFileHeader is also a certified header; it
    /// inherits all FileHeader fields without adding any.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CachedCollectFileHeader))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    public class CollectFileHeader : CertifiedFileHeader {
    }

    /// <summary>
    /// The deepest class in the tree: it is a CollectFileHeader, a CertifiedFileHeader and a
    /// FileHeader. Four SendFileHeader overloads accept it, and C# picks SendFileHeader4 when the
    /// static type matches.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://transfer.example/webservices/")]
    public class CachedCollectFileHeader : CollectFileHeader {
    }

}
