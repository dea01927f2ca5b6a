/*
 * Maps a sixml:VasCheckoutInformation element to and from an optional ProvideBasketFlag, an
 * optional LoyaltyInformationList, an optional LoyaltyCouponList and any number of
 * sixml:VasInformationList children. The flag is carried as a child element with text "1" or "0"
 * rather than as an attribute. Optional parts are read when present and written when non-null, and
 * the repeated children are written in list order.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System.Collections.Generic;

	public class VasCheckoutInformation : SixmlContainer
	{
		public VasCheckoutInformation()
		{
		}

		public VasCheckoutInformation( VasCheckoutInformation value ) : base( value )
		{
			m_ProvideBasketFlag = value.m_ProvideBasketFlag;
			// Nested lists are cloned through their copy constructors and each VasInformationList
			// entry is cloned separately, so the copy shares no nested container objects with the
			// source.
			m_LoyaltyInformationList = value.m_LoyaltyInformationList != null ? new LoyaltyInformationList( value.m_LoyaltyInformationList ) : null;
			m_LoyaltyCouponList = value.m_LoyaltyCouponList != null ? new LoyaltyCouponList( value.m_LoyaltyCouponList ) : null;
			foreach ( VasInformationList element in value.m_VasInformationList )
			{
				m_VasInformationList.Add(  new VasInformationList( element ) );
			}
		}

		public VasCheckoutInformation( XmlNode node )
		{
			if ( xmlHasChild( node, "sixml:ProvideBasketFlag" ) )
			{
				// Only the exact text "1" gives true; "0", "true" and empty text all give false,
				// while a missing element leaves the flag null.
				m_ProvideBasketFlag = xmlGetChild( node, "sixml:ProvideBasketFlag" ).getTextContent() == "1";
			}

			if ( xmlHasChild( node, "sixml:LoyaltyInformationList" ) )
			{
				m_LoyaltyInformationList = new LoyaltyInformationList( xmlGetChild( node, "sixml:LoyaltyInformationList" ) );
			}

			if ( xmlHasChild( node, "sixml:LoyaltyCouponList" ) )
			{
				m_LoyaltyCouponList = new LoyaltyCouponList( xmlGetChild( node, "sixml:LoyaltyCouponList" ) );
			}

			// VasInformationList may repeat: each matching child becomes a separate entry, with no
			// wrapper element around them.
			foreach ( XmlNode childNode in xmlGetChildren( node, "sixml:VasInformationList" ) )
			{
				m_VasInformationList.Add(  new VasInformationList( childNode ) );
			}
		}

		private bool? m_ProvideBasketFlag = null;
		public bool? ProvideBasketFlag
		{
			set { m_ProvideBasketFlag = value; }
			get { return m_ProvideBasketFlag; }
		}

		private LoyaltyInformationList m_LoyaltyInformationList = null;
		public LoyaltyInformationList LoyaltyInformationList
		{
			set { m_LoyaltyInformationList = value; }
			get { return m_LoyaltyInformationList; }
		}

		private LoyaltyCouponList m_LoyaltyCouponList = null;
		public LoyaltyCouponList LoyaltyCouponList
		{
			set { m_LoyaltyCouponList = value; }
			get { return m_LoyaltyCouponList; }
		}

		private List<VasInformationList> m_VasInformationList = new List<VasInformationList>();
		public List<VasInformationList> VasInformationList
		{
			get { return m_VasInformationList; }
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:VasCheckoutInformation" );
			if ( m_ProvideBasketFlag != null )
			{
				// True is written as "1" and false as "0", matching what the constructor reads.
				xmlAddChild( node, "sixml:ProvideBasketFlag", m_ProvideBasketFlag.Value ? "1" : "0" );
			}

			if ( m_LoyaltyInformationList != null )
			{
				xmlAddChild( node, "sixml:LoyaltyInformationList", m_LoyaltyInformationList );
			}

			if ( m_LoyaltyCouponList != null )
			{
				xmlAddChild( node, "sixml:LoyaltyCouponList", m_LoyaltyCouponList );
			}

			foreach ( VasInformationList element in m_VasInformationList )
			{
				xmlAddChild( node, "sixml:VasInformationList", element );
			}

			return node;
		}
	}
}
