/*
 * Represents a sixml:Application element that carries its data only in two optional attributes,
 * Aid and ApplicationLabel, and has no text content. Parsing copies each attribute string when it
 * is present and otherwise leaves the field null. toXmlNode writes back only the non-null fields,
 * so an element with only an Aid comes back as an element with only an Aid.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml;

/// <summary>
/// Application identifier.
/// </summary>
public class Application : SixmlContainer {
	/*****************************************************************************
	* Members
	*****************************************************************************/
	private string m_Aid = null;
	private string m_ApplicationLabel = null;
	/*****************************************************************************
	* Construction
	*****************************************************************************/
	public Application() : base() {
		// nothing to do.
	}
	/// <summary>
	/// Both fields are immutable strings, so plain assignment gives an independent copy.
	/// </summary>
	public Application( Application value ) : base( value ) {
		m_Aid = value.m_Aid;
		m_ApplicationLabel = value.m_ApplicationLabel;
	}
	public Application( XmlNode node ) {
		if ( xmlHasAttribute( node, "Aid" ) ) {
			m_Aid = xmlGetAttribute( node, "Aid" );
		}
		if ( xmlHasAttribute( node, "ApplicationLabel" ) ) {
			m_ApplicationLabel = xmlGetAttribute( node, "ApplicationLabel" );
		}
	}

	/*****************************************************************************
	* Accessors and Mutators
	*****************************************************************************/
	public string Aid { set { m_Aid = value; } get { return m_Aid; } }
	public string ApplicationLabel { set { m_ApplicationLabel = value; } get { return m_ApplicationLabel; } }
	/*****************************************************************************
	* toXmlNode
	*****************************************************************************/
	public override XmlNode toXmlNode() {
		// With both fields null the result is an empty sixml:Application element with no
		// attributes.
		XmlNode xmlNodeReturn = new XmlNode( "sixml:Application" );
		if ( null != m_Aid ) {
			xmlSetAttribute( xmlNodeReturn, "Aid",
							            m_Aid );
		}
		if ( null != m_ApplicationLabel ) {
			xmlSetAttribute( xmlNodeReturn, "ApplicationLabel",
							            m_ApplicationLabel );
		}
		return ( xmlNodeReturn );
	}
}
