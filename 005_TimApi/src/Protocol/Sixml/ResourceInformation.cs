/*
 * Maps a sixml:ResourceInformation element holding an optional Reason attribute, an optional
 * nested sixml:CardData element and an optional sixml:InputValue text child. The nested card data
 * is parsed into a CardData object and serialized by passing that object to xmlAddChild, while
 * InputValue stays plain text.
 */
using System.Xml;





namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class ResourceInformation : SixmlContainer
    {
    	#region private fields
        private string m_Reason = null;
        private CardData m_CardData = null;
        private string m_InputValue = null;

		#endregion

        #region constructors
        public ResourceInformation(): base() {}
        public ResourceInformation(ResourceInformation value): base(value)
        {
            m_Reason = value.m_Reason;
            // CardData is duplicated through its own copy constructor instead of being shared. A
            // null source stays null, because the constructor is not called with null.
            m_CardData = value.m_CardData != null ? new CardData(value.m_CardData) : null;
            m_InputValue = value.m_InputValue;
        }
        public ResourceInformation(XmlNode node)
        {
		    if (xmlHasAttribute(node, "Reason"))
		    {
		    	m_Reason = xmlGetAttribute(node, "Reason") ;
		    }

		    if (xmlHasChild(node, "sixml:CardData"))
		    {
		    	// Presence is checked first, so a missing element leaves the field null, and only
		    	// the element returned by xmlGetChild is parsed.
		    	m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
		    }

		    if (xmlHasChild(node, "sixml:InputValue"))
		    {
		    	m_InputValue = xmlGetChild(node, "sixml:InputValue").getTextContent();
		    }
        }
        #endregion

        #region public properties
        public string Reason
        {
            get
            {
                return m_Reason ;
            }
            set
            {
                m_Reason = value ;
            }
        }

        public CardData CardData
        {
            get
            {
                return m_CardData ;
            }
            set
            {
                m_CardData = value ;
            }
        }

        public string InputValue
        {
            get
            {
                return m_InputValue ;
            }
            set
            {
                m_InputValue = value ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:ResourceInformation");

		    if ( m_Reason != null  )
		    {
		    	xmlSetAttribute(cur, "Reason", m_Reason);
		    }

		    // Output order is the Reason attribute, then the CardData child, then the InputValue
		    // child; each is skipped when null.
		    if ( m_CardData != null  )
		    {
		    	xmlAddChild(cur, "sixml:CardData", m_CardData);
		    }

		    if ( m_InputValue != null  )
		    {
		    	xmlAddChild(cur, "sixml:InputValue", m_InputValue);
		    }



			return cur;
        }
        #endregion
	}
}
