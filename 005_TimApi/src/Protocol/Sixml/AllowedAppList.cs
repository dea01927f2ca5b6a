/*
 * Keeps the identifiers from a sixml:AllowedAppList element as plain strings. Parsing takes the
 * text of each sixml:AllowedApp child in order, and toXmlNode writes one such child per string.
 * The list is exposed only through a getter, so entries are added by modifying the returned list
 * directly.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml;

/// <summary>
/// List of allowed application identifiers.
/// </summary>
public class AllowedAppList : SixmlContainer {
	/*****************************************************************************
	* Members
	*****************************************************************************/
	private System.Collections.Generic.List< string > m_AllowedApp = new System.Collections.Generic.List< string >();
	/*****************************************************************************
	* Construction
	*****************************************************************************/
	public AllowedAppList() : base() {
		// nothing to do.
	}
	/// <summary>
	/// The strings are copied into a new list, so adding to or removing from the copy never changes
	/// the source; the immutable strings themselves are shared.
	/// </summary>
	public AllowedAppList( AllowedAppList value ) : base( value ) {
		foreach( var _AllowedApp in value.m_AllowedApp ) {
			m_AllowedApp.Add( _AllowedApp );
		}
	}
	public AllowedAppList( XmlNode node ) {
		foreach( var _node in xmlGetChildren( node, "sixml:AllowedApp" ) ) {
			// Only the text content is kept; any attributes on the child elements are not read.
			m_AllowedApp.Add( _node.getTextContent() );
		}
	}

	/*****************************************************************************
	* Accessors and Mutators
	*****************************************************************************/
	public System.Collections.Generic.List< string > AllowedApp { get { return m_AllowedApp; } }
	/*****************************************************************************
	* toXmlNode
	*****************************************************************************/
	public override XmlNode toXmlNode() {
		XmlNode xmlNodeReturn = new XmlNode( "sixml:AllowedAppList" );
		foreach( string _AllowedApp in m_AllowedApp ) {
			xmlAddChild( xmlNodeReturn, "sixml:AllowedApp", _AllowedApp );
		}
		return ( xmlNodeReturn );
	}
}
