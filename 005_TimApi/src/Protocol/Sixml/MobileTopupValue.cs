/*
 * Describes one top-up entry as a sixml:MobileTopupValue element. IssuerName, CardRef and an
 * "MMyy" AppExpirationDate are attributes, and any number of sixml:Amount child elements follow.
 * Parsing builds an Amount object per child, and serializing hands each Amount back to xmlAddChild
 * in list order. The copy constructor deep-copies the list by constructing a new Amount from each
 * element.
 */
using System;
using System.Xml;


using System.Collections.Generic;



namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class MobileTopupValue : SixmlContainer
    {
    	#region private fields
        private string m_IssuerName = null;
        private string m_CardRef = null;
        private System.Nullable<DateTime> m_AppExpirationDate = null ;
        /// <summary>
        /// Initialised empty and never reassigned in this class. The Amount property returns this
        /// same list, so callers add or remove amounts by changing it directly.
        /// </summary>
        private List<Amount> m_Amount = new List<Amount>();

		#endregion

        #region constructors
        public MobileTopupValue(): base() {}
        public MobileTopupValue(MobileTopupValue value): base(value)
        {
            m_IssuerName = value.m_IssuerName;
            m_CardRef = value.m_CardRef;
            m_AppExpirationDate = value.m_AppExpirationDate;
            // Each Amount is rebuilt with its copy constructor, so the new instance holds
            // different Amount objects from the source.
            foreach(Amount vm_Amount in value.m_Amount)
            {
                m_Amount.Add(new Amount(vm_Amount));
            }
        }
        public MobileTopupValue(XmlNode node)
        {
		    if (xmlHasAttribute(node, "IssuerName"))
		    {
		    	m_IssuerName = xmlGetAttribute(node, "IssuerName") ;
		    }
		    
		    if (xmlHasAttribute(node, "CardRef"))
		    {
		    	m_CardRef = xmlGetAttribute(node, "CardRef") ;
		    }

		    if (xmlHasAttribute(node, "AppExpirationDate"))
		    {
		    	// Uses the same "MMyy" pattern as toXmlNode, so reading and writing the date
		    	// agree.
		    	m_AppExpirationDate = GetDTfromString("MMyy", xmlGetAttribute(node, "AppExpirationDate"));
		    }

		    // With zero matching children the list stays empty. Otherwise items are appended in
		    // the order xmlGetChildren returns them.
		    foreach (XmlNode item in xmlGetChildren(node, "sixml:Amount"))
		    {
		    	m_Amount.Add(new Amount(item));
		    }
        }
        #endregion

        #region public properties
        public string IssuerName
        {
            get
            {
                return m_IssuerName ;
            }
            set
            {
                m_IssuerName = value ;
            }
        }

        public string CardRef
        {
            get
            {
                return m_CardRef ;
            }
            set
            {
                m_CardRef = value ;
            }
        }

        public System.Nullable<DateTime> AppExpirationDate
        {
            get
            {
                return m_AppExpirationDate ;
            }
            set
            {
                m_AppExpirationDate = value ;
            }
        }

        public List<Amount> Amount
        {
            get
            {
                return m_Amount ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:MobileTopupValue");

		    if ( m_IssuerName != null  )
		    {
		    	xmlSetAttribute(cur, "IssuerName", m_IssuerName);
		    }
		    
		    if ( m_CardRef != null  )
		    {
		    	xmlSetAttribute(cur, "CardRef", m_CardRef);
		    }

		    if ( m_AppExpirationDate != null  )
		    {
		    	xmlSetAttribute(cur, "AppExpirationDate", SetStringfromDT("MMyy", m_AppExpirationDate.Value));
		    }

		    // An empty list writes no Amount children, only the attributes that are set.
		    foreach(Amount unit in m_Amount)
		    {
		    	xmlAddChild(cur, "sixml:Amount", unit);
		    }



			return cur;
        }
        #endregion
	}
}
