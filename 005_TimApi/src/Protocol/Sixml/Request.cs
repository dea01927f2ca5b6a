/*
 * Represents a sixml:Request message with FunctionGroup, Function, SequenceNumber and Repeat
 * attributes, the last two numeric. It exposes group, function and sequence number through
 * SixmlMessage overrides, while Repeat is available only through its property. toXmlNode writes a
 * root element declaring the sixml prefix and then each attribute that is set.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;

	public class Request : SixmlMessage
	{
		public Request()
		{
		}

		public Request( Request value ) : base( value )
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_Repeat = value.m_Repeat;
		}

		public Request( XmlNode node )
		{
			if ( xmlHasAttribute( node, "FunctionGroup" ) )
			{
				m_FunctionGroup = xmlGetAttribute( node, "FunctionGroup" );
			}

			if ( xmlHasAttribute( node, "Function" ) )
			{
				m_Function = xmlGetAttribute( node, "Function" );
			}

			if ( xmlHasAttribute( node, "SequenceNumber" ) )
			{
				// Empty SequenceNumber text becomes 0, so SequenceNumber="" and SequenceNumber="0"
				// read alike; "17" reads as 17, and unparseable text throws a FormatException.
				m_SequenceNumber = xmlGetAttribute( node, "SequenceNumber" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "SequenceNumber" ) ) : (long?)0L;
			}

			if ( xmlHasAttribute( node, "Repeat" ) )
			{
				// Repeat follows the same rule: empty reads as 0, and absent stays null.
				m_Repeat = xmlGetAttribute( node, "Repeat" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "Repeat" ) ) : (long?)0L;
			}
		}

		private string m_FunctionGroup = null;
		public string FunctionGroup
		{
			set { m_FunctionGroup = value; }
			get { return m_FunctionGroup; }
		}

		private string m_Function = null;
		public string Function
		{
			set { m_Function = value; }
			get { return m_Function; }
		}

		private long? m_SequenceNumber = null;
		public long? SequenceNumber
		{
			set { m_SequenceNumber = value; }
			get { return m_SequenceNumber; }
		}

		private long? m_Repeat = null;
		public long? Repeat
		{
			set { m_Repeat = value; }
			get { return m_Repeat; }
		}

		public override string getFunctionGroup()
		{
			return m_FunctionGroup;
		}

		public override string getFunction()
		{
			return m_Function;
		}

		/// <summary>
		/// Returns null when no sequence number was read or set.
		/// </summary>
		public override long? getSequenceNumber()
		{
			return m_SequenceNumber;
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:Request" );
			xmlSetAttribute( node, "xmlns:sixml", "http://www.vendor.example/" );
			if ( m_FunctionGroup != null )
			{
				xmlSetAttribute( node, "FunctionGroup", m_FunctionGroup );
			}

			if ( m_Function != null )
			{
				xmlSetAttribute( node, "Function", m_Function );
			}

			if ( m_SequenceNumber != null )
			{
				// Both numbers are written via ToString, so a SequenceNumber of 17 becomes "17".
				xmlSetAttribute( node, "SequenceNumber", m_SequenceNumber.Value.ToString() );
			}

			if ( m_Repeat != null )
			{
				xmlSetAttribute( node, "Repeat", m_Repeat.Value.ToString() );
			}

			return node;
		}
	}
}
