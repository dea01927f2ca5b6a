/*
 * Wraps an ordered list of AdditionalErrorInfo entries for a sixml:AdditionalErrorInfoList
 * element. Parsing collects every sixml:AdditionalErrorInfo child into the list. toXmlNode emits
 * one such child per entry in list order, so a list of two entries produces two child elements.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml;

/// <summary>
/// Additional error information.
/// </summary>
public class AdditionalErrorInfoList : SixmlContainer {
	/*****************************************************************************
	* Members
	*****************************************************************************/
	private System.Collections.Generic.List< AdditionalErrorInfo > m_AdditionalErrorInfo = new System.Collections.Generic.List< AdditionalErrorInfo >();
	/*****************************************************************************
	* Construction
	*****************************************************************************/
	public AdditionalErrorInfoList() : base() {
		// nothing to do.
	}
	/// <summary>
	/// Each entry is cloned through AdditionalErrorInfo's copy constructor, so editing an entry in
	/// the copy leaves the entries in the source list unchanged.
	/// </summary>
	public AdditionalErrorInfoList( AdditionalErrorInfoList value ) : base( value ) {
		foreach( var _AdditionalErrorInfo in value.m_AdditionalErrorInfo ) {
			m_AdditionalErrorInfo.Add( new AdditionalErrorInfo( _AdditionalErrorInfo ) );
		}
	}
	/// <summary>
	/// When there are no matching children the list is left empty, never null, so callers can
	/// iterate it without a check.
	/// </summary>
	public AdditionalErrorInfoList( XmlNode node ) {
		foreach( var _node in xmlGetChildren( node, "sixml:AdditionalErrorInfo" ) ) {
			m_AdditionalErrorInfo.Add( new AdditionalErrorInfo( _node ) );
		}
	}

	/*****************************************************************************
	* Accessors and Mutators
	*****************************************************************************/
	public System.Collections.Generic.List< AdditionalErrorInfo > AdditionalErrorInfo { get { return m_AdditionalErrorInfo; } }
	/*****************************************************************************
	* toXmlNode
	*****************************************************************************/
	public override XmlNode toXmlNode() {
		// An empty list still produces the wrapper element, just with no children inside it.
		XmlNode xmlNodeReturn = new XmlNode( "sixml:AdditionalErrorInfoList" );
		foreach( AdditionalErrorInfo _AdditionalErrorInfo in m_AdditionalErrorInfo ) {
			xmlAddChild( xmlNodeReturn, "sixml:AdditionalErrorInfo", _AdditionalErrorInfo );
		}
		return ( xmlNodeReturn );
	}
}
