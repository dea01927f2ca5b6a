/*
 * Models the keep-alive status notification. It carries only the FunctionGroup and Function
 * attributes and no payload. It can be created with preset values, copied, or parsed from an XML
 * node, and toXmlNode writes it as a sixml:Notification element.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Represents SIXML.
    /// </summary>
    public class Notification_KeepAlive : SixmlMessage
    {
        private string m_FunctionGroup = null;
        private string m_Function = null;

        /// <summary>
        /// SIXML - Constructor: Notification_KeepAlive
        /// </summary>
        public Notification_KeepAlive()
        {
            // These two values are the message's whole content; toXmlNode emits them as
            // attributes.
            FunctionGroup = "Status";
            Function = "KeepAlive";
        }

        /// <summary>
        /// SIXML - Constructor(Notification_KeepAlive): Notification_KeepAlive
        /// </summary>
        public Notification_KeepAlive(Notification_KeepAlive value) : base(value)
        {
            // Both fields are strings, so plain assignment is enough for an independent copy.
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
        }

        /// <summary>
        /// SIXML - Constructor(XmlNode): Notification_KeepAlive
        /// </summary>
        public Notification_KeepAlive(XmlNode node)
        {
            // A missing attribute leaves its field null. If both are missing, toXmlNode writes a
            // bare element holding only the namespace declaration.
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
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

        ///<summary>SIXML - Function: toXmlNode</summary>
        public override XmlNode toXmlNode()
        {
            // Produces the same element shape as the wake-up notification; only the Function
            // attribute value differs.
            XmlNode node = new XmlNode("sixml:Notification");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.terminal-vendor.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            return node;
        }

    }
}
