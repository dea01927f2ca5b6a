/*
 * Maps four kinds of sixml XML elements to objects whose fields are nullable, and maps them back
 * again. Each class can be built empty, copied from another instance, or parsed from an XmlNode,
 * and toXmlNode writes it out again. Parsing and writing mirror each other. A field left null
 * means its attribute or child was absent, and output skips it, so absence survives a round trip.
 * Scalars travel as attributes, while nested containers, list entries and the age-check result are
 * child elements. The two list classes hand each entry to that entry type's own parse, copy and
 * write code.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{

    /// <summary>
    /// Holds the attributes of one sixml:TrxDetail element. Every field maps to an attribute and
    /// none to a child element, so the parse and write methods touch only attributes.
    /// </summary>
    public class TrxDetail : SixmlContainer
    {

        /// <summary>
        /// Every field starts null, meaning not present. Only the XmlNode constructor or a setter
        /// makes a field non-null, and toXmlNode writes only non-null fields.
        /// </summary>
        private string m_Aid = null;
        private bool? m_DccFlag = null;
        private string m_TransactionType = null;
        private long? m_Count = null;
        private long? m_Markup = null;
        private long? m_MarkupExponent = null;
        private long? m_AmountSum = null;
        private long? m_AmountSumOther = null;
        private long? m_AmountSumTip = null;
        private bool? m_NGVUsedFlag = null;

        public TrxDetail()
        {

        }
        /// <summary>
        /// Copies every field from the source, which must be non-null. All fields are strings or
        /// nullable value types, so the new object shares no mutable field with the source.
        /// </summary>
        public TrxDetail(TrxDetail value) : base(value)
        {

            this.m_Aid = value.m_Aid;
            this.m_DccFlag = value.m_DccFlag;
            this.m_TransactionType = value.m_TransactionType;
            this.m_Count = value.m_Count;
            this.m_Markup = value.m_Markup;
            this.m_MarkupExponent = value.m_MarkupExponent;
            this.m_AmountSum = value.m_AmountSum;
            this.m_AmountSumOther = value.m_AmountSumOther;
            this.m_AmountSumTip = value.m_AmountSumTip;
            this.m_NGVUsedFlag = value.m_NGVUsedFlag;
        }
        /// <summary>
        /// A missing attribute leaves its field null. A present attribute is stored even when its
        /// text is empty, so presence is decided by xmlHasAttribute and not by the value.
        /// </summary>
        public TrxDetail(XmlNode node)
        {
            // parse attributes
            if (xmlHasAttribute(node, "Aid")) this.m_Aid = xmlGetAttribute(node, "Aid");
            // Only the exact text "1" yields true. "0", "true", an empty value or anything else
            // yields false, while a missing attribute keeps the field null.
            if (xmlHasAttribute(node, "DccFlag")) this.m_DccFlag = (xmlGetAttribute(node, "DccFlag") == "1");
            if (xmlHasAttribute(node, "TransactionType")) this.m_TransactionType = xmlGetAttribute(node, "TransactionType");
            // An attribute that is present but empty becomes 0 rather than null, so Count="" is
            // written back by toXmlNode as Count="0". Non-numeric text makes Convert.ToInt64 throw
            // FormatException, and a value beyond the long range throws OverflowException; either
            // one aborts the whole constructor. The next five lines follow the same rule.
            if (xmlHasAttribute(node, "Count")) this.m_Count = (xmlGetAttribute(node, "Count").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "Count")) : 0;
            if (xmlHasAttribute(node, "Markup")) this.m_Markup = (xmlGetAttribute(node, "Markup").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "Markup")) : 0;
            // Markup and MarkupExponent are parsed and stored as two separate integers; nothing in
            // this class combines them.
            if (xmlHasAttribute(node, "MarkupExponent")) this.m_MarkupExponent = (xmlGetAttribute(node, "MarkupExponent").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "MarkupExponent")) : 0;
            if (xmlHasAttribute(node, "AmountSum")) this.m_AmountSum = (xmlGetAttribute(node, "AmountSum").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "AmountSum")) : 0;
            if (xmlHasAttribute(node, "AmountSumOther")) this.m_AmountSumOther = (xmlGetAttribute(node, "AmountSumOther").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "AmountSumOther")) : 0;
            if (xmlHasAttribute(node, "AmountSumTip")) this.m_AmountSumTip = (xmlGetAttribute(node, "AmountSumTip").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "AmountSumTip")) : 0;
            if (xmlHasAttribute(node, "NGVUsedFlag")) this.m_NGVUsedFlag = (xmlGetAttribute(node, "NGVUsedFlag") == "1");
        }

        public string Aid
        {
            set { m_Aid = value; }
            get { return m_Aid; }
        }


        public bool? DccFlag
        {
            set { m_DccFlag = value; }
            get { return m_DccFlag; }
        }


        public string TransactionType
        {
            set { m_TransactionType = value; }
            get { return m_TransactionType; }
        }


        public long? Count
        {
            set { m_Count = value; }
            get { return m_Count; }
        }


        public long? Markup
        {
            set { m_Markup = value; }
            get { return m_Markup; }
        }


        public long? MarkupExponent
        {
            set { m_MarkupExponent = value; }
            get { return m_MarkupExponent; }
        }


        public long? AmountSum
        {
            set { m_AmountSum = value; }
            get { return m_AmountSum; }
        }


        public long? AmountSumOther
        {
            set { m_AmountSumOther = value; }
            get { return m_AmountSumOther; }
        }


        public long? AmountSumTip
        {
            set { m_AmountSumTip = value; }
            get { return m_AmountSumTip; }
        }


        public bool? NGVUsedFlag
        {
            set { m_NGVUsedFlag = value; }
            get { return m_NGVUsedFlag; }
        }

        /// <summary>
        /// Builds a fresh node and sets only non-null fields as attributes. Booleans are written as
        /// "1" or "0" and numbers through ToString, so the output parses back through the XmlNode
        /// constructor to the same values.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            var node = new XmlNode("sixml:TrxDetail");
            //application attributes
            if (m_Aid != null) xmlSetAttribute(node, "Aid", m_Aid);
            if (m_DccFlag != null) xmlSetAttribute(node, "DccFlag", m_DccFlag.Value ? "1" : "0");
            if (m_TransactionType != null) xmlSetAttribute(node, "TransactionType", m_TransactionType);
            if (m_Count != null) xmlSetAttribute(node, "Count", m_Count.ToString());
            if (m_Markup != null) xmlSetAttribute(node, "Markup", m_Markup.ToString());
            if (m_MarkupExponent != null) xmlSetAttribute(node, "MarkupExponent", m_MarkupExponent.ToString());
            if (m_AmountSum != null) xmlSetAttribute(node, "AmountSum", m_AmountSum.ToString());
            if (m_AmountSumOther != null) xmlSetAttribute(node, "AmountSumOther", m_AmountSumOther.ToString());
            if (m_AmountSumTip != null) xmlSetAttribute(node, "AmountSumTip", m_AmountSumTip.ToString());
            if (m_NGVUsedFlag != null) xmlSetAttribute(node, "NGVUsedFlag", m_NGVUsedFlag.Value ? "1" : "0");
            return node;
        }
    }


    /// <summary>
    /// Wraps a repeated sixml:LogProvider child list. The list is created with the object and no
    /// constructor replaces it, so the LogProvider property never returns null.
    /// </summary>
    public class LogProviders : SixmlContainer
    {

        private List<LogProvider> m_LogProvider = new List<LogProvider>();

        public LogProviders()
        {

        }
        public LogProviders(LogProviders value) : base(value)
        {

            // Rebuilds each entry with LogProvider's copy constructor, so the copy holds its own
            // entry objects and not the source's.
            foreach (var LogProvider in value.m_LogProvider)
            {
                this.m_LogProvider.Add(new LogProvider(LogProvider));
            }
        }
        public LogProviders(XmlNode node)
        {
            // Only children named sixml:LogProvider are collected, in the order xmlGetChildren
            // returns them. With no matching child the list stays empty.
            var LogProviderNodes = xmlGetChildren(node, "sixml:LogProvider");
            foreach (var childNode in LogProviderNodes)
            {
                m_LogProvider.Add(new LogProvider(childNode));
            }
        }

        /// <summary>
        /// The property has a getter only. Callers add or remove entries on the returned list
        /// itself, and that directly changes what toXmlNode writes.
        /// </summary>
        public List<LogProvider> LogProvider
        {
            get { return m_LogProvider; }
        }

        /// <summary>
        /// Writes one sixml:LogProvider child per entry, in list order. An empty list yields an
        /// empty sixml:LogProviders element.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            var node = new XmlNode("sixml:LogProviders");
            foreach (var LogProvider in m_LogProvider)
            {
                xmlAddChild(node, "sixml:LogProvider", LogProvider);
            }
            return node;
        }
    }


    /// <summary>
    /// Holds one sixml:TransactionInformation element. Most fields are attributes, but two are
    /// child elements: SignatureInformation, a nested container, and AgeCheckResult, an integer
    /// carried as element text.
    /// </summary>
    public class TransactionInformation : SixmlContainer
    {

        private int? m_PosEntryMode = null;
        private string m_Cvm = null;
        private string m_MerchantAction = null;
        private string m_AuthCode = null;
        private DateTime? m_TimeStamp = null;
        private long? m_TransRef = null;
        private long? m_TransSeq = null;
        private long? m_AcqId = null;
        private string m_TrmTransRef = null;
        private string m_AcqTransRef = null;
        private long? m_EcrSeqCounter = null;
        /// <summary>
        /// This is the only field that holds another container, which is why the copy constructor
        /// rebuilds it instead of sharing the reference.
        /// </summary>
        private SignatureInformation m_SignatureInformation = null;
        private string m_OmnichannelPaymentId = null;
        private string m_SchemeTrxId = null;
        private int? m_AgeCheckResult = null;
        private string m_OwnRisk2Outcome = null;
        private string m_Cardholder = null;
        private string m_ClientIdentifier = null;
        private string m_AccountNumber = null;
        private long? m_PersonOid = null;
        private string m_CardId = null;
        private bool? m_NGVUsedFlag = null;

        public TransactionInformation()
        {

        }
        /// <summary>
        /// Field-by-field copy from a non-null source. Only SignatureInformation needs a new
        /// object; every other field is a string or a nullable value type.
        /// </summary>
        public TransactionInformation(TransactionInformation value) : base(value)
        {

            this.m_PosEntryMode = value.m_PosEntryMode;
            this.m_Cvm = value.m_Cvm;
            this.m_MerchantAction = value.m_MerchantAction;
            this.m_AuthCode = value.m_AuthCode;
            this.m_TimeStamp = value.m_TimeStamp;
            this.m_TransRef = value.m_TransRef;
            this.m_TransSeq = value.m_TransSeq;
            this.m_AcqId = value.m_AcqId;
            this.m_TrmTransRef = value.m_TrmTransRef;
            this.m_AcqTransRef = value.m_AcqTransRef;
            this.m_EcrSeqCounter = value.m_EcrSeqCounter;
            // Builds a new SignatureInformation from the source's, so the two
            // TransactionInformation objects do not share that child. A null child stays null.
            this.m_SignatureInformation = (value.m_SignatureInformation != null) ? new SignatureInformation(value.m_SignatureInformation) : null;
            this.m_OmnichannelPaymentId = value.m_OmnichannelPaymentId;
            this.m_SchemeTrxId = value.m_SchemeTrxId;
            this.m_AgeCheckResult = value.m_AgeCheckResult;
            this.m_OwnRisk2Outcome = value.m_OwnRisk2Outcome;
            this.m_Cardholder = value.m_Cardholder;
            this.m_ClientIdentifier = value.m_ClientIdentifier;
            this.m_AccountNumber = value.m_AccountNumber;
            this.m_PersonOid = value.m_PersonOid;
            this.m_CardId = value.m_CardId;
            this.m_NGVUsedFlag = value.m_NGVUsedFlag;
        }
        /// <summary>
        /// A missing attribute or child leaves its field null. A present but empty numeric value
        /// becomes 0. PosEntryMode and AgeCheckResult go through Convert.ToInt32 and so throw
        /// OverflowException outside the int range; the other numbers use Convert.ToInt64.
        /// </summary>
        public TransactionInformation(XmlNode node)
        {
            // parse attributes
            if (xmlHasAttribute(node, "PosEntryMode")) this.m_PosEntryMode = (xmlGetAttribute(node, "PosEntryMode").Length > 0) ? Convert.ToInt32(xmlGetAttribute(node, "PosEntryMode")) : 0;
            if (xmlHasAttribute(node, "Cvm")) this.m_Cvm = xmlGetAttribute(node, "Cvm");
            if (xmlHasAttribute(node, "MerchantAction")) this.m_MerchantAction = xmlGetAttribute(node, "MerchantAction");
            if (xmlHasAttribute(node, "AuthCode")) this.m_AuthCode = xmlGetAttribute(node, "AuthCode");
            // This format string must match the one toXmlNode passes to SetStringfromDT; otherwise
            // a timestamp written by this class will not parse back.
            if (xmlHasAttribute(node, "TimeStamp")) this.m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
            if (xmlHasAttribute(node, "TransRef")) this.m_TransRef = (xmlGetAttribute(node, "TransRef").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "TransRef")) : 0;
            if (xmlHasAttribute(node, "TransSeq")) this.m_TransSeq = (xmlGetAttribute(node, "TransSeq").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "TransSeq")) : 0;
            if (xmlHasAttribute(node, "AcqId")) this.m_AcqId = (xmlGetAttribute(node, "AcqId").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "AcqId")) : 0;
            if (xmlHasAttribute(node, "TrmTransRef")) this.m_TrmTransRef = xmlGetAttribute(node, "TrmTransRef");
            if (xmlHasAttribute(node, "AcqTransRef")) this.m_AcqTransRef = xmlGetAttribute(node, "AcqTransRef");
            if (xmlHasAttribute(node, "EcrSeqCounter")) this.m_EcrSeqCounter = (xmlGetAttribute(node, "EcrSeqCounter").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "EcrSeqCounter")) : 0;
            // The nested child is parsed by SignatureInformation's own XmlNode constructor.
            // Without that child the field stays null.
            if (xmlHasChild(node, "sixml:SignatureInformation")) this.m_SignatureInformation = new SignatureInformation(xmlGetChild(node, "sixml:SignatureInformation"));
            if (xmlHasAttribute(node, "OmnichannelPaymentId")) this.m_OmnichannelPaymentId = xmlGetAttribute(node, "OmnichannelPaymentId");
            if (xmlHasAttribute(node, "SchemeTrxId")) this.m_SchemeTrxId = xmlGetAttribute(node, "SchemeTrxId");
            // AgeCheckResult is read from a child element's text, not from an attribute. An empty
            // element gives 0, and non-numeric text throws FormatException.
            if (xmlHasChild(node, "sixml:AgeCheckResult")) this.m_AgeCheckResult = (xmlGetChild(node, "sixml:AgeCheckResult").getTextContent().Length > 0) ? Convert.ToInt32(xmlGetChild(node, "sixml:AgeCheckResult").getTextContent()) : 0;
            if (xmlHasAttribute(node, "OwnRisk2Outcome")) this.m_OwnRisk2Outcome = xmlGetAttribute(node, "OwnRisk2Outcome");
            if (xmlHasAttribute(node, "Cardholder")) this.m_Cardholder = xmlGetAttribute(node, "Cardholder");
            if (xmlHasAttribute(node, "ClientIdentifier")) this.m_ClientIdentifier = xmlGetAttribute(node, "ClientIdentifier");
            if (xmlHasAttribute(node, "AccountNumber")) this.m_AccountNumber = xmlGetAttribute(node, "AccountNumber");
            if (xmlHasAttribute(node, "PersonOid")) this.m_PersonOid = (xmlGetAttribute(node, "PersonOid").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "PersonOid")) : 0;
            if (xmlHasAttribute(node, "CardId")) this.m_CardId = xmlGetAttribute(node, "CardId");
            // Same flag rule as in TrxDetail: only "1" is true, any other present value is false,
            // and absence keeps null.
            if (xmlHasAttribute(node, "NGVUsedFlag")) this.m_NGVUsedFlag = (xmlGetAttribute(node, "NGVUsedFlag") == "1");
        }

        public int? PosEntryMode
        {
            set { m_PosEntryMode = value; }
            get { return m_PosEntryMode; }
        }


        public string Cvm
        {
            set { m_Cvm = value; }
            get { return m_Cvm; }
        }


        public string MerchantAction
        {
            set { m_MerchantAction = value; }
            get { return m_MerchantAction; }
        }


        public string AuthCode
        {
            set { m_AuthCode = value; }
            get { return m_AuthCode; }
        }


        public DateTime? TimeStamp
        {
            set { m_TimeStamp = value; }
            get { return m_TimeStamp; }
        }


        public long? TransRef
        {
            set { m_TransRef = value; }
            get { return m_TransRef; }
        }


        public long? TransSeq
        {
            set { m_TransSeq = value; }
            get { return m_TransSeq; }
        }


        public long? AcqId
        {
            set { m_AcqId = value; }
            get { return m_AcqId; }
        }


        public string TrmTransRef
        {
            set { m_TrmTransRef = value; }
            get { return m_TrmTransRef; }
        }


        public string AcqTransRef
        {
            set { m_AcqTransRef = value; }
            get { return m_AcqTransRef; }
        }


        public long? EcrSeqCounter
        {
            set { m_EcrSeqCounter = value; }
            get { return m_EcrSeqCounter; }
        }

        public SignatureInformation SignatureInformation
        {
            set { m_SignatureInformation = value; }
            get { return m_SignatureInformation; }
        }


        public string OmnichannelPaymentId
        {
            set { m_OmnichannelPaymentId = value; }
            get { return m_OmnichannelPaymentId; }
        }


        public string SchemeTrxId
        {
            set { m_SchemeTrxId = value; }
            get { return m_SchemeTrxId; }
        }


        public int? AgeCheckResult
        {
            set { m_AgeCheckResult = value; }
            get { return m_AgeCheckResult; }
        }


        public string OwnRisk2Outcome
        {
            set { m_OwnRisk2Outcome = value; }
            get { return m_OwnRisk2Outcome; }
        }


        public string Cardholder
        {
            set { m_Cardholder = value; }
            get { return m_Cardholder; }
        }


        public string ClientIdentifier
        {
            set { m_ClientIdentifier = value; }
            get { return m_ClientIdentifier; }
        }


        public string AccountNumber
        {
            set { m_AccountNumber = value; }
            get { return m_AccountNumber; }
        }


        public long? PersonOid
        {
            set { m_PersonOid = value; }
            get { return m_PersonOid; }
        }


        public string CardId
        {
            set { m_CardId = value; }
            get { return m_CardId; }
        }


        public bool? NGVUsedFlag
        {
            set { m_NGVUsedFlag = value; }
            get { return m_NGVUsedFlag; }
        }

        /// <summary>
        /// Attributes and children go onto the same node, and each call targets that node.
        /// Attributes set after the SignatureInformation child therefore still belong to this
        /// element, not to the child.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            var node = new XmlNode("sixml:TransactionInformation");
            //xml attributes
            if (m_PosEntryMode != null) xmlSetAttribute(node, "PosEntryMode", m_PosEntryMode.ToString());
            if (m_Cvm != null) xmlSetAttribute(node, "Cvm", m_Cvm);
            if (m_MerchantAction != null) xmlSetAttribute(node, "MerchantAction", m_MerchantAction);
            if (m_AuthCode != null) xmlSetAttribute(node, "AuthCode", m_AuthCode);
            // Uses the same format as the constructor's GetDTfromString call; change both together
            // so round trips keep working.
            if (m_TimeStamp != null) xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
            if (m_TransRef != null) xmlSetAttribute(node, "TransRef", m_TransRef.ToString());
            if (m_TransSeq != null) xmlSetAttribute(node, "TransSeq", m_TransSeq.ToString());
            if (m_AcqId != null) xmlSetAttribute(node, "AcqId", m_AcqId.ToString());
            if (m_TrmTransRef != null) xmlSetAttribute(node, "TrmTransRef", m_TrmTransRef);
            if (m_AcqTransRef != null) xmlSetAttribute(node, "AcqTransRef", m_AcqTransRef);
            if (m_EcrSeqCounter != null) xmlSetAttribute(node, "EcrSeqCounter", m_EcrSeqCounter.ToString());
            //children
            if (m_SignatureInformation != null) xmlAddChild(node, "sixml:SignatureInformation", m_SignatureInformation);
            if (m_OmnichannelPaymentId != null) xmlSetAttribute(node, "OmnichannelPaymentId", m_OmnichannelPaymentId);
            if (m_SchemeTrxId != null) xmlSetAttribute(node, "SchemeTrxId", m_SchemeTrxId);
            // The number goes to xmlAddChild as a string under the sixml:AgeCheckResult name,
            // matching the child whose text content the constructor converts back with
            // Convert.ToInt32.
            if (m_AgeCheckResult != null) xmlAddChild(node, "sixml:AgeCheckResult", m_AgeCheckResult.ToString());
            if (m_OwnRisk2Outcome != null) xmlSetAttribute(node, "OwnRisk2Outcome", m_OwnRisk2Outcome);
            if (m_Cardholder != null) xmlSetAttribute(node, "Cardholder", m_Cardholder);
            if (m_ClientIdentifier != null) xmlSetAttribute(node, "ClientIdentifier", m_ClientIdentifier);
            if (m_AccountNumber != null) xmlSetAttribute(node, "AccountNumber", m_AccountNumber);
            if (m_PersonOid != null) xmlSetAttribute(node, "PersonOid", m_PersonOid.ToString());
            if (m_CardId != null) xmlSetAttribute(node, "CardId", m_CardId);
            // Booleans are written as "1" or "0", the only text the constructor treats as true or
            // false respectively.
            if (m_NGVUsedFlag != null) xmlSetAttribute(node, "NGVUsedFlag", m_NGVUsedFlag.Value ? "1" : "0");
            return node;
        }
    }


    /// <summary>
    /// The same list-wrapper pattern as LogProviders, here for sixml:PlaceholderItem children. The
    /// list is never null and is shared with callers through the getter.
    /// </summary>
    public class PlaceholderItemList : SixmlContainer
    {
        private List<PlaceholderItem> m_PlaceholderItem = new List<PlaceholderItem>();

        public PlaceholderItemList()
        {

        }
        public PlaceholderItemList(PlaceholderItemList value) : base(value)
        {

            // Each item is copied with PlaceholderItem's copy constructor, so editing an item's
            // Value in the copy leaves the source list untouched.
            foreach (var PlaceholderItem in value.m_PlaceholderItem)
            {
                this.m_PlaceholderItem.Add(new PlaceholderItem(PlaceholderItem));
            }
        }
        public PlaceholderItemList(XmlNode node)
        {
            // Children with other names are ignored, and zero matches leave the list empty.
            var PlaceholderItemNodes = xmlGetChildren(node, "sixml:PlaceholderItem");
            foreach (var childNode in PlaceholderItemNodes)
            {
                m_PlaceholderItem.Add(new PlaceholderItem(childNode));
            }
        }

        /// <summary>
        /// The property has a getter only: entries are managed by changing the returned list in
        /// place.
        /// </summary>
        public List<PlaceholderItem> PlaceholderItem
        {
            get { return m_PlaceholderItem; }
        }

        /// <summary>
        /// Emits one sixml:PlaceholderItem child per list entry in list order, each written by the
        /// item's own toXmlNode.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            var node = new XmlNode("sixml:PlaceholderItemList");
            foreach (var PlaceholderItem in m_PlaceholderItem)
            {
                xmlAddChild(node, "sixml:PlaceholderItem", PlaceholderItem);
            }
            return node;
        }
    }


    /// <summary>
    /// One element whose text content is the value, plus an optional numeric PlaceholderNumber
    /// attribute.
    /// </summary>
    public class PlaceholderItem : SixmlContainer
    {
        /// <summary>
        /// The value starts as an empty string rather than null, so toXmlNode on a new item writes
        /// empty text content.
        /// </summary>
        private string m_value = "";
        private long? m_PlaceholderNumber = null;

        public PlaceholderItem()
        {

        }
        public PlaceholderItem(PlaceholderItem value) : base(value)
        {

            // Both fields are immutable values, so copying them directly yields an independent
            // item.
            this.m_value = value.m_value;
            this.m_PlaceholderNumber = value.m_PlaceholderNumber;
        }
        public PlaceholderItem(XmlNode node)
        {
            // The value is the node's whole text content, read regardless of whether
            // PlaceholderNumber is present.
            m_value = node.getTextContent();
            // An empty attribute becomes 0: PlaceholderNumber="" reads as 0 and is written back as
            // PlaceholderNumber="0". Non-numeric text throws FormatException from Convert.ToInt64.
            if (xmlHasAttribute(node, "PlaceholderNumber")) this.m_PlaceholderNumber = (xmlGetAttribute(node, "PlaceholderNumber").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "PlaceholderNumber")) : 0;
        }

        public string Value
        {
            set { m_value = value; }
            get { return m_value; }
        }


        public long? PlaceholderNumber
        {
            set { m_PlaceholderNumber = value; }
            get { return m_PlaceholderNumber; }
        }

        /// <summary>
        /// The text content is always set. The PlaceholderNumber attribute is added only when
        /// non-null, so an item parsed without that attribute is written without it.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            var node = new XmlNode("sixml:PlaceholderItem");
            node.setTextContent(m_value);
            //xml attributes
            if (m_PlaceholderNumber != null) xmlSetAttribute(node, "PlaceholderNumber", m_PlaceholderNumber.ToString());
            return node;
        }
    }

}
