/*
 * Models one sixml:AdditionalErrorInfo element. Its text content becomes Value and its optional
 * AdditionalErrorInfoType attribute becomes the type. toXmlNode rebuilds the element from these
 * two fields and writes the attribute only when it is non-null.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml;

/// <summary>
/// Additional error information.
/// </summary>
public class AdditionalErrorInfo : SixmlContainer {
	/*****************************************************************************
	* Members
	*****************************************************************************/
	private string m_value = "";
	/// <summary>
	/// Stays null when the parsed node has no such attribute, and that is what makes toXmlNode
	/// leave the attribute out on the way back.
	/// </summary>
	private string m_AdditionalErrorInfoType = null;
	/*****************************************************************************
	* Construction
	*****************************************************************************/
	public AdditionalErrorInfo() : base() {
		// nothing to do.
	}
	public AdditionalErrorInfo( AdditionalErrorInfo value ) : base( value ) {
		m_value = value.m_value;
		m_AdditionalErrorInfoType = value.m_AdditionalErrorInfoType;
	}
	public AdditionalErrorInfo( XmlNode node ) {
		// The text is stored exactly as it arrives, with no trimming and no conversion.
		m_value = node.getTextContent();
		if ( xmlHasAttribute( node, "AdditionalErrorInfoType" ) ) {
			m_AdditionalErrorInfoType = xmlGetAttribute( node, "AdditionalErrorInfoType" );
		}
	}

	/*****************************************************************************
	* Accessors and Mutators
	*****************************************************************************/
	public string Value { set { m_value = value; } get { return m_value; } }
	public string AdditionalErrorInfoType { set { m_AdditionalErrorInfoType = value; } get { return m_AdditionalErrorInfoType; } }
	/*****************************************************************************
	* toXmlNode
	*****************************************************************************/
	public override XmlNode toXmlNode() {
		XmlNode xmlNodeReturn = new XmlNode( "sixml:AdditionalErrorInfo" );
		// The text is always written, so an empty Value still produces the element; only the type
		// attribute depends on the null check below.
		xmlNodeReturn.setTextContent( m_value );
		if ( null != m_AdditionalErrorInfoType ) {
			xmlSetAttribute( xmlNodeReturn, "AdditionalErrorInfoType",
							            m_AdditionalErrorInfoType );
		}
		return ( xmlNodeReturn );
	}
}
