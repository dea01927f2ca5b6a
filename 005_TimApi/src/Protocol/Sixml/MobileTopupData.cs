/*
 * Maps a sixml:MobileTopupData element whose data lives entirely in four optional attributes: a
 * card expiry date and three strings, BrandName, MobileTopupSerialNumber and
 * MobileTopupRefillCode. The XmlNode constructor reads each attribute only when present, and
 * toXmlNode writes each one back only when its field is non-null. The expiry date is the only
 * converted value; it is parsed and formatted with the same "MMyy" pattern in both directions.
 */
using System;
using System.Xml;





namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class MobileTopupData : SixmlContainer
    {
    	#region private fields
        /// <summary>
        /// Null means the attribute was absent. The value is parsed and written with the "MMyy"
        /// pattern, a two-digit month then a two-digit year, so the attribute text has no place for
        /// a day or a time of day.
        /// </summary>
        private System.Nullable<DateTime> m_CardExpiryDate = null ;
        private string m_BrandName = null;
        private string m_MobileTopupSerialNumber = null;
        private string m_MobileTopupRefillCode = null;

		#endregion

        #region constructors
        public MobileTopupData(): base() {}
        /// <summary>
        /// DateTime? and strings are assigned directly, which gives an independent copy because
        /// neither can be changed in place.
        /// </summary>
        public MobileTopupData(MobileTopupData value): base(value)
        {
            m_CardExpiryDate = value.m_CardExpiryDate;
            m_BrandName = value.m_BrandName;
            m_MobileTopupSerialNumber = value.m_MobileTopupSerialNumber;
            m_MobileTopupRefillCode = value.m_MobileTopupRefillCode;
        }
        public MobileTopupData(XmlNode node)
        {
		    if (xmlHasAttribute(node, "CardExpiryDate"))
		    {
		    	// Conversion goes through GetDTfromString with the same pattern that toXmlNode
		    	// passes to SetStringfromDT, which keeps reading and writing symmetric. Changing
		    	// one pattern without the other breaks round trips.
		    	m_CardExpiryDate = GetDTfromString("MMyy", xmlGetAttribute(node, "CardExpiryDate"));
		    }

		    if (xmlHasAttribute(node, "BrandName"))
		    {
		    	m_BrandName = xmlGetAttribute(node, "BrandName") ;
		    }
		    
		    if (xmlHasAttribute(node, "MobileTopupSerialNumber"))
		    {
		    	m_MobileTopupSerialNumber = xmlGetAttribute(node, "MobileTopupSerialNumber") ;
		    }
		    
		    if (xmlHasAttribute(node, "MobileTopupRefillCode"))
		    {
		    	m_MobileTopupRefillCode = xmlGetAttribute(node, "MobileTopupRefillCode") ;
		    }
        }
        #endregion

        #region public properties
        public System.Nullable<DateTime> CardExpiryDate
        {
            get
            {
                return m_CardExpiryDate ;
            }
            set
            {
                m_CardExpiryDate = value ;
            }
        }

        public string BrandName
        {
            get
            {
                return m_BrandName ;
            }
            set
            {
                m_BrandName = value ;
            }
        }

        public string MobileTopupSerialNumber
        {
            get
            {
                return m_MobileTopupSerialNumber ;
            }
            set
            {
                m_MobileTopupSerialNumber = value ;
            }
        }

        public string MobileTopupRefillCode
        {
            get
            {
                return m_MobileTopupRefillCode ;
            }
            set
            {
                m_MobileTopupRefillCode = value ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:MobileTopupData");

		    if ( m_CardExpiryDate != null  )
		    {
		    	// The attribute is written only when the date is set.
		    	xmlSetAttribute(cur, "CardExpiryDate", SetStringfromDT("MMyy", m_CardExpiryDate.Value));
		    }

		    if ( m_BrandName != null  )
		    {
		    	xmlSetAttribute(cur, "BrandName", m_BrandName);
		    }

		    if ( m_MobileTopupSerialNumber != null  )
		    {
		    	xmlSetAttribute(cur, "MobileTopupSerialNumber", m_MobileTopupSerialNumber);
		    }

		    if ( m_MobileTopupRefillCode != null  )
		    {
		    	xmlSetAttribute(cur, "MobileTopupRefillCode", m_MobileTopupRefillCode);
		    }



			return cur;
        }
        #endregion
	}
}
