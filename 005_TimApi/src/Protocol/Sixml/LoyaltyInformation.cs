namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// LoyaltyInformation
    /// </summary>
    public class LoyaltyInformation : SixmlContainer
    {
        /// <summary>
        /// LoyaltyInfo
        /// </summary>
        private byte[] m_value = new byte[0];
        /// <summary>
        /// value determines the type of loyalty information. (0x01 = multipass command, 0x02 = Gutschein,
        /// 0x03 = Global Customer Card ID )
        /// </summary>
        private string m_LoyaltyInfoType = null;
        /// <summary>
        /// value determines the exact type of loyalty information. (0x00 = Same as LoyaltyInformationType (see
        /// above),0x02 = Customer ID, 0x04 = Point Balance, 0x05 = Expiry date of points, )
        /// </summary>
        private string m_LoyaltyFunctionType = null;
        /// <summary>
        /// LoyaltyNumber
        /// </summary>
        private byte[] m_LoyaltyNumber = null;

        /// <summary>
        /// A new instance has an empty Value and no attributes. Value is always written as text
        /// content, and the other fields only when they are non-null.
        /// </summary>
        public LoyaltyInformation()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type LoyaltyInformation</param>
        public LoyaltyInformation(LoyaltyInformation value)
            : base(value)
        {
            // Both byte arrays are shared with the source, not duplicated. Changing their bytes
            // through either object shows in the other.
            this.m_value = value.m_value;
            this.m_LoyaltyInfoType = value.m_LoyaltyInfoType;
            this.m_LoyaltyFunctionType = value.m_LoyaltyFunctionType;
            this.m_LoyaltyNumber = value.m_LoyaltyNumber;
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public LoyaltyInformation(XmlNode node)
        {
            //  Handling of type xs:base64Binary -> byte[]
            m_value = ConversionHelper.hexStringToByte(node.getTextContent());
            
            // Handling of field m_LoyaltyInfoType
            if (xmlHasAttribute(node, "LoyaltyInfoType"))
            {
                // LoyaltyInfoType and LoyaltyFunctionType are kept as the raw attribute strings.
                // The codes listed in the field comments are not checked or converted here.
                m_LoyaltyInfoType = xmlGetAttribute(node, "LoyaltyInfoType");
            }
            
            // Handling of field m_LoyaltyFunctionType
            if (xmlHasAttribute(node, "LoyaltyFunctionType"))
            {
                m_LoyaltyFunctionType = xmlGetAttribute(node, "LoyaltyFunctionType");
            }
            
            // Handling of field m_LoyaltyNumber
            if (xmlHasAttribute(node, "LoyaltyNumber"))
            {
                // A present attribute is decoded from hex into bytes, the same encoding the text
                // content uses. A missing attribute leaves LoyaltyNumber null.
                m_LoyaltyNumber = ConversionHelper.hexStringToByte(xmlGetAttribute(node, "LoyaltyNumber"));
            }
        }
        /// <summary>
        /// LoyaltyInfo
        /// </summary>
        public byte[] Value
        {
            get { return this.m_value; }
            set { this.m_value = value; }
        }

        /// <summary>
        /// value determines the type of loyalty information. (0x01 = multipass command, 0x02 = Gutschein,
        /// 0x03 = Global Customer Card ID )
        /// </summary>
        public string LoyaltyInfoType
        {
            get { return this.m_LoyaltyInfoType; }
            set { this.m_LoyaltyInfoType = value; }
        }

        /// <summary>
        /// value determines the exact type of loyalty information. (0x00 = Same as LoyaltyInformationType (see
        /// above),0x02 = Customer ID, 0x04 = Point Balance, 0x05 = Expiry date of points, )
        /// </summary>
        public string LoyaltyFunctionType
        {
            get { return this.m_LoyaltyFunctionType; }
            set { this.m_LoyaltyFunctionType = value; }
        }

        /// <summary>
        /// LoyaltyNumber
        /// </summary>
        public byte[] LoyaltyNumber
        {
            get { return this.m_LoyaltyNumber; }
            set { this.m_LoyaltyNumber = value; }
        }

        /// <summary>
        /// The text content and LoyaltyNumber are both written as hex through byteToHexString,
        /// matching the hexStringToByte calls in the XML constructor. Changing the encoding on one
        /// side alone breaks the round trip.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type LoyaltyInformation
            XmlNode node = new XmlNode("sixml:LoyaltyInformation");
            //  Handling of type xs:base64Binary byte[] -> string
            node.setTextContent(ConversionHelper.byteToHexString(m_value));

            // Serialize attribute LoyaltyInfoType
            if (m_LoyaltyInfoType != null)
            {
                xmlSetAttribute(node, "LoyaltyInfoType", m_LoyaltyInfoType);
            }

            // Serialize attribute LoyaltyFunctionType
            if (m_LoyaltyFunctionType != null)
            {
                xmlSetAttribute(node, "LoyaltyFunctionType", m_LoyaltyFunctionType);
            }

            // Serialize attribute LoyaltyNumber
            if (m_LoyaltyNumber != null)
            {
                // Null means the attribute is absent. An empty array is not null and is still
                // written.
                xmlSetAttribute(node, "LoyaltyNumber", ConversionHelper.byteToHexString(m_LoyaltyNumber));
            }


            return node;
        }

    }
}
