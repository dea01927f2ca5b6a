/*
 * Plain data containers for one payment protocol's JSON messages: an amount with its currency,
 * refund totals for card, redirect, e-wallet and mobile payments, a merchant reference, and an
 * error entry. Each class follows the same pattern: a default constructor leaves every field null,
 * a copy constructor duplicates another instance, a JsonNode constructor parses children through
 * the inherited jsonGetChild/jsonHasChild helpers, and toJsonNode writes the same child names back
 * with jsonAddChild. Parsing and serializing use matching keys, so a container read from a node
 * and written again yields a node with the same child names. Fields that are read only after a
 * jsonHasChild check are also written only when non-null; all other fields are read and written
 * unconditionally.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Ogone {
    /// <summary>
    /// Pairs an integer amount with a currency code string; both start null until set or parsed.
    /// </summary>
    public class AmountOfMoney : OgoneContainer {
        private Int64? m_Amount = null;
        private string m_CurrencyCode = null;
        public AmountOfMoney() { }
        /// <summary>
        /// Field-by-field copy; strings are immutable, so sharing them with the source is harmless,
        /// and passing a null source throws NullReferenceException.
        /// </summary>
        public AmountOfMoney(AmountOfMoney value) {
            m_Amount = value.m_Amount;
            m_CurrencyCode = value.m_CurrencyCode;
        }
        /// <summary>
        /// Both children are read without a presence check. The explicit Int64 cast means a parsed
        /// instance always has a non-null Amount, even though the field itself is nullable.
        /// </summary>
        public AmountOfMoney(JsonNode node) {
            m_Amount = (Int64)jsonGetChild(node, "amount").getValue();
            m_CurrencyCode = (string)jsonGetChild(node, "currencyCode").getValue();
        }
        public Int64? Amount {
            get { return m_Amount; }
            set { m_Amount = value; }
        }
        public string CurrencyCode {
            get { return m_CurrencyCode; }
            set { m_CurrencyCode = value; }
        }
        /// <summary>
        /// There is no null check here, unlike References and Errors, so an unset Amount or
        /// CurrencyCode is still handed to jsonAddChild. Example: Amount = 1250 and CurrencyCode
        /// "EUR" give a node with children amount = 1250 and currencyCode = "EUR", and parsing that
        /// node restores both values.
        /// </summary>
        public override JsonNode toJsonNode() {
            JsonNode node = new JsonNode("amountOfMoney");
            jsonAddChild(node, "amount", m_Amount);
            jsonAddChild(node, "currencyCode", m_CurrencyCode);
            return node;
        }
    }
    /// <summary>
    /// Refund totals for card payments; the layout and handling match
    /// RedirectRefundMethodSpecificOutput and differ only in the node name written by toJsonNode.
    /// </summary>
    public class CardRefundMethodSpecificOutput : OgoneContainer {
        private Int64? m_TotalAmountPaid = null;
        private Int64? m_TotalAmountRefunded = null;
        public CardRefundMethodSpecificOutput() { }
        public CardRefundMethodSpecificOutput(CardRefundMethodSpecificOutput value) {
            m_TotalAmountPaid = value.m_TotalAmountPaid;
            m_TotalAmountRefunded = value.m_TotalAmountRefunded;
        }
        /// <summary>
        /// Both totals are read unconditionally and cast to Int64, so after parsing neither
        /// property is null.
        /// </summary>
        public CardRefundMethodSpecificOutput(JsonNode node) {
            m_TotalAmountPaid = (Int64)jsonGetChild(node, "totalAmountPaid").getValue();
            m_TotalAmountRefunded = (Int64)jsonGetChild(node, "totalAmountRefunded").getValue();
        }
        public Int64? TotalAmountPaid {
            get { return m_TotalAmountPaid; }
            set { m_TotalAmountPaid = value; }
        }
        public Int64? TotalAmountRefunded {
            get { return m_TotalAmountRefunded; }
            set { m_TotalAmountRefunded = value; }
        }
        public override JsonNode toJsonNode() {
            JsonNode node = new JsonNode("cardRefundMethodSpecificOutput");
            jsonAddChild(node, "totalAmountPaid", m_TotalAmountPaid);
            jsonAddChild(node, "totalAmountRefunded", m_TotalAmountRefunded);
            return node;
        }
    }
    /// <summary>
    /// Holds a single optional merchant reference; it is the only optional-field container here
    /// with no required field.
    /// </summary>
    public class References : OgoneContainer {
        private string m_MerchantReference = null;
        public References() { }
        public References(References value) {
            m_MerchantReference = value.m_MerchantReference;
        }
        public References(JsonNode node) {
            // The child is read only when present, so a node without it leaves MerchantReference
            // null instead of reading a missing key.
            if (jsonHasChild(node, "merchantReference")) {
                m_MerchantReference = (string)jsonGetChild(node, "merchantReference").getValue();
            }
        }
        public string MerchantReference {
            get { return m_MerchantReference; }
            set { m_MerchantReference = value; }
        }
        public override JsonNode toJsonNode() {
            JsonNode node = new JsonNode("references");
            // Mirrors the parse guard: a null reference is omitted, so a node parsed without the
            // key is written back without it.
            if (null != m_MerchantReference) {
                jsonAddChild(node, "merchantReference", m_MerchantReference);
            }
            return node;
        }
    }
    /// <summary>
    /// Same two totals as the card variant, parsed and written the same way, but labelled with its
    /// own node name.
    /// </summary>
    public class RedirectRefundMethodSpecificOutput : OgoneContainer {
        private Int64? m_TotalAmountPaid = null;
        private Int64? m_TotalAmountRefunded = null;
        public RedirectRefundMethodSpecificOutput() { }
        public RedirectRefundMethodSpecificOutput(RedirectRefundMethodSpecificOutput value) {
            m_TotalAmountPaid = value.m_TotalAmountPaid;
            m_TotalAmountRefunded = value.m_TotalAmountRefunded;
        }
        public RedirectRefundMethodSpecificOutput(JsonNode node) {
            m_TotalAmountPaid = (Int64)jsonGetChild(node, "totalAmountPaid").getValue();
            m_TotalAmountRefunded = (Int64)jsonGetChild(node, "totalAmountRefunded").getValue();
        }
        public Int64? TotalAmountPaid {
            get { return m_TotalAmountPaid; }
            set { m_TotalAmountPaid = value; }
        }
        public Int64? TotalAmountRefunded {
            get { return m_TotalAmountRefunded; }
            set { m_TotalAmountRefunded = value; }
        }
        public override JsonNode toJsonNode() {
            JsonNode node = new JsonNode("redirectRefundMethodSpecificOutput");
            jsonAddChild(node, "totalAmountPaid", m_TotalAmountPaid);
            jsonAddChild(node, "totalAmountRefunded", m_TotalAmountRefunded);
            return node;
        }
    }
    /// <summary>
    /// E-wallet refund totals plus a nested product-specific container, the only field in this
    /// group that is itself an OgoneContainer.
    /// </summary>
    public class EWalletRefundMethodSpecificOutput : OgoneContainer {
        private Int64? m_TotalAmountPaid = null;
        private Int64? m_TotalAmountRefunded = null;
        private PaymentProduct840specificOutput m_PaymentProduct840specificOutput = null;
        public EWalletRefundMethodSpecificOutput() { }
        public EWalletRefundMethodSpecificOutput(EWalletRefundMethodSpecificOutput value) {
            m_TotalAmountPaid = value.m_TotalAmountPaid;
            m_TotalAmountRefunded = value.m_TotalAmountRefunded;
            // The nested container is copied through its own copy constructor, so the copy and the
            // source do not share it; a null nested value stays null.
            m_PaymentProduct840specificOutput = (null == value.m_PaymentProduct840specificOutput) ? null : new PaymentProduct840specificOutput(value.m_PaymentProduct840specificOutput);
        }
        public EWalletRefundMethodSpecificOutput(JsonNode node) {
            m_TotalAmountPaid = (Int64)jsonGetChild(node, "totalAmountPaid").getValue();
            m_TotalAmountRefunded = (Int64)jsonGetChild(node, "totalAmountRefunded").getValue();
            // The nested child is read without a presence check and a new container is always
            // built from it, so after parsing this property is never null. The JSON key has a
            // capital S, unlike the property name, and toJsonNode writes the same key back.
            m_PaymentProduct840specificOutput = new PaymentProduct840specificOutput(jsonGetChild(node, "paymentProduct840SpecificOutput"));
        }
        public Int64? TotalAmountPaid {
            get { return m_TotalAmountPaid; }
            set { m_TotalAmountPaid = value; }
        }
        public Int64? TotalAmountRefunded {
            get { return m_TotalAmountRefunded; }
            set { m_TotalAmountRefunded = value; }
        }
        public PaymentProduct840specificOutput PaymentProduct840specificOutput {
            get { return m_PaymentProduct840specificOutput; }
            set { m_PaymentProduct840specificOutput = value; }
        }
        public override JsonNode toJsonNode() {
            JsonNode node = new JsonNode("eWalletRefundMethodSpecificOutput");
            jsonAddChild(node, "totalAmountPaid", m_TotalAmountPaid);
            jsonAddChild(node, "totalAmountRefunded", m_TotalAmountRefunded);
            // The nested container object itself is passed to jsonAddChild, not a scalar value,
            // and is not null-checked first.
            jsonAddChild(node, "paymentProduct840SpecificOutput", m_PaymentProduct840specificOutput);
            return node;
        }
    }
    /// <summary>
    /// Mobile refund totals plus a network name string; all three children are required on parse
    /// and always written.
    /// </summary>
    public class MobileRefundMethodSpecificOutput : OgoneContainer {
        private Int64? m_TotalAmountPaid = null;
        private Int64? m_TotalAmountRefunded = null;
        private string m_Network = null;
        public MobileRefundMethodSpecificOutput() { }
        public MobileRefundMethodSpecificOutput(MobileRefundMethodSpecificOutput value) {
            m_TotalAmountPaid = value.m_TotalAmountPaid;
            m_TotalAmountRefunded = value.m_TotalAmountRefunded;
            m_Network = value.m_Network;
        }
        public MobileRefundMethodSpecificOutput(JsonNode node) {
            m_TotalAmountPaid = (Int64)jsonGetChild(node, "totalAmountPaid").getValue();
            m_TotalAmountRefunded = (Int64)jsonGetChild(node, "totalAmountRefunded").getValue();
            // The string cast allows a null value, unlike the Int64 casts above it.
            m_Network = (string)jsonGetChild(node, "network").getValue();
        }
        public Int64? TotalAmountPaid {
            get { return m_TotalAmountPaid; }
            set { m_TotalAmountPaid = value; }
        }
        public Int64? TotalAmountRefunded {
            get { return m_TotalAmountRefunded; }
            set { m_TotalAmountRefunded = value; }
        }
        public string Network {
            get { return m_Network; }
            set { m_Network = value; }
        }
        public override JsonNode toJsonNode() {
            JsonNode node = new JsonNode("mobileRefundMethodSpecificOutput");
            jsonAddChild(node, "totalAmountPaid", m_TotalAmountPaid);
            jsonAddChild(node, "totalAmountRefunded", m_TotalAmountRefunded);
            jsonAddChild(node, "network", m_Network);
            return node;
        }
    }
    /// <summary>
    /// One error entry from a response. ErrorCode is the only field that is read and written
    /// unconditionally; the other six are optional.
    /// </summary>
    public class Errors : OgoneContainer {
        private string m_Category = null;
        private string m_Code = null;
        private string m_ErrorCode = null;
        private Int64? m_HttpStatusCode = null;
        private string m_Id = null;
        private string m_Message = null;
        private string m_PropertyName = null;
        public Errors() { }
        public Errors(Errors value) {
            m_Category = value.m_Category;
            m_Code = value.m_Code;
            m_ErrorCode = value.m_ErrorCode;
            m_HttpStatusCode = value.m_HttpStatusCode;
            m_Id = value.m_Id;
            m_Message = value.m_Message;
            m_PropertyName = value.m_PropertyName;
        }
        /// <summary>
        /// Each optional child is read only if jsonHasChild finds it, and an absent child leaves
        /// its field null. Example: a node with only errorCode and message yields an instance whose
        /// other five fields remain null.
        /// </summary>
        public Errors(JsonNode node) {
            if (jsonHasChild(node, "category")) {
                m_Category = (string)jsonGetChild(node, "category").getValue();
            }
            if (jsonHasChild(node, "code")) {
                m_Code = (string)jsonGetChild(node, "code").getValue();
            }
            // errorCode is read with no guard, so it is the one key this constructor requires.
            m_ErrorCode = (string)jsonGetChild(node, "errorCode").getValue();
            if (jsonHasChild(node, "httpStatusCode")) {
                m_HttpStatusCode = (Int64)jsonGetChild(node, "httpStatusCode").getValue();
            }
            if (jsonHasChild(node, "id")) {
                m_Id = (string)jsonGetChild(node, "id").getValue();
            }
            if (jsonHasChild(node, "message")) {
                m_Message = (string)jsonGetChild(node, "message").getValue();
            }
            if (jsonHasChild(node, "propertyName")) {
                m_PropertyName = (string)jsonGetChild(node, "propertyName").getValue();
            }
        }
        public string Category {
            get { return m_Category; }
            set { m_Category = value; }
        }
        public string Code {
            get { return m_Code; }
            set { m_Code = value; }
        }
        public string ErrorCode {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }
        public Int64? HttpStatusCode {
            get { return m_HttpStatusCode; }
            set { m_HttpStatusCode = value; }
        }
        public string Id {
            get { return m_Id; }
            set { m_Id = value; }
        }
        public string Message {
            get { return m_Message; }
            set { m_Message = value; }
        }
        public string PropertyName {
            get { return m_PropertyName; }
            set { m_PropertyName = value; }
        }
        /// <summary>
        /// Optional fields are emitted only when non-null, so the example above serializes back to
        /// just errorCode and message. errorCode is always written, even when it is null.
        /// </summary>
        public override JsonNode toJsonNode() {
            JsonNode node = new JsonNode("errors");
            if (null != m_Category) {
                jsonAddChild(node, "category", m_Category);
            }
            if (null != m_Code) {
                jsonAddChild(node, "code", m_Code);
            }
            jsonAddChild(node, "errorCode", m_ErrorCode);
            // Comparing the nullable Int64 with null checks HasValue, so a status code of zero is
            // still written; only an unset code is skipped.
            if (null != m_HttpStatusCode) {
                jsonAddChild(node, "httpStatusCode", m_HttpStatusCode);
            }
            if (null != m_Id) {
                jsonAddChild(node, "id", m_Id);
            }
            if (null != m_Message) {
                jsonAddChild(node, "message", m_Message);
            }
            if (null != m_PropertyName) {
                jsonAddChild(node, "propertyName", m_PropertyName);
            }
            return node;
        }
    }
}
