/*
 * Holds a sixml:AmountDue element: the text is an integer amount, and Currency and Exponent are
 * optional attributes. The node constructor turns the text and Exponent into numbers with
 * System.Convert.ToInt64. toXmlNode turns them back into decimal strings and writes an attribute
 * only when its field has a value.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml;

/// <summary>
/// Amount due.
/// </summary>
public class AmountDue : SixmlContainer {
	/*****************************************************************************
	* Members
	*****************************************************************************/
	private long? m_value = 0;
	private string m_Currency = null;
	/// <summary>
	/// Left null when the attribute is missing, so toXmlNode omits it. A present but empty
	/// attribute becomes 0 and is then written back as "0".
	/// </summary>
	private long? m_Exponent = null;
	/*****************************************************************************
	* Construction
	*****************************************************************************/
	public AmountDue() : base() {
		// nothing to do.
	}
	public AmountDue( AmountDue value ) : base( value ) {
		m_value = value.m_value;
		m_Currency = value.m_Currency;
		m_Exponent = value.m_Exponent;
	}
	public AmountDue( XmlNode node ) {
		// Text "" yields 0 and "300" yields 300; text that is not an integer causes ToInt64 to
		// throw.
		m_value = node.getTextContent().Length > 0 ? System.Convert.ToInt64( node.getTextContent() ) : 0;
		if ( xmlHasAttribute( node, "Currency" ) ) {
			m_Currency = xmlGetAttribute( node, "Currency" );
		}
		if ( xmlHasAttribute( node, "Exponent" ) ) {
			m_Exponent = xmlGetAttribute( node, "Exponent" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "Exponent" ) ) : 0;
		}
	}

	/*****************************************************************************
	* Accessors and Mutators
	*****************************************************************************/
	public long? Value { set { m_value = value; } get { return m_value; } }
	public string Currency { set { m_Currency = value; } get { return m_Currency; } }
	public long? Exponent { set { m_Exponent = value; } get { return m_Exponent; } }
	/*****************************************************************************
	* toXmlNode
	*****************************************************************************/
	public override XmlNode toXmlNode() {
		XmlNode xmlNodeReturn = new XmlNode( "sixml:AmountDue" );
		// The text is always written from Value.Value, so Value must be non-null at this point; a
		// freshly constructed object writes "0".
		xmlNodeReturn.setTextContent( m_value.Value.ToString() );
		if ( null != m_Currency ) {
			xmlSetAttribute( xmlNodeReturn, "Currency",
							            m_Currency );
		}
		if ( null != m_Exponent ) {
			xmlSetAttribute( xmlNodeReturn, "Exponent",
							            m_Exponent.Value.ToString() );
		}
		return ( xmlNodeReturn );
	}
}
