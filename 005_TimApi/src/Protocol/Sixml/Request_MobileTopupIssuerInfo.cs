/*
 * Holds an admin request for mobile top-up issuer information, with no body beyond the function
 * group, function and sequence number, and converts it to and from an XML node. The default
 * constructor presets the two names. The node constructor reads each attribute only if present,
 * and toXmlNode writes only the fields that are set. Overrides of the SixmlMessage getters expose
 * all three values.
 */
using System;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class Request_MobileTopupIssuerInfo : SixmlMessage
    {
        private string m_FunctionGroup = null;
        private string m_Function = null;
        private Int64? m_SequenceNumber = null;

        /// <summary>
        /// Presets the group and function names. The sequence number is left null until assigned.
        /// </summary>
        public Request_MobileTopupIssuerInfo()
        {
            this.FunctionGroup = "Admin";
            this.Function = "MobileTopupIssuerInfo";
        }
        /// <summary>
        /// All three fields are immutable strings or nullable values, so direct assignment copies
        /// them fully.
        /// </summary>
        public Request_MobileTopupIssuerInfo(Request_MobileTopupIssuerInfo value)
            : base(value)
        {
                this.m_FunctionGroup = value.m_FunctionGroup;
                this.m_Function = value.m_Function;
                this.m_SequenceNumber = value.m_SequenceNumber;
        }

        /// <summary>
        /// Absent attributes leave their fields null, including both names, which this constructor
        /// does not preset.
        /// </summary>
        public Request_MobileTopupIssuerInfo(XmlNode node)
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
                // Empty text becomes 0, so "" gives 0 and "15" gives 15. Non-numeric or
                // out-of-range text makes Convert.ToInt64 throw.
                this.m_SequenceNumber =  (Int64) ((xmlGetAttribute(node, "SequenceNumber").Length>0) ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : (Int64)0);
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

        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }

        public override string getFunction()
        {
            return m_Function;
        }

        public override Int64? getSequenceNumber()
        {
            return m_SequenceNumber;
        }

        /// <summary>
        /// Produces a Request element with attributes only, because this message has no child
        /// elements.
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
                // Written only when set, as decimal text, so a round trip through the node
                // constructor keeps the same number.
                xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
            }
            return node;
        }
    }

}
