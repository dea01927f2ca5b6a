/*
 * Maps one loyalty basket item to and from a sixml:LoyaltyItem element. ItemId and ProdDescription
 * are attributes, while the amount, quantity, total, discount and coupon lists and display info
 * are optional child elements parsed by their own classes. Each part is read only when present and
 * written only when non-null, so a null field means the element was absent. The copy constructor
 * deep-copies every nested child through that child's own copy constructor.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{

	public class LoyaltyItem : SixmlContainer
	{
		public LoyaltyItem()
		{
		}

		public LoyaltyItem( LoyaltyItem value ) : base( value )
		{
			m_ItemId = value.m_ItemId;
			m_ProdDescription = value.m_ProdDescription;
			// Nested objects are cloned rather than shared, so changing the copy's Amount or lists
			// leaves the source item untouched; a null stays null.
			m_Amount = value.m_Amount != null ? new Amount( value.m_Amount ) : null;
			m_ItemQuantity = value.m_ItemQuantity != null ? new ItemQuantity( value.m_ItemQuantity ) : null;
			m_AmountTotal = value.m_AmountTotal != null ? new AmountTotal( value.m_AmountTotal ) : null;
			m_LoyaltyDiscountList = value.m_LoyaltyDiscountList != null ? new LoyaltyDiscountList( value.m_LoyaltyDiscountList ) : null;
			m_LoyaltyCouponList = value.m_LoyaltyCouponList != null ? new LoyaltyCouponList( value.m_LoyaltyCouponList ) : null;
			m_DisplayProductInfo = value.m_DisplayProductInfo != null ? new DisplayProductInfo( value.m_DisplayProductInfo ) : null;
		}

		public LoyaltyItem( XmlNode node )
		{
			if ( xmlHasAttribute( node, "ItemId" ) )
			{
				m_ItemId = xmlGetAttribute( node, "ItemId" );
			}

			if ( xmlHasAttribute( node, "ProdDescription" ) )
			{
				m_ProdDescription = xmlGetAttribute( node, "ProdDescription" );
			}

			// Each child is looked up by its sixml-qualified name and handed to the matching class
			// to parse; a missing child leaves its field null.
			if ( xmlHasChild( node, "sixml:Amount" ) )
			{
				m_Amount = new Amount( xmlGetChild( node, "sixml:Amount" ) );
			}

			if ( xmlHasChild( node, "sixml:ItemQuantity" ) )
			{
				m_ItemQuantity = new ItemQuantity( xmlGetChild( node, "sixml:ItemQuantity" ) );
			}

			if ( xmlHasChild( node, "sixml:AmountTotal" ) )
			{
				m_AmountTotal = new AmountTotal( xmlGetChild( node, "sixml:AmountTotal" ) );
			}

			// A present but empty sixml:LoyaltyDiscountList gives an empty list object, not null,
			// so it is written back as an empty element.
			if ( xmlHasChild( node, "sixml:LoyaltyDiscountList" ) )
			{
				m_LoyaltyDiscountList = new LoyaltyDiscountList( xmlGetChild( node, "sixml:LoyaltyDiscountList" ) );
			}

			if ( xmlHasChild( node, "sixml:LoyaltyCouponList" ) )
			{
				m_LoyaltyCouponList = new LoyaltyCouponList( xmlGetChild( node, "sixml:LoyaltyCouponList" ) );
			}

			if ( xmlHasChild( node, "sixml:DisplayProductInfo" ) )
			{
				m_DisplayProductInfo = new DisplayProductInfo( xmlGetChild( node, "sixml:DisplayProductInfo" ) );
			}
		}

		private string m_ItemId = null;
		public string ItemId
		{
			set { m_ItemId = value; }
			get { return m_ItemId; }
		}

		private string m_ProdDescription = null;
		public string ProdDescription
		{
			set { m_ProdDescription = value; }
			get { return m_ProdDescription; }
		}

		/// <summary>
		/// Amount, ItemQuantity and AmountTotal are independent fields; this class does not compute
		/// AmountTotal from the other two.
		/// </summary>
		private Amount m_Amount = null;
		public Amount Amount
		{
			set { m_Amount = value; }
			get { return m_Amount; }
		}

		private ItemQuantity m_ItemQuantity = null;
		public ItemQuantity ItemQuantity
		{
			set { m_ItemQuantity = value; }
			get { return m_ItemQuantity; }
		}

		private AmountTotal m_AmountTotal = null;
		public AmountTotal AmountTotal
		{
			set { m_AmountTotal = value; }
			get { return m_AmountTotal; }
		}

		/// <summary>
		/// Null means there is no discount list element; an empty list object instead writes an
		/// empty sixml:LoyaltyDiscountList.
		/// </summary>
		private LoyaltyDiscountList m_LoyaltyDiscountList = null;
		public LoyaltyDiscountList LoyaltyDiscountList
		{
			set { m_LoyaltyDiscountList = value; }
			get { return m_LoyaltyDiscountList; }
		}

		private LoyaltyCouponList m_LoyaltyCouponList = null;
		public LoyaltyCouponList LoyaltyCouponList
		{
			set { m_LoyaltyCouponList = value; }
			get { return m_LoyaltyCouponList; }
		}

		private DisplayProductInfo m_DisplayProductInfo = null;
		public DisplayProductInfo DisplayProductInfo
		{
			set { m_DisplayProductInfo = value; }
			get { return m_DisplayProductInfo; }
		}

		public override XmlNode toXmlNode()
		{
			// Attributes are set first, then children are added in a fixed order: Amount,
			// ItemQuantity, AmountTotal, LoyaltyDiscountList, LoyaltyCouponList,
			// DisplayProductInfo.
			XmlNode node = new XmlNode( "sixml:LoyaltyItem" );
			if ( m_ItemId != null )
			{
				xmlSetAttribute( node, "ItemId", m_ItemId );
			}

			if ( m_ProdDescription != null )
			{
				xmlSetAttribute( node, "ProdDescription", m_ProdDescription );
			}

			if ( m_Amount != null )
			{
				xmlAddChild( node, "sixml:Amount", m_Amount );
			}

			if ( m_ItemQuantity != null )
			{
				xmlAddChild( node, "sixml:ItemQuantity", m_ItemQuantity );
			}

			if ( m_AmountTotal != null )
			{
				xmlAddChild( node, "sixml:AmountTotal", m_AmountTotal );
			}

			if ( m_LoyaltyDiscountList != null )
			{
				xmlAddChild( node, "sixml:LoyaltyDiscountList", m_LoyaltyDiscountList );
			}

			if ( m_LoyaltyCouponList != null )
			{
				xmlAddChild( node, "sixml:LoyaltyCouponList", m_LoyaltyCouponList );
			}

			if ( m_DisplayProductInfo != null )
			{
				xmlAddChild( node, "sixml:DisplayProductInfo", m_DisplayProductInfo );
			}

			return node;
		}
	}
}
