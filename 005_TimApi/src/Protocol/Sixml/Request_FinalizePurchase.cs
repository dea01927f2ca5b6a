/*
 * Models a FinalizePurchase request in the FinTransaction group and converts it to and from a
 * sixml:Request XML node. An instance comes from one of three places: the parameterless
 * constructor, which fills in the group and function names; the copy constructor; or a parsed
 * node. Callers then set fields through the properties and call toXmlNode to serialize. Every
 * field is optional. A null field is left out of the output, and a missing attribute or child
 * leaves its field null when parsing.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_FinalizePurchase : SixmlMessage
	{
		private String m_FunctionGroup = null;
		private String m_Function = null;
		/// <summary>
		/// Nullable so that an absent SequenceNumber attribute stays distinct from a zero value;
		/// toXmlNode writes it only when it has a value.
		/// </summary>
		private Int64? m_SequenceNumber = null;

		/// <summary>
		/// Nested elements; each becomes a child node in toXmlNode only when non-null.
		/// </summary>
		private TransactionData m_TransactionData = null;
		private Amount m_Amount = null;
		private Basket m_Basket = null;
		private AdditionalInfoList m_AdditionalInfoList = null;
		private AccessibilityOptionList m_AccessibilityOptionList = null;

    /// <summary>
    /// Constructor without parameters
    /// </summary>
		public Request_FinalizePurchase()
		{
			// Set through the properties; the XML constructor does not do this, so a parsed node
			// without these attributes keeps them null.
			FunctionGroup = "FinTransaction";
			Function = "FinalizePurchase";
		}

    /// <summary>
    /// Constructor with parameters
    /// </summary>
    /// <param name="value">variable</param>
		public Request_FinalizePurchase( Request_FinalizePurchase value ) : base((SixmlMessage) value )
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			// Nested objects are rebuilt through their own copy constructors when present, and a
			// null source field stays null, so no copy constructor is ever called with null here.
			m_TransactionData = ( value.m_TransactionData != null ? new TransactionData( value.m_TransactionData ) : null );
			m_Amount = ( value.m_Amount != null ? new Amount( value.m_Amount ) : null );
			m_Basket = ( value.m_Basket != null ? new Basket( value.m_Basket ) : null );
			m_AdditionalInfoList = ( value.m_AdditionalInfoList != null ? new AdditionalInfoList( value.m_AdditionalInfoList ) : null );
			m_AccessibilityOptionList = ( value.m_AccessibilityOptionList != null ? new AccessibilityOptionList( value.m_AccessibilityOptionList ) : null );
		}

    /// <summary>
    /// Constructor - converts the xmlNode to an object
    /// </summary>
    /// <param name="node">xmlnode</param>
		public Request_FinalizePurchase( XmlNode node )
		{
			if( xmlHasAttribute( node, "FunctionGroup" ) )
			{
				m_FunctionGroup = xmlGetAttribute( node, "FunctionGroup" );
			}
			if( xmlHasAttribute( node, "Function" ) )
			{
				m_Function = xmlGetAttribute( node, "Function" );
			}
			if( xmlHasAttribute( node, "SequenceNumber" ) )
			{
				// An attribute that is present but empty yields 0 rather than null; otherwise
				// Convert.ToInt64 parses it and throws on non-numeric text or a value outside
				// Int64. For example SequenceNumber="17" gives 17, and SequenceNumber="" gives 0,
				// which toXmlNode later writes back as "0".
				m_SequenceNumber = (xmlGetAttribute( node, "SequenceNumber" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "SequenceNumber" ) ) : 0);
			}
			// Each present child element is passed whole to its type's node constructor, which
			// parses its contents.
			if( xmlHasChild( node, "sixml:TransactionData" ) )
			{
				m_TransactionData = new TransactionData( xmlGetChild( node, "sixml:TransactionData" ) );
			}
			if( xmlHasChild( node, "sixml:Amount" ) )
			{
				m_Amount = new Amount( xmlGetChild( node, "sixml:Amount" ) );
			}
			if( xmlHasChild( node, "sixml:Basket" ) )
			{
				m_Basket = new Basket( xmlGetChild( node, "sixml:Basket" ) );
			}
			if( xmlHasChild( node, "sixml:AdditionalInfoList" ) )
			{
				m_AdditionalInfoList = new AdditionalInfoList( xmlGetChild( node, "sixml:AdditionalInfoList" ) );
			}
			if( xmlHasChild( node, "sixml:AccessibilityOptionList" ) )
			{
				m_AccessibilityOptionList = new AccessibilityOptionList( xmlGetChild( node, "sixml:AccessibilityOptionList" ) );
			}
		}

    /// <summary>
    /// Get / Set the attribute FunctionGroup
    /// </summary>
		public String FunctionGroup
		{
			get
			{
				return m_FunctionGroup;
			}
			set
			{
				m_FunctionGroup = value;
			}
		}

    /// <summary>
    /// Get / Set the attribute Function
    /// </summary>
		public String Function
		{
			get
			{
				return m_Function;
			}
			set
			{
				m_Function = value;
			}
		}

    /// <summary>
    /// Get / Set the attribute SequenceNumber
    /// </summary>
		public Int64? SequenceNumber
		{
			get
			{
				return m_SequenceNumber;
			}
			set
			{
				m_SequenceNumber = value;
			}
		}

    /// <summary>
    /// Get / set the TransactionData element
    /// </summary>
		public TransactionData TransactionData
		{
			get
			{
				return m_TransactionData;
			}
			// The setter stores the given reference as is and builds no new instance, unlike the
			// copy constructor, so later changes to the passed object show in this message.
			set
			{
				m_TransactionData = value;
			}
		}

    /// <summary>
    /// Get / Set the Amount element
    /// </summary>
		public Amount Amount
		{
			get
			{
				return m_Amount;
			}
			set
			{
				m_Amount = value;
			}
		}

    /// <summary>
    /// Get / Set the Basket element
    /// </summary>
		public Basket Basket
		{
			get
			{
				return m_Basket;
			}
			set
			{
				m_Basket = value;
			}
		}

    /// <summary>
    /// Get / Set the AdditionalInfoList element
    /// </summary>
		public AdditionalInfoList AdditionalInfoList
		{
			get
			{
				return m_AdditionalInfoList;
			}
			set
			{
				m_AdditionalInfoList = value;
			}
		}

    /// <summary>
    /// Get / Set the AccessibilityOptionList element
    /// </summary>
		public AccessibilityOptionList AccessibilityOptionList
		{
			get
			{
				return m_AccessibilityOptionList;
			}
			set
			{
				m_AccessibilityOptionList = value;
			}
		}

    /// <summary>
    /// Get the FunctionGroup value
    /// </summary>
    /// <returns>return FunctionGroup value</returns>
		public override String getFunctionGroup()
		{
			return m_FunctionGroup;
		}

    /// <summary>
    /// Get the Function value
    /// </summary>
    /// <returns>return Function value</returns>
		public override String getFunction()
		{
			return m_Function;
		}

    /// <summary>
    /// Get the SequnceNumber value
    /// </summary>
    /// <returns>return SequenceNumber value</returns>
		public override Int64? getSequenceNumber()
		{
			// Overrides the SixmlMessage member so code holding only the base type can read the
			// sequence number; null when it was never set or parsed.
			return m_SequenceNumber;
		}

    /// <summary>
    /// Convert the object to an XmlNode
    /// </summary>
    /// <returns>XMLNode</returns>
		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:Request" );
			// The namespace declaration is set as an ordinary attribute on the root so the sixml:
			// prefix used in the element and child names is bound.
			xmlSetAttribute( node, "xmlns:sixml", "http://www.payterminal.example/" );
			if( m_FunctionGroup != null )
			{
				xmlSetAttribute( node, "FunctionGroup", m_FunctionGroup );
			}
			if( m_Function != null )
			{
				xmlSetAttribute( node, "Function", m_Function );
			}
			if( m_SequenceNumber != null )
			{
				xmlSetAttribute( node, "SequenceNumber", m_SequenceNumber.Value.ToString() );
			}
			// Children are added in this fixed order, each only when its field is non-null.
			if( m_TransactionData != null )
			{
				xmlAddChild( node, "sixml:TransactionData", m_TransactionData );
			}
			if( m_Amount != null )
			{
				xmlAddChild( node, "sixml:Amount", m_Amount );
			}
			if( m_Basket != null )
			{
				xmlAddChild( node, "sixml:Basket", m_Basket );
			}
			if( m_AdditionalInfoList != null )
			{
				xmlAddChild( node, "sixml:AdditionalInfoList", m_AdditionalInfoList );
			}
			if( m_AccessibilityOptionList != null )
			{
				xmlAddChild( node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList );
			}

			return node;
		}
	}
}
