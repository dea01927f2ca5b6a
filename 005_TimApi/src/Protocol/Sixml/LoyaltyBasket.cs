/*
 * Holds the items of a loyalty basket and maps them to and from a sixml:LoyaltyBasket element,
 * with one sixml:LoyaltyItem child per item in list order.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System.Collections.Generic;

	public class LoyaltyBasket : SixmlContainer
	{
		public LoyaltyBasket()
		{
		}

		public LoyaltyBasket( LoyaltyBasket value ) : base( value )
		{
			foreach ( LoyaltyItem element in value.m_LoyaltyItem )
			{
				m_LoyaltyItem.Add(  new LoyaltyItem( element ) );
			}
		}

		public LoyaltyBasket( XmlNode node )
		{
			foreach ( XmlNode childNode in xmlGetChildren( node, "sixml:LoyaltyItem" ) )
			{
				m_LoyaltyItem.Add(  new LoyaltyItem( childNode ) );
			}
		}

		private List<LoyaltyItem> m_LoyaltyItem = new List<LoyaltyItem>();
		/// <summary>
		/// Get-only: callers add or remove items on the returned list itself, and toXmlNode reads
		/// whatever it holds at that moment.
		/// </summary>
		public List<LoyaltyItem> LoyaltyItem
		{
			get { return m_LoyaltyItem; }
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:LoyaltyBasket" );
			foreach ( LoyaltyItem element in m_LoyaltyItem )
			{
				xmlAddChild( node, "sixml:LoyaltyItem", element );
			}

			return node;
		}
	}
}
