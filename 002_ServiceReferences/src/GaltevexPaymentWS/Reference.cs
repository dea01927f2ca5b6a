namespace NFCDll.GaltevexPaymentWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InvoiceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galtevex.example/SMSPayment", Order=0)]
        public NFCDll.GaltevexPaymentWS.InvoiceResponse InvoiceResponse;
        
        public InvoiceResponse1() {
        }
        
        public InvoiceResponse1(NFCDll.GaltevexPaymentWS.InvoiceResponse InvoiceResponse) {
            this.InvoiceResponse = InvoiceResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PaymentStatusResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.galtevex.example/SMSPayment", Order=0)]
        public NFCDll.GaltevexPaymentWS.PaymentStatusResponse PaymentStatusResponse;
        
        public PaymentStatusResponse1() {
        }
        
        public PaymentStatusResponse1(NFCDll.GaltevexPaymentWS.PaymentStatusResponse PaymentStatusResponse) {
            this.PaymentStatusResponse = PaymentStatusResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SMSPaymentClient : System.ServiceModel.ClientBase<NFCDll.GaltevexPaymentWS.SMSPayment>, NFCDll.GaltevexPaymentWS.SMSPayment {
        
        public SMSPaymentClient() {
        }
        
        public SMSPaymentClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SMSPaymentClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SMSPaymentClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SMSPaymentClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NFCDll.GaltevexPaymentWS.PaymentResponse1 SMSPayment.Payment(NFCDll.GaltevexPaymentWS.PaymentRequest1 request) {
            return base.Channel.Payment(request);
        }
        
        public NFCDll.GaltevexPaymentWS.PaymentResponse Payment(NFCDll.GaltevexPaymentWS.PaymentRequest PaymentRequest) {
            NFCDll.GaltevexPaymentWS.PaymentRequest1 inValue = new NFCDll.GaltevexPaymentWS.PaymentRequest1();
            inValue.PaymentRequest = PaymentRequest;
            NFCDll.GaltevexPaymentWS.PaymentResponse1 retVal = ((NFCDll.GaltevexPaymentWS.SMSPayment)(this)).Payment(inValue);
            return retVal.PaymentResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NFCDll.GaltevexPaymentWS.InvoiceListResponse1 SMSPayment.InvoiceList(NFCDll.GaltevexPaymentWS.InvoiceListRequest1 request) {
            return base.Channel.InvoiceList(request);
        }
        
        public NFCDll.GaltevexPaymentWS.InvoiceListResponse InvoiceList(NFCDll.GaltevexPaymentWS.InvoiceListRequest InvoiceListRequest) {
            NFCDll.GaltevexPaymentWS.InvoiceListRequest1 inValue = new NFCDll.GaltevexPaymentWS.InvoiceListRequest1();
            inValue.InvoiceListRequest = InvoiceListRequest;
            NFCDll.GaltevexPaymentWS.InvoiceListResponse1 retVal = ((NFCDll.GaltevexPaymentWS.SMSPayment)(this)).InvoiceList(inValue);
            return retVal.InvoiceListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NFCDll.GaltevexPaymentWS.InvoiceResponse1 SMSPayment.Invoice(NFCDll.GaltevexPaymentWS.InvoiceRequest1 request) {
            return base.Channel.Invoice(request);
        }
        
        public NFCDll.GaltevexPaymentWS.InvoiceResponse Invoice(NFCDll.GaltevexPaymentWS.InvoiceRequest InvoiceRequest) {
            NFCDll.GaltevexPaymentWS.InvoiceRequest1 inValue = new NFCDll.GaltevexPaymentWS.InvoiceRequest1();
            inValue.InvoiceRequest = InvoiceRequest;
            NFCDll.GaltevexPaymentWS.InvoiceResponse1 retVal = ((NFCDll.GaltevexPaymentWS.SMSPayment)(this)).Invoice(inValue);
            return retVal.InvoiceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NFCDll.GaltevexPaymentWS.PaymentStatusResponse1 SMSPayment.PaymentStatus(NFCDll.GaltevexPaymentWS.PaymentStatusRequest1 request) {
            return base.Channel.PaymentStatus(request);
        }
        
        public NFCDll.GaltevexPaymentWS.PaymentStatusResponse PaymentStatus(NFCDll.GaltevexPaymentWS.PaymentStatusRequest PaymentStatusRequest) {
            NFCDll.GaltevexPaymentWS.PaymentStatusRequest1 inValue = new NFCDll.GaltevexPaymentWS.PaymentStatusRequest1();
            inValue.PaymentStatusRequest = PaymentStatusRequest;
            NFCDll.GaltevexPaymentWS.PaymentStatusResponse1 retVal = ((NFCDll.GaltevexPaymentWS.SMSPayment)(this)).PaymentStatus(inValue);
            return retVal.PaymentStatusResponse;
        }

    }
}
