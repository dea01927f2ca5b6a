#pragma warning disable 1591

namespace VoucherImageDll.EVoucherWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class LotoImagePayoutRequest {
        
        private Credentials credentialsField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string formatField;
        
        private string productBarcodeField;
        
        private string widthField;
        
        private string customDataField;
        
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
        
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        public string Employee {
            get {
                return this.employeeField;
            }
            set {
                this.employeeField = value;
            }
        }
        
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        public string ProductBarcode {
            get {
                return this.productBarcodeField;
            }
            set {
                this.productBarcodeField = value;
            }
        }
        
        public string Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public string CustomData {
            get {
                return this.customDataField;
            }
            set {
                this.customDataField = value;
            }
        }
    }
}

#pragma warning restore 1591
