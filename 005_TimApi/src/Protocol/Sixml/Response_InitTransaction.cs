using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	/// <summary>
	/// Response to InitTransaction in the NonFinTransaction group. Carries optional card data and a
	/// Reason text alongside the common response attributes.
	/// </summary>
	public class Response_InitTransaction : SixmlMessage
	{
		private String m_FunctionGroup = null;
		private String m_Function = null;
		private Int64? m_SequenceNumber = null;
		private Int64? m_ResultCode = null;
		private DateTime? m_TimeStamp = null;

		private CardData m_CardData = null;
		private String m_Reason = null;

    /// <summary>
    /// Constructor without parameters
    /// </summary>
		public Response_InitTransaction()
		{
			FunctionGroup = "NonFinTransaction";
			Function = "InitTransaction";
		}

    /// <summary>
    /// Constructor with parameters
    /// </summary>
    /// <param name="value">variable</param>
		public Response_InitTransaction( Response_InitTransaction value ) : base((SixmlMessage) value )
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			// The nullable structs copy by value. CardData is rebuilt through its own constructor,
			// and Reason is an immutable string.
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			m_TimeStamp = value.m_TimeStamp;
			m_CardData = new CardData( value.m_CardData );
			m_Reason = value.m_Reason;
		}

    /// <summary>
    /// Constructor - converts the xmlNode to an object
    /// </summary>
    /// <param name="node">xmlnode</param>
		public Response_InitTransaction( XmlNode node )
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
				// Empty attribute text gives 0 rather than null, so it is written back as "0".
				// Convert.ToInt64 throws FormatException on non-digits and OverflowException
				// beyond the Int64 range.
				m_SequenceNumber = (xmlGetAttribute( node, "SequenceNumber" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "SequenceNumber" ) ) : 0);
			}
			if( xmlHasAttribute( node, "ResultCode" ) )
			{
				// Same rule as SequenceNumber: "" becomes 0 and "5" becomes 5. A missing attribute
				// stays null.
				m_ResultCode = (xmlGetAttribute( node, "ResultCode" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "ResultCode" ) ) : 0);
			}
			if( xmlHasAttribute( node, "TimeStamp" ) )
			{
				// The pattern must match the one in toXmlNode, or parsed timestamps will not be
				// written back in the same shape.
				m_TimeStamp = GetDTfromString( "yyyyMMdd'T'HHmmssZ", xmlGetAttribute( node, "TimeStamp" ) );
			}
			if( xmlHasChild( node, "sixml:CardData" ) )
			{
				m_CardData = new CardData( xmlGetChild( node, "sixml:CardData" ) );
			}
			if( xmlHasChild( node, "sixml:Reason" ) )
			{
				// Only the text of Reason is kept. A missing child leaves the field null.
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
    /// Get / Set the attribute ResultCode
    /// </summary>
		public Int64? ResultCode
		{
			get
			{
				return m_ResultCode;
			}
			set
			{
				m_ResultCode = value;
			}
		}

    /// <summary>
    /// Get | Set the attribute TimeStamp
    /// </summary>
		public DateTime? TimeStamp
		{
			get
			{
				return m_TimeStamp;
			}
			set
			{
				m_TimeStamp = value;
			}
		}

    /// <summary>
    /// Get / Set the CardData element
    /// </summary>
		public CardData CardData
		{
			get
			{
				return m_CardData;
			}
			set
			{
				m_CardData = value;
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
    /// Get the SequnceNumber value
    /// </summary>
    /// <returns>return SequenceNumber value</returns>
		public override Int64? getSequenceNumber()
		{
			// Exposes the sequence number to code that holds only a SixmlMessage. It is null when
			// absent.
			return m_SequenceNumber;
		}

    /// <summary>
    /// Convert the object to an XmlNode
    /// </summary>
    /// <returns>XMLNode</returns>
		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:Response" );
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
			if( m_ResultCode != null )
			{
				xmlSetAttribute( node, "ResultCode", m_ResultCode.Value.ToString() );
			}
			if( m_TimeStamp != null )
			{
				xmlSetAttribute( node, "TimeStamp", SetStringfromDT( "yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value ) );
			}
			if( m_CardData != null )
			{
				xmlAddChild( node, "sixml:CardData", m_CardData );
			}
			if( m_Reason != null )
			{
				// Reason is emitted after CardData, so when both are present this sequence fixes
				// their order in the output.
				xmlAddChild( node, "sixml:Reason", m_Reason );
			}

			return node;
		}
	}
}
