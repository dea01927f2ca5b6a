#pragma warning disable 1591

namespace VoucherImageDll.EVoucherWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class LotoScrVerifyResponse {
        
        private string tIDField;
        
        private string requestIdField;
        
        private string responseCodeField;
        
        private Salespoint salespointField;
        
        private short gameIdField;
        
        private string timestampField;
        
        private int calYearField;
        
        private long transactionIdField;
        
        private short seriesField;
        
        private long serialNoField;
        
        private int priceField;
        
        private string barcodeField;
        
        private int quantityField;
        
        private short statusField;
        
        private string prodNameField;
        
        private string prodCodeField;
        
        private System.DateTime datePurchasedField;
        
        private System.DateTime dateCanceledField;
        
        private System.DateTime datePayedOutField;
        
        private string cancelPINField;
        
        private short returnCodeField;
        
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
        
        public short GameId {
            get {
                return this.gameIdField;
            }
            set {
                this.gameIdField = value;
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
        
        public int CalYear {
            get {
                return this.calYearField;
            }
            set {
                this.calYearField = value;
            }
        }
        
        public long TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        public short Series {
            get {
                return this.seriesField;
            }
            set {
                this.seriesField = value;
            }
        }
        
        public long SerialNo {
            get {
                return this.serialNoField;
            }
            set {
                this.serialNoField = value;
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
        
        public string Barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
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
        
        public short Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string ProdName {
            get {
                return this.prodNameField;
            }
            set {
                this.prodNameField = value;
            }
        }
        
        public string ProdCode {
            get {
                return this.prodCodeField;
            }
            set {
                this.prodCodeField = value;
            }
        }
        
        public System.DateTime DatePurchased {
            get {
                return this.datePurchasedField;
            }
            set {
                this.datePurchasedField = value;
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
        
        public System.DateTime DatePayedOut {
            get {
                return this.datePayedOutField;
            }
            set {
                this.datePayedOutField = value;
            }
        }
        
        public string CancelPIN {
            get {
                return this.cancelPINField;
            }
            set {
                this.cancelPINField = value;
            }
        }
        
        public short ReturnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
    }
}

#pragma warning restore 1591
