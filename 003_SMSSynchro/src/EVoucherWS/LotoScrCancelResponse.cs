#pragma warning disable 1591

namespace VoucherImageDll.EVoucherWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class LotoScrCancelResponse {
        
        private string tIDField;
        
        private string requestIdField;
        
        private string responseCodeField;
        
        private Salespoint salespointField;
        
        private string productCodeField;
        
        private int quantityField;
        
        private string barcodeField;
        
        private short returnCodeField;

        private int priceField;

        private string officeIdInfoField;

        private System.DateTime dateCanceledField;

        private string timestampField;

        public string TID {
            get {
                return this.tIDField;
            }
            set {
                this.tIDField = value;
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
        
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        public Salespoint Salespoint {
            get {
                return this.salespointField;
            }
            set {
                this.salespointField = value;
            }
        }
        
        public string ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
        
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public string Barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public short returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }

        public int Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }

        public string OfficeIdInfo {
            get {
                return this.officeIdInfoField;
            }
            set {
                this.officeIdInfoField = value;
            }
        }

        public System.DateTime DateCanceled {
            get {
                return this.dateCanceledField;
            }
            set {
                this.dateCanceledField = value;
            }
        }

        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
    }
}

#pragma warning restore 1591
