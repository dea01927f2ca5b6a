/*
 * Maps a cashback amount, held as a whole number in the text content with optional Currency and
 * Exponent attributes, to and from a sixml:LoyaltyCashbackAmount element.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;

	public class LoyaltyCashbackAmount : SixmlContainer
	{
		public LoyaltyCashbackAmount()
		{
		}

		public LoyaltyCashbackAmount( LoyaltyCashbackAmount value ) : base( value )
		{
			m_value = value.m_value;
			m_Currency = value.m_Currency;
			m_Exponent = value.m_Exponent;
		}

		public LoyaltyCashbackAmount( XmlNode node )
		{
			// Empty text gives 0, so an element with no content reads as Value 0; "1250" reads as
			// 1250, and non-numeric text throws from Convert.ToInt64.
			m_value = node.getTextContent().Length > 0 ? Convert.ToInt64( node.getTextContent() ) : (long?)0L;

			if ( xmlHasAttribute( node, "Currency" ) )
			{
				m_Currency = xmlGetAttribute( node, "Currency" );
			}

			if ( xmlHasAttribute( node, "Exponent" ) )
			{
				m_Exponent = xmlGetAttribute( node, "Exponent" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "Exponent" ) ) : (long?)0L;
			}
		}

		/// <summary>
		/// Starts at 0 rather than null; toXmlNode always reads Value.Value for the text content,
		/// so this must stay set.
		/// </summary>
		private long? m_value = (long?)0L;
		public long? Value
		{
			set { m_value = value;  }
			get { return m_value; }
		}

		private string m_Currency = null;
		public string Currency
		{
			set { m_Currency = value; }
			get { return m_Currency; }
		}

		private long? m_Exponent = null;
		public long? Exponent
		{
			set { m_Exponent = value; }
			get { return m_Exponent; }
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:LoyaltyCashbackAmount" );
			node.setTextContent( m_value.Value.ToString() );
			if ( m_Currency != null )
			{
				xmlSetAttribute( node, "Currency", m_Currency );
			}

			if ( m_Exponent != null )
			{
				xmlSetAttribute( node, "Exponent", m_Exponent.Value.ToString() );
			}

			return node;
		}
	}
}
