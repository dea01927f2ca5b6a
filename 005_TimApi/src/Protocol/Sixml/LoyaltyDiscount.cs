/*
 * Maps one loyalty discount to and from a sixml:LoyaltyDiscount element, keeping the amount as
 * whole-number text content and DiscountDescription, Currency and Exponent as optional attributes.
 * Parsing and writing mirror each other, so attributes missing on input stay missing on output.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;

	public class LoyaltyDiscount : SixmlContainer
	{
		public LoyaltyDiscount()
		{
		}

		public LoyaltyDiscount( LoyaltyDiscount value ) : base( value )
		{
			m_value = value.m_value;
			m_DiscountDescription = value.m_DiscountDescription;
			m_Currency = value.m_Currency;
			m_Exponent = value.m_Exponent;
		}

		public LoyaltyDiscount( XmlNode node )
		{
			// Empty content is taken as 0; for example an element with no text reads as Value 0
			// and is written back with text "0".
			m_value = node.getTextContent().Length > 0 ? Convert.ToInt64( node.getTextContent() ) : (long?)0L;

			if ( xmlHasAttribute( node, "DiscountDescription" ) )
			{
				m_DiscountDescription = xmlGetAttribute( node, "DiscountDescription" );
			}

			if ( xmlHasAttribute( node, "Currency" ) )
			{
				m_Currency = xmlGetAttribute( node, "Currency" );
			}

			if ( xmlHasAttribute( node, "Exponent" ) )
			{
				// A present but empty Exponent becomes 0, while an absent one stays null and is
				// not written.
				m_Exponent = xmlGetAttribute( node, "Exponent" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "Exponent" ) ) : (long?)0L;
			}
		}

		private long? m_value = (long?)0L;
		public long? Value
		{
			set { m_value = value;  }
			get { return m_value; }
		}

		private string m_DiscountDescription = null;
		public string DiscountDescription
		{
			set { m_DiscountDescription = value; }
			get { return m_DiscountDescription; }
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
			XmlNode node = new XmlNode( "sixml:LoyaltyDiscount" );
			// The value is written unconditionally and needs a non-null Value.
			node.setTextContent( m_value.Value.ToString() );
			if ( m_DiscountDescription != null )
			{
				xmlSetAttribute( node, "DiscountDescription", m_DiscountDescription );
			}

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
