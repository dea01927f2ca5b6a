/*
 * Holds loyalty discounts and maps them to and from a sixml:LoyaltyDiscountList element, reading
 * every sixml:LoyaltyDiscount child and writing one child per list entry in order.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System.Collections.Generic;

	public class LoyaltyDiscountList : SixmlContainer
	{
		public LoyaltyDiscountList()
		{
		}

		public LoyaltyDiscountList( LoyaltyDiscountList value ) : base( value )
		{
			foreach ( LoyaltyDiscount element in value.m_LoyaltyDiscount )
			{
				m_LoyaltyDiscount.Add(  new LoyaltyDiscount( element ) );
			}
		}

		public LoyaltyDiscountList( XmlNode node )
		{
			foreach ( XmlNode childNode in xmlGetChildren( node, "sixml:LoyaltyDiscount" ) )
			{
				m_LoyaltyDiscount.Add(  new LoyaltyDiscount( childNode ) );
			}
		}

		private List<LoyaltyDiscount> m_LoyaltyDiscount = new List<LoyaltyDiscount>();
		/// <summary>
		/// Get-only list: there is no setter, so contents change through the returned list, which
		/// toXmlNode serialises as it stands at call time.
		/// </summary>
		public List<LoyaltyDiscount> LoyaltyDiscount
		{
			get { return m_LoyaltyDiscount; }
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:LoyaltyDiscountList" );
			foreach ( LoyaltyDiscount element in m_LoyaltyDiscount )
			{
				xmlAddChild( node, "sixml:LoyaltyDiscount", element );
			}

			return node;
		}
	}
}
