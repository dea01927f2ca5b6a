/*
 * Carries binary loyalty data as the hex-encoded text of a sixml:LoyaltyData element, with
 * optional LoyaltyDataType and LoyaltyFunctionType attributes. The XmlNode constructor decodes the
 * text through ConversionHelper.hexStringToByte, and toXmlNode encodes it back with
 * byteToHexString.
 */
using System.Xml;





namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class LoyaltyData : SixmlContainer
    {
    	#region private fields
        /// <summary>
        /// An empty array rather than null, so toXmlNode passes a non-null array to the hex encoder
        /// on a fresh instance.
        /// </summary>
        private byte[] m_value = new byte[0];
        private string m_LoyaltyDataType = null;
        private string m_LoyaltyFunctionType = null;

		#endregion

        #region constructors
        public LoyaltyData(): base() {}
        public LoyaltyData(LoyaltyData value): base(value)
        {
            // Only the array reference is copied. The copy and the source share one byte array, so
            // changing its contents through one instance shows in the other.
            m_value = value.m_value;
            m_LoyaltyDataType = value.m_LoyaltyDataType;
            m_LoyaltyFunctionType = value.m_LoyaltyFunctionType;
        }
        public LoyaltyData(XmlNode node)
        {
		    // The text is decoded with no presence check, unlike the two attributes below, which
		    // are read only when present.
		    m_value = ConversionHelper.hexStringToByte(node.getTextContent());

		    if (xmlHasAttribute(node, "LoyaltyDataType"))
		    {
		    	m_LoyaltyDataType = xmlGetAttribute(node, "LoyaltyDataType") ;
		    }

		    if (xmlHasAttribute(node, "LoyaltyFunctionType"))
		    {
		    	m_LoyaltyFunctionType = xmlGetAttribute(node, "LoyaltyFunctionType") ;
		    }
        }
        #endregion

        #region public properties
        public byte[] Value
        {
            get
            {
                return m_value ;
            }
            set
            {
                m_value = value ;
            }
        }

        public string LoyaltyDataType
        {
            get
            {
                return m_LoyaltyDataType ;
            }
            set
            {
                m_LoyaltyDataType = value ;
            }
        }

        public string LoyaltyFunctionType
        {
            get
            {
                return m_LoyaltyFunctionType ;
            }
            set
            {
                m_LoyaltyFunctionType = value ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:LoyaltyData");
		    // Text content is written even for an empty array. The attributes follow only when
		    // non-null.
		    cur.setTextContent(ConversionHelper.byteToHexString(m_value));
		    if ( m_LoyaltyDataType != null  )
		    {
		    	xmlSetAttribute(cur, "LoyaltyDataType", m_LoyaltyDataType);
		    }

		    if ( m_LoyaltyFunctionType != null  )
		    {
		    	xmlSetAttribute(cur, "LoyaltyFunctionType", m_LoyaltyFunctionType);
		    }



			return cur;
        }
        #endregion
	}
}
