/*
 * Holds an age-check request with a sequence number, transaction data and an accessibility option
 * list, and converts it to and from an XML node. The default constructor presets the function
 * group and function names. The copy constructor duplicates another request, and the node
 * constructor fills fields from whatever attributes and children a received node has. toXmlNode
 * writes back only the fields that are set. The getters overridden from SixmlMessage return the
 * stored names and sequence number, so the base type can read them without knowing this class.
 */
using System;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class Request_AgeCheck : SixmlMessage
    {
        private string m_FunctionGroup = null;
        private string m_Function = null;
        /// <summary>
        /// Nullable so that "not set" differs from 0. toXmlNode writes the attribute only when this
        /// has a value.
        /// </summary>
        private Int64? m_SequenceNumber = null;
        private TransactionData m_TransactionData = null;
        private AccessibilityOptionList m_AccessibilityOptionList = null;

        /// <summary>
        /// Only the names are preset. The sequence number stays null until a caller assigns it, so
        /// no SequenceNumber attribute is written before then.
        /// </summary>
        public Request_AgeCheck()
        {
            this.FunctionGroup = "NonFinTransaction";
            this.Function = "AgeCheck";
        }
        /// <summary>
        /// Value-type and string fields are copied directly, while TransactionData and the option
        /// list are rebuilt through their copy constructors.
        /// </summary>
        public Request_AgeCheck(Request_AgeCheck value)
            : base(value)
        {
                this.m_FunctionGroup = value.m_FunctionGroup;
                this.m_Function = value.m_Function;
                this.m_SequenceNumber = value.m_SequenceNumber;
                this.m_TransactionData = new TransactionData(value.m_TransactionData);
                this.m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
        }

        /// <summary>
        /// Fields whose attribute or child is absent stay null. No names are preset here, unlike in
        /// the default constructor.
        /// </summary>
        public Request_AgeCheck(XmlNode node)
        {
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                this.m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasAttribute(node, "SequenceNumber"))
            {
                // An empty attribute gives 0 rather than an error: SequenceNumber="" yields 0 and
                // "42" yields 42. Text that is not a whole number, or that exceeds the Int64
                // range, makes Convert.ToInt64 throw, and the exception leaves this constructor.
                this.m_SequenceNumber =  (Int64) ((xmlGetAttribute(node, "SequenceNumber").Length>0) ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : (Int64)0);
            }
            if (xmlHasChild(node, "sixml:TransactionData"))
            {
                this.m_TransactionData = new TransactionData (xmlGetChild(node, "sixml:TransactionData"));
            }
            if (xmlHasChild(node, "sixml:AccessibilityOptionList"))
            {
                this.m_AccessibilityOptionList = new AccessibilityOptionList (xmlGetChild(node, "sixml:AccessibilityOptionList"));
            }
        }

        public string FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { m_FunctionGroup = value; }
        }

        public string Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }

        public Int64? SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { m_SequenceNumber = value; }
        }

        public TransactionData TransactionData
        {
            get { return m_TransactionData; }
            set { m_TransactionData = value; }
        }

        public AccessibilityOptionList AccessibilityOptionList
        {
            get { return m_AccessibilityOptionList; }
            set { m_AccessibilityOptionList = value; }
        }

        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }

        public override string getFunction()
        {
            return m_Function;
        }

        /// <summary>
        /// Returns null when no number was assigned or parsed.
        /// </summary>
        public override Int64? getSequenceNumber()
        {
            return m_SequenceNumber;
        }

        /// <summary>
        /// Attributes are set in a fixed order and children are appended with TransactionData
        /// before the option list. Null or valueless fields are omitted.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode("sixml:Request");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.payterminal.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            if (m_SequenceNumber.HasValue)
            {
                // The number is written as plain decimal text, so 42 becomes "42", which the node
                // constructor parses back to 42.
                xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
            }
            if (m_TransactionData != null)
            {
                xmlAddChild(node, "sixml:TransactionData", m_TransactionData);
            }
            if (m_AccessibilityOptionList != null)
            {
                xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
            }
            return node;
        }
    }

}
