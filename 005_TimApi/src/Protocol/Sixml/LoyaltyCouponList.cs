/*
 * Holds a list of loyalty coupons and maps it to and from a sixml:LoyaltyCouponList wrapper
 * element, with one sixml:LoyaltyCoupon child per coupon.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System.Collections.Generic;

	public class LoyaltyCouponList : SixmlContainer
	{
		public LoyaltyCouponList()
		{
		}

		public LoyaltyCouponList( LoyaltyCouponList value ) : base( value )
		{
			// Coupons are cloned one by one, so editing the copy does not change the source list.
			foreach ( LoyaltyCoupon element in value.m_LoyaltyCoupon )
			{
				m_LoyaltyCoupon.Add(  new LoyaltyCoupon( element ) );
			}
		}

		public LoyaltyCouponList( XmlNode node )
		{
			foreach ( XmlNode childNode in xmlGetChildren( node, "sixml:LoyaltyCoupon" ) )
			{
				m_LoyaltyCoupon.Add(  new LoyaltyCoupon( childNode ) );
			}
		}

		private List<LoyaltyCoupon> m_LoyaltyCoupon = new List<LoyaltyCoupon>();
		public List<LoyaltyCoupon> LoyaltyCoupon
		{
			get { return m_LoyaltyCoupon; }
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:LoyaltyCouponList" );
			// An empty list still yields the wrapper element, just with no children.
			foreach ( LoyaltyCoupon element in m_LoyaltyCoupon )
			{
				xmlAddChild( node, "sixml:LoyaltyCoupon", element );
			}

			return node;
		}
	}
}
