/*
 * Holds four optional whole-number values carried as attributes of a sixml:CommandResources
 * element. Parsing reads each attribute independently, and serializing writes back only the ones
 * that are set, so an absent attribute stays null in both directions. The copy constructor assigns
 * all four values, which are nullable longs and therefore copied by value.
 */
using System;
using System.Xml;





namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class CommandResources : SixmlContainer
    {
    	#region private fields
        /// <summary>
        /// Null means the attribute was absent or never set. It is kept apart from 0, which an
        /// empty attribute produces when parsed.
        /// </summary>
        private System.Nullable<long> m_PositiveResource = null ;
        private System.Nullable<long> m_NegativeResource = null ;
        private System.Nullable<long> m_ExecutionResource = null ;
        private System.Nullable<long> m_PreResource = null ;

		#endregion

        #region constructors
        public CommandResources(): base() {}
        public CommandResources(CommandResources value): base(value)
        {
            m_PositiveResource = value.m_PositiveResource;
            m_NegativeResource = value.m_NegativeResource;
            m_ExecutionResource = value.m_ExecutionResource;
            m_PreResource = value.m_PreResource;
        }
        public CommandResources(XmlNode node)
        {
		    // Each of the four blocks follows the same rule. A missing attribute leaves the field
		    // null and an empty attribute gives 0. Any other text is parsed by Convert.ToInt64,
		    // which throws FormatException or OverflowException on bad text. Example:
		    // PositiveResource="" yields 0, and PositiveResource="7" yields 7.
		    if (xmlHasAttribute(node, "PositiveResource"))
		    {
		    	m_PositiveResource = (xmlGetAttribute(node, "PositiveResource").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "PositiveResource")) : 0 );
		    }

		    if (xmlHasAttribute(node, "NegativeResource"))
		    {
		    	m_NegativeResource = (xmlGetAttribute(node, "NegativeResource").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "NegativeResource")) : 0 );
		    }

		    if (xmlHasAttribute(node, "ExecutionResource"))
		    {
		    	m_ExecutionResource = (xmlGetAttribute(node, "ExecutionResource").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ExecutionResource")) : 0 );
		    }

		    if (xmlHasAttribute(node, "PreResource"))
		    {
		    	m_PreResource = (xmlGetAttribute(node, "PreResource").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "PreResource")) : 0 );
		    }
        }
        #endregion

        #region public properties
        public System.Nullable<long> PositiveResource
        {
            get
            {
                return m_PositiveResource ;
            }
            set
            {
                m_PositiveResource = value ;
            }
        }

        public System.Nullable<long> NegativeResource
        {
            get
            {
                return m_NegativeResource ;
            }
            set
            {
                m_NegativeResource = value ;
            }
        }

        public System.Nullable<long> ExecutionResource
        {
            get
            {
                return m_ExecutionResource ;
            }
            set
            {
                m_ExecutionResource = value ;
            }
        }

        public System.Nullable<long> PreResource
        {
            get
            {
                return m_PreResource ;
            }
            set
            {
                m_PreResource = value ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:CommandResources");

		    // A null field is skipped, so a default-constructed instance serializes to an element
		    // with no attributes. A field holding 0 is still written, as "0".
		    if ( m_PositiveResource != null  )
		    {
		    	xmlSetAttribute(cur, "PositiveResource", m_PositiveResource.Value.ToString());
		    }

		    if ( m_NegativeResource != null  )
		    {
		    	xmlSetAttribute(cur, "NegativeResource", m_NegativeResource.Value.ToString());
		    }

		    if ( m_ExecutionResource != null  )
		    {
		    	xmlSetAttribute(cur, "ExecutionResource", m_ExecutionResource.Value.ToString());
		    }

		    if ( m_PreResource != null  )
		    {
		    	// Attributes are set in a fixed order of PositiveResource, NegativeResource,
		    	// ExecutionResource and PreResource, whatever order they were read in.
		    	xmlSetAttribute(cur, "PreResource", m_PreResource.Value.ToString());
		    }



			return cur;
        }
        #endregion
	}
}
