/*
 * Pairs a text value with an optional VasInfoType attribute for a sixml:VasInformation element.
 * The constructor takes the element's text as it is, and toXmlNode writes it back as the element's
 * text, so nothing is encoded or parsed in between.
 */
using System.Xml;





namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class VasInformation : SixmlContainer
    {
    	#region private fields
        /// <summary>
        /// Defaults to an empty string rather than null, so toXmlNode has text to set on a fresh
        /// instance.
        /// </summary>
        private string m_value = "";
        private string m_VasInfoType = null;

		#endregion

        #region constructors
        public VasInformation(): base() {}
        public VasInformation(VasInformation value): base(value)
        {
            m_value = value.m_value;
            m_VasInfoType = value.m_VasInfoType;
        }
        public VasInformation(XmlNode node)
        {
		    m_value = node.getTextContent();

		    if (xmlHasAttribute(node, "VasInfoType"))
		    {
		    	m_VasInfoType = xmlGetAttribute(node, "VasInfoType") ;
		    }
        }
        #endregion

        #region public properties
        public string Value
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

        public string VasInfoType
        {
            get
            {
                return m_VasInfoType ;
            }
            set
            {
                m_VasInfoType = value ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:VasInformation");
		    // The text is written even when empty; only the attribute depends on a null check.
		    cur.setTextContent(m_value);
		    if ( m_VasInfoType != null  )
		    {
		    	xmlSetAttribute(cur, "VasInfoType", m_VasInfoType);
		    }



			return cur;
        }
        #endregion
	}
}
