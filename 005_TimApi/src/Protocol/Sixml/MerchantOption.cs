namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    ///  MerchantOption
    /// </summary>
    public class MerchantOption : SixmlContainer
    {
        /// <summary>
        /// MerchantOption
        /// </summary>
        private string m_value = "";
        /// <summary>
        /// Type of merchant options
        /// </summary>
        private string m_MerchantOptionType = null;

        /// <summary>
        /// Value starts as an empty string rather than null, so a default-built option still
        /// serializes with empty text content. MerchantOptionType stays null and is left out.
        /// </summary>
        public MerchantOption()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type MerchantOption</param>
        public MerchantOption(MerchantOption value)
            : base(value)
        {
            this.m_value = value.m_value;
            this.m_MerchantOptionType = value.m_MerchantOptionType;
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public MerchantOption(XmlNode node)
        {
            // Handling of base type m_value
            m_value = node.getTextContent();
            
            // Handling of field m_MerchantOptionType
            if (xmlHasAttribute(node, "MerchantOptionType"))
            {
                // Set only when the attribute exists. Otherwise it stays null and toXmlNode omits
                // it, so an absent type round-trips as absent.
                m_MerchantOptionType = xmlGetAttribute(node, "MerchantOptionType");
            }
        }
        /// <summary>
        /// MerchantOption
        /// </summary>
        public string Value
        {
            get { return this.m_value; }
            set { this.m_value = value; }
        }

        /// <summary>
        /// Type of merchant options
        /// </summary>
        public string MerchantOptionType
        {
            get { return this.m_MerchantOptionType; }
            set { this.m_MerchantOptionType = value; }
        }

        public override XmlNode toXmlNode()
        {
            // Create XML node of class type MerchantOption
            XmlNode node = new XmlNode("sixml:MerchantOption");
            // Text content is written unconditionally, unlike the optional attribute below.
            node.setTextContent(m_value);

            // Serialize attribute MerchantOptionType
            if (m_MerchantOptionType != null)
            {
                xmlSetAttribute(node, "MerchantOptionType", m_MerchantOptionType);
            }


            return node;
        }

    }
}
