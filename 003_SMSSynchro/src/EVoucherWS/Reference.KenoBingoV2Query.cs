namespace VoucherImageDll.EVoucherWS {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoKenoResponse {
        
        private string tIDField;
        
        private string requestIdField;
        
        private string responseCodeField;
        
        private string checkSumField;
        
        private string serviceField;
        
        private string timestampField;
        
        private string amountField;
        
        private Salespoint salespointField;
        
        private string couponIdField;
        
        private short couponStatusField;
        
        private short returnCodeField;
        
        private short errorInfoField;
        
        private string cancelPinField;
        
        private KenoGameData[] kenoGamesField;
        
        private string officeIdInfoField;
        
        private System.DateTime payinTimeField;
        
        private System.DateTime cancelTimeField;
        
        private System.Nullable<long>[] maxProfitField;
        
        private KenoCreatedCouponData[] createdCouponsField;

        /// <remarks/>
        public string TID {
            get {
                return this.tIDField;
            }
            set {
                this.tIDField = value;
            }
        }
        
        /// <remarks/>
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        /// <remarks/>
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        public string CheckSum {
            get {
                return this.checkSumField;
            }
            set {
                this.checkSumField = value;
            }
        }
        
        /// <remarks/>
        public string Service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        /// <remarks/>
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public Salespoint Salespoint {
            get {
                return this.salespointField;
            }
            set {
                this.salespointField = value;
            }
        }
        
        /// <remarks/>
        public string CouponId {
            get {
                return this.couponIdField;
            }
            set {
                this.couponIdField = value;
            }
        }
        
        /// <remarks/>
        public short CouponStatus {
            get {
                return this.couponStatusField;
            }
            set {
                this.couponStatusField = value;
            }
        }
        
        /// <remarks/>
        public short ReturnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
        
        /// <remarks/>
        public short ErrorInfo {
            get {
                return this.errorInfoField;
            }
            set {
                this.errorInfoField = value;
            }
        }
        
        /// <remarks/>
        public string CancelPin {
            get {
                return this.cancelPinField;
            }
            set {
                this.cancelPinField = value;
            }
        }
        
        /// <remarks/>
        public KenoGameData[] KenoGames {
            get {
                return this.kenoGamesField;
            }
            set {
                this.kenoGamesField = value;
            }
        }
        
        /// <remarks/>
        public string OfficeIdInfo {
            get {
                return this.officeIdInfoField;
            }
            set {
                this.officeIdInfoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PayinTime {
            get {
                return this.payinTimeField;
            }
            set {
                this.payinTimeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CancelTime {
            get {
                return this.cancelTimeField;
            }
            set {
                this.cancelTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute()]
        public System.Nullable<long>[] MaxProfit {
            get {
                return this.maxProfitField;
            }
            set {
                this.maxProfitField = value;
            }
        }
        
        /// <remarks/>
        public KenoCreatedCouponData[] CreatedCoupons {
            get {
                return this.createdCouponsField;
            }
            set {
                this.createdCouponsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class KenoCreatedCouponData {
        
        private short roundIdField;
        
        private short calYearField;
        
        private long transactionIdField;
        
        private string authenticationCodeField;
        
        private System.DateTime drawDateField;
        
        private string sMSCodeField;
        
        /// <remarks/>
        public short RoundId {
            get {
                return this.roundIdField;
            }
            set {
                this.roundIdField = value;
            }
        }
        
        /// <remarks/>
        public short CalYear {
            get {
                return this.calYearField;
            }
            set {
                this.calYearField = value;
            }
        }
        
        /// <remarks/>
        public long TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public string AuthenticationCode {
            get {
                return this.authenticationCodeField;
            }
            set {
                this.authenticationCodeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DrawDate {
            get {
                return this.drawDateField;
            }
            set {
                this.drawDateField = value;
            }
        }
        
        /// <remarks/>
        public string SMSCode {
            get {
                return this.sMSCodeField;
            }
            set {
                this.sMSCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoKenoRequest {
        
        private Credentials credentialsField;
        
        private string checkSumField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string timestampField;
        
        private string amountField;

        /// <remarks/>
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
        
        /// <remarks/>
        public string CheckSum {
            get {
                return this.checkSumField;
            }
            set {
                this.checkSumField = value;
            }
        }
        
        /// <remarks/>
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        /// <remarks/>
        public string Employee {
            get {
                return this.employeeField;
            }
            set {
                this.employeeField = value;
            }
        }
        
        /// <remarks/>
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoCouponQueryResponse {
        
        private string tIDField;
        
        private string requestIdField;
        
        private string responseCodeField;
        
        private Salespoint salespointField;
        
        private short gameIdField;
        
        private string timestampField;
        
        private short roundIdField;
        
        private short calYearField;
        
        private long transactionIdField;
        
        private string authenticationCodeField;
        
        private string authenticationCodeCheckSumField;
        
        private string officeIdInfoField;
        
        private short returnCodeField;
        
        private System.DateTime datePayedOutField;
        
        private System.DateTime dateCanceledField;
        
        private short statusField;
        
        private long payoutAmtBrutoField;
        
        private long payoutAmtNetoField;
        
        private int taxRateField;
        
        private long taxAmountField;
        
        private string cancelPINField;
        
        private string payinCodeField;
        
        private string payoutCodeField;
        
        private string payoutCodeCheckSumField;
        
        private WinCategoryData[] payedWinningsField;

        /// <remarks/>
        public string TID {
            get {
                return this.tIDField;
            }
            set {
                this.tIDField = value;
            }
        }
        
        /// <remarks/>
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        /// <remarks/>
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        public Salespoint Salespoint {
            get {
                return this.salespointField;
            }
            set {
                this.salespointField = value;
            }
        }
        
        /// <remarks/>
        public short GameId {
            get {
                return this.gameIdField;
            }
            set {
                this.gameIdField = value;
            }
        }
        
        /// <remarks/>
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        public short RoundId {
            get {
                return this.roundIdField;
            }
            set {
                this.roundIdField = value;
            }
        }
        
        /// <remarks/>
        public short CalYear {
            get {
                return this.calYearField;
            }
            set {
                this.calYearField = value;
            }
        }
        
        /// <remarks/>
        public long TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public string AuthenticationCode {
            get {
                return this.authenticationCodeField;
            }
            set {
                this.authenticationCodeField = value;
            }
        }
        
        /// <remarks/>
        public string AuthenticationCodeCheckSum {
            get {
                return this.authenticationCodeCheckSumField;
            }
            set {
                this.authenticationCodeCheckSumField = value;
            }
        }
        
        /// <remarks/>
        public string OfficeIdInfo {
            get {
                return this.officeIdInfoField;
            }
            set {
                this.officeIdInfoField = value;
            }
        }
        
        /// <remarks/>
        public short ReturnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DatePayedOut {
            get {
                return this.datePayedOutField;
            }
            set {
                this.datePayedOutField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateCanceled {
            get {
                return this.dateCanceledField;
            }
            set {
                this.dateCanceledField = value;
            }
        }
        
        /// <remarks/>
        public short Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public long PayoutAmtBruto {
            get {
                return this.payoutAmtBrutoField;
            }
            set {
                this.payoutAmtBrutoField = value;
            }
        }
        
        /// <remarks/>
        public long PayoutAmtNeto {
            get {
                return this.payoutAmtNetoField;
            }
            set {
                this.payoutAmtNetoField = value;
            }
        }
        
        /// <remarks/>
        public int TaxRate {
            get {
                return this.taxRateField;
            }
            set {
                this.taxRateField = value;
            }
        }
        
        /// <remarks/>
        public long TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
            }
        }
        
        /// <remarks/>
        public string CancelPIN {
            get {
                return this.cancelPINField;
            }
            set {
                this.cancelPINField = value;
            }
        }
        
        /// <remarks/>
        public string PayinCode {
            get {
                return this.payinCodeField;
            }
            set {
                this.payinCodeField = value;
            }
        }
        
        /// <remarks/>
        public string PayoutCode {
            get {
                return this.payoutCodeField;
            }
            set {
                this.payoutCodeField = value;
            }
        }
        
        /// <remarks/>
        public string PayoutCodeCheckSum {
            get {
                return this.payoutCodeCheckSumField;
            }
            set {
                this.payoutCodeCheckSumField = value;
            }
        }
        
        /// <remarks/>
        public WinCategoryData[] PayedWinnings {
            get {
                return this.payedWinningsField;
            }
            set {
                this.payedWinningsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoCouponQueryRequest {
        
        private Credentials credentialsField;
        
        private string checkSumField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string timestampField;
        
        private string productCodeField;

        /// <remarks/>
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
        
        /// <remarks/>
        public string CheckSum {
            get {
                return this.checkSumField;
            }
            set {
                this.checkSumField = value;
            }
        }
        
        /// <remarks/>
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        /// <remarks/>
        public string Employee {
            get {
                return this.employeeField;
            }
            set {
                this.employeeField = value;
            }
        }
        
        /// <remarks/>
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        public string ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoBingoV2Response {
        
        private string tIDField;
        
        private string requestIdField;
        
        private string responseCodeField;
        
        private string checkSumField;
        
        private string serviceField;
        
        private string timestampField;
        
        private string amountField;
        
        private Salespoint salespointField;
        
        private string couponIdField;
        
        private short couponStatusField;
        
        private short returnCodeField;
        
        private short errorInfoField;
        
        private string cancelPinField;
        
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
        
        private System.Nullable<short>[] playedNumbersField;
        
        private string bingoPlusNumber1Field;
        
        private string bingoPlusNumber2Field;
        
        private string bingoPlusNumber3Field;
        
        private string sMSCodeField;
        
        private bool bingo75PlayedField;
        
        private System.Nullable<short>[] playedNumbersB75Field;

        /// <remarks/>
        public string TID {
            get {
                return this.tIDField;
            }
            set {
                this.tIDField = value;
            }
        }
        
        /// <remarks/>
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        /// <remarks/>
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        public string CheckSum {
            get {
                return this.checkSumField;
            }
            set {
                this.checkSumField = value;
            }
        }
        
        /// <remarks/>
        public string Service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        /// <remarks/>
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public Salespoint Salespoint {
            get {
                return this.salespointField;
            }
            set {
                this.salespointField = value;
            }
        }
        
        /// <remarks/>
        public string CouponId {
            get {
                return this.couponIdField;
            }
            set {
                this.couponIdField = value;
            }
        }
        
        /// <remarks/>
        public short CouponStatus {
            get {
                return this.couponStatusField;
            }
            set {
                this.couponStatusField = value;
            }
        }
        
        /// <remarks/>
        public short ReturnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
        
        /// <remarks/>
        public short ErrorInfo {
            get {
                return this.errorInfoField;
            }
            set {
                this.errorInfoField = value;
            }
        }
        
        /// <remarks/>
        public string CancelPin {
            get {
                return this.cancelPinField;
            }
            set {
                this.cancelPinField = value;
            }
        }
        
        /// <remarks/>
        public short BingoSeriesId {
            get {
                return this.bingoSeriesIdField;
            }
            set {
                this.bingoSeriesIdField = value;
            }
        }
        
        /// <remarks/>
        public int BingoSlipSerialNo {
            get {
                return this.bingoSlipSerialNoField;
            }
            set {
                this.bingoSlipSerialNoField = value;
            }
        }
        
        /// <remarks/>
        public bool BingoPlusPlayed1 {
            get {
                return this.bingoPlusPlayed1Field;
            }
            set {
                this.bingoPlusPlayed1Field = value;
            }
        }
        
        /// <remarks/>
        public bool BingoPlusPlayed2 {
            get {
                return this.bingoPlusPlayed2Field;
            }
            set {
                this.bingoPlusPlayed2Field = value;
            }
        }
        
        /// <remarks/>
        public bool BingoPlusPlayed3 {
            get {
                return this.bingoPlusPlayed3Field;
            }
            set {
                this.bingoPlusPlayed3Field = value;
            }
        }
        
        /// <remarks/>
        public long TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public short RoundId {
            get {
                return this.roundIdField;
            }
            set {
                this.roundIdField = value;
            }
        }
        
        /// <remarks/>
        public short CalYear {
            get {
                return this.calYearField;
            }
            set {
                this.calYearField = value;
            }
        }
        
        /// <remarks/>
        public string AuthenticationCode {
            get {
                return this.authenticationCodeField;
            }
            set {
                this.authenticationCodeField = value;
            }
        }
        
        /// <remarks/>
        public string OfficeIdInfo {
            get {
                return this.officeIdInfoField;
            }
            set {
                this.officeIdInfoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DrawDate {
            get {
                return this.drawDateField;
            }
            set {
                this.drawDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PayinTime {
            get {
                return this.payinTimeField;
            }
            set {
                this.payinTimeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CancelTime {
            get {
                return this.cancelTimeField;
            }
            set {
                this.cancelTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute()]
        public System.Nullable<short>[] PlayedNumbers {
            get {
                return this.playedNumbersField;
            }
            set {
                this.playedNumbersField = value;
            }
        }
        
        /// <remarks/>
        public string BingoPlusNumber1 {
            get {
                return this.bingoPlusNumber1Field;
            }
            set {
                this.bingoPlusNumber1Field = value;
            }
        }
        
        /// <remarks/>
        public string BingoPlusNumber2 {
            get {
                return this.bingoPlusNumber2Field;
            }
            set {
                this.bingoPlusNumber2Field = value;
            }
        }
        
        /// <remarks/>
        public string BingoPlusNumber3 {
            get {
                return this.bingoPlusNumber3Field;
            }
            set {
                this.bingoPlusNumber3Field = value;
            }
        }
        
        /// <remarks/>
        public string SMSCode {
            get {
                return this.sMSCodeField;
            }
            set {
                this.sMSCodeField = value;
            }
        }
        
        /// <remarks/>
        public bool Bingo75Played {
            get {
                return this.bingo75PlayedField;
            }
            set {
                this.bingo75PlayedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute()]
        public System.Nullable<short>[] PlayedNumbersB75 {
            get {
                return this.playedNumbersB75Field;
            }
            set {
                this.playedNumbersB75Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoBingoV2Request {
        
        private Credentials credentialsField;
        
        private string checkSumField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string timestampField;
        
        private string amountField;

        /// <remarks/>
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
        
        /// <remarks/>
        public string CheckSum {
            get {
                return this.checkSumField;
            }
            set {
                this.checkSumField = value;
            }
        }
        
        /// <remarks/>
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        /// <remarks/>
        public string Employee {
            get {
                return this.employeeField;
            }
            set {
                this.employeeField = value;
            }
        }
        
        /// <remarks/>
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoImageCancelResponse {
        
        private string responseCodeField;
        
        private long transactionIdField;
        
        private string cancelPinField;
        
        private string amountField;
        
        private string serialNumberField;
        
        private string imageField;
        
        private string customDataField;

        /// <remarks/>
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        public long TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public string CancelPin {
            get {
                return this.cancelPinField;
            }
            set {
                this.cancelPinField = value;
            }
        }
        
        /// <remarks/>
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        /// <remarks/>
        public string Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        /// <remarks/>
        public string CustomData {
            get {
                return this.customDataField;
            }
            set {
                this.customDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoImageCancelRequest {
        
        private Credentials credentialsField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string serviceField;
        
        private string formatField;
        
        private string productBarcodeField;
        
        private string widthField;
        
        private string customDataField;

        /// <remarks/>
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
        
        /// <remarks/>
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        /// <remarks/>
        public string Employee {
            get {
                return this.employeeField;
            }
            set {
                this.employeeField = value;
            }
        }
        
        /// <remarks/>
        public string Service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        /// <remarks/>
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        /// <remarks/>
        public string ProductBarcode {
            get {
                return this.productBarcodeField;
            }
            set {
                this.productBarcodeField = value;
            }
        }
        
        /// <remarks/>
        public string Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        public string CustomData {
            get {
                return this.customDataField;
            }
            set {
                this.customDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoBingoCancelWithBarcodeV2Response {
        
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
        
        private bool bingo75PlayedField;

        /// <remarks/>
        public string TID {
            get {
                return this.tIDField;
            }
            set {
                this.tIDField = value;
            }
        }
        
        /// <remarks/>
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        /// <remarks/>
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        public string CheckSum {
            get {
                return this.checkSumField;
            }
            set {
                this.checkSumField = value;
            }
        }
        
        /// <remarks/>
        public string Service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        /// <remarks/>
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public Salespoint Salespoint {
            get {
                return this.salespointField;
            }
            set {
                this.salespointField = value;
            }
        }
        
        /// <remarks/>
        public short CouponStatus {
            get {
                return this.couponStatusField;
            }
            set {
                this.couponStatusField = value;
            }
        }
        
        /// <remarks/>
        public short ReturnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
        
        /// <remarks/>
        public short ErrorInfo {
            get {
                return this.errorInfoField;
            }
            set {
                this.errorInfoField = value;
            }
        }
        
        /// <remarks/>
        public short BingoSeriesId {
            get {
                return this.bingoSeriesIdField;
            }
            set {
                this.bingoSeriesIdField = value;
            }
        }
        
        /// <remarks/>
        public int BingoSlipSerialNo {
            get {
                return this.bingoSlipSerialNoField;
            }
            set {
                this.bingoSlipSerialNoField = value;
            }
        }
        
        /// <remarks/>
        public bool BingoPlusPlayed1 {
            get {
                return this.bingoPlusPlayed1Field;
            }
            set {
                this.bingoPlusPlayed1Field = value;
            }
        }
        
        /// <remarks/>
        public bool BingoPlusPlayed2 {
            get {
                return this.bingoPlusPlayed2Field;
            }
            set {
                this.bingoPlusPlayed2Field = value;
            }
        }
        
        /// <remarks/>
        public bool BingoPlusPlayed3 {
            get {
                return this.bingoPlusPlayed3Field;
            }
            set {
                this.bingoPlusPlayed3Field = value;
            }
        }
        
        /// <remarks/>
        public long TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public short RoundId {
            get {
                return this.roundIdField;
            }
            set {
                this.roundIdField = value;
            }
        }
        
        /// <remarks/>
        public short CalYear {
            get {
                return this.calYearField;
            }
            set {
                this.calYearField = value;
            }
        }
        
        /// <remarks/>
        public string AuthenticationCode {
            get {
                return this.authenticationCodeField;
            }
            set {
                this.authenticationCodeField = value;
            }
        }
        
        /// <remarks/>
        public string OfficeIdInfo {
            get {
                return this.officeIdInfoField;
            }
            set {
                this.officeIdInfoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DrawDate {
            get {
                return this.drawDateField;
            }
            set {
                this.drawDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PayinTime {
            get {
                return this.payinTimeField;
            }
            set {
                this.payinTimeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CancelTime {
            get {
                return this.cancelTimeField;
            }
            set {
                this.cancelTimeField = value;
            }
        }
        
        /// <remarks/>
        public bool Bingo75Played {
            get {
                return this.bingo75PlayedField;
            }
            set {
                this.bingo75PlayedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoBingoCancelWithBarcodeV2Request {
        
        private Credentials credentialsField;
        
        private string checkSumField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string timestampField;
        
        private string authenticationCodeField;
        
        private string gameIdField;
        
        private string yearField;
        
        private string transactionIdField;

        /// <remarks/>
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
        
        /// <remarks/>
        public string CheckSum {
            get {
                return this.checkSumField;
            }
            set {
                this.checkSumField = value;
            }
        }
        
        /// <remarks/>
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        /// <remarks/>
        public string Employee {
            get {
                return this.employeeField;
            }
            set {
                this.employeeField = value;
            }
        }
        
        /// <remarks/>
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        public string AuthenticationCode {
            get {
                return this.authenticationCodeField;
            }
            set {
                this.authenticationCodeField = value;
            }
        }
        
        /// <remarks/>
        public string GameId {
            get {
                return this.gameIdField;
            }
            set {
                this.gameIdField = value;
            }
        }
        
        /// <remarks/>
        public string Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        /// <remarks/>
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class Loto6CancelWithBarcodeResponse {
        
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
        
        private bool systemPlayedField;
        
        private short systemTypeField;
        
        private int numOfCombinationsField;
        
        private bool jokerFlagField;
        
        private string officeIdInfoField;
        
        private System.DateTime payinTimeField;
        
        private System.DateTime cancelTimeField;
        
        private Loto6CreatedCouponData[] createdCouponsField;

        /// <remarks/>
        public string TID {
            get {
                return this.tIDField;
            }
            set {
                this.tIDField = value;
            }
        }
        
        /// <remarks/>
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        /// <remarks/>
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        public string CheckSum {
            get {
                return this.checkSumField;
            }
            set {
                this.checkSumField = value;
            }
        }
        
        /// <remarks/>
        public string Service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        /// <remarks/>
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public Salespoint Salespoint {
            get {
                return this.salespointField;
            }
            set {
                this.salespointField = value;
            }
        }
        
        /// <remarks/>
        public short CouponStatus {
            get {
                return this.couponStatusField;
            }
            set {
                this.couponStatusField = value;
            }
        }
        
        /// <remarks/>
        public short ReturnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
        
        /// <remarks/>
        public short ErrorInfo {
            get {
                return this.errorInfoField;
            }
            set {
                this.errorInfoField = value;
            }
        }
        
        /// <remarks/>
        public bool SystemPlayed {
            get {
                return this.systemPlayedField;
            }
            set {
                this.systemPlayedField = value;
            }
        }
        
        /// <remarks/>
        public short SystemType {
            get {
                return this.systemTypeField;
            }
            set {
                this.systemTypeField = value;
            }
        }
        
        /// <remarks/>
        public int NumOfCombinations {
            get {
                return this.numOfCombinationsField;
            }
            set {
                this.numOfCombinationsField = value;
            }
        }
        
        /// <remarks/>
        public bool JokerFlag {
            get {
                return this.jokerFlagField;
            }
            set {
                this.jokerFlagField = value;
            }
        }
        
        /// <remarks/>
        public string OfficeIdInfo {
            get {
                return this.officeIdInfoField;
            }
            set {
                this.officeIdInfoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime PayinTime {
            get {
                return this.payinTimeField;
            }
            set {
                this.payinTimeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CancelTime {
            get {
                return this.cancelTimeField;
            }
            set {
                this.cancelTimeField = value;
            }
        }
        
        /// <remarks/>
        public Loto6CreatedCouponData[] CreatedCoupons {
            get {
                return this.createdCouponsField;
            }
            set {
                this.createdCouponsField = value;
            }
        }
    }
}
