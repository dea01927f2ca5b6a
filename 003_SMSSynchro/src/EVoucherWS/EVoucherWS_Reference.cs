namespace VoucherImageDll.EVoucherWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class Loto6CreatedCouponData {
        
        private short roundIdField;
        
        private short jockerRoundIdField;
        
        private short calYearField;
        
        private long transactionIdField;
        
        private string authenticationCodeField;
        
        private int couponPriceField;
        
        private System.DateTime drawDateField;
        
        private System.DateTime jokerDrawDateField;
        
        private bool jokerPlayedField;
        
        private string sMSCodeField;
        
        public short RoundId {
            get {
                return this.roundIdField;
            }
            set {
                this.roundIdField = value;
            }
        }
        
        public short JockerRoundId {
            get {
                return this.jockerRoundIdField;
            }
            set {
                this.jockerRoundIdField = value;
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
        
        public long TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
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
        
        public int CouponPrice {
            get {
                return this.couponPriceField;
            }
            set {
                this.couponPriceField = value;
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
        
        public System.DateTime JokerDrawDate {
            get {
                return this.jokerDrawDateField;
            }
            set {
                this.jokerDrawDateField = value;
            }
        }
        
        public bool JokerPlayed {
            get {
                return this.jokerPlayedField;
            }
            set {
                this.jokerPlayedField = value;
            }
        }
        
        public string SMSCode {
            get {
                return this.sMSCodeField;
            }
            set {
                this.sMSCodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class Loto6CancelWithBarcodeRequest {
        
        private Credentials credentialsField;
        
        private string checkSumField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string timestampField;
        
        private string authenticationCodeField;
        
        private string gameIdField;
        
        private string yearField;
        
        private string transactionIdField;
        
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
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
        
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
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
        
        public string GameId {
            get {
                return this.gameIdField;
            }
            set {
                this.gameIdField = value;
            }
        }
        
        public string Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class Loto7CancelWithBarcodeResponse {
        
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
        
        private bool super7FlagField;
        
        private string officeIdInfoField;
        
        private System.DateTime payinTimeField;
        
        private System.DateTime cancelTimeField;
        
        private Loto7CreatedCouponData[] createdCouponsField;
        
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
        
        public bool SystemPlayed {
            get {
                return this.systemPlayedField;
            }
            set {
                this.systemPlayedField = value;
            }
        }
        
        public short SystemType {
            get {
                return this.systemTypeField;
            }
            set {
                this.systemTypeField = value;
            }
        }
        
        public int NumOfCombinations {
            get {
                return this.numOfCombinationsField;
            }
            set {
                this.numOfCombinationsField = value;
            }
        }
        
        public bool JokerFlag {
            get {
                return this.jokerFlagField;
            }
            set {
                this.jokerFlagField = value;
            }
        }
        
        public bool Super7Flag {
            get {
                return this.super7FlagField;
            }
            set {
                this.super7FlagField = value;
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
        
        public Loto7CreatedCouponData[] CreatedCoupons {
            get {
                return this.createdCouponsField;
            }
            set {
                this.createdCouponsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class Loto7CreatedCouponData {
        
        private short roundIdField;
        
        private short jockerRoundIdField;
        
        private short super7RoundIdField;
        
        private short calYearField;
        
        private long transactionIdField;
        
        private string authenticationCodeField;
        
        private int couponPriceField;
        
        private System.DateTime drawDateField;
        
        private System.DateTime jokerDrawDateField;
        
        private System.DateTime super7DrawDateField;
        
        private bool jokerPlayedField;
        
        private bool super7PlayedField;
        
        private string sMSCodeField;
        
        public short RoundId {
            get {
                return this.roundIdField;
            }
            set {
                this.roundIdField = value;
            }
        }
        
        public short JockerRoundId {
            get {
                return this.jockerRoundIdField;
            }
            set {
                this.jockerRoundIdField = value;
            }
        }
        
        public short Super7RoundId {
            get {
                return this.super7RoundIdField;
            }
            set {
                this.super7RoundIdField = value;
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
        
        public long TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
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
        
        public int CouponPrice {
            get {
                return this.couponPriceField;
            }
            set {
                this.couponPriceField = value;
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
        
        public System.DateTime JokerDrawDate {
            get {
                return this.jokerDrawDateField;
            }
            set {
                this.jokerDrawDateField = value;
            }
        }
        
        public System.DateTime Super7DrawDate {
            get {
                return this.super7DrawDateField;
            }
            set {
                this.super7DrawDateField = value;
            }
        }
        
        public bool JokerPlayed {
            get {
                return this.jokerPlayedField;
            }
            set {
                this.jokerPlayedField = value;
            }
        }
        
        public bool Super7Played {
            get {
                return this.super7PlayedField;
            }
            set {
                this.super7PlayedField = value;
            }
        }
        
        public string SMSCode {
            get {
                return this.sMSCodeField;
            }
            set {
                this.sMSCodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class Loto7CancelWithBarcodeRequest {
        
        private Credentials credentialsField;
        
        private string checkSumField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string timestampField;
        
        private string authenticationCodeField;
        
        private string gameIdField;
        
        private string yearField;
        
        private string transactionIdField;
        
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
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
        
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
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
        
        public string GameId {
            get {
                return this.gameIdField;
            }
            set {
                this.gameIdField = value;
            }
        }
        
        public string Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class TemplateItem {
        
        private int orderNumberField;
        
        private string gameNameField;
        
        private string serviceField;
        
        private int couponPriceField;
        
        private string templateDescriptionField;
        
        private string templateCodeField;
        
        public int OrderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
            }
        }
        
        public string GameName {
            get {
                return this.gameNameField;
            }
            set {
                this.gameNameField = value;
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
        
        public int CouponPrice {
            get {
                return this.couponPriceField;
            }
            set {
                this.couponPriceField = value;
            }
        }
        
        public string TemplateDescription {
            get {
                return this.templateDescriptionField;
            }
            set {
                this.templateDescriptionField = value;
            }
        }
        
        public string TemplateCode {
            get {
                return this.templateCodeField;
            }
            set {
                this.templateCodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class LotoImageMojaIgraTemplateResponse {
        
        private string responseCodeField;
        
        private long transactionIdField;
        
        private string errorMessageField;
        
        private string cardTypeField;
        
        private string cardNumberField;
        
        private string groupCodeField;
        
        private TemplateItem[] itemsField;
        
        private string customDataField;
        
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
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
        
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        public string CardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
            }
        }
        
        public string CardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
            }
        }
        
        public string GroupCode {
            get {
                return this.groupCodeField;
            }
            set {
                this.groupCodeField = value;
            }
        }
        
        public TemplateItem[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class LotoImageMojaIgraTemplateRequest {
        
        private Credentials credentialsField;
        
        private string requestIdField;
        
        private string serviceField;
        
        private string employeeField;
        
        private string cardNumberField;
        
        private string cardTypeField;
        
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
        
        public string Service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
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
        
        public string CardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
            }
        }
        
        public string CardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class IMEIRegisterResponse {
        
        private string responseCodeField;
        
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class IMEIRegisterRequest {
        
        private Credentials credentialsField;
        
        private string employeeField;
        
        private string imeiField;
        
        private string amountField;
        
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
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
        
        public string Imei {
            get {
                return this.imeiField;
            }
            set {
                this.imeiField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class Loto6Response {
        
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
        
        private bool systemPlayedField;
        
        private short systemTypeField;
        
        private int numOfCombinationsField;
        
        private System.Nullable<short>[] numbersPlayedField;
        
        private bool jokerFlagField;
        
        private string jokerNumberField;
        
        private string officeIdInfoField;
        
        private System.DateTime payinTimeField;
        
        private System.DateTime cancelTimeField;
        
        private Loto6CreatedCouponData[] createdCouponsField;
        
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
        
        public string CouponId {
            get {
                return this.couponIdField;
            }
            set {
                this.couponIdField = value;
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
        
        public string CancelPin {
            get {
                return this.cancelPinField;
            }
            set {
                this.cancelPinField = value;
            }
        }
        
        public bool SystemPlayed {
            get {
                return this.systemPlayedField;
            }
            set {
                this.systemPlayedField = value;
            }
        }
        
        public short SystemType {
            get {
                return this.systemTypeField;
            }
            set {
                this.systemTypeField = value;
            }
        }
        
        public int NumOfCombinations {
            get {
                return this.numOfCombinationsField;
            }
            set {
                this.numOfCombinationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute()]
        public System.Nullable<short>[] NumbersPlayed {
            get {
                return this.numbersPlayedField;
            }
            set {
                this.numbersPlayedField = value;
            }
        }
        
        public bool JokerFlag {
            get {
                return this.jokerFlagField;
            }
            set {
                this.jokerFlagField = value;
            }
        }
        
        public string JokerNumber {
            get {
                return this.jokerNumberField;
            }
            set {
                this.jokerNumberField = value;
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
        
        public Loto6CreatedCouponData[] CreatedCoupons {
            get {
                return this.createdCouponsField;
            }
            set {
                this.createdCouponsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class Loto6Request {
        
        private Credentials credentialsField;
        
        private string checkSumField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string timestampField;
        
        private string amountField;
        
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class LotoImageScrPurchaseResponse {
        
        private string responseCodeField;
        
        private long transactionIdField;
        
        private string cancelPinField;
        
        private string imageField;
        
        private string serialNumberField;
        
        private string amountField;
        
        private string customDataField;
        
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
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
        
        public string CancelPin {
            get {
                return this.cancelPinField;
            }
            set {
                this.cancelPinField = value;
            }
        }
        
        public string Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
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
        
        public string CustomData {
            get {
                return this.customDataField;
            }
            set {
                this.customDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class LotoImageScrPurchaseRequest {
        
        private Credentials credentialsField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string productBarcodeField;
        
        private string formatField;
        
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
        
        public string ProductBarcode {
            get {
                return this.productBarcodeField;
            }
            set {
                this.productBarcodeField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class ServiceList {
        
        private string serviceNameField;
        
        private string serviceCodeField;
        
        private string denominationNameField;
        
        private string denominationValueField;
        
        public string ServiceName {
            get {
                return this.serviceNameField;
            }
            set {
                this.serviceNameField = value;
            }
        }
        
        public string ServiceCode {
            get {
                return this.serviceCodeField;
            }
            set {
                this.serviceCodeField = value;
            }
        }
        
        public string DenominationName {
            get {
                return this.denominationNameField;
            }
            set {
                this.denominationNameField = value;
            }
        }
        
        public string DenominationValue {
            get {
                return this.denominationValueField;
            }
            set {
                this.denominationValueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class ServiceListRequest {
        
        private Credentials credentialsField;
        
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class ImageGetKeyResponse {
        
        private string responseCodeField;
        
        private string keyField;
        
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class ImageGetKeyRequest {
        
        private Credentials credentialsField;
        
        private long transactionIdField;
        
        private bool lotoTransactionField;
        
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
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
        
        public bool LotoTransaction {
            get {
                return this.lotoTransactionField;
            }
            set {
                this.lotoTransactionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public class TicketResponse {
        
        private string tIDField;
        
        private string requestIdField;
        
        private string responseCodeField;
        
        private string checkSumField;
        
        private string serviceField;
        
        private string ticnetNoField;
        
        private string timestampField;
        
        private Salespoint salespointField;
        
        private string srcStationField;
        
        private string dstStationField;
        
        private string expirationDateField;
        
        private string milageField;
        
        private string ticketClassField;
        
        private string serialNoField;
        
        private string identificationCodeField;
        
        private string barcodeField;
        
        private string amountField;
        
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
        
        public string TicnetNo {
            get {
                return this.ticnetNoField;
            }
            set {
                this.ticnetNoField = value;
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
        
        public Salespoint Salespoint {
            get {
                return this.salespointField;
            }
            set {
                this.salespointField = value;
            }
        }
        
        public string SrcStation {
            get {
                return this.srcStationField;
            }
            set {
                this.srcStationField = value;
            }
        }
        
        public string DstStation {
            get {
                return this.dstStationField;
            }
            set {
                this.dstStationField = value;
            }
        }
        
        public string ExpirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
            }
        }
        
        public string Milage {
            get {
                return this.milageField;
            }
            set {
                this.milageField = value;
            }
        }
        
        public string TicketClass {
            get {
                return this.ticketClassField;
            }
            set {
                this.ticketClassField = value;
            }
        }
        
        public string SerialNo {
            get {
                return this.serialNoField;
            }
            set {
                this.serialNoField = value;
            }
        }
        
        public string IdentificationCode {
            get {
                return this.identificationCodeField;
            }
            set {
                this.identificationCodeField = value;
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
        
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
    }
}
