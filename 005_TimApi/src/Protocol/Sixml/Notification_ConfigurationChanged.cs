/*
 * Models the status notification that reports a configuration change, with optional Features and
 * LogProviders sub-objects. Instances come from the default constructor, which presets
 * FunctionGroup and Function, from a copy, or from an XML node. toXmlNode writes a
 * sixml:Notification element holding only the non-null parts. On input every attribute and child
 * is optional, and a missing one leaves its field null.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Represents SIXML.
    /// </summary>
    public class Notification_ConfigurationChanged : SixmlMessage
    {
        private string m_FunctionGroup = null;
        private string m_Function = null;
        private Features m_Features = null;
        private LogProviders m_LogProviders = null;

        /// <summary>
        /// SIXML - Constructor: Notification_ConfigurationChanged
        /// </summary>
        public Notification_ConfigurationChanged()
        {
            // The defaults are set only here; a message built from XML keeps the attribute values
            // it found, or null.
            FunctionGroup = "Status";
            Function = "ConfigurationChanged";
        }

        /// <summary>
        /// SIXML - Constructor(Notification_ConfigurationChanged): Notification_ConfigurationChanged
        /// </summary>
        public Notification_ConfigurationChanged(Notification_ConfigurationChanged value) : base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            // Both sub-objects are cloned through their copy constructors, so changing the copy's
            // Features or LogProviders leaves the source unchanged.
            m_Features = value.m_Features != null ? new Features(value.m_Features) : null;
            m_LogProviders = value.m_LogProviders != null ? new LogProviders(value.m_LogProviders) : null;
        }

        /// <summary>
        /// SIXML - Constructor(XmlNode): Notification_ConfigurationChanged
        /// </summary>
        public Notification_ConfigurationChanged(XmlNode node)
        {
            // Each attribute and child is read only if it is present. Nothing checks that the node
            // is a sixml:Notification or that Function matches this class.
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasChild(node, "sixml:Features"))
            {
                m_Features = new Features(xmlGetChild(node, "sixml:Features"));
            }
            if (xmlHasChild(node, "sixml:LogProviders"))
            {
                m_LogProviders = new LogProviders(xmlGetChild(node, "sixml:LogProviders"));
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

        ///<summary>SIXML - Property: Features</summary>
        public Features Features
        {
            get { return m_Features; }
            // The object is stored by reference, not copied. Assigning null drops the Features
            // element from the next toXmlNode output.
            set { m_Features = value; }
        }

        ///<summary>SIXML - Property: LogProviders</summary>
        public LogProviders LogProviders
        {
            get { return m_LogProviders; }
            set { m_LogProviders = value; }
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
            // Child elements follow the attributes, with Features always before LogProviders when
            // both are set.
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
            if (m_Features != null)
            {
                xmlAddChild(node, "sixml:Features", m_Features);
            }
            if (m_LogProviders != null)
            {
                xmlAddChild(node, "sixml:LogProviders", m_LogProviders);
            }
            return node;
        }

    }
}
