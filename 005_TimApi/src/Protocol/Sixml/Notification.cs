/*
 * Represents a sixml:Notification message that carries FunctionGroup and Function names and an
 * optional numeric ResultCode as attributes. It reports its group and function through the
 * SixmlMessage overrides, and toXmlNode writes a root element that declares the sixml namespace
 * prefix before adding whichever attributes are set.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;

	public class Notification : SixmlMessage
	{
		public Notification()
		{
		}

		public Notification( Notification value ) : base( value )
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_ResultCode = value.m_ResultCode;
		}

		public Notification( XmlNode node )
		{
			if ( xmlHasAttribute( node, "FunctionGroup" ) )
			{
				m_FunctionGroup = xmlGetAttribute( node, "FunctionGroup" );
			}

			if ( xmlHasAttribute( node, "Function" ) )
			{
				m_Function = xmlGetAttribute( node, "Function" );
			}

			if ( xmlHasAttribute( node, "ResultCode" ) )
			{
				// An empty ResultCode attribute reads as 0, the same as an explicit "0"; an absent
				// one stays null and is omitted on output.
				m_ResultCode = xmlGetAttribute( node, "ResultCode" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "ResultCode" ) ) : (long?)0L;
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

		private long? m_ResultCode = null;
		public long? ResultCode
		{
			set { m_ResultCode = value; }
			get { return m_ResultCode; }
		}

		public override string getFunctionGroup()
		{
			return m_FunctionGroup;
		}

		public override string getFunction()
		{
			return m_Function;
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:Notification" );
			// The prefix declaration is added on every write because this element is a message
			// root; the container classes do not add it.
			xmlSetAttribute( node, "xmlns:sixml", "http://www.vendor.example/" );
			if ( m_FunctionGroup != null )
			{
				xmlSetAttribute( node, "FunctionGroup", m_FunctionGroup );
			}

			if ( m_Function != null )
			{
				xmlSetAttribute( node, "Function", m_Function );
			}

			if ( m_ResultCode != null )
			{
				xmlSetAttribute( node, "ResultCode", m_ResultCode.Value.ToString() );
			}

			return node;
		}
	}
}
