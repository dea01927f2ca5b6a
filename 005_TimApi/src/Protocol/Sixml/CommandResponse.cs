/*
 * Converts a sixml:CommandResponse element to and from an object with two attribute values,
 * OrderNumber and ResponseType, and three text-valued child elements: CardResponse, Uid and ATR.
 * The XmlNode constructor fills only what the element contains, and toXmlNode emits only fields
 * that are non-null, so absent parts stay absent after a round trip. Child element text is kept as
 * a string with no numeric conversion.
 */
using System;
using System.Xml;





namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class CommandResponse : SixmlContainer
    {
    	#region private fields
        /// <summary>
        /// Null marks an absent OrderNumber attribute; an empty attribute parses to 0 instead.
        /// </summary>
        private System.Nullable<long> m_OrderNumber = null ;
        private string m_ResponseType = null;
        private string m_CardResponse = null;
        private string m_Uid = null;
        private string m_ATR = null;

		#endregion

        #region constructors
        public CommandResponse(): base() {}
        /// <summary>
        /// All five fields are strings or nullable longs, so plain assignment gives the copy values
        /// that cannot change through the source.
        /// </summary>
        public CommandResponse(CommandResponse value): base(value)
        {
            m_OrderNumber = value.m_OrderNumber;
            m_ResponseType = value.m_ResponseType;
            m_CardResponse = value.m_CardResponse;
            m_Uid = value.m_Uid;
            m_ATR = value.m_ATR;
        }
        public CommandResponse(XmlNode node)
        {
		    if (xmlHasAttribute(node, "OrderNumber"))
		    {
		    	// Empty text maps to 0. Other text must be a valid Int64, or Convert.ToInt64
		    	// throws.
		    	m_OrderNumber = (xmlGetAttribute(node, "OrderNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "OrderNumber")) : 0 );
		    }

		    if (xmlHasAttribute(node, "ResponseType"))
		    {
		    	m_ResponseType = xmlGetAttribute(node, "ResponseType") ;
		    }
		    
		    // For the three child elements, the presence of the child decides whether the field is
		    // set. A missing child leaves the field null.
		    if (xmlHasChild(node, "sixml:CardResponse"))
		    {
		    	m_CardResponse = xmlGetChild(node, "sixml:CardResponse").getTextContent();
		    }

		    if (xmlHasChild(node, "sixml:Uid"))
		    {
		    	m_Uid = xmlGetChild(node, "sixml:Uid").getTextContent();
		    }

		    if (xmlHasChild(node, "sixml:ATR"))
		    {
		    	m_ATR = xmlGetChild(node, "sixml:ATR").getTextContent();
		    }
        }
        #endregion

        #region public properties
        public System.Nullable<long> OrderNumber
        {
            get
            {
                return m_OrderNumber ;
            }
            set
            {
                m_OrderNumber = value ;
            }
        }

        public string ResponseType
        {
            get
            {
                return m_ResponseType ;
            }
            set
            {
                m_ResponseType = value ;
            }
        }

        public string CardResponse
        {
            get
            {
                return m_CardResponse ;
            }
            set
            {
                m_CardResponse = value ;
            }
        }

        public string Uid
        {
            get
            {
                return m_Uid ;
            }
            set
            {
                m_Uid = value ;
            }
        }

        public string ATR
        {
            get
            {
                return m_ATR ;
            }
            set
            {
                m_ATR = value ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:CommandResponse");

		    // Attributes are set before any child element is added.
		    if ( m_OrderNumber != null  )
		    {
		    	xmlSetAttribute(cur, "OrderNumber", m_OrderNumber.Value.ToString());
		    }

		    if ( m_ResponseType != null  )
		    {
		    	xmlSetAttribute(cur, "ResponseType", m_ResponseType);
		    }

		    // The children are added in the order CardResponse, Uid, ATR, each only when its field
		    // is non-null.
		    if ( m_CardResponse != null  )
		    {
		    	xmlAddChild(cur, "sixml:CardResponse", m_CardResponse);
		    }

		    if ( m_Uid != null  )
		    {
		    	xmlAddChild(cur, "sixml:Uid", m_Uid);
		    }

		    if ( m_ATR != null  )
		    {
		    	xmlAddChild(cur, "sixml:ATR", m_ATR);
		    }



			return cur;
        }
        #endregion
	}
}
