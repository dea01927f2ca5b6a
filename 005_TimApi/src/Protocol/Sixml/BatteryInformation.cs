/*
 * Holds a sixml:BatteryInformation element with two optional attributes, a numeric level and a
 * charging flag. Parsing converts the level with System.Convert.ToInt64 and the flag by comparing
 * it with "1". toXmlNode writes each attribute back only when its field is non-null.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml;

/// <summary>
/// Information about the battery state.
/// </summary>
public class BatteryInformation : SixmlContainer {
	/*****************************************************************************
	* Members
	*****************************************************************************/
	private long? m_BatteryLevel = null;
	/// <summary>
	/// Declared as bool? so that an absent attribute (null) can be told apart from a flag of "0"
	/// (false).
	/// </summary>
	private bool? m_BatteryChargingFlag = null;
	/*****************************************************************************
	* Construction
	*****************************************************************************/
	public BatteryInformation() : base() {
		// nothing to do.
	}
	public BatteryInformation( BatteryInformation value ) : base( value ) {
		m_BatteryLevel = value.m_BatteryLevel;
		m_BatteryChargingFlag = value.m_BatteryChargingFlag;
	}
	public BatteryInformation( XmlNode node ) {
		if ( xmlHasAttribute( node, "BatteryLevel" ) ) {
			// An empty attribute gives 0 and "75" gives 75; text that is not an integer makes
			// ToInt64 throw.
			m_BatteryLevel = xmlGetAttribute( node, "BatteryLevel" ).Length > 0 ? System.Convert.ToInt64( xmlGetAttribute( node, "BatteryLevel" ) ) : 0;
		}
		if ( xmlHasAttribute( node, "BatteryChargingFlag" ) ) {
			// Only the exact string "1" counts as true; "0", "true" and " 1" all give false.
			m_BatteryChargingFlag = ( "1" == xmlGetAttribute( node, "BatteryChargingFlag" ) );
		}
	}

	/*****************************************************************************
	* Accessors and Mutators
	*****************************************************************************/
	public long? BatteryLevel { set { m_BatteryLevel = value; } get { return m_BatteryLevel; } }
	public bool? BatteryChargingFlag { set { m_BatteryChargingFlag = value; } get { return m_BatteryChargingFlag; } }
	/*****************************************************************************
	* toXmlNode
	*****************************************************************************/
	public override XmlNode toXmlNode() {
		XmlNode xmlNodeReturn = new XmlNode( "sixml:BatteryInformation" );
		if ( null != m_BatteryLevel ) {
			xmlSetAttribute( xmlNodeReturn, "BatteryLevel",
							            m_BatteryLevel.Value.ToString() );
		}
		if ( null != m_BatteryChargingFlag ) {
			xmlSetAttribute( xmlNodeReturn, "BatteryChargingFlag",
							            m_BatteryChargingFlag.Value ? "1" : "0" );
		}
		return ( xmlNodeReturn );
	}
}
