using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	/// <summary>
	/// Status notification with a Reason text. Null members are skipped on output, so the node
	/// written holds only what was set or parsed.
	/// </summary>
	public class Notification_KeyPress : SixmlMessage
	{
		private String m_FunctionGroup = null;
		private String m_Function = null;
		private String m_Reason = null;

    /// <summary>
    /// Constructor without parameters
    /// </summary>
		public Notification_KeyPress()
		{
			// Defaults apply only to this constructor. Parsing leaves FunctionGroup and Function
			// null when the node lacks them, and they are then left out on output.
			FunctionGroup = "Status";
			Function = "KeyPress";
		}

    /// <summary>
    /// Constructor with parameters
    /// </summary>
    /// <param name="value">variable</param>
		public Notification_KeyPress( Notification_KeyPress value ) : base((SixmlMessage) value )
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			// All three fields are immutable strings, so the copy shares no mutable state.
			m_Reason = value.m_Reason;
		}

    /// <summary>
    /// Constructor - converts the xmlNode to an object
    /// </summary>
    /// <param name="node">xmlnode</param>
		public Notification_KeyPress( XmlNode node )
		{
			if( xmlHasAttribute( node, "FunctionGroup" ) )
			{
				m_FunctionGroup = xmlGetAttribute( node, "FunctionGroup" );
			}
			if( xmlHasAttribute( node, "Function" ) )
			{
				m_Function = xmlGetAttribute( node, "Function" );
			}
			if( xmlHasChild( node, "sixml:Reason" ) )
			{
				// A missing Reason child leaves the field null rather than empty.
				m_Reason = xmlGetChild( node, "sixml:Reason" ).getTextContent();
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
    /// Get / Set the Reason element
    /// </summary>
		public String Reason
		{
			get
			{
				return m_Reason;
			}
			set
			{
				m_Reason = value;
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
    /// Convert the object to an XmlNode
    /// </summary>
    /// <returns>XMLNode</returns>
		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:Notification" );
			// The namespace declaration is always written, even when every other member is null.
			xmlSetAttribute( node, "xmlns:sixml", "http://www.payterminal.example/" );
			if( m_FunctionGroup != null )
			{
				xmlSetAttribute( node, "FunctionGroup", m_FunctionGroup );
			}
			if( m_Function != null )
			{
				xmlSetAttribute( node, "Function", m_Function );
			}
			if( m_Reason != null )
			{
				xmlAddChild( node, "sixml:Reason", m_Reason );
			}

			return node;
		}
	}
}
