namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    ///  AccessibilityOption
    /// </summary>
    public class AccessibilityOption : SixmlContainer
    {
        /// <summary>
        /// AccessibilityOption
        /// </summary>
        private string m_value = "";
        /// <summary>
        /// Type of access facilities
        /// </summary>
        private string m_AccessibilityOptionType = null;

        public AccessibilityOption()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type AccessibilityOption</param>
        public AccessibilityOption(AccessibilityOption value)
            : base(value)
        {
            // Both fields are strings, so copying the references keeps the copy independent.
            this.m_value = value.m_value;
            this.m_AccessibilityOptionType = value.m_AccessibilityOptionType;
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public AccessibilityOption(XmlNode node)
        {
            // Handling of base type m_value
            m_value = node.getTextContent();
            
            // Handling of field m_AccessibilityOptionType
            if (xmlHasAttribute(node, "AccessibilityOptionType"))
            {
                // The attribute is optional. Without it, the type stays null.
                m_AccessibilityOptionType = xmlGetAttribute(node, "AccessibilityOptionType");
            }
        }
        /// <summary>
        /// AccessibilityOption
        /// </summary>
        public string Value
        {
            get { return this.m_value; }
            set { this.m_value = value; }
        }

        /// <summary>
        /// Type of access facilities
        /// </summary>
        public string AccessibilityOptionType
        {
            get { return this.m_AccessibilityOptionType; }
            set { this.m_AccessibilityOptionType = value; }
        }

        public override XmlNode toXmlNode()
        {
            // Create XML node of class type AccessibilityOption
            XmlNode node = new XmlNode("sixml:AccessibilityOption");
            // The text content is always written. m_value starts as an empty string, and the XML
            // constructor replaces it with the node's text.
            node.setTextContent(m_value);

            // Serialize attribute AccessibilityOptionType
            if (m_AccessibilityOptionType != null)
            {
                // Written only when set, so a parsed node without the attribute serializes back
                // without it.
                xmlSetAttribute(node, "AccessibilityOptionType", m_AccessibilityOptionType);
            }


            return node;
        }

    }
}
