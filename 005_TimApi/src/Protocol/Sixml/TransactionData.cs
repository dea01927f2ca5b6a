/*
 * Converts the SIXML TransactionData element into a set of optional typed values and back. The
 * XmlNode constructor reads each field only when its attribute or child element is present.
 * toXmlNode walks the same fields and emits an attribute or child only for those that are not
 * null. The properties read and write the fields directly with no checks, so a caller builds a
 * request by setting the values it needs and leaving the rest null. The copy constructor
 * duplicates every field and gives the copy its own AllowedAppList.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    using System;


    /// <summary>
    /// Relies on the XML and date helpers it calls unqualified (xmlHasAttribute, xmlGetAttribute,
    /// xmlSetAttribute, xmlAddChild, GetDTfromString, SetStringfromDT) and overrides toXmlNode from
    /// SixmlContainer.
    /// </summary>
    public class TransactionData : SixmlContainer
    {
        /// <summary>
        /// Every field starts as null, which means "not present". toXmlNode skips null fields, so
        /// only values read from XML or set through a property are sent.
        /// </summary>
        private long?                   m_AcqId                       = null;
        private bool?                   m_DccAllowed                  = null;
        private bool?                   m_PartialApprovalAllowed      = null;
        private bool?                   m_InstallmentAllowed          = null;
        private DateTime?               m_TrxOriginalDate             = null;
        private long?                   m_EcrSeqCounter               = null;
        private long?                   m_TransRef                    = null;
        private long?                   m_TransSeq                    = null;
        private long?                   m_ForcePosEntryModes          = null;
        private string                  m_CardRef                     = null;
        private string                  m_TrmTransRef                 = null;
        private string                  m_AcqTransRef                 = null;
        private long?                   m_Cvc2                        = null;
        private DateTime?               m_AppExpirationDate           = null;
        private string                  m_TransactionReason           = null;
        /// <summary>
        /// The only field that is a container object rather than a scalar. It maps to a child
        /// element instead of an attribute, and copies get their own instance.
        /// </summary>
        private AllowedAppList          m_AllowedAppList              = null;
        private long?                   m_AllowedAccounts             = null;
        private string                  m_TokenPan                    = null;
        private string                  m_TokenPanType                = null;
        /// <summary>
        /// The only scalar carried as a child element's text rather than as an attribute, both when
        /// read and when written.
        /// </summary>
        private long?                   m_AgeToCheck                  = null;
        private string                  m_AuthCode                    = null;
        private bool?                   m_DeferredAuthInd             = null;
        private string                  m_PhoneAuthCode               = null;
        private bool?                   m_MultiCurrencyFlag           = null;
        private bool?                   m_TipAllowed                  = null;
        private string                  m_NGVMode                     = null;
        private long?                   m_NGVClearingDelay            = null;

        public TransactionData() : base()
        {
        }

        /// <summary>
        /// Runs base(value) for the inherited state, then copies each field; value must not be
        /// null. Nullable value types and strings are assigned directly, which is enough because
        /// both are immutable.
        /// </summary>
        public TransactionData(TransactionData value) : base(value)
        {
            m_AcqId                  = value.m_AcqId;
            m_DccAllowed             = value.m_DccAllowed;
            m_PartialApprovalAllowed = value.m_PartialApprovalAllowed;
            m_InstallmentAllowed     = value.m_InstallmentAllowed;
            m_TrxOriginalDate        = value.m_TrxOriginalDate;
            m_EcrSeqCounter          = value.m_EcrSeqCounter;
            m_TransRef               = value.m_TransRef;
            m_TransSeq               = value.m_TransSeq;
            m_ForcePosEntryModes     = value.m_ForcePosEntryModes;
            m_CardRef                = value.m_CardRef;
            m_TrmTransRef            = value.m_TrmTransRef;
            m_AcqTransRef            = value.m_AcqTransRef;
            m_Cvc2                   = value.m_Cvc2;
            m_AppExpirationDate      = value.m_AppExpirationDate;
            m_TransactionReason      = value.m_TransactionReason;
            // AllowedAppList is an object whose reference would otherwise be shared, so it is
            // cloned through its own copy constructor. A null list stays null.
            m_AllowedAppList         = (value.m_AllowedAppList != null) ? new AllowedAppList(value.m_AllowedAppList) : null;
            m_AllowedAccounts        = value.m_AllowedAccounts;
            m_TokenPan               = value.m_TokenPan;
            m_TokenPanType           = value.m_TokenPanType;
            m_AgeToCheck             = value.m_AgeToCheck;
            m_AuthCode               = value.m_AuthCode;
            m_DeferredAuthInd        = value.m_DeferredAuthInd;
            m_PhoneAuthCode          = value.m_PhoneAuthCode;
            m_MultiCurrencyFlag      = value.m_MultiCurrencyFlag;
            m_TipAllowed             = value.m_TipAllowed;
            m_NGVMode                = value.m_NGVMode;
            m_NGVClearingDelay       = value.m_NGVClearingDelay;
        }

        /// <summary>
        /// Fills only the fields whose attribute or child exists on node; anything absent stays
        /// null, so a later toXmlNode reproduces the same set of names. The constructor calls
        /// base() without node, so the base class reads nothing from node here.
        /// </summary>
        public TransactionData(XmlNode node) : base()
        {
            if (xmlHasAttribute(node, "AcqId"))
            {
                // Numeric attributes follow one pattern. An empty value gives 0 rather than null,
                // so AcqId="" is later written back as AcqId="0". Any other value goes to
                // Convert.ToInt64, which throws FormatException for text such as "12a" and
                // OverflowException beyond the long range, ending the whole constructor.
                m_AcqId = (xmlGetAttribute(node, "AcqId").Length > 0)
                            ? Convert.ToInt64(xmlGetAttribute(node, "AcqId"))
                            : 0;
            }
            if (xmlHasAttribute(node, "DccAllowed"))
            {
                // Flags are true only for the exact text "1". Values such as "0", "true", " 1" or
                // an empty string all give false, and toXmlNode later writes them as "1" or "0".
                m_DccAllowed = (xmlGetAttribute(node, "DccAllowed") == "1");
            }
            if (xmlHasAttribute(node, "PartialApprovalAllowed"))
            {
                m_PartialApprovalAllowed = (xmlGetAttribute(node, "PartialApprovalAllowed") == "1");
            }
            if (xmlHasAttribute(node, "InstallmentAllowed"))
            {
                m_InstallmentAllowed = (xmlGetAttribute(node, "InstallmentAllowed") == "1");
            }
            if (xmlHasAttribute(node, "TrxOriginalDate"))
            {
                // The same pattern string is passed here and to SetStringfromDT in toXmlNode, so
                // the two helpers must agree on it for the date to survive a round trip.
                m_TrxOriginalDate = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TrxOriginalDate"));
            }
            if (xmlHasAttribute(node, "EcrSeqCounter"))
            {
                // Same empty-means-0 rule as AcqId; only the attribute name differs.
                m_EcrSeqCounter = (xmlGetAttribute(node, "EcrSeqCounter").Length > 0)
                                    ? Convert.ToInt64(xmlGetAttribute(node, "EcrSeqCounter"))
                                    : 0;
            }
            if (xmlHasAttribute(node, "TransRef"))
            {
                m_TransRef = (xmlGetAttribute(node, "TransRef").Length > 0)
                               ? Convert.ToInt64(xmlGetAttribute(node, "TransRef"))
                               : 0;
            }
            if (xmlHasAttribute(node, "TransSeq"))
            {
                m_TransSeq = (xmlGetAttribute(node, "TransSeq").Length > 0)
                               ? Convert.ToInt64(xmlGetAttribute(node, "TransSeq"))
                               : 0;
            }
            if (xmlHasAttribute(node, "ForcePosEntryModes"))
            {
                m_ForcePosEntryModes = (xmlGetAttribute(node, "ForcePosEntryModes").Length > 0)
                                         ? Convert.ToInt64(xmlGetAttribute(node, "ForcePosEntryModes"))
                                         : 0;
            }
            if (xmlHasAttribute(node, "CardRef"))
            {
                // Text attributes are kept verbatim. An empty string is not the same as absent: an
                // empty CardRef is stored as "" and written back as CardRef="".
                m_CardRef = xmlGetAttribute(node, "CardRef");
            }
            if (xmlHasAttribute(node, "TrmTransRef"))
            {
                m_TrmTransRef = xmlGetAttribute(node, "TrmTransRef");
            }
            if (xmlHasAttribute(node, "AcqTransRef"))
            {
                m_AcqTransRef = xmlGetAttribute(node, "AcqTransRef");
            }
            if (xmlHasAttribute(node, "Cvc2"))
            {
                // Parsed to a long like the other numeric attributes, so the same empty-means-0
                // rule and the same exceptions apply.
                m_Cvc2 = (xmlGetAttribute(node, "Cvc2").Length > 0)
                           ? Convert.ToInt64(xmlGetAttribute(node, "Cvc2"))
                           : 0;
            }
            if (xmlHasAttribute(node, "AppExpirationDate"))
            {
                // The "MMyy" pattern has only a month and a two-digit year, the same pattern used
                // when writing, so any day or time on a value set through the property is not
                // carried in the output.
                m_AppExpirationDate = GetDTfromString("MMyy", xmlGetAttribute(node, "AppExpirationDate"));
            }
            if (xmlHasAttribute(node, "TransactionReason"))
            {
                m_TransactionReason = xmlGetAttribute(node, "TransactionReason");
            }
            // Looks the child up by the prefixed name sixml:AllowedAppList, the same name
            // toXmlNode passes to xmlAddChild. Parsing the child's contents is left to the
            // AllowedAppList constructor.
            if (xmlHasChild(node, "sixml:AllowedAppList"))
            {
                m_AllowedAppList = new AllowedAppList(xmlGetChild(node, "sixml:AllowedAppList"));
            }
            if (xmlHasAttribute(node, "AllowedAccounts"))
            {
                m_AllowedAccounts = (xmlGetAttribute(node, "AllowedAccounts").Length > 0)
                                      ? Convert.ToInt64(xmlGetAttribute(node, "AllowedAccounts"))
                                      : 0;
            }
            if (xmlHasAttribute(node, "TokenPan"))
            {
                m_TokenPan = xmlGetAttribute(node, "TokenPan");
            }
            if (xmlHasAttribute(node, "TokenPanType"))
            {
                m_TokenPanType = xmlGetAttribute(node, "TokenPanType");
            }
            if (xmlHasChild(node, "sixml:AgeToCheck"))
            {
                // Takes the child's text content instead of an attribute. Empty text gives 0, and
                // any other text goes through Convert.ToInt64 with the same exceptions as the
                // numeric attributes.
                m_AgeToCheck = (xmlGetChild(node, "sixml:AgeToCheck").getTextContent().Length > 0)
                                 ? Convert.ToInt64(xmlGetChild(node, "sixml:AgeToCheck").getTextContent())
                                 : 0;
            }
            if (xmlHasAttribute(node, "AuthCode"))
            {
                m_AuthCode = xmlGetAttribute(node, "AuthCode");
            }
            if (xmlHasAttribute(node, "DeferredAuthInd"))
            {
                // Same exact-"1" test as DccAllowed; anything else gives false rather than null.
                m_DeferredAuthInd = (xmlGetAttribute(node, "DeferredAuthInd") == "1");
            }
            if (xmlHasAttribute(node, "PhoneAuthCode"))
            {
                m_PhoneAuthCode = xmlGetAttribute(node, "PhoneAuthCode");
            }
            if (xmlHasAttribute(node, "MultiCurrencyFlag"))
            {
                m_MultiCurrencyFlag = (xmlGetAttribute(node, "MultiCurrencyFlag") == "1");
            }
            if (xmlHasAttribute(node, "TipAllowed"))
            {
                m_TipAllowed = (xmlGetAttribute(node, "TipAllowed") == "1");
            }
            if (xmlHasAttribute(node, "NGVMode"))
            {
                m_NGVMode = xmlGetAttribute(node, "NGVMode");
            }
            if (xmlHasAttribute(node, "NGVClearingDelay"))
            {
                // Each check here sets a separate field, so the order of the checks does not
                // change the result.
                m_NGVClearingDelay = (xmlGetAttribute(node, "NGVClearingDelay").Length > 0)
                                       ? Convert.ToInt64(xmlGetAttribute(node, "NGVClearingDelay"))
                                       : 0;
            }
        }


        /// <summary>
        /// Each property below is a plain accessor over its field with no validation. Assigning
        /// null removes that value from the next toXmlNode output; assigning a value adds it.
        /// </summary>
        public long? AcqId
        {
            get { return m_AcqId; }
            set { m_AcqId = value; }
        }


        public bool? DccAllowed
        {
            get { return m_DccAllowed; }
            set { m_DccAllowed = value; }
        }


        public bool? PartialApprovalAllowed
        {
            get { return m_PartialApprovalAllowed; }
            set { m_PartialApprovalAllowed = value; }
        }


        public bool? InstallmentAllowed
        {
            get { return m_InstallmentAllowed; }
            set { m_InstallmentAllowed = value; }
        }


        /// <summary>
        /// Written with the yyyyMMdd'T'HHmmssZ pattern, the same one the XmlNode constructor reads.
        /// </summary>
        public DateTime? TrxOriginalDate
        {
            get { return m_TrxOriginalDate; }
            set { m_TrxOriginalDate = value; }
        }


        public long? EcrSeqCounter
        {
            get { return m_EcrSeqCounter; }
            set { m_EcrSeqCounter = value; }
        }


        public long? TransRef
        {
            get { return m_TransRef; }
            set { m_TransRef = value; }
        }


        public long? TransSeq
        {
            get { return m_TransSeq; }
            set { m_TransSeq = value; }
        }


        /// <summary>
        /// Held as one raw long and written with ToString; this class does not split it or check
        /// its range.
        /// </summary>
        public long? ForcePosEntryModes
        {
            get { return m_ForcePosEntryModes; }
            set { m_ForcePosEntryModes = value; }
        }


        public string CardRef
        {
            get { return m_CardRef; }
            set { m_CardRef = value; }
        }


        public string TrmTransRef
        {
            get { return m_TrmTransRef; }
            set { m_TrmTransRef = value; }
        }


        public string AcqTransRef
        {
            get { return m_AcqTransRef; }
            set { m_AcqTransRef = value; }
        }


        /// <summary>
        /// Held as a long, so it is written back through ToString.
        /// </summary>
        public long? Cvc2
        {
            get { return m_Cvc2; }
            set { m_Cvc2 = value; }
        }


        /// <summary>
        /// Only month and two-digit year reach the XML through the "MMyy" pattern.
        /// </summary>
        public DateTime? AppExpirationDate
        {
            get { return m_AppExpirationDate; }
            set { m_AppExpirationDate = value; }
        }


        public string TransactionReason
        {
            get { return m_TransactionReason; }
            set { m_TransactionReason = value; }
        }


        /// <summary>
        /// The getter returns the stored instance itself, not a copy, and the setter stores the
        /// given reference. Changes made through either object therefore show up in the next
        /// toXmlNode output.
        /// </summary>
        public AllowedAppList AllowedAppList
        {
            get { return m_AllowedAppList; }
            set { m_AllowedAppList = value; }
        }


        public long? AllowedAccounts
        {
            get { return m_AllowedAccounts; }
            set { m_AllowedAccounts = value; }
        }


        public string TokenPan
        {
            get { return m_TokenPan; }
            set { m_TokenPan = value; }
        }


        public string TokenPanType
        {
            get { return m_TokenPanType; }
            set { m_TokenPanType = value; }
        }


        /// <summary>
        /// Unlike the other long properties, this value goes out as child element text, not as an
        /// attribute.
        /// </summary>
        public long? AgeToCheck
        {
            get { return m_AgeToCheck; }
            set { m_AgeToCheck = value; }
        }


        public string AuthCode
        {
            get { return m_AuthCode; }
            set { m_AuthCode = value; }
        }


        /// <summary>
        /// null omits the attribute, while false writes "0", so the two are distinct on the wire.
        /// </summary>
        public bool? DeferredAuthInd
        {
            get { return m_DeferredAuthInd; }
            set { m_DeferredAuthInd = value; }
        }


        public string PhoneAuthCode
        {
            get { return m_PhoneAuthCode; }
            set { m_PhoneAuthCode = value; }
        }


        public bool? MultiCurrencyFlag
        {
            get { return m_MultiCurrencyFlag; }
            set { m_MultiCurrencyFlag = value; }
        }


        public bool? TipAllowed
        {
            get { return m_TipAllowed; }
            set { m_TipAllowed = value; }
        }


        public string NGVMode
        {
            get { return m_NGVMode; }
            set { m_NGVMode = value; }
        }


        /// <summary>
        /// Written as a plain integer string. An empty attribute on input was stored as 0 and is
        /// written back as "0".
        /// </summary>
        public long? NGVClearingDelay
        {
            get { return m_NGVClearingDelay; }
            set { m_NGVClearingDelay = value; }
        }


        /// <summary>
        /// Builds a new sixml:TransactionData node on each call, so repeated calls do not share
        /// output. Longs are formatted with ToString and flags as "1" or "0", which are the forms
        /// the XmlNode constructor reads back.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode result = new XmlNode("sixml:TransactionData");
            if (m_AcqId.HasValue)
            {
                xmlSetAttribute(result, "AcqId", m_AcqId.Value.ToString());
            }
            if (m_DccAllowed.HasValue)
            {
                // False is written as "0" rather than left out, so a false flag and an unset one
                // produce different XML.
                xmlSetAttribute(result, "DccAllowed", m_DccAllowed.Value ? "1" : "0");
            }
            if (m_PartialApprovalAllowed.HasValue)
            {
                xmlSetAttribute(result, "PartialApprovalAllowed", m_PartialApprovalAllowed.Value ? "1" : "0");
            }
            if (m_InstallmentAllowed.HasValue)
            {
                xmlSetAttribute(result, "InstallmentAllowed", m_InstallmentAllowed.Value ? "1" : "0");
            }
            if (m_TrxOriginalDate.HasValue)
            {
                // Dates pass through SetStringfromDT with the same pattern GetDTfromString uses on
                // input.
                xmlSetAttribute(result, "TrxOriginalDate", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TrxOriginalDate.Value));
            }
            if (m_EcrSeqCounter.HasValue)
            {
                xmlSetAttribute(result, "EcrSeqCounter", m_EcrSeqCounter.Value.ToString());
            }
            if (m_TransRef.HasValue)
            {
                xmlSetAttribute(result, "TransRef", m_TransRef.Value.ToString());
            }
            if (m_TransSeq.HasValue)
            {
                xmlSetAttribute(result, "TransSeq", m_TransSeq.Value.ToString());
            }
            if (m_ForcePosEntryModes.HasValue)
            {
                xmlSetAttribute(result, "ForcePosEntryModes", m_ForcePosEntryModes.Value.ToString());
            }
            // Strings are checked against null only, so an empty string is still emitted as an
            // empty attribute.
            if (m_CardRef != null)
            {
                xmlSetAttribute(result, "CardRef", m_CardRef);
            }
            if (m_TrmTransRef != null)
            {
                xmlSetAttribute(result, "TrmTransRef", m_TrmTransRef);
            }
            if (m_AcqTransRef != null)
            {
                xmlSetAttribute(result, "AcqTransRef", m_AcqTransRef);
            }
            if (m_Cvc2.HasValue)
            {
                xmlSetAttribute(result, "Cvc2", m_Cvc2.Value.ToString());
            }
            if (m_AppExpirationDate.HasValue)
            {
                xmlSetAttribute(result, "AppExpirationDate", SetStringfromDT("MMyy", m_AppExpirationDate.Value));
            }
            if (m_TransactionReason != null)
            {
                xmlSetAttribute(result, "TransactionReason", m_TransactionReason);
            }
            if (m_AllowedAppList != null)
            {
                // Hands the list object to xmlAddChild under the prefixed element name. This child
                // is added before the AgeToCheck child because the calls run in this order.
                xmlAddChild(result, "sixml:AllowedAppList", m_AllowedAppList);
            }
            if (m_AllowedAccounts.HasValue)
            {
                xmlSetAttribute(result, "AllowedAccounts", m_AllowedAccounts.Value.ToString());
            }
            if (m_TokenPan != null)
            {
                xmlSetAttribute(result, "TokenPan", m_TokenPan);
            }
            if (m_TokenPanType != null)
            {
                xmlSetAttribute(result, "TokenPanType", m_TokenPanType);
            }
            if (m_AgeToCheck.HasValue)
            {
                // Sent as element text, which matches the way the XmlNode constructor reads it
                // from the child's text content.
                xmlAddChild(result, "sixml:AgeToCheck", m_AgeToCheck.Value.ToString());
            }
            if (m_AuthCode != null)
            {
                xmlSetAttribute(result, "AuthCode", m_AuthCode);
            }
            if (m_DeferredAuthInd.HasValue)
            {
                xmlSetAttribute(result, "DeferredAuthInd", m_DeferredAuthInd.Value ? "1" : "0");
            }
            if (m_PhoneAuthCode != null)
            {
                xmlSetAttribute(result, "PhoneAuthCode", m_PhoneAuthCode);
            }
            if (m_MultiCurrencyFlag.HasValue)
            {
                // Same "1"/"0" encoding as the other flags, which the constructor decodes with its
                // exact-"1" test.
                xmlSetAttribute(result, "MultiCurrencyFlag", m_MultiCurrencyFlag.Value ? "1" : "0");
            }
            if (m_TipAllowed.HasValue)
            {
                xmlSetAttribute(result, "TipAllowed", m_TipAllowed.Value ? "1" : "0");
            }
            if (m_NGVMode != null)
            {
                xmlSetAttribute(result, "NGVMode", m_NGVMode);
            }
            if (m_NGVClearingDelay.HasValue)
            {
                xmlSetAttribute(result, "NGVClearingDelay", m_NGVClearingDelay.Value.ToString());
            }
            // Null fields add nothing, so a default-constructed instance yields a
            // sixml:TransactionData element with no attributes or children.
            return result;
        }
    }
}
