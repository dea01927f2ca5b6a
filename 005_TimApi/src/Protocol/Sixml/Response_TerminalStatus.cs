/*
 * Models the terminal status response. Besides the usual sequence number, result code and
 * timestamp, it reports five status values as raw strings, three yes/no flags, optional display
 * content and card data, and the terminal id. The header values are XML attributes and everything
 * else is a child element. The XmlNode constructor and toXmlNode use the same names and encodings
 * in both directions. Every field may be null, meaning absent, and the copy constructor clones
 * DisplayContent and CardData while copying the rest by assignment.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Represents SIXML.
    /// </summary>
    public class Response_TerminalStatus : SixmlMessage
    {
        private string m_FunctionGroup = null;
        private string m_Function = null;
        /// <summary>
        /// Set from the SequenceNumber attribute, with empty text giving 0; getSequenceNumber
        /// returns it through the base type.
        /// </summary>
        private System.Nullable<Int64> m_SequenceNumber = null;
        private System.Nullable<Int64> m_ResultCode = null;
        private System.Nullable<DateTime> m_TimeStamp = null;
        private DisplayContent m_DisplayContent = null;
        /// <summary>
        /// The five status strings hold element text as received. No set of allowed values is
        /// checked, either on read or on write.
        /// </summary>
        private string m_CardReaderStatus = null;
        private string m_TransactionStatus = null;
        private string m_ConnectionStatus = null;
        private string m_ManagementStatus = null;
        private string m_SleepModeStatus = null;
        /// <summary>
        /// The three flags are encoded as child text "1" or "0"; any other text, "true" included,
        /// reads as false.
        /// </summary>
        private System.Nullable<bool> m_ReceiptInformation = null;
        private CardData m_CardData = null;
        private System.Nullable<bool> m_SwUpdateAvailable = null;
        private System.Nullable<bool> m_OwnRisk2ActivationStatus = null;
        /// <summary>
        /// Plain string taken from the TerminalId child's text and written back unchanged.
        /// </summary>
        private string m_TerminalId = null;

        /// <summary>
        /// SIXML - Constructor: Response_TerminalStatus
        /// </summary>
        public Response_TerminalStatus()
        {
            // These presets apply only to new instances; a parsed response keeps the node's own
            // attribute values, or null.
            FunctionGroup = "Status";
            Function = "TerminalStatus";
        }

        /// <summary>
        /// SIXML - Constructor(Response_TerminalStatus): Response_TerminalStatus
        /// </summary>
        public Response_TerminalStatus(Response_TerminalStatus value) : base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_ResultCode = value.m_ResultCode;
            m_TimeStamp = value.m_TimeStamp;
            // DisplayContent and CardData are the only fields cloned. All the others are strings
            // or nullable values, where assignment already gives an independent copy.
            m_DisplayContent = (value.m_DisplayContent != null ? new DisplayContent(value.m_DisplayContent) : null);
            m_CardReaderStatus = value.m_CardReaderStatus;
            m_TransactionStatus = value.m_TransactionStatus;
            m_ConnectionStatus = value.m_ConnectionStatus;
            m_ManagementStatus = value.m_ManagementStatus;
            m_SleepModeStatus = value.m_SleepModeStatus;
            m_ReceiptInformation = value.m_ReceiptInformation;
            m_CardData = (value.m_CardData != null ? new CardData(value.m_CardData) : null);
            m_SwUpdateAvailable = value.m_SwUpdateAvailable;
            m_OwnRisk2ActivationStatus = value.m_OwnRisk2ActivationStatus;
            m_TerminalId = value.m_TerminalId;
        }

        /// <summary>
        /// SIXML - Constructor(XmlNode): Response_TerminalStatus
        /// </summary>
        public Response_TerminalStatus(XmlNode node)
        {
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasAttribute(node, "SequenceNumber"))
            {
                // Empty text gives 0. Non-empty text goes through Convert.ToInt64, so "5" gives 5,
                // while "5a" throws FormatException and the whole response fails to build.
                m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
            }
            if (xmlHasAttribute(node, "ResultCode"))
            {
                // Follows the same empty-means-zero rule. A missing attribute leaves ResultCode
                // null, which callers can tell apart from a real 0.
                m_ResultCode = (xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
            }
            if (xmlHasAttribute(node, "TimeStamp"))
            {
                // Uses the same pattern that toXmlNode uses, so the timestamp round-trips in one
                // layout.
                m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
            }
            if (xmlHasChild(node, "sixml:DisplayContent"))
            {
                // Nested structures are handed to their own XmlNode constructors, which parse the
                // child subtree.
                m_DisplayContent = new DisplayContent(xmlGetChild(node, "sixml:DisplayContent"));
            }
            if (xmlHasChild(node, "sixml:CardReaderStatus"))
            {
                // Status text is copied without trimming or checking, so toXmlNode writes it back
                // exactly as read.
                m_CardReaderStatus = xmlGetChild(node, "sixml:CardReaderStatus").getTextContent();
            }
            if (xmlHasChild(node, "sixml:TransactionStatus"))
            {
                m_TransactionStatus = xmlGetChild(node, "sixml:TransactionStatus").getTextContent();
            }
            if (xmlHasChild(node, "sixml:ConnectionStatus"))
            {
                m_ConnectionStatus = xmlGetChild(node, "sixml:ConnectionStatus").getTextContent();
            }
            if (xmlHasChild(node, "sixml:ManagementStatus"))
            {
                m_ManagementStatus = xmlGetChild(node, "sixml:ManagementStatus").getTextContent();
            }
            if (xmlHasChild(node, "sixml:SleepModeStatus"))
            {
                m_SleepModeStatus = xmlGetChild(node, "sixml:SleepModeStatus").getTextContent();
            }
            if (xmlHasChild(node, "sixml:ReceiptInformation"))
            {
                // Only the exact text "1" maps to true, so "0", "" and "yes" all become false and
                // are later written as "0".
                m_ReceiptInformation = (xmlGetChild(node, "sixml:ReceiptInformation").getTextContent() == "1" ? true : false);
            }
            if (xmlHasChild(node, "sixml:CardData"))
            {
                // Like DisplayContent, CardData is parsed by its own constructor from the child
                // element.
                m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
            }
            if (xmlHasChild(node, "sixml:SwUpdateAvailable"))
            {
                m_SwUpdateAvailable = (xmlGetChild(node, "sixml:SwUpdateAvailable").getTextContent() == "1" ? true : false);
            }
            if (xmlHasChild(node, "sixml:OwnRisk2ActivationStatus"))
            {
                m_OwnRisk2ActivationStatus = (xmlGetChild(node, "sixml:OwnRisk2ActivationStatus").getTextContent() == "1" ? true : false);
            }
            if (xmlHasChild(node, "sixml:TerminalId"))
            {
                // Each check looks up its child by name, so the order of these checks does not
                // depend on the element order in the input.
                m_TerminalId = xmlGetChild(node, "sixml:TerminalId").getTextContent();
            }
        }

        ///<summary>SIXML - Property: FunctionGroup</summary>
        public string FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { m_FunctionGroup = value; }
        }

        ///<summary>SIXML - Property: Function</summary>
        public string Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }

        ///<summary>SIXML - Property: SequenceNumber</summary>
        public System.Nullable<Int64> SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { m_SequenceNumber = value; }
        }

        ///<summary>SIXML - Property: ResultCode</summary>
        public System.Nullable<Int64> ResultCode
        {
            get { return m_ResultCode; }
            set { m_ResultCode = value; }
        }

        ///<summary>SIXML - Property: TimeStamp</summary>
        public System.Nullable<DateTime> TimeStamp
        {
            get { return m_TimeStamp; }
            set { m_TimeStamp = value; }
        }

        ///<summary>SIXML - Property: DisplayContent</summary>
        public DisplayContent DisplayContent
        {
            get { return m_DisplayContent; }
            // The object is stored by reference, so later changes to it show up in the next
            // toXmlNode output; null removes the element.
            set { m_DisplayContent = value; }
        }

        ///<summary>SIXML - Property: CardReaderStatus</summary>
        public string CardReaderStatus
        {
            get { return m_CardReaderStatus; }
            set { m_CardReaderStatus = value; }
        }

        ///<summary>SIXML - Property: TransactionStatus</summary>
        public string TransactionStatus
        {
            get { return m_TransactionStatus; }
            set { m_TransactionStatus = value; }
        }

        ///<summary>SIXML - Property: ConnectionStatus</summary>
        public string ConnectionStatus
        {
            get { return m_ConnectionStatus; }
            set { m_ConnectionStatus = value; }
        }

        ///<summary>SIXML - Property: ManagementStatus</summary>
        public string ManagementStatus
        {
            get { return m_ManagementStatus; }
            set { m_ManagementStatus = value; }
        }

        ///<summary>SIXML - Property: SleepModeStatus</summary>
        public string SleepModeStatus
        {
            get { return m_SleepModeStatus; }
            set { m_SleepModeStatus = value; }
        }

        ///<summary>SIXML - Property: ReceiptInformation</summary>
        public System.Nullable<bool> ReceiptInformation
        {
            get { return m_ReceiptInformation; }
            set { m_ReceiptInformation = value; }
        }

        ///<summary>SIXML - Property: CardData</summary>
        public CardData CardData
        {
            get { return m_CardData; }
            set { m_CardData = value; }
        }
        ///<summary>SIXML - Property: SwUpdateAvailable</summary>
        public System.Nullable<bool> SwUpdateAvailable
        {
            get { return m_SwUpdateAvailable; }
            set { m_SwUpdateAvailable = value; }
        }

        ///<summary>SIXML - Property: OwnRisk2ActivationStatus</summary>
        public System.Nullable<bool> OwnRisk2ActivationStatus
        {
            get { return m_OwnRisk2ActivationStatus; }
            set { m_OwnRisk2ActivationStatus = value; }
        }

        ///<summary>SIXML - Property: TerminalId</summary>
        public string TerminalId
        {
            get { return m_TerminalId; }
            set { m_TerminalId = value; }
        }

        ///<summary>SIXML - Function: getFunctionGroup</summary>
        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }

        ///<summary>SIXML - Function: getFunction</summary>
        public override string getFunction()
        {
            return m_Function;
        }

        ///<summary>SIXML - Function: getSequenceNumber</summary>
        public override System.Nullable<Int64> getSequenceNumber()
        {
            // Returns null when the SequenceNumber attribute was missing, and 0 when it was
            // present but empty.
            return m_SequenceNumber;
        }

        ///<summary>SIXML - Function: toXmlNode</summary>
        public override XmlNode toXmlNode()
        {
            // Writes up to five attributes, then child elements in field order from DisplayContent
            // to TerminalId, skipping each null field.
            XmlNode node = new XmlNode("sixml:Response");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.terminal-vendor.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            if (m_SequenceNumber != null)
            {
                xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
            }
            if (m_ResultCode != null)
            {
                xmlSetAttribute(node, "ResultCode", m_ResultCode.Value.ToString());
            }
            if (m_TimeStamp != null)
            {
                // Formats with the same pattern the XmlNode constructor parses with.
                xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
            }
            if (m_DisplayContent != null)
            {
                xmlAddChild(node, "sixml:DisplayContent", m_DisplayContent);
            }
            if (m_CardReaderStatus != null)
            {
                // String fields go out as element text exactly as stored, with no check of their
                // content.
                xmlAddChild(node, "sixml:CardReaderStatus", m_CardReaderStatus);
            }
            if (m_TransactionStatus != null)
            {
                xmlAddChild(node, "sixml:TransactionStatus", m_TransactionStatus);
            }
            if (m_ConnectionStatus != null)
            {
                xmlAddChild(node, "sixml:ConnectionStatus", m_ConnectionStatus);
            }
            if (m_ManagementStatus != null)
            {
                xmlAddChild(node, "sixml:ManagementStatus", m_ManagementStatus);
            }
            if (m_SleepModeStatus != null)
            {
                xmlAddChild(node, "sixml:SleepModeStatus", m_SleepModeStatus);
            }
            if (m_ReceiptInformation != null)
            {
                // Each flag is written as "1" or "0", the only texts the reader treats as true and
                // false.
                xmlAddChild(node, "sixml:ReceiptInformation", (m_ReceiptInformation.Value ? "1" : "0"));
            }
            if (m_CardData != null)
            {
                xmlAddChild(node, "sixml:CardData", m_CardData);
            }
            if (m_SwUpdateAvailable != null)
            {
                xmlAddChild(node, "sixml:SwUpdateAvailable", (m_SwUpdateAvailable.Value ? "1" : "0"));
            }
            if (m_OwnRisk2ActivationStatus != null)
            {
                xmlAddChild(node, "sixml:OwnRisk2ActivationStatus", (m_OwnRisk2ActivationStatus.Value ? "1" : "0"));
            }
            if (m_TerminalId != null)
            {
                // TerminalId is the last child written, so it always follows
                // OwnRisk2ActivationStatus when both are set.
                xmlAddChild(node, "sixml:TerminalId", m_TerminalId);
            }
            return node;
        }

    }
}
