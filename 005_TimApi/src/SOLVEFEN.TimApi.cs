/*
 * Holds the data objects that the SOLVEFEN.TimApi calls take and return: receipts and print
 * options, baskets with loyalty items, coupons and discounts, brands with currencies and
 * applications, configuration, network, setting, kernel-version and merchant-option values,
 * signature images, protocol info, native errors, and card command requests and responses. Most
 * classes are filled by a constructor and read through properties, and some also have setters.
 * Basket, LoyaltyItem, LoyaltyCoupon, LoyaltyInformation and CommandRequest have copy
 * constructors. Lists are handed out by reference, so a caller that adds to Basket.Items or
 * LoyaltyItem.LoyaltyCoupons changes the holder itself. The ToString overrides build one-line
 * debug text and mostly skip fields left null, empty or Unknown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Schema;
using SOLVEFEN;

namespace SOLVEFEN.TimApi
{
    #region PrintData
    /// <summary>
    /// PrintData consists of receipts.
    /// </summary>
    /// <included>yes</included>
    public class PrintData
     {
        /// <summary>
        /// Receipt text for the merchant, worked out once by the constructor from the receipt list.
        /// It stays null when no Merchant or Both receipt is present.
        /// </summary>
        protected string m_merchantReceipt;
        /// <summary>
        /// Receipt text for the cardholder, filled the same way. It stays null when no Cardholder
        /// or Both receipt is present.
        /// </summary>
        protected string m_cardholderReceipt;
        /// <summary>
        /// The caller's list, kept as the same instance and handed back unchanged by Receipts and
        /// getReceipts.
        /// </summary>
        private List<Receipt> receipts;
        /// <summary>
        /// Stored only to be handed back; the constructor never reads it.
        /// </summary>
        private List<ReceiptItems> receiptItems;

        /// <summary>
         /// Constructs PrintData with a list of Receipts.
         /// </summary>
        /// <param name="receipts">receipts</param>
        /// <param name="receiptItems">receiptItems</param>
        public PrintData(List<Receipt> receipts, List<ReceiptItems> receiptItems) {
            // The caller's lists are kept by reference. Later edits to them show through Receipts
            // and ReceiptItems, but MerchantReceipt and CardholderReceipt are fixed by the loop
            // below and do not follow.
            this.receipts = receipts;
            this.receiptItems = receiptItems;
            // Receipts are read in list order, so a later receipt for the same recipient
            // overwrites an earlier one. For example, a Merchant receipt "A" followed by a Both
            // receipt "B" leaves both fields holding "B". A null list makes this foreach throw a
            // NullReferenceException.
            foreach(Receipt receipt in receipts) {
                // Recipient values other than Merchant, Cardholder and Both match no branch and
                // leave both fields as they were.
                if(receipt.Recipient == Constants.Recipient.Merchant) {
                    m_merchantReceipt = receipt.Value;
                } else if(receipt.Recipient == Constants.Recipient.Cardholder) {
                    m_cardholderReceipt = receipt.Value;
                } else if(receipt.Recipient == Constants.Recipient.Both) {
                    // One receipt addressed to both sides fills both cached fields with the same
                    // text.
                    m_merchantReceipt = receipt.Value;
                    m_cardholderReceipt = receipt.Value;
                }
            }
        }

        /// <summary>
        /// Returns all receipts.
        /// </summary>
        /// <included>yes</included>
        public List<Receipt> Receipts {
            get {
                // This is the same list object the constructor got, so editing it does not refresh
                // MerchantReceipt or CardholderReceipt.
                return receipts;
            }
        }

        /// <summary>
        /// Returns all receipts as a list.
        /// </summary>
        /// <returns>Returns all receipts as a list.</returns>
        internal List<Receipt> getReceipts() {
            // Internal counterpart of the Receipts property; it returns the very same list.
            return receipts;
        }

        /// <summary>
        /// Returns all receiptItems
        /// </summary>
        /// <included>yes</included>
        public List<ReceiptItems> ReceiptItems {
            get {
                return receiptItems;
            }
        }

        /// <summary>
        /// Returns all receiptItems as a list.
        /// </summary>
        /// <returns>Returns all receiptItems as a list.</returns>
        internal List<ReceiptItems> getReceiptItems() {
            // Internal counterpart of the ReceiptItems property; it returns the same instance.
            return receiptItems;
        }

        /// <summary>
        /// Returns the part of the print data which should be printed by the merchant.
        /// If there is no part which should be printed by the merchant, the property will return null.
        /// </summary>
        /// <included>yes</included>
		public string MerchantReceipt {
            get {
                // Fixed at construction; it does not change if the receipt list is edited
                // afterwards.
                return m_merchantReceipt;
            }
        }

        /// <summary>
        /// Returns the part of the print data which should be printed by the cardholder.
        /// If there is no part which should be printed by the cardholder, the property will return null.
        /// </summary>
        /// <included>yes</included>
		public string CardholderReceipt {
            get {
                // Fixed at construction from the last Cardholder or Both receipt in the list.
                return m_cardholderReceipt;
            }
        }

        /// <summary>
        /// Returns a string representation of this object; useful for testing and debugging.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        /// <included>yes</included>
        public override string ToString() {
            StringBuilder result = new StringBuilder();
            result.Append("PrintData");
            result.Append("(");
            result.Append("receipts=");
            // Receipt values are appended back to back with no separator. Two receipts "X" and "Y"
            // give PrintData(receipts=XY).
            if (receipts != null) {
                foreach(Receipt receipt in receipts) {
                    result.Append(receipt.Value);
                }
            }
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region PrintOptionList
    /// <summary>
    /// PrintOption for a specific receipt type. A receipt consists of print data and print options.
    /// </summary>
    /// <included>yes</included>
    public class PrintOptionList {

        /// <summary>
        /// Starts as a merchant PrintOption with default settings. The setter can replace it with
        /// any instance, including null.
        /// </summary>
        private PrintOption m_merchant;
        /// <summary>
        /// Starts as a cardholder PrintOption with default settings. The setter can also set it to
        /// null.
        /// </summary>
        private PrintOption m_cardholder;

		/// <summary>
		/// Creates an instance of PrintOptionList
		/// </summary>
		/// <included>yes</included>
        public PrintOptionList() {
            // Both options are created up front, so Merchant and Cardholder return a usable object
            // before anything is assigned.
            m_merchant = new PrintOption(Constants.Recipient.Merchant);
            m_cardholder = new PrintOption(Constants.Recipient.Cardholder);
        }

        /// <summary>
        /// Returns the PrintOption struct for the part which should be printed by the merchant.
        /// </summary>
        /// <included>yes</included>
        public PrintOption Merchant {
            get {
                return m_merchant;
            }
            set {
                // Null is accepted here; ToString then leaves out the merchant part.
                m_merchant = value;
            }
        }

        /// <summary>
        /// Returns the PrintOption struct for the part which should be printed by the cardholder.
        /// </summary>
        /// <included>yes</included>
        public PrintOption Cardholder {
            get {
                return m_cardholder;
            }
            set {
                // Null is accepted here; ToString then leaves out the cardholder part.
                m_cardholder = value;
            }
        }

        /// <summary>
        /// Returns a string representation of this object; useful for testing and debugging.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        /// <included>yes</included>
        public override string ToString() {
            StringBuilder result = new StringBuilder("PrintOptionList(");
            // The null checks matter because both setters accept null. A missing option is simply
            // left out of the text.
            if (m_merchant != null) {
                result.Append("merchant=");
                result.Append(m_merchant);
            }
            if (m_cardholder != null) {
                result.Append(" cardholder=");
                result.Append(m_cardholder);
            }
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region PrintOption

    /// <summary>
    /// PrintOption
    /// </summary>
    /// <included>yes</included>
    public class PrintOption {

        /// <summary>
        /// This field is public, so the recipient can be changed directly even though the Recipient
        /// property has no setter.
        /// </summary>
        public Constants.Recipient m_recipient = SOLVEFEN.TimApi.Constants.Recipient.Unknown;
        /// <summary>
        /// Defaults to Normal. ToString shows the format only when it differs from Normal.
        /// </summary>
        private Constants.PrintFormat m_printFormat = SOLVEFEN.TimApi.Constants.PrintFormat.Normal;
        /// <summary>
        /// Default width of 40 characters per line. ToString always prints the width.
        /// </summary>
        private int m_printWidth = 40;
        /// <summary>
        /// Starts as an empty list, so flags can be added through PrintFlags without creating a
        /// list first.
        /// </summary>
        private List<Constants.PrintFlag> m_printFlags = new List<Constants.PrintFlag>();
        /// <include file="API.xml" path="API/PrintOption/Constructor/*" />
        public PrintOption(Constants.Recipient recipient) {
            // Only the recipient is taken. Format, width and flags keep their field defaults of
            // Normal, 40 and an empty list.
            m_recipient = recipient;
        }

        /// <include file="API.xml" path="API/PrintOption/Recipient/*" />
        public Constants.Recipient Recipient {
            get {
                return m_recipient;
            }
        }

        /// <include file="API.xml" path="API/PrintOption/PrintFormat/*" />
        public Constants.PrintFormat PrintFormat {
            get {
                return m_printFormat;
            }
            set {
                m_printFormat = value;
            }
        }

        /// <include file="API.xml" path="API/PrintOption/PrintWidth/*" />
        public int PrintWidth {
            get {
                return m_printWidth;
            }
            set {
                // Any int is stored as given, including zero or negative values; nothing here
                // limits the width.
                m_printWidth = value;
            }
        }

        /// <include file="API.xml" path="API/PrintOption/PrintFlags/*" />
        public List<Constants.PrintFlag> PrintFlags {
            get {
                return m_printFlags;
            }
            set {
                // Swaps in the caller's list. Changes to the previous list no longer affect this
                // option.
                m_printFlags = value;
            }
        }

		/// <include file="API.xml" path="API/PrintOption/ToString/*" />
        public override string ToString() {
            StringBuilder result = new StringBuilder("PrintOption(");
            // Fields still at their defaults (Unknown recipient, Normal format) are left out. The
            // width is printed in every case.
            if(m_recipient != Constants.Recipient.Unknown) {
                result.Append("recipient=").Append(m_recipient);
            }
            if(m_printFormat != Constants.PrintFormat.Normal) {
                result.Append(" printFormat=").Append(m_printFormat);
            }
            result.Append(" printWidth=");
            result.Append(m_printWidth);
            if(m_printFlags != null) {
                result.Append(" printFlags=");
            }
            result.Append(m_printFlags);
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region ItemQuantity
    /// <included>yes</included>
    public class ItemQuantity {
        /// <summary>
        /// The three values are stored exactly as given. Nothing here scales the quantity by the
        /// exponent or checks the quantity type.
        /// </summary>
        private int quantity;
        private int exponent;
        private string quantityType;

        public ItemQuantity(int quantity, int exponent, string quantityType) {
            // Plain assignment with no range checks, so negative quantities or exponents are kept
            // as they are.
            this.quantity = quantity;
            this.exponent = exponent;
            this.quantityType = quantityType;
        }

        /// <summary>
        /// These internal getters return the same fields as the public properties below, so after a
        /// setter runs both report the new value.
        /// </summary>
        internal int getQuantity() {
            return quantity;
        }

        internal int getExponent() {
            return exponent;
        }

        internal string getQuantityType() {
            return quantityType;
        }

        public int Quantity {
            get {
                return this.quantity;
            }
            set {
                // The setters let a quantity change after construction, for example when a
                // LoyaltyItem is reused.
                this.quantity = value;
            }
        }

        public int Exponent {
            get {
                return this.exponent;
            }
            set {
                this.exponent = value;
            }
        }

        public string QuantityType {
            get {
                return this.quantityType;
            }
            set {
                this.quantityType = value;
            }
        }
    }
    #endregion

    #region Basket
    /// <summary>
    /// Class Basket
    /// </summary>
    /// <included>yes</included>
    public class Basket {
        /// <summary>
        /// Starts empty. Items and getItems both return this same list, so callers add BasketItem
        /// entries to it directly.
        /// </summary>
        private List<BasketItem> items = new List<BasketItem>();
        /// <summary>
        /// Defaults to 0 rather than null. Only setLoyaltyAuthResult or the LoyaltyAuthResult
        /// setter can make it null.
        /// </summary>
        private long? loyaltyAuthResult = 0L;

        public Basket() {
        }

        public Basket(Basket copy) {
            // Builds a fresh item list in which each element goes through the BasketItem copy
            // constructor, so adding or removing items on one basket leaves the other unchanged. A
            // null copy, or a copy whose Items was set to null, makes this line throw.
            foreach(BasketItem item in copy.items) {
                items.Add(new BasketItem(item));
            }
            // The nullable result is copied as a value, including a null.
            loyaltyAuthResult = copy.loyaltyAuthResult;
        }

        public List<BasketItem> getItems() {
            // Returns the live list, not a copy; it is the same object that the Items property
            // returns.
            return items;
        }

        public long? getLoyaltyAuthResult() {
            return loyaltyAuthResult;
        }

        public void setLoyaltyAuthResult(long? loyaltyAuthResult) {
            // Accepts null, which replaces the default of 0.
            this.loyaltyAuthResult = loyaltyAuthResult;
        }

        /// <include file="API.xml" path="API/Basket/ToString/*" />
        public override String ToString() {
            StringBuilder result = new StringBuilder();
            result.Append("Basket");
            result.Append("(");
            // The item list and the auth result are each wrapped in single quotes in the output.
            result.Append("itemsResult='").Append(items).Append('\'');
            result.Append(" loyaltyAuthResult='").Append(loyaltyAuthResult).Append('\'');
            result.Append(")");
            return result.ToString();
        }

        public List<BasketItem> Items {
            get {
                return items;
            }
            set {
                // Swaps in the caller's list; later copies of this basket iterate that list.
                this.items = value;
            }
        }

        public long? LoyaltyAuthResult {
            get {
                return loyaltyAuthResult;
            }
            set {
                this.loyaltyAuthResult = value;
            }
        }
    }
    #endregion

    #region Brand
    /// <summary>
    /// Brands. Brand element in supportedBrands element in TerminalInformation.
    /// </summary>
    /// <included>yes</included>
    public class Brand {

        /// <summary>
        /// Empty after the parameterless constructor. The full constructor stores the caller's list
        /// instead, which may be null.
        /// </summary>
        private List<CurrencyItem> m_currencyList;

        /// <summary>
        /// These fields are internal, so code in this assembly can fill a Brand made with the
        /// parameterless constructor field by field, while the public properties only read them.
        /// </summary>
        internal string m_brandName;
        internal bool m_dccAvailable;
        internal Constants.PaymentProtocol m_paymentProtocol;
        internal long m_acqId;
        internal DateTime? m_lastInitDate;
        /// <summary>
        /// Holds the applications returned by Applications. ClearChilds and AddTail edit this same
        /// list in place.
        /// </summary>
        internal List<Application> childNodes = new List<Application>();

        /// <include file="API.xml" path="API/signatureInformation/BrandType/*" />
        public Brand() {
            // Only the currency list is created here. childNodes already starts empty from its
            // initializer, and the other fields keep null, false, 0 or their default values.
            m_currencyList = new List<CurrencyItem>();
        }

        /// <include file="API.xml" path="API/signatureInformation/BrandType/*" />
        public Brand(String name, bool dccAvailable, Constants.PaymentProtocol paymentProtocol, long acqId, DateTime? lastInitDate, List<Application> applications, List<CurrencyItem> currencies) {
            m_brandName = name;
            m_dccAvailable = dccAvailable;
            m_paymentProtocol = paymentProtocol;
            m_acqId = acqId;
            m_lastInitDate = lastInitDate;
            // Replaces the initializer's empty list with the caller's list, so later AddTail or
            // ClearChilds calls also change the caller's list.
            this.childNodes = applications;
            // The caller's currency list is kept as given, without copying.
            m_currencyList = currencies;
        }

        internal void ClearChilds() {
            // Empties the list in place. Anyone holding the list from Applications sees it emptied
            // too.
            childNodes.Clear();
        }

        internal void AddTail(Application b) {
            // Appends at the end, so applications stay in the order they were added.
            childNodes.Add(b);
        }

        /// <included>yes</included>
        public List<Application> Applications {
            get {
                // Returns the list itself, so AddTail and ClearChilds changes show here at once.
                return childNodes;
            }
        }

        /// <included>yes</included>
        public List<CurrencyItem> Currencies {
            get {
                // Null when the full constructor was given a null currency list.
                return m_currencyList;
            }
        }

        /// <include file="API.xml" path="API/Brand/BrandName/*" />
        public String BrandName {
            get {
                return m_brandName;
            }
        }
        /// <include file="API.xml" path="API/Brand/DccAvailable/*" />
        public bool DccAvailable {
            get {
                return m_dccAvailable;
            }
        }
        /// <include file="API.xml" path="API/Brand/PaymentProtocol/*" />
        public Constants.PaymentProtocol PaymentProtocol {
            get {
                return this.m_paymentProtocol;
            }
        }
        /// <include file="API.xml" path="API/Brand/AcqId/*" />
        public long AcqId {
            get {
                return this.m_acqId;
            }
        }

        /// <include file="API.xml" path="API/Brand/LastInitDate/*" />
        public DateTime? LastInitDate {
            get {
                return this.m_lastInitDate;
            }
        }
        /// <include file="API.xml" path="API/Brand/ToString/*" />
        public override string ToString() {
            StringBuilder result = new StringBuilder("Brand(");
            // The name is left out when null or empty. The DCC flag, init date and both lists are
            // always appended.
            if(!string.IsNullOrEmpty(m_brandName)) {
                result.Append("m_brandName=" + m_brandName);
            }
            result.Append(" dccAvailable=");
            result.Append(m_dccAvailable);
            if(m_paymentProtocol != Constants.PaymentProtocol.Unknown) {
                result.Append(" paymentProtocol=");
            }
            result.Append(m_paymentProtocol);
            result.Append(" lastInitDate=");
            result.Append(m_lastInitDate);
            result.Append(" applications=");
            result.Append(childNodes);
            result.Append("currencyList=");
            result.Append(m_currencyList);
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region CurrencyItem
    /// <included>yes</included>
    public class CurrencyItem {

        private string m_currency;
        private Constants.CurrencyType m_currencyType;
        public CurrencyItem(string currency, Constants.CurrencyType currencyType) {
            // Both values are stored as given; the currency text is not checked in any way.
            m_currency = currency;
            m_currencyType = currencyType;
        }

		/// <include file="API.xml" path="API/CurrencyItem/Currency/*" />
        public string Currency {
            get {
                return m_currency;
            }
            set {
                m_currency = value;
            }
        }

		/// <include file="API.xml" path="API/CurrencyItem/CurrencyType/*" />
        public Constants.CurrencyType CurrencyType {
            get {
                return m_currencyType;
            }
            set {
                m_currencyType = value;
            }
        }

		/// <include file="API.xml" path="API/CurrencyItem/ToString/*" />
        public override string ToString() {
            StringBuilder result = new StringBuilder("CurrencyItem(");
            // An empty currency and an Unknown type are both left out, so an item with neither set
            // prints as CurrencyItem().
            if(!string.IsNullOrEmpty(m_currency)) {
                result.Append("currency=" + m_currency);
            }
            if(m_currencyType != Constants.CurrencyType.Unknown) {
                result.Append("currencyType=").Append(m_currencyType);
            }
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region Application
    /// <included>yes</included>
    public class Application {

        /// <summary>
        /// Set only by the constructor; there are no setters, so an Application does not change
        /// after it is created.
        /// </summary>
        private string m_aid;
        private string m_label;

        /// <included>yes</included>
        public Application(string aid, string label) {
            m_aid = aid;
            m_label = label;
        }

		/// <include file="API.xml" path="API/Application/Aid/*" />
        public string Aid {
            get {
                return m_aid;
            }
        }

		/// <include file="API.xml" path="API/Application/ApplicationLabel/*" />
        public string ApplicationLabel {
            get {
                return m_label;
            }
        }

		/// <include file="API.xml" path="API/Application/ToString/*" />
        public override string ToString() {
            StringBuilder result = new StringBuilder("Application(");
            // Each part is left out when null or empty; with neither set, the text is
            // Application().
            if(!string.IsNullOrEmpty(m_aid)) {
                result.Append("aid=" + m_aid);
            }
            if(!string.IsNullOrEmpty(m_label)) {
                result.Append(" ApplicationLabel=" + m_label);
            }
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region ConfigData
    /// <included>yes</included>
    public class ConfigData {

        /// <summary>
        /// The caller's list, kept by reference; the property hands back the same instance.
        /// </summary>
        private List<string> m_receiptHeader;
        private string m_language;

        /// <included>yes</included>
        public ConfigData(List<string> receiptHeader, string language) {
            m_receiptHeader = receiptHeader;
            m_language = language;
        }

        /// <include file="API.xml" path="API/ConfigData/Language/*" />
        public string Language {
            get {
                return m_language;
            }
            set {
                m_language = value;
            }
        }

        /// <include file="API.xml" path="API/ConfigData/ReceiptHeader/*" />
        public List<string> ReceiptHeader {
            get {
                return m_receiptHeader;
            }
            set {
                m_receiptHeader = value;
            }
        }

        public override string ToString() {
            StringBuilder result = new StringBuilder("ConfigData(");
            // The language is left out when null or empty, while the receipt header is appended in
            // every case.
            if(!string.IsNullOrEmpty(m_language)) {
                result.Append("language=" + m_language);
            }
            result.Append("receiptHeader=");
            result.Append(m_receiptHeader);
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region NetworkInformation
    /// <included>yes</included>
    public class NetworkInformation {

        /// <summary>
        /// Four values held as plain strings; nothing here parses or checks their form.
        /// </summary>
        private string m_terminalIp;
        private string m_terminalIpMask;
        private string m_terminalIpGw;
        private string m_terminalIpDns;

        public NetworkInformation(string terminalIp, string terminalIpMask, string terminalIpGw, string terminalIpDns) {
            m_terminalIp = terminalIp;
            m_terminalIpMask = terminalIpMask;
            m_terminalIpGw = terminalIpGw;
            m_terminalIpDns = terminalIpDns;
        }

        /// <include file="API.xml" path="API/NetworkInformation/TerminalIp/*" />
        public string TerminalIp {
            get {
                return m_terminalIp;
            }
            set {
                m_terminalIp = value;
            }
        }

        /// <include file="API.xml" path="API/NetworkInformation/TerminalIpMask/*" />
        public string TerminalIpMask {
            get {
                return m_terminalIpMask;
            }
            set {
                m_terminalIpMask = value;
            }
        }

        /// <include file="API.xml" path="API/NetworkInformation/TerminalIpGw/*" />
        public string TerminalIpGw {
            get {
                return m_terminalIpGw;
            }
            set {
                m_terminalIpGw = value;
            }
        }

        /// <include file="API.xml" path="API/NetworkInformation/TerminalIpDns/*" />
        public string TerminalIpDns {
            get {
                return m_terminalIpDns;
            }
            set {
                m_terminalIpDns = value;
            }
        }

        /// <include file="API.xml" path="API/NetworkInformation/ToString/*" />
        public override string ToString() {
            StringBuilder result = new StringBuilder("NetworkInformation(");
            // Each of the four values is appended only when it is non-empty, so an object with
            // nothing set prints as NetworkInformation().
            if(!string.IsNullOrEmpty(m_terminalIp)) {
                result.Append("terminalIp=" + m_terminalIp);
            }
            if(!string.IsNullOrEmpty(m_terminalIpMask)) {
                result.Append(" terminalIpMask=" + m_terminalIpMask);
            }
            if(!string.IsNullOrEmpty(m_terminalIpGw)) {
                result.Append(" terminalIpGw=" + m_terminalIpGw);
            }
            if(!string.IsNullOrEmpty(m_terminalIpDns)) {
                result.Append("terminalIpDns=" + m_terminalIpDns);
            }
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region Setting
    /// <included>yes</included>
    public class Setting {

        /// <summary>
        /// The value is held as text whichever constructor is used, so SettingValue is always a
        /// string.
        /// </summary>
        private Constants.SettingType m_settingType;
        private string m_settingValue;

        public Setting(Constants.SettingType type, string value) {
            m_settingType = type;
            m_settingValue = value;
        }

        public Setting(Constants.SettingType type, int value) {
            m_settingType = type;
            // Stores the number as text through int.ToString, so 30 becomes "30".
            m_settingValue = value.ToString();
        }

		/// <include file="API.xml" path="API/Setting/SettingType/*" />
        public Constants.SettingType SettingType {
            get {
                return m_settingType;
            }
        }

		/// <include file="API.xml" path="API/Setting/SettingValue/*" />
        public string SettingValue {
            get {
                return m_settingValue;
            }
        }

		/// <include file="API.xml" path="API/Setting/ToString/*" />
        public override string ToString() {
            StringBuilder result = new StringBuilder("SIXmlSetting(");
            // An Unknown type and an empty value are left out of the text.
            if(m_settingType != Constants.SettingType.Unknown) {
                result.Append("SettingType=").Append(m_settingType);
            }
            if(!string.IsNullOrEmpty(m_settingValue)) {
                result.Append(" Value=" + m_settingValue);
            }
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion 

    #region KernelVersion
    /// <included>yes</included>
    public class KernelVersion {

        /// <summary>
        /// The kernel type is a raw int and the version is text; neither is checked.
        /// </summary>
        private int m_kernelType;
        private string m_kernelVersionValue;

        /// <included>yes</included>
        public KernelVersion(int type, string value) {
            m_kernelType = type;
            m_kernelVersionValue = value;
        }

        /// <included>yes</included>
        public KernelVersion(int type, int value) {
            m_kernelType = type;
            // Same conversion as in Setting: the number 5 is stored as "5".
            m_kernelVersionValue = value.ToString();
        }
		/// <include file="API.xml" path="API/KernelVersion/KernelType/*" />
        public int KernelType {
            get {
                return m_kernelType;
            }
        }

		/// <include file="API.xml" path="API/KernelVersion/KernelVersionValue/*" />
        public string KernelVersionValue {
            get {
                return m_kernelVersionValue;
            }
        }

		/// <include file="API.xml" path="API/KernelVersion/ToString/*" />
        public override string ToString() {
            StringBuilder result = new StringBuilder("SIXmlKernelVersion(");
            result.Append("KernelType=");
            // The type number is printed in every case, even when it is 0.
            result.Append(m_kernelType);
            if(!String.IsNullOrEmpty(m_kernelVersionValue)) {
                result.Append(" Value=" + m_kernelVersionValue);
            }
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region MerchantOption
    /// <included>yes</included>
    public class MerchantOption {

        /// <summary>
        /// Set once by the constructor and only readable afterwards.
        /// </summary>
        private Constants.MerchantOptionType m_merchantOptionType;
        private string m_MerchantOptionValue;

        /// <included>yes</included>
        public MerchantOption(Constants.MerchantOptionType type, string value) {
            m_merchantOptionType = type;
            m_MerchantOptionValue = value;
        }

        /// <include file="API.xml" path="API/MerchantOption/MerchantOptionType/*" />
        public Constants.MerchantOptionType MerchantOptionType {
            get {
                return m_merchantOptionType;
            }
        }

        /// <include file="API.xml" path="API/MerchantOption/MerchantOptionValue/*" />
        public string MerchantOptionValue {
            get {
                return m_MerchantOptionValue;
            }
        }

        /// <include file="API.xml" path="API/MerchantOption/ToString/*" />
        public override String ToString() {
            StringBuilder result = new StringBuilder("MerchantOption(");
            // An Unknown type and an empty value are both left out of the text.
            if(m_merchantOptionType != Constants.MerchantOptionType.Unknown) {
                result.Append("merchantOptionType=").Append(m_merchantOptionType);
            }
            if(!string.IsNullOrEmpty(m_MerchantOptionValue)) {
                result.Append(" m_MerchantOptionValue=").Append(m_MerchantOptionValue);
            }
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region LoyaltyInformation
    /// <included>yes</included>
    public class LoyaltyInformation {

        /// <summary>
        /// All four fields are fixed at construction; the properties have getters only.
        /// </summary>
        private string m_loyaltyInfoType;
        private byte[] m_Value;
        private Constants.LoyaltyFunctionType m_LoyaltyFunctionType;
        private byte[] m_LoyaltyNumber;

        public LoyaltyInformation(byte[] value, string loyaltyInfoType, Constants.LoyaltyFunctionType loyaltyFunctionType, byte[] loyaltyNumber) {
            m_Value = value;
            m_loyaltyInfoType = loyaltyInfoType;
            m_LoyaltyFunctionType = loyaltyFunctionType;
            m_LoyaltyNumber = loyaltyNumber;
        }
        public LoyaltyInformation(byte[] value, string loyaltyInfoType) {
            m_Value = value;
            m_loyaltyInfoType = loyaltyInfoType;
            m_LoyaltyFunctionType = Constants.LoyaltyFunctionType.Unknown;
            // In this short form, the function type becomes Unknown and the loyalty number becomes
            // an empty array rather than null.
            m_LoyaltyNumber = new byte[0];
        }
        public LoyaltyInformation(LoyaltyInformation information) {
            // Copies references, so the new object shares the same Value and LoyaltyNumber arrays.
            // Writing a byte into one array shows up in the other object.
            m_Value = information.Value;
            m_loyaltyInfoType = information.LoyaltyInfoType;
            m_LoyaltyFunctionType = information.LoyaltyFunctionType;
            m_LoyaltyNumber = information.LoyaltyNumber;
        }

        public string LoyaltyInfoType {
            get {
                return this.m_loyaltyInfoType;
            }
        }

        public byte[] Value {
            get {
                // Returns the stored array itself; a caller that writes into it changes this
                // object.
                return this.m_Value;
            }
        }

        public Constants.LoyaltyFunctionType LoyaltyFunctionType {
            get {
                return this.m_LoyaltyFunctionType;
            }
        }

        public byte[] LoyaltyNumber {
            get {
                return this.m_LoyaltyNumber;
            }
        }

        public override String ToString() {
            StringBuilder result = new StringBuilder("LoyaltyInformation [");
            // Both byte arrays go through ConversionHelper.byteOrNullToHexString, and a null info
            // type is printed as the word null.
            result.Append("Value=").Append(ConversionHelper.byteOrNullToHexString(m_Value));
            result.Append(" LoyaltyInfoType=").Append(m_loyaltyInfoType ?? "null");
            result.Append(" LoyaltyFunctionType=").Append(m_LoyaltyFunctionType);
            result.Append(" LoyaltyNumber=").Append(ConversionHelper.byteOrNullToHexString(m_LoyaltyNumber));
            result.Append("]");
            return result.ToString();
        }
    }
    #endregion

    #region LoyaltyItem
    /// <included>yes</included>
    public class LoyaltyItem {
        /// <summary>
        /// The item fields start null, and the two lists start empty so coupons and discounts can
        /// be added without any setup.
        /// </summary>
        private string itemId = null;
        private string prodDescription = null;
        private Amount amount = null;
        private ItemQuantity itemQuantity = null;
        private Amount amountTotal = null;
        /// <summary>
        /// This is a public field, with no property wrapper; callers can replace it directly.
        /// </summary>
        public DisplayProductInfo DisplayProductInfo = null;
        private List<LoyaltyDiscount> loyaltyDiscounts = new List<LoyaltyDiscount>();
        private List<LoyaltyCoupon> loyaltyCoupons = new List<LoyaltyCoupon>();

        /// <included>yes</included>
        /// <example>
        /// <![CDATA[
        /// // The tim is configured to allow coupons and takes some
        /// // coupons from consumers loyalty card;
        /// // assume Sales System hold one coupon, Card provides three coupons
        /// 
        /// Basket basket = new Basket();
        /// 
        /// // Sales System inserts a documented coupon using a LoyaltyItem
        /// LoyaltyItem loyaltyItemSales = new LoyaltyItem();
        /// LoyaltyCoupon couponFromSalesSystem = new LoyaltyCoupon([...]);
        /// loyaltyItemSales.LoyaltyCoupons.Add(couponFromSalesSystem);
        /// basket.Items.Add(loyaltyItemSales);
        /// 
        /// // The tim can then read additionally three coupons provided by the customers loyalty card
        /// // and stores it in basket.Items[1].loyaltyCoupons
        /// var authResult = timAPI.StartEMVTransaction(..., basket, ...);
        /// 
        /// // JavaPOS does not know how many catched coupons are in the LoyaltyItem
        /// // (it is either any number or zero).
        /// // But in this example, it did catch one third coupon
        /// LoyaltyItem loyaltyItemTimResult = basket.Items[1];
        /// LoyaltyCoupon couponFromLoyaltyCard = loyaltyItemTimResult.LoyaltyCoupons[0];
        /// ]]>
        /// </example>
        public LoyaltyItem() {
        }

        /// <included>yes</included>
        public LoyaltyItem(LoyaltyItem item) {
            // Strings, amounts and the quantity are copied as references. The copy therefore
            // shares the same Amount and ItemQuantity objects as the source item.
            itemId = item.itemId;
            prodDescription = item.prodDescription;
            amount = item.amount;
            itemQuantity = item.itemQuantity;
            amountTotal = item.amountTotal;
            // Creates new lists that hold the same discount and coupon objects. Adding to one
            // item's list leaves the other item alone, but the elements themselves are shared.
            this.loyaltyDiscounts = new List<LoyaltyDiscount>(item.loyaltyDiscounts);
            this.loyaltyCoupons = new List<LoyaltyCoupon>(item.loyaltyCoupons);
            // DisplayProductInfo goes through its own copy constructor when present, and stays
            // null otherwise.
            this.DisplayProductInfo = item.DisplayProductInfo != null ? new DisplayProductInfo(item.DisplayProductInfo) : null;
        }

        /// <include file="API.xml" path="API/LoyaltyItem/ItemId/*" />
        public string ItemId {
            get {
                return itemId;
            }
            set {
                this.itemId = value;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyItem/ProdDescription/*" />
        public string ProdDescription {
            get {
                return prodDescription;
            }
            set {
                this.prodDescription = value;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyItem/Amount/*" />
        public Amount Amount {
            get {
                return this.amount;
            }
            set {
                this.amount = value;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyItem/ItemQuantity/*" />
        public ItemQuantity ItemQuantity {
            get {
                return this.itemQuantity;
            }
            set {
                this.itemQuantity = value;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyItem/AmountTotal/*" />
        public Amount AmountTotal {
            get {
                return this.amountTotal;
            }
            set {
                this.amountTotal = value;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyItem/LoyaltyDiscounts/*" />
        public List<LoyaltyDiscount> LoyaltyDiscounts {
            get {
                // There is no setter, so the list itself cannot be replaced; discounts are added
                // to or removed from this instance.
                return this.loyaltyDiscounts;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyItem/LoyaltyCoupons/*" />
        public List<LoyaltyCoupon> LoyaltyCoupons {
            get {
                // Also get-only. Coupons, including any the tim puts back as in the example above,
                // live in this same list.
                return this.loyaltyCoupons;
            }
        }
    }
    #endregion

    #region LoyaltyCoupon
    /// <included>yes</included>
    public class LoyaltyCoupon {
        /// <summary>
        /// A coupon cannot change after it is built: the constructor sets all five fields, and the
        /// properties only read them.
        /// </summary>
        private int amount;
        private string couponId;
        private string currency;
        private int exponent;
        private Constants.CouponRejectionReason couponRejectionReason;

        /// <included>yes</included>
        public LoyaltyCoupon(int amount, string couponId, string currency, int exponent, Constants.CouponRejectionReason couponRejectionReason) {
            this.amount = amount;
            this.couponId = couponId;
            this.currency = currency;
            this.exponent = exponent;
            this.couponRejectionReason = couponRejectionReason;
        }

        /// <included>yes</included>
        public LoyaltyCoupon(LoyaltyCoupon coupon) {
            // Copies all five values. The strings are shared, but since strings cannot be changed,
            // the copy never changes along with the source.
            this.amount = coupon.amount;
            this.couponId = coupon.couponId;
            this.currency = coupon.currency;
            this.exponent = coupon.exponent;
            this.couponRejectionReason = coupon.couponRejectionReason;
        }

        /// <include file="API.xml" path="API/LoyaltyCoupon/Amount/*" />
        public int Amount {
            get {
                return this.amount;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyCoupon/CouponId/*" />
        public string CouponId {
            get {
                return this.couponId;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyCoupon/Currency/*" />
        public string Currency {
            get {
                return this.currency;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyCoupon/Exponent/*" />
        public int Exponent {
            get {
                return this.exponent;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyCoupon/CouponRejectionReason/*" />
        public Constants.CouponRejectionReason CouponRejectionReason {
            get {
                return this.couponRejectionReason;
            }
        }
    }
    #endregion

    #region LoyaltyDiscount
    /// <included>yes</included>
    public class LoyaltyDiscount : Amount {
        /// <summary>
        /// The only state this class adds to Amount; the amount, currency and exponent live in the
        /// base class.
        /// </summary>
        private string discountDescription;

        /// <included>yes</included>
        public LoyaltyDiscount(int amount, string currency, String discountDescription) : base(amount, currency) {
            // Each constructor passes the amount and currency, plus the exponent when one is
            // given, to the matching Amount constructor. The overloads differ only in the numeric
            // type of amount: int, long or decimal.
            this.discountDescription = discountDescription;
        }

        /// <included>yes</included>
        public LoyaltyDiscount(int amount, string currency, int exponent, String discountDescription) : base(amount, currency, exponent) {
            this.discountDescription = discountDescription;
        }

        /// <included>yes</included>
        public LoyaltyDiscount(long amount, string currency, String discountDescription) : base(amount, currency) {
            this.discountDescription = discountDescription;
        }

        /// <included>yes</included>
        public LoyaltyDiscount(long amount, string currency, int exponent, String discountDescription) : base(amount, currency, exponent) {
            this.discountDescription = discountDescription;
        }

        /// <included>yes</included>
        public LoyaltyDiscount(decimal amount, string currency, String discountDescription) : base(amount, currency) {
            this.discountDescription = discountDescription;
        }

        /// <included>yes</included>
        public LoyaltyDiscount(decimal amount, string currency, int exponent, String discountDescription) : base(amount, currency, exponent) {
            this.discountDescription = discountDescription;
        }

        /// <include file="API.xml" path="API/LoyaltyDiscount/DiscountDescription/*" />
        public string DiscountDescription {
            get {
                return this.discountDescription;
            }
            set {
                this.discountDescription = value;
            }
        }

        /// <include file="API.xml" path="API/LoyaltyDiscount/ToString/*" />
        public override string ToString() {
            StringBuilder result = new StringBuilder("LoyaltyDiscount(");
            // Reads Value, Currency and Exponent from the base class. A null description adds
            // nothing after its label.
            result.Append("amount=").Append(Value);
            result.Append(" currency=").Append(Currency);
            result.Append(" exponent=").Append(Exponent);
            result.Append(" discountDescription=").Append(discountDescription);
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region SignatureInformation
    /// <included>yes</included>
    public class SignatureInformation {
        /// <summary>
        /// Format, width and height can be changed later through setters, but the image bytes can
        /// only be set by the constructor.
        /// </summary>
        private Constants.ImageFileFormat imageFileFormat;
        private int imageWidth;
        private int imageHeight;
        private byte[] imageData;

        /// <included>yes</included>
        public SignatureInformation(Constants.ImageFileFormat imageFileFormat, int imageWidth, int imageHeight, byte[] imageData) {
            this.imageFileFormat = imageFileFormat;
            this.imageWidth = imageWidth;
            this.imageHeight = imageHeight;
            // The array is kept by reference, not copied.
            this.imageData = imageData;
        }

        /// <include file="API.xml" path="API/signatureInformation/ImageFileFormat/*" />
        public Constants.ImageFileFormat ImageFileFormat {
            get {
                return this.imageFileFormat;
            }
            set {
                this.imageFileFormat = value;
            }
        }

        /// <include file="API.xml" path="API/signatureInformation/ImageWidth/*" />
        public int ImageWidth {
            get {
                return this.imageWidth;
            }
            set {
                this.imageWidth = value;
            }
        }

        /// <include file="API.xml" path="API/signatureInformation/ImageHeight/*" />
        public int ImageHeight {
            get {
                return this.imageHeight;
            }
            set {
                this.imageHeight = value;
            }
        }

        /// <include file="API.xml" path="API/signatureInformation/ImageData/*" />
        public byte[] ImageData {
            get {
                // Returns the stored array itself, not a copy.
                return imageData;
            }
        }

        /// <include file="API.xml" path="API/signatureInformation/ToString/*" />
        public override String ToString() {
            StringBuilder result = new StringBuilder("SignatureInformation(");
            result.Append("ImageFileFormat=").Append(imageFileFormat);
            result.Append(" ImageHeight=");
            result.Append(imageHeight);
            result.Append(" ImageWidth=");
            result.Append(imageWidth);
            // Prints only the byte count, with 0 when the data is null. A 512-byte image shows as
            // ImageData=512 Bytes.
            result.Append(" ImageData=").Append(ImageData != null ? ImageData.Length : 0).Append(" Bytes");
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region PpInfo
    /// <included>yes</included>
    public class PpInfo {
        /// <summary>
        /// Every value except the protocol is nullable. All of them are set once by the constructor
        /// and then only read.
        /// </summary>
        private Constants.PaymentProtocol paymentProtocol;
        private long? ppEp2TransSeqCntOrig;
        private long? ppEp2TransSeqCnt;
        private long? ppEp2AuthReslt;
        private string ppEp2AuthRespC;

        /// <included>yes</included>
        public PpInfo(Constants.PaymentProtocol paymentProtocol, long? ppEp2TransSeqCntOrig, long? ppEp2TransSeqCnt, long? ppEp2AuthReslt, string ppEp2AuthRespC) {
            this.paymentProtocol = paymentProtocol;
            this.ppEp2TransSeqCntOrig = ppEp2TransSeqCntOrig;
            this.ppEp2TransSeqCnt = ppEp2TransSeqCnt;
            this.ppEp2AuthReslt = ppEp2AuthReslt;
            this.ppEp2AuthRespC = ppEp2AuthRespC;
        }

        /// <include file="API.xml" path="API/PpInfo/PaymentProtocol/*" />
        public Constants.PaymentProtocol PaymentProtocol {
            get {
                return this.paymentProtocol;
            }
        }

        /// <include file="API.xml" path="API/PpInfo/PpEp2TransSeqCntOrig/*" />
        public long? PpEp2TransSeqCntOrig {
            get {
                return this.ppEp2TransSeqCntOrig;
            }
        }

        /// <include file="API.xml" path="API/PpInfo/PpEp2TransSeqCnt/*" />
        public long? PpEp2TransSeqCnt {
            get {
                return this.ppEp2TransSeqCnt;
            }
        }

        /// <include file="API.xml" path="API/PpInfo/PpEp2AuthReslt/*" />
        public long? PpEp2AuthReslt {
            get {
                return this.ppEp2AuthReslt;
            }
        }

        /// <include file="API.xml" path="API/PpInfo/PpEp2AuthRespC/*" />
        public string PpEp2AuthRespC {
            get {
                return this.ppEp2AuthRespC;
            }
        }

        /// <include file="API.xml" path="API/PpInfo/ToString/*" />
        public override String ToString() {
            StringBuilder result = new StringBuilder("PpInfo(");
            if(paymentProtocol != Constants.PaymentProtocol.Unknown) {
                result.Append("paymentProtocol");
                result.Append(paymentProtocol);
            }
            // Null counters, results and codes are left out, so a PpInfo with only a protocol set
            // prints just that protocol.
            if(ppEp2TransSeqCntOrig != null) {
                result.Append(" ppEp2TransSeqCntOrig=");
                result.Append(ppEp2TransSeqCntOrig);
            }
            if(ppEp2TransSeqCnt != null) {
                result.Append(" ppEp2TransSeqCnt=");
                result.Append(ppEp2TransSeqCnt);
            }
            if(ppEp2AuthReslt != null) {
                result.Append(" ppEp2AuthReslt=");
                result.Append(ppEp2AuthReslt);
            }
            if(ppEp2AuthRespC != null) {
                result.Append(" ppEp2AuthRespC=");
                result.Append(ppEp2AuthRespC);
            }
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region NativeError
    /// <included>yes</included>
    public class NativeError {

        /// <summary>
        /// The field defaults of 0 and empty strings are always overwritten by the constructor, so
        /// a null message or source passed in stays null.
        /// </summary>
        internal int m_errorCode = 0;
        internal string m_errorMessage = "";
        internal string m_errorSource = "";

        /// <summary>
        /// The constructor is internal, so only code inside this assembly creates errors; callers
        /// can only read them.
        /// </summary>
        internal NativeError(string message, string source, int code) {
            m_errorMessage = message;
            m_errorSource = source;
            m_errorCode = code;
        }

        /// <include file="API.xml" path="API/NativeError/Code/*" />
        public int Code {
            get {
                return m_errorCode;
            }
        }

        /// <include file="API.xml" path="API/NativeError/Message/*" />
        public string Message {
            get {
                return m_errorMessage;
            }
        }

        /// <include file="API.xml" path="API/NativeError/Source/*" />
        public string Source {
            get {
                return m_errorSource;
            }
        }

        /// <include file="API.xml" path="API/NativeError/ToString/*" />
        public override string ToString() {
            StringBuilder result = new StringBuilder("NativeError(");
            // The message and source are left out when null or empty. The code is always printed,
            // for example errorCode=0.
            if(!string.IsNullOrEmpty(m_errorMessage)) {
                result.Append("errorMessage=" + m_errorMessage);
            }
            if(!string.IsNullOrEmpty(m_errorSource)) {
                result.Append(" m_errorSource=" + m_errorSource);
            }
            result.Append(" errorCode=");
            result.Append(m_errorCode);
            result.Append(")");
            return result.ToString();
        }
    }
    #endregion

    #region CommandRequest
    /// <included>yes</included>
    /// <example>
    /// <![CDATA[
    /// CommandRequest request = new CommandRequest();
    /// request.CardReader = CardReader.CustomerCardReader;
    /// request.Order = 1;
    /// request.CardCommand = "0084000000";
    /// request.PositiveAnswers.Add("6D00");
    /// request.PositiveAnswers.Add("6E00");
    /// request.PreResource = ResourceId.PreSvcUnknownCommand;
    /// request.PositiveResource = ResourceId.PosIccCommandSuccessful;
    /// request.NegativeResource = ResourceId.NegIccCardError;
    /// request.ExecutionResource = ResourceId.ExecUnknownCommand;
    /// requestList.Add(request);
    /// ]]>
    /// </example>
    public class CommandRequest {
        
        /// <summary>
        /// Left at the enum's default value until it is set. Unlike the four resource fields, it
        /// gets no explicit Unknown default.
        /// </summary>
        private Constants.CardReader cardReader;
        /// <summary>
        /// Zero until a value is set through Order.
        /// </summary>
        private int order;
        /// <summary>
        /// Null until a value is set through CardCommand.
        /// </summary>
        private string cardCommand;
        /// <summary>
        /// All four resource fields start as Unknown until the caller sets them, as in the class
        /// example.
        /// </summary>
        private Constants.ResourceId positiveResource = Constants.ResourceId.Unknown;
        private Constants.ResourceId negativeResource = Constants.ResourceId.Unknown;
        private Constants.ResourceId executionResource = Constants.ResourceId.Unknown;
        private Constants.ResourceId preResource = Constants.ResourceId.Unknown;
        /// <summary>
        /// Starts empty. PositiveAnswers has no setter, so answers are added to this list, as in
        /// the class example.
        /// </summary>
        private List<string> positiveAnswers = new List<string>();

        /// <included>yes</included>
        public CommandRequest() {
        }

        /// <included>yes</included>
        public CommandRequest(CommandRequest commandRequest) {
            // Copies every field, and positiveAnswers gets a new list with the same strings.
            // Adding an answer to the copy leaves the source request unchanged.
            this.cardReader = commandRequest.cardReader;
            this.order = commandRequest.order;
            this.cardCommand = commandRequest.cardCommand;
            this.positiveResource = commandRequest.positiveResource;
            this.negativeResource = commandRequest.negativeResource;
            this.executionResource = commandRequest.executionResource;
            this.preResource = commandRequest.preResource;
            this.positiveAnswers = new List<string>(commandRequest.positiveAnswers);
        }

        /// <include file="API.xml" path="API/CommandRequest/CardReader/*" />
        public Constants.CardReader CardReader {
            get {
                return cardReader;
            }
            set {
                this.cardReader = value;
            }
        }

        /// <include file="API.xml" path="API/CommandRequest/Order/*">
        /// <example>
        /// see <see cref="CommandRequest"/>
        /// </example>
        /// </include>
        public int Order {
            get {
                return order;
            }
            set {
                this.order = value;
            }
        }

        /// <include file="API.xml" path="API/CommandRequest/CardCommand/*">
        /// <example>
        /// see <see cref="CommandRequest"/>
        /// </example>
        /// </include>
        public string CardCommand {
            get {
                return cardCommand;
            }
            set {
                this.cardCommand = value;
            }
        }

        /// <include file="API.xml" path="API/CommandRequest/PositiveResource/*">
        /// <example>
        /// see <see cref="CommandRequest"/>
        /// </example>
        /// </include>
        public Constants.ResourceId PositiveResource {
            get {
                return positiveResource;
            }
            set {
                this.positiveResource = value;
            }
        }

        /// <include file="API.xml" path="API/CommandRequest/NegativeResource/*">
        /// <example>
        /// see <see cref="CommandRequest"/>
        /// </example>
        /// </include>
        public Constants.ResourceId NegativeResource {
            get {
                return negativeResource;
            }
            set {
                this.negativeResource = value;
            }
        }

        /// <include file="API.xml" path="API/CommandRequest/ExecutionResource/*">
        /// <example>
        /// see <see cref="CommandRequest"/>
        /// </example>
        /// </include>
        public Constants.ResourceId ExecutionResource {
            get {
                return executionResource;
            }
            set {
                this.executionResource = value;
            }
        }

        /// <include file="API.xml" path="API/CommandRequest/PreResource/*">
        /// <example>
        /// see <see cref="CommandRequest"/>
        /// </example>
        /// </include>
        public Constants.ResourceId PreResource {
            get {
                return preResource;
            }
            set {
                this.preResource = value;
            }
        }

        /// <include file="API.xml" path="API/CommandRequest/PositiveAnswers/*">
        /// <example>
        /// see <see cref="CommandRequest"/>
        /// </example>
        /// </include>
        public List<string> PositiveAnswers {
            get {
                return this.positiveAnswers;
            }
        }
    }
    #endregion

    #region CommandResponse
    /// <included>yes</included>
    /// <example>
    /// <![CDATA[
    /// // Detect an EMV card:
    /// switch(responseList[0].ResponseType) {
    ///     case ResponseType.PosIccCommandSuccessful:   // silent
    ///         if(responseList[0].Atr != null && responseList[0].Atr != "") {                        
    ///             if(responseList[0].Order == 1) {
    ///                 currentMode = Mode.Contact;
    ///                 Console.WriteLine("An EMV card was detected (atr): " + responseList[0].Atr);
    ///             }
    ///         }
    ///         break;
    /// }
    /// ]]>
    /// </example>
    public class CommandResponse {
        
        /// <summary>
        /// Set only by the constructor; the class has no setters, so a response keeps its values
        /// once built.
        /// </summary>
        private int order;
        private Constants.ResponseType responseType;
        private string cardResponse;
        private string uid;
        private string atr;

        public CommandResponse(int order, Constants.ResponseType responseType, string cardResponse, string uid, string atr) {
            // Stores the values as given. The uid and atr may be null or empty, which is why the
            // class example checks Atr for both before using it.
            this.order = order;
            this.responseType = responseType;
            this.cardResponse = cardResponse;
            this.uid = uid;
            this.atr = atr;
        }

        /// <include file="API.xml" path="API/CommandResponse/Order/*">
        /// <example>
        /// see <see cref="CommandResponse"/>
        /// </example>
        /// </include>
        public int Order {
            get {
                return order;
            }
        }

        /// <include file="API.xml" path="API/CommandResponse/ResponseType/*">
        /// <example>
        /// see <see cref="CommandResponse"/>
        /// </example>
        /// </include>
        public Constants.ResponseType ResponseType {
            get {
                return responseType;
            }
        }

        /// <include file="API.xml" path="API/CommandResponse/CardResponse/*">
        /// <example>
        /// see <see cref="CommandResponse"/>
        /// </example>
        /// </include>
        public string CardResponse {
            get {
                return cardResponse;
            }
        }

        /// <include file="API.xml" path="API/CommandResponse/Uid/*">
        /// <example>
        /// see <see cref="CommandResponse"/>
        /// </example>
        /// </include>
        public string Uid {
            get {
                return uid;
            }
        }

        /// <include file="API.xml" path="API/CommandResponse/Atr/*">
        /// <example>
        /// see <see cref="CommandResponse"/>
        /// </example>
        /// </include>
        public string Atr {
            get {
                return atr;
            }
        }
    }
    #endregion
}
