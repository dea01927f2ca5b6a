namespace VoucherImageDll.EVoucherWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoImageScrVerifyRequest {
        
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
    public partial class LotoImageScrCancelResponse {
        
        private string responseCodeField;
        
        private long transactionIdField;
        
        private string cancelPinField;
        
        private string amountField;
        
        private string serialNumberField;
        
        private string imageField;
        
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
        
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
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
        
        public string Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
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
    public partial class LotoImageScrCancelRequest {
        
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
    public partial class LotoCouponPayoutTimeoutResponse {
        
        private string tIDField;
        
        private string requestIdField;
        
        private string responseCodeField;

        private Salespoint salespointField;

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

        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoCouponPayoutTimeoutRequest {
        
        private Credentials credentialsField;
        
        private string checkSumField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string timestampField;
        
        private string productCodeField;
        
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
        
        public string ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class TopUpResponse {
        
        private string tIDField;
        
        private string requestIdField;
        
        private string responseCodeField;
        
        private string checkSumField;
        
        private string mobileOperatorField;
        
        private string denominationField;
        
        private string transactionIdField;
        
        private string timestampField;
        
        private string activationNumberField;
        
        private string expirationDateField;
        
        private string validationDaysField;
        
        private string serialNoField;
        
        private string productCodeField;
        
        private string receiptDataField;
        
        private string distributorNameField;
        
        private string merchantNameField;
        
        private string salespointNameField;
        
        private string salespointAddressField;
        
        private string salespointCityField;
        
        private string idField;
        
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
        
        public string MobileOperator {
            get {
                return this.mobileOperatorField;
            }
            set {
                this.mobileOperatorField = value;
            }
        }
        
        public string Denomination {
            get {
                return this.denominationField;
            }
            set {
                this.denominationField = value;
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
        
        public string Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        public string ActivationNumber {
            get {
                return this.activationNumberField;
            }
            set {
                this.activationNumberField = value;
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
        
        public string ValidationDays {
            get {
                return this.validationDaysField;
            }
            set {
                this.validationDaysField = value;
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
        
        public string ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
        
        public string ReceiptData {
            get {
                return this.receiptDataField;
            }
            set {
                this.receiptDataField = value;
            }
        }
        
        public string DistributorName {
            get {
                return this.distributorNameField;
            }
            set {
                this.distributorNameField = value;
            }
        }
        
        public string MerchantName {
            get {
                return this.merchantNameField;
            }
            set {
                this.merchantNameField = value;
            }
        }
        
        public string SalespointName {
            get {
                return this.salespointNameField;
            }
            set {
                this.salespointNameField = value;
            }
        }
        
        public string SalespointAddress {
            get {
                return this.salespointAddressField;
            }
            set {
                this.salespointAddressField = value;
            }
        }
        
        public string SalespointCity {
            get {
                return this.salespointCityField;
            }
            set {
                this.salespointCityField = value;
            }
        }
        
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class TopUpRequest {
        
        private Credentials credentialsField;
        
        private string checkSumField;
        
        private string requestIdField;
        
        private string employeeField;
        
        private string methodField;
        
        private string mSISDNField;
        
        private string timestampField;
        
        private string mobileOperatorField;
        
        private string denominationField;
        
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
        
        public string Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
        
        public string MSISDN {
            get {
                return this.mSISDNField;
            }
            set {
                this.mSISDNField = value;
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
        
        public string MobileOperator {
            get {
                return this.mobileOperatorField;
            }
            set {
                this.mobileOperatorField = value;
            }
        }
        
        public string Denomination {
            get {
                return this.denominationField;
            }
            set {
                this.denominationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoImagePayoutTimeoutResponse {
        
        private string responseCodeField;
        
        private string cancelPinField;
        
        private string customDataField;
        
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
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
    public partial class LotoImagePayoutTimeoutRequest {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class ImageUpdatePrintLogResponse {
        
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
    public partial class ImageUpdatePrintLogRequest {
        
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
    public partial class LotoEULOResponse {
        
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
        
        private int numOfCombinationsField;
        
        private System.Nullable<short>[] numbersPlayedMainField;
        
        private System.Nullable<short>[] numbersPlayedAddField;
        
        private string officeIdInfoField;
        
        private System.DateTime payinTimeField;
        
        private System.DateTime cancelTimeField;
        
        private EULOCreatedCouponData[] createdCouponsField;
        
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
        
        public int NumOfCombinations {
            get {
                return this.numOfCombinationsField;
            }
            set {
                this.numOfCombinationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute()]
        public System.Nullable<short>[] NumbersPlayedMain {
            get {
                return this.numbersPlayedMainField;
            }
            set {
                this.numbersPlayedMainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute()]
        public System.Nullable<short>[] NumbersPlayedAdd {
            get {
                return this.numbersPlayedAddField;
            }
            set {
                this.numbersPlayedAddField = value;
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
        
        public EULOCreatedCouponData[] CreatedCoupons {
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
    public partial class EULOCreatedCouponData {
        
        private short roundIdField;
        
        private short calYearField;
        
        private long transactionIdField;
        
        private string authenticationCodeField;
        
        private int couponPriceField;
        
        private System.DateTime drawDateField;
        
        private string sMSCodeField;
        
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
    public partial class LotoEULORequest {
        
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
    public partial class PingResponse {
        
        private string versionField;
        
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class PingRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.galtevex.hr/evoucher")]
    public partial class LotoEULOCancelWithBarcodeResponse {
        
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
        
        private string cancelPinField;
        
        private int numOfCombinationsField;
        
        private System.Nullable<short>[] numbersPlayedMainField;
        
        private System.Nullable<short>[] numbersPlayedAddField;
        
        private string officeIdInfoField;
        
        private System.DateTime payinTimeField;
        
        private System.DateTime cancelTimeField;
        
        private EULOCreatedCouponData[] createdCouponsField;
        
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
        
        public string CancelPin {
            get {
                return this.cancelPinField;
            }
            set {
                this.cancelPinField = value;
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
        public System.Nullable<short>[] NumbersPlayedMain {
            get {
                return this.numbersPlayedMainField;
            }
            set {
                this.numbersPlayedMainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute()]
        public System.Nullable<short>[] NumbersPlayedAdd {
            get {
                return this.numbersPlayedAddField;
            }
            set {
                this.numbersPlayedAddField = value;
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
        
        public EULOCreatedCouponData[] CreatedCoupons {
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
    public partial class LotoEULOCancelWithBarcodeRequest {
        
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
    public partial class KenoGameData {
        
        private short kenoGameField;
        
        private System.Nullable<short>[] playedNumbersField;
        
        private bool systemPlayedField;
        
        private short systemTypeField;
        
        private short stakeField;

        private short numOfCombinationsField;

        public short KenoGame {
            get {
                return this.kenoGameField;
            }
            set {
                this.kenoGameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute()]
        public System.Nullable<short>[] PlayedNumbers {
            get {
                return this.playedNumbersField;
            }
            set {
                this.playedNumbersField = value;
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
        
        public short Stake {
            get {
                return this.stakeField;
            }
            set {
                this.stakeField = value;
            }
        }
        
        public short NumOfCombinations {
            get {
                return this.numOfCombinationsField;
            }
            set {
                this.numOfCombinationsField = value;
            }
        }
    }
}
