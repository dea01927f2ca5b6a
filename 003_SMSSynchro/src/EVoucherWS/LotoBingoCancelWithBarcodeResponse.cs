#pragma warning disable 1591

namespace VoucherImageDll.EVoucherWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class LotoBingoCancelWithBarcodeResponse {
        
        private string tIDField;
        
        private string requestIdField;
        
        private string responseCodeField;
        
        private string checkSumField;
        
        private string serviceField;
        
        private string timestampField;
        
        private string amountField;
        
        private Salespoint salespointField;
        
        private short couponStatusField;
        
        private short returnCodeField;
        
        private short errorInfoField;
        
        private short bingoSeriesIdField;
        
        private int bingoSlipSerialNoField;
        
        private bool bingoPlusPlayed1Field;
        
        private bool bingoPlusPlayed2Field;
        
        private bool bingoPlusPlayed3Field;
        
        private long transactionIdField;
        
        private short roundIdField;
        
        private short calYearField;
        
        private string authenticationCodeField;
        
        private string officeIdInfoField;
        
        private System.DateTime drawDateField;
        
        private System.DateTime payinTimeField;
        
        private System.DateTime cancelTimeField;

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
        
        public string CheckSum {
            get {
                return this.checkSumField;
            }
            set {
                this.checkSumField = value;
            }
        }
        
        public string Service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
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
        
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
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
        
        public short CouponStatus {
            get {
                return this.couponStatusField;
            }
            set {
                this.couponStatusField = value;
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
        
        public short ErrorInfo {
            get {
                return this.errorInfoField;
            }
            set {
                this.errorInfoField = value;
            }
        }
        
        public short BingoSeriesId {
            get {
                return this.bingoSeriesIdField;
            }
            set {
                this.bingoSeriesIdField = value;
            }
        }
        
        public int BingoSlipSerialNo {
            get {
                return this.bingoSlipSerialNoField;
            }
            set {
                this.bingoSlipSerialNoField = value;
            }
        }
        
        public bool BingoPlusPlayed1 {
            get {
                return this.bingoPlusPlayed1Field;
            }
            set {
                this.bingoPlusPlayed1Field = value;
            }
        }
        
        public bool BingoPlusPlayed2 {
            get {
                return this.bingoPlusPlayed2Field;
            }
            set {
                this.bingoPlusPlayed2Field = value;
            }
        }
        
        public bool BingoPlusPlayed3 {
            get {
                return this.bingoPlusPlayed3Field;
            }
            set {
                this.bingoPlusPlayed3Field = value;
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
        
        public short RoundId {
            get {
                return this.roundIdField;
            }
            set {
                this.roundIdField = value;
            }
        }
        
        public short CalYear {
            get {
                return this.calYearField;
            }
            set {
                this.calYearField = value;
            }
        }
        
        public string AuthenticationCode {
            get {
                return this.authenticationCodeField;
            }
            set {
                this.authenticationCodeField = value;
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
        
        public System.DateTime DrawDate {
            get {
                return this.drawDateField;
            }
            set {
                this.drawDateField = value;
            }
        }
        
        public System.DateTime PayinTime {
            get {
                return this.payinTimeField;
            }
            set {
                this.payinTimeField = value;
            }
        }
        
        public System.DateTime CancelTime {
            get {
                return this.cancelTimeField;
            }
            set {
                this.cancelTimeField = value;
            }
        }
    }
}

#pragma warning restore 1591
