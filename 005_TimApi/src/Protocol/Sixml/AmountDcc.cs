/*
 * Models a sixml:AmountDcc element: an integer amount in the text plus up to ten optional
 * attributes for currency, exponent, rate, markup and their regulated counterparts. Every numeric
 * attribute follows one pattern: absent leaves the field null, present but empty gives 0, and
 * anything else goes through System.Convert.ToInt64. toXmlNode reverses this by writing each
 * non-null field as a decimal string. A parsed element and its output therefore carry the same set
 * of attributes, except that an empty attribute comes back as "0".
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml;

/// <summary>
/// Amount dcc.
/// </summary>
public class AmountDcc : SixmlContainer {
	/*****************************************************************************
	* Members
	*****************************************************************************/
	private long? m_value = 0;
	private string m_Currency = null;
	private long? m_Exponent = null;
	/// <summary>
	/// Rate and Markup each have a separate exponent field; the code keeps each integer and its
	/// exponent apart and never combines them.
	/// </summary>
	private long? m_Rate = null;
	private long? m_RateExponent = null;
	private long? m_Markup = null;
	private long? m_MarkupExponent = null;
	/// <summary>
	/// The four regulated fields are independent of Rate, RateExponent, Markup and MarkupExponent,
	/// and either group can be set without the other.
	/// </summary>
	private long? m_RateRegulated = null;
	private long? m_RateExponentRegulated = null;
	private long? m_MarkupRegulated = null;
	private long? m_MarkupExponentRegulated = null;
	/*****************************************************************************
	* Construction
	*****************************************************************************/
	public AmountDcc() : base() {
		// nothing to do.
	}
	/// <summary>
	/// Every field is a string or a long?, so plain assignment gives an independent copy; there are
	/// no nested objects to clone.
	/// </summary>
	public AmountDcc( AmountDcc value ) : base( value ) {
		m_value = value.m_value;
		m_Currency = value.m_Currency;
		m_Exponent = value.m_Exponent;
		m_Rate = value.m_Rate;
		m_RateExponent = value.m_RateExponent;
		m_Markup = value.m_Markup;
		m_MarkupExponent = value.m_MarkupExponent;
		m_RateRegulated = value.m_RateRegulated;
		m_RateExponentRegulated = value.m_RateExponentRegulated;
		m_MarkupRegulated = value.m_MarkupRegulated;
		m_MarkupExponentRegulated = value.m_MarkupExponentRegulated;
	}
	public AmountDcc( XmlNode node ) {
		// Empty text becomes 0, and text such as "980" becomes 980. Text that is not an integer
		// makes ToInt64 throw, which aborts the whole constructor before any attribute is read.
		m_value = node.getTextContent().Length > 0 ? System.Convert.ToInt64( node.getTextContent() ) : 0;
		if ( xmlHasAttribute( node, "Currency" ) ) {
			m_Currency = xmlGetAttribute( node, "Currency" );
		}
		if ( xmlHasAttribute( node, "Exponent" ) ) {
			m_Exponent = xmlGetAttribute( node, "Exponent" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "Exponent" ) ) : 0;
		}
		// The attribute is fetched once for the length check and again for the conversion. With
		// Rate="" the check fails and m_Rate becomes 0; with Rate="12345" it becomes 12345.
		if ( xmlHasAttribute( node, "Rate" ) ) {
			m_Rate = xmlGetAttribute( node, "Rate" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "Rate" ) ) : 0;
		}
		if ( xmlHasAttribute( node, "RateExponent" ) ) {
			m_RateExponent = xmlGetAttribute( node, "RateExponent" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "RateExponent" ) ) : 0;
		}
		if ( xmlHasAttribute( node, "Markup" ) ) {
			m_Markup = xmlGetAttribute( node, "Markup" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "Markup" ) ) : 0;
		}
		if ( xmlHasAttribute( node, "MarkupExponent" ) ) {
			m_MarkupExponent = xmlGetAttribute( node, "MarkupExponent" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "MarkupExponent" ) ) : 0;
		}
		if ( xmlHasAttribute( node, "RateRegulated" ) ) {
			m_RateRegulated = xmlGetAttribute( node, "RateRegulated" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "RateRegulated" ) ) : 0;
		}
		if ( xmlHasAttribute( node, "RateExponentRegulated" ) ) {
			m_RateExponentRegulated = xmlGetAttribute( node, "RateExponentRegulated" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "RateExponentRegulated" ) ) : 0;
		}
		if ( xmlHasAttribute( node, "MarkupRegulated" ) ) {
			m_MarkupRegulated = xmlGetAttribute( node, "MarkupRegulated" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "MarkupRegulated" ) ) : 0;
		}
		if ( xmlHasAttribute( node, "MarkupExponentRegulated" ) ) {
			m_MarkupExponentRegulated = xmlGetAttribute( node, "MarkupExponentRegulated" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "MarkupExponentRegulated" ) ) : 0;
		}
	}

	/*****************************************************************************
	* Accessors and Mutators
	*****************************************************************************/
	public long? Value { set { m_value = value; } get { return m_value; } }
	public string Currency { set { m_Currency = value; } get { return m_Currency; } }
	public long? Exponent { set { m_Exponent = value; } get { return m_Exponent; } }
	public long? Rate { set { m_Rate = value; } get { return m_Rate; } }
	public long? RateExponent { set { m_RateExponent = value; } get { return m_RateExponent; } }
	public long? Markup { set { m_Markup = value; } get { return m_Markup; } }
	public long? MarkupExponent { set { m_MarkupExponent = value; } get { return m_MarkupExponent; } }
	public long? RateRegulated { set { m_RateRegulated = value; } get { return m_RateRegulated; } }
	public long? RateExponentRegulated { set { m_RateExponentRegulated = value; } get { return m_RateExponentRegulated; } }
	public long? MarkupRegulated { set { m_MarkupRegulated = value; } get { return m_MarkupRegulated; } }
	public long? MarkupExponentRegulated { set { m_MarkupExponentRegulated = value; } get { return m_MarkupExponentRegulated; } }
	/*****************************************************************************
	* toXmlNode
	*****************************************************************************/
	public override XmlNode toXmlNode() {
		XmlNode xmlNodeReturn = new XmlNode( "sixml:AmountDcc" );
		// The amount must be non-null here because .Value is read without a check; with the
		// default of 0, an untouched object writes "0".
		xmlNodeReturn.setTextContent( m_value.Value.ToString() );
		if ( null != m_Currency ) {
			xmlSetAttribute( xmlNodeReturn, "Currency",
							            m_Currency );
		}
		if ( null != m_Exponent ) {
			xmlSetAttribute( xmlNodeReturn, "Exponent",
							            m_Exponent.Value.ToString() );
		}
		// Attributes are written in field order and only when non-null, so a node parsed with just
		// Currency and Rate writes back only those two attributes.
		if ( null != m_Rate ) {
			xmlSetAttribute( xmlNodeReturn, "Rate",
							            m_Rate.Value.ToString() );
		}
		if ( null != m_RateExponent ) {
			xmlSetAttribute( xmlNodeReturn, "RateExponent",
							            m_RateExponent.Value.ToString() );
		}
		if ( null != m_Markup ) {
			xmlSetAttribute( xmlNodeReturn, "Markup",
							            m_Markup.Value.ToString() );
		}
		if ( null != m_MarkupExponent ) {
			xmlSetAttribute( xmlNodeReturn, "MarkupExponent",
							            m_MarkupExponent.Value.ToString() );
		}
		if ( null != m_RateRegulated ) {
			xmlSetAttribute( xmlNodeReturn, "RateRegulated",
							            m_RateRegulated.Value.ToString() );
		}
		if ( null != m_RateExponentRegulated ) {
			xmlSetAttribute( xmlNodeReturn, "RateExponentRegulated",
							            m_RateExponentRegulated.Value.ToString() );
		}
		if ( null != m_MarkupRegulated ) {
			xmlSetAttribute( xmlNodeReturn, "MarkupRegulated",
							            m_MarkupRegulated.Value.ToString() );
		}
		if ( null != m_MarkupExponentRegulated ) {
			xmlSetAttribute( xmlNodeReturn, "MarkupExponentRegulated",
							            m_MarkupExponentRegulated.Value.ToString() );
		}
		return ( xmlNodeReturn );
	}
}
