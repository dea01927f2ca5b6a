#pragma warning disable 1591

namespace VoucherImageDll.EVoucherWS {
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    
    
    // ASMX client proxy of the EVoucherWS service: SOAP 1.1, document/literal, wrapped parameters.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EVoucherWSSoap", Namespace="http://www.galtevex.hr/evoucher")]
    public class EVoucherWSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The first argument becomes the SOAPAction header, and the two namespaces qualify the
        /// request and response wrapper elements. With Wrapped, the parameter sits inside an
        /// element named after the operation, so its name, request, is part of the wire format and
        /// renaming it changes the XML sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImagePurchase", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImagePurchaseResponse LotoImagePurchase(LotoImagePurchaseRequest request) {
            // Invoke finds the SOAP method on this class by the name given, so the string must
            // match the method name exactly; the array holds the arguments in parameter order,
            // here only the one request.
            object[] results = this.Invoke("LotoImagePurchase", new object[] {
                        request});
            // Index 0 holds the return value, and out or ref parameters would follow it. A SOAP
            // fault from the server is thrown by Invoke as SoapException, so this cast runs only
            // on a normal reply.
            return ((LotoImagePurchaseResponse)(results[0]));
        }
        
        /// <summary>
        /// Wired exactly like LotoImagePurchase. Only the action, the Invoke name and the request
        /// and response types differ, and all of them must be changed together.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImageCancel", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImageCancelResponse LotoImageCancel(LotoImageCancelRequest request) {
            object[] results = this.Invoke("LotoImageCancel", new object[] {
                        request});
            return ((LotoImageCancelResponse)(results[0]));
        }
        
        /// <summary>
        /// Invoke is synchronous: the calling thread blocks until the reply arrives or the
        /// inherited Timeout elapses, in which case a WebException is thrown instead of a response
        /// being returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImageTimeout", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImageTimeoutResponse LotoImageTimeout(LotoImageTimeoutRequest request) {
            object[] results = this.Invoke("LotoImageTimeout", new object[] {
                        request});
            return ((LotoImageTimeoutResponse)(results[0]));
        }
        
        /// <summary>
        /// Each call is a separate HTTP request and the proxy remembers nothing from an earlier
        /// reply. Values that link one operation to another must be copied into the next request
        /// object by the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImagePayoutCheck", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImagePayoutCheckResponse LotoImagePayoutCheck(LotoImagePayoutCheckRequest request) {
            object[] results = this.Invoke("LotoImagePayoutCheck", new object[] {
                        request});
            return ((LotoImagePayoutCheckResponse)(results[0]));
        }
        
        /// <summary>
        /// Payout operations use the same blocking Invoke path. A network failure surfaces as a
        /// WebException, and nothing here retries the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImagePayout", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImagePayoutResponse LotoImagePayout(LotoImagePayoutRequest request) {
            object[] results = this.Invoke("LotoImagePayout", new object[] {
                        request});
            return ((LotoImagePayoutResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImagePayoutTimeout", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImagePayoutTimeoutResponse LotoImagePayoutTimeout(LotoImagePayoutTimeoutRequest request) {
            object[] results = this.Invoke("LotoImagePayoutTimeout", new object[] {
                        request});
            return ((LotoImagePayoutTimeoutResponse)(results[0]));
        }
        
        /// <summary>
        /// The Scr operations form their own set with their own request and response classes. The
        /// typed signatures stop a request of one set from being sent to an operation of another.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImageScrVerify", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImageScrVerifyResponse LotoImageScrVerify(LotoImageScrVerifyRequest request) {
            object[] results = this.Invoke("LotoImageScrVerify", new object[] {
                        request});
            return ((LotoImageScrVerifyResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImageScrPurchase", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImageScrPurchaseResponse LotoImageScrPurchase(LotoImageScrPurchaseRequest request) {
            object[] results = this.Invoke("LotoImageScrPurchase", new object[] {
                        request});
            return ((LotoImageScrPurchaseResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImageScrCancel", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImageScrCancelResponse LotoImageScrCancel(LotoImageScrCancelRequest request) {
            object[] results = this.Invoke("LotoImageScrCancel", new object[] {
                        request});
            return ((LotoImageScrCancelResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImageScrPayoutCheck", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImageScrPayoutCheckResponse LotoImageScrPayoutCheck(LotoImageScrPayoutCheckRequest request) {
            object[] results = this.Invoke("LotoImageScrPayoutCheck", new object[] {
                        request});
            return ((LotoImageScrPayoutCheckResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImageScrPayout", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImageScrPayoutResponse LotoImageScrPayout(LotoImageScrPayoutRequest request) {
            object[] results = this.Invoke("LotoImageScrPayout", new object[] {
                        request});
            return ((LotoImageScrPayoutResponse)(results[0]));
        }
        
        /// <summary>
        /// Operations whose names end in Timeout are ordinary calls as far as the proxy goes. The
        /// name only selects the operation sent to the service and does not change the client
        /// Timeout.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImageScrPayoutTimeout", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImageScrPayoutTimeoutResponse LotoImageScrPayoutTimeout(LotoImageScrPayoutTimeoutRequest request) {
            object[] results = this.Invoke("LotoImageScrPayoutTimeout", new object[] {
                        request});
            return ((LotoImageScrPayoutTimeoutResponse)(results[0]));
        }
        
        /// <summary>
        /// The request and response classes are handled by XmlSerializer inside the base class, so
        /// they need public settable members and a parameterless constructor for this call to work.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/LotoImageMojaIgraTemplate", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LotoImageMojaIgraTemplateResponse LotoImageMojaIgraTemplate(LotoImageMojaIgraTemplateRequest request) {
            object[] results = this.Invoke("LotoImageMojaIgraTemplate", new object[] {
                        request});
            return ((LotoImageMojaIgraTemplateResponse)(results[0]));
        }
        
        /// <summary>
        /// The VoucherImage operations follow the same pattern of one request and one response. A
        /// null request is passed on to Invoke unchanged, as nothing here checks it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/VoucherImagePurchase", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public VoucherImagePurchaseResponse VoucherImagePurchase(VoucherImagePurchaseRequest request) {
            object[] results = this.Invoke("VoucherImagePurchase", new object[] {
                        request});
            return ((VoucherImagePurchaseResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/VoucherImageCancel", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public VoucherImageCancelResponse VoucherImageCancel(VoucherImageCancelRequest request) {
            object[] results = this.Invoke("VoucherImageCancel", new object[] {
                        request});
            return ((VoucherImageCancelResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/VoucherImageTimeout", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public VoucherImageTimeoutResponse VoucherImageTimeout(VoucherImageTimeoutRequest request) {
            object[] results = this.Invoke("VoucherImageTimeout", new object[] {
                        request});
            return ((VoucherImageTimeoutResponse)(results[0]));
        }
        
        /// <summary>
        /// As in every method here, the deserialised response is returned without being inspected,
        /// so anything in it is for the caller to check.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/ImageUpdatePrintLog", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public ImageUpdatePrintLogResponse ImageUpdatePrintLog(ImageUpdatePrintLogRequest request) {
            object[] results = this.Invoke("ImageUpdatePrintLog", new object[] {
                        request});
            return ((ImageUpdatePrintLogResponse)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/ImageGetKey", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public ImageGetKeyResponse ImageGetKey(ImageGetKeyRequest request) {
            object[] results = this.Invoke("ImageGetKey", new object[] {
                        request});
            return ((ImageGetKeyResponse)(results[0]));
        }
        
        /// <summary>
        /// Unlike the other operations, the result is an array of ServiceList objects rather than a
        /// single response object, so results[0] is cast to ServiceList[] as a whole.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/ServiceList", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public ServiceList[] ServiceList(ServiceListRequest request) {
            object[] results = this.Invoke("ServiceList", new object[] {
                        request});
            return ((ServiceList[])(results[0]));
        }
        
        /// <summary>
        /// The login reply is handed back like any other. The proxy keeps nothing from it, so later
        /// calls through this class carry no login state.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.galtevex.hr/evoucher/EmployeeLogin", RequestNamespace="http://www.galtevex.hr/evoucher", ResponseNamespace="http://www.galtevex.hr/evoucher", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public EmployeeLoginResponse EmployeeLogin(EmployeeLoginRequest request) {
            object[] results = this.Invoke("EmployeeLogin", new object[] {
                        request});
            return ((EmployeeLoginResponse)(results[0]));
        }
    }
}

#pragma warning restore 1591
