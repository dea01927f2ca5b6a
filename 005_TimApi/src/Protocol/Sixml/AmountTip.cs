/*
 * Maps a sixml:AmountTip element to and from an object. The element's text holds the amount as a
 * whole number, and optional Currency and Exponent attributes travel alongside it. The XmlNode
 * constructor parses incoming markup, and toXmlNode rebuilds an element from the current field
 * values, so the two form a round trip.
 */
using System;
using System.Xml;





namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class AmountTip : SixmlContainer
    {
    	#region private fields
        /// <summary>
        /// Starts at zero rather than null, so a freshly built instance serializes the text "0"
        /// instead of failing in toXmlNode.
        /// </summary>
        private System.Nullable<long> m_value = (long)0 ;
        private string m_Currency = null;
        private System.Nullable<long> m_Exponent = null ;

		#endregion

        #region constructors
        public AmountTip(): base() {}
        public AmountTip(AmountTip value): base(value)
        {
            m_value = value.m_value;
            m_Currency = value.m_Currency;
            m_Exponent = value.m_Exponent;
        }
        public AmountTip(XmlNode node)
        {
		    // Empty text yields 0. Any other text goes through Convert.ToInt64, which throws on
		    // non-numeric or out-of-range input; for example "1250" gives 1250, but "12.50" throws
		    // FormatException.
		    m_value = (node.getTextContent().Length > 0 ? Convert.ToInt64(node.getTextContent()) : 0 );

		    if (xmlHasAttribute(node, "Currency"))
		    {
		    	m_Currency = xmlGetAttribute(node, "Currency") ;
		    }
		    
		    if (xmlHasAttribute(node, "Exponent"))
		    {
		    	// A missing Exponent attribute leaves the field null, while a present but empty
		    	// one becomes 0, so the two cases stay distinguishable when written back.
		    	m_Exponent = (xmlGetAttribute(node, "Exponent").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "Exponent")) : 0 );
		    }
        }
        #endregion

        #region public properties
        public System.Nullable<long> Value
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

        public string Currency
        {
            get
            {
                return m_Currency ;
            }
            set
            {
                m_Currency = value ;
            }
        }

        public System.Nullable<long> Exponent
        {
            get
            {
                return m_Exponent ;
            }
            set
            {
                m_Exponent = value ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:AmountTip");
		    // Value must be non-null here; setting the Value property to null makes this line
		    // throw InvalidOperationException.
		    cur.setTextContent(m_value.Value.ToString());
		    if ( m_Currency != null  )
		    {
		    	xmlSetAttribute(cur, "Currency", m_Currency);
		    }

		    if ( m_Exponent != null  )
		    {
		    	xmlSetAttribute(cur, "Exponent", m_Exponent.Value.ToString());
		    }



			return cur;
        }
        #endregion
	}
}
