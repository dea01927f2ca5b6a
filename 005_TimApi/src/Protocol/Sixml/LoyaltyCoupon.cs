/*
 * Maps one loyalty coupon to and from a sixml:LoyaltyCoupon element: a whole-number value in the
 * text content plus optional CouponId, Currency, Exponent and CouponRejectionReason attributes.
 * The XmlNode constructor sets only fields whose attributes exist, toXmlNode writes only the
 * non-null ones, and the copy constructor duplicates all five fields.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;

	public class LoyaltyCoupon : SixmlContainer
	{
		public LoyaltyCoupon()
		{
		}

		public LoyaltyCoupon( LoyaltyCoupon value ) : base( value )
		{
			m_value = value.m_value;
			m_CouponId = value.m_CouponId;
			m_Currency = value.m_Currency;
			m_Exponent = value.m_Exponent;
			m_CouponRejectionReason = value.m_CouponRejectionReason;
		}

		public LoyaltyCoupon( XmlNode node )
		{
			// Empty text content reads as 0 rather than failing; any other text must parse with
			// Convert.ToInt64, or the constructor throws.
			m_value = node.getTextContent().Length > 0 ? Convert.ToInt64( node.getTextContent() ) : (long?)0L;

			if ( xmlHasAttribute( node, "CouponId" ) )
			{
				m_CouponId = xmlGetAttribute( node, "CouponId" );
			}

			if ( xmlHasAttribute( node, "Currency" ) )
			{
				m_Currency = xmlGetAttribute( node, "Currency" );
			}

			if ( xmlHasAttribute( node, "Exponent" ) )
			{
				// An Exponent attribute that is present but empty becomes 0, so it is written back
				// as "0" rather than dropped.
				m_Exponent = xmlGetAttribute( node, "Exponent" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "Exponent" ) ) : (long?)0L;
			}

			if ( xmlHasAttribute( node, "CouponRejectionReason" ) )
			{
				m_CouponRejectionReason = xmlGetAttribute( node, "CouponRejectionReason" );
			}
		}

		/// <summary>
		/// Defaults to 0 so that a coupon built with the parameterless constructor still serialises
		/// a value.
		/// </summary>
		private long? m_value = (long?)0L;
		public long? Value
		{
			set { m_value = value;  }
			get { return m_value; }
		}

		private string m_CouponId = null;
		public string CouponId
		{
			set { m_CouponId = value; }
			get { return m_CouponId; }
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

		private string m_CouponRejectionReason = null;
		public string CouponRejectionReason
		{
			set { m_CouponRejectionReason = value; }
			get { return m_CouponRejectionReason; }
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:LoyaltyCoupon" );
			// The value is always written, so Value must be non-null when this runs.
			node.setTextContent( m_value.Value.ToString() );
			if ( m_CouponId != null )
			{
				xmlSetAttribute( node, "CouponId", m_CouponId );
			}

			if ( m_Currency != null )
			{
				xmlSetAttribute( node, "Currency", m_Currency );
			}

			if ( m_Exponent != null )
			{
				xmlSetAttribute( node, "Exponent", m_Exponent.Value.ToString() );
			}

			if ( m_CouponRejectionReason != null )
			{
				xmlSetAttribute( node, "CouponRejectionReason", m_CouponRejectionReason );
			}

			return node;
		}
	}
}
