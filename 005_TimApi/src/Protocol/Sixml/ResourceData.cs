using System;
using System.Xml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	/// <summary>
	/// A single override value for a resource. The override is the element text, and
	/// ResourceParameterType is an optional attribute.
	/// </summary>
	public class ResourceParameter : SixmlContainer
	{
		// INTERNAL/EXTERNAL VALUES
		private string m_value = "";    // The value that is supposed to overwrite the default resource value.
		private string m_ResourceParameterType = null;    // The parameter attributes specify the field overwrite.
	//
	// CONVERTERS
	//
		public ResourceParameter()
		{
		}
		public ResourceParameter(ResourceParameter value) : base(value)
		{
			m_value = value.m_value;
			m_ResourceParameterType = value.m_ResourceParameterType;
		}
		public ResourceParameter(XmlNode node)
		{
			// The whole text content becomes the value. An empty element yields an empty string.
			m_value = node.getTextContent();
			// Get all attributes
			if (xmlHasAttribute(node,"ResourceParameterType")) m_ResourceParameterType = xmlGetAttribute(node,"ResourceParameterType");
		}
	//
	// ACCESSORS
	//
		public string Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
		public string ResourceParameterType
		{
			get { return m_ResourceParameterType; }
			set { m_ResourceParameterType = value; }
		}
	//
	// PUBLIC METHODS
	//
		public override XmlNode toXmlNode()
		{
			// Text content is always written. With the "" default, an unset value produces an
			// empty element rather than omitting it.
			XmlNode result = new XmlNode("sixml:ResourceParameter");
			result.setTextContent(m_value);
			// Attach all attributes
			if (m_ResourceParameterType != null) xmlSetAttribute(result,"ResourceParameterType",m_ResourceParameterType);
			return result;
		}
	}
	/// <summary>
	/// Wrapper that serializes each ResourceParameter as a repeated child element, in list order.
	/// </summary>
	public class ResourceParameterList : SixmlContainer
	{
	//
	// CONVERTERS
	//
		public ResourceParameterList()
		{
		}
		/// <summary>
		/// Copy constructor. Every item is cloned, so adding, removing or editing entries in the
		/// copy leaves the source untouched.
		/// </summary>
		public ResourceParameterList(ResourceParameterList value) : base(value)
		{
			foreach (ResourceParameter item in value.m_ResourceParameter)
				m_ResourceParameter.Add(new ResourceParameter(item));
		}
		public ResourceParameterList(XmlNode node)
		{
			// Get all children
			foreach (XmlNode child in xmlGetChildren(node, "sixml:ResourceParameter"))
				m_ResourceParameter.Add(new ResourceParameter(child));
		}
		// The parameter data.
		private System.Collections.Generic.List<ResourceParameter> m_ResourceParameter = new System.Collections.Generic.List<ResourceParameter>();
	//
	// ACCESSORS
	//
		public System.Collections.Generic.List<ResourceParameter> ResourceParameter
		{
			// Returns the live list with no setter. Callers add or remove entries in place, and
			// the field is never null.
			get { return m_ResourceParameter; }
		}
	//
	// PUBLIC METHODS
	//
		public override XmlNode toXmlNode()
		{
			XmlNode result = new XmlNode("sixml:ResourceParameterList");
			// Attach all children
			foreach (ResourceParameter item in m_ResourceParameter)
				xmlAddChild(result,"sixml:ResourceParameter",item);
			return result;
		}
	}
	/// <summary>
	/// Describes which resource to show and how. Every field is optional and is omitted from the
	/// XML when null.
	/// </summary>
	public class ResourceData : SixmlContainer
	{
		// INTERNAL/EXTERNAL VALUES
		private Nullable<int>		m_ResourceId = null;		// ID of the resource for the resource search.
		private Nullable<long>		m_Timeout = null;		// If the resource includes a countdown function, the timeout can be specified in seconds. Range 1-3'600.
		private string				m_Theme = null;			// The drawing theme for UI. (for TIM internal use)
		private string				m_Language = null;    	// ISO 639-2 code (lng). Language for the resource. (call also: 'GetInformation').
		private PlaceholderItemList	m_PlaceholderItemList = null;	// see PlaceholderItem class
	//
	// CONVERTERS
	//
		public ResourceData()
		{
		}
		/// <summary>
		/// Copy constructor. PlaceholderItemList is cloned when present; the scalar fields and
		/// strings copy directly.
		/// </summary>
		public ResourceData(ResourceData value) : base(value)
		{
			m_ResourceId = value.m_ResourceId;
			m_Timeout = value.m_Timeout;
			m_Theme = value.m_Theme;
			m_Language = value.m_Language;
			if (value.m_PlaceholderItemList != null) m_PlaceholderItemList = new PlaceholderItemList(value.m_PlaceholderItemList);
		}
		/// <summary>
		/// ResourceId is parsed with Convert.ToInt32, so values beyond the int range throw
		/// OverflowException. An empty attribute gives 0.
		/// </summary>
		public ResourceData(XmlNode node)
		{
			// Get all attributes
			if (xmlHasAttribute(node,"ResourceId")) m_ResourceId = (xmlGetAttribute(node,"ResourceId").Length > 0) ? Convert.ToInt32(xmlGetAttribute(node,"ResourceId")) : 0;
			// An empty Timeout attribute parses as 0, which lies outside the stated 1 to 3600
			// range and is written back as "0".
			if (xmlHasAttribute(node,"Timeout")) m_Timeout = (xmlGetAttribute(node,"Timeout").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node,"Timeout")) : 0;
			if (xmlHasAttribute(node,"Theme")) m_Theme = xmlGetAttribute(node,"Theme");
			// Get all children
			if (xmlHasChild(node, "sixml:Language"))
				m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
			// Language and PlaceholderItemList are child elements, unlike ResourceId, Timeout and
			// Theme, which are attributes.
			if (xmlHasChild(node, "sixml:PlaceholderItemList"))
				m_PlaceholderItemList = new PlaceholderItemList(xmlGetChild(node,"sixml:PlaceholderItemList"));
		}
	//
	// ACCESSORS
	//
		// The ResourceId identifies the resource for the resource search.
		public Nullable<int> ResourceId
		{
			get { return m_ResourceId; }
			set { m_ResourceId = value; }
		}
		// If the resource includes a countdown function, the timeout can be specified in seconds (1-3'600).
		// Additionally to the timeout, the symbol __timeout (without underscore) will be replaced by the result of the countdown function. The default color can be set by using __timeout10, __timeout15 or __timeout30 depending on the maximum count of the countdown.
		public Nullable<long> Timeout
		{
			get { return m_Timeout; }
			set { m_Timeout = value; }
		}
		// The drawing theme for UI.
		public string Theme
		{
			get { return m_Theme; }
			set { m_Theme = value; }
		}
		// ISO 639-2 code (lng). Language for the resource.
		public string Language
		{
			get { return m_Language; }
			set { m_Language = value; }
		}
		// Overwrites the values of the stored AdditionalInfoItem elements of the resource.
		public PlaceholderItemList PlaceholderItemList
		{
			get { return m_PlaceholderItemList; }
			set { m_PlaceholderItemList = value; }
		}
	//
	// PUBLIC METHODS
	//
		public override XmlNode toXmlNode()
		{
			// Attributes are written first, then the Language and PlaceholderItemList children.
			// Null fields are skipped.
			XmlNode result = new XmlNode("sixml:ResourceData");
			// Attach all attributes
			if (m_ResourceId.HasValue) xmlSetAttribute(result,"ResourceId",m_ResourceId.Value.ToString());
			if (m_Timeout.HasValue) xmlSetAttribute(result,"Timeout",m_Timeout.Value.ToString());
			if (m_Theme != null) xmlSetAttribute(result,"Theme",m_Theme);
			// Attach all children
			if (m_Language != null) xmlAddChild(result,"sixml:Language",m_Language);
			if (m_PlaceholderItemList != null) xmlAddChild(result,"sixml:PlaceholderItemList",m_PlaceholderItemList);
			return result;
		}
	}
	/// <summary>
	/// List of AdditionalInfoItem entries, serialized as repeated children in list order.
	/// </summary>
	public class AdditionalInfoList : SixmlContainer
	{
	//
	// CONVERTERS
	//
		public AdditionalInfoList()
		{
		}
		/// <summary>
		/// Copy constructor. Items are cloned one by one, so the copy owns separate item objects.
		/// </summary>
		public	AdditionalInfoList(AdditionalInfoList value) : base(value)
		{
			foreach (AdditionalInfoItem item in value.m_AdditionalInfoItem)
				m_AdditionalInfoItem.Add(new AdditionalInfoItem(item));
		}
		/// <summary>
		/// Only children named sixml:AdditionalInfoItem are collected; other children are ignored.
		/// An empty node yields an empty list.
		/// </summary>
		public AdditionalInfoList(XmlNode node)
		{
			// Get all children
			foreach (XmlNode child in xmlGetChildren(node, "sixml:AdditionalInfoItem"))
				m_AdditionalInfoItem.Add(new AdditionalInfoItem(child));
		}
		// Text items to be printed
		private System.Collections.Generic.List<AdditionalInfoItem>	m_AdditionalInfoItem = new System.Collections.Generic.List<AdditionalInfoItem>();
	//
	// ACCESSORS
	//
		public System.Collections.Generic.List<AdditionalInfoItem> AdditionalInfoItem
		{
			// Returns the live list for in-place edits. It is initialized at construction and
			// never null.
			get { return m_AdditionalInfoItem; }
		}
	//
	// PUBLIC METHODS
	//
		public override XmlNode toXmlNode()
		{
			XmlNode result = new XmlNode("sixml:AdditionalInfoList");
			foreach (AdditionalInfoItem item in m_AdditionalInfoItem)
				xmlAddChild(result,"sixml:AdditionalInfoItem",item);
			return result;
		}
	}
	/// <summary>
	/// A replacement text, optionally tied to a TextCode by the ItemTextcode attribute.
	/// </summary>
	public class AdditionalInfoItem : SixmlContainer
	{
		// INTERNAL/EXTERNAL VALUES
		private string		m_value = "";    // The replacement text.
		private Nullable<long>		m_ItemTextcode = null;    // TextCode ID: contains the TextCode (term) ID
	//
	// CONVERTERS
	//
		public AdditionalInfoItem()
		{
		}
		public AdditionalInfoItem(AdditionalInfoItem value) : base(value)
		{
			m_value = value.m_value;
			m_ItemTextcode = value.m_ItemTextcode;
		}
		public AdditionalInfoItem(XmlNode node)
		{
			// The element text becomes the value. An empty ItemTextcode attribute parses as 0, and
			// non-numeric text throws from Convert.ToInt64.
			m_value = node.getTextContent();
			// Get all attributes
			if (xmlHasAttribute(node,"ItemTextcode")) m_ItemTextcode = (xmlGetAttribute(node,"ItemTextcode").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node,"ItemTextcode")) : 0;
		}
	//
	// ACCESSORS
	//
		public string Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
		public Nullable<long> ItemTextcode
		{
			get { return m_ItemTextcode; }
			set { m_ItemTextcode = value; }
		}
	//
	// PUBLIC METHODS
	//
		public override XmlNode toXmlNode()
		{
			XmlNode result = new XmlNode("sixml:AdditionalInfoItem");
			result.setTextContent(m_value);
			// Attach all attributes
			if (m_ItemTextcode.HasValue) xmlSetAttribute(result,"ItemTextcode",m_ItemTextcode.Value.ToString());
			return result;
		}
	}
	/// <summary>
	/// Basket of items, with an optional loyalty authorization result carried as a child element.
	/// </summary>
	public class Basket : SixmlContainer
	{
		// INTERNAL/EXTERNAL VALUES
		private Nullable<long> m_LoyaltyAuthResult = null;    // LoyaltyAuthorisationResult: contains the authorization result when Basket is transmitted within LoyaltyAuthenticationResponse
		private System.Collections.Generic.List<Item> m_Item = new System.Collections.Generic.List<Item>();
	//
	// CONVERTERS
	//
		public Basket()
		{
		}
		/// <summary>
		/// Copy constructor. Each Item is cloned, so the two baskets never share item objects.
		/// </summary>
		public Basket(Basket value) : base(value)
		{
			foreach (Item item in value.m_Item)
				m_Item.Add(new Item(item));
			m_LoyaltyAuthResult = value.m_LoyaltyAuthResult;
		}
		public Basket(XmlNode node)
		{
			// Get all children
			foreach (XmlNode child in xmlGetChildren(node, "sixml:Item"))
				m_Item.Add(new Item(child));
			// LoyaltyAuthResult is read from child element text. "" gives 0 and "5" gives 5, while
			// malformed text throws.
			if (xmlHasChild(node, "sixml:LoyaltyAuthResult"))
				m_LoyaltyAuthResult = (xmlGetChild(node, "sixml:LoyaltyAuthResult").getTextContent().Length > 0) ? Convert.ToInt64(xmlGetChild(node, "sixml:LoyaltyAuthResult").getTextContent()) : 0;
		}
	//
	// ACCESSORS
	//
		public System.Collections.Generic.List<Item> Item
		{
			get { return m_Item; }
		}
		public Nullable<long> LoyaltyAuthResult
		{
			get { return m_LoyaltyAuthResult; }
			set { m_LoyaltyAuthResult = value; }
		}
	//
	// PUBLIC METHODS
	//
		public override XmlNode toXmlNode()
		{
			// All Item children are written before LoyaltyAuthResult, and the result child appears
			// only when it has a value.
			XmlNode result = new XmlNode("sixml:Basket");
			// Attach all children
			foreach (Item item in m_Item)
				xmlAddChild(result,"sixml:Item",item);
			if (m_LoyaltyAuthResult.HasValue) xmlAddChild(result,"sixml:LoyaltyAuthResult",m_LoyaltyAuthResult.Value.ToString());
			return result;
		}
	}
	/// <summary>
	/// Discount amount. The amount is element text, and the currency, exponent and discount id are
	/// attributes.
	/// </summary>
	public class AmountDiscount : SixmlContainer
	{
		// INTERNAL/EXTERNAL VALUES
		private Nullable<long> m_value = 0;    // The amount
		private string m_Currency = null;    // ISO 4217 code (cur). The currency of the amount
		private Nullable<long> m_Exponent = null;    // The exponent of the amount
		private string m_DiscountId = null;    // Identifies the applied discount RuleP.DiscountId. If null, this means another basket type discount rule with no id.
	//
	// CONVERTERS
	//
		public AmountDiscount()
		{
		}
		public AmountDiscount(AmountDiscount value) : base(value)
		{
			m_value = value.m_value;
			m_Currency = value.m_Currency;
			m_Exponent = value.m_Exponent;
			m_DiscountId = value.m_DiscountId;
		}
		public AmountDiscount(XmlNode node)
		{
			// The amount text is required to be numeric. An empty element gives 0, and "250" gives
			// 250.
			m_value = (node.getTextContent().Length > 0) ? Convert.ToInt64(node.getTextContent()) : 0;
			// Get all attributes
			if (xmlHasAttribute(node,"Currency")) m_Currency = xmlGetAttribute(node,"Currency");
			if (xmlHasAttribute(node,"Exponent")) m_Exponent = (xmlGetAttribute(node,"Exponent").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node,"Exponent")) : 0;
			if (xmlHasAttribute(node,"DiscountId")) m_DiscountId = xmlGetAttribute(node,"DiscountId");
		}
	//
	// ACCESSORS
	//
		public Nullable<long> Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
		public string Currency
		{
			get { return m_Currency; }
			set { m_Currency = value; }
		}
		public Nullable<long> Exponent
		{
			get { return m_Exponent; }
			set { m_Exponent = value; }
		}
		public string DiscountId
		{
			get { return m_DiscountId; }
			set { m_DiscountId = value; }
		}
	//
	// PUBLIC METHODS
	//
		public override XmlNode toXmlNode()
		{
			XmlNode result = new XmlNode("sixml:AmountDiscount");
			// Value must be non-null here: Nullable.Value throws InvalidOperationException when
			// Value has been set to null. The field starts at 0.
			result.setTextContent(m_value.Value.ToString());
			// Attach all attributes
			if (m_Currency != null) xmlSetAttribute(result,"Currency",m_Currency);
			if (m_Exponent.HasValue) xmlSetAttribute(result,"Exponent",m_Exponent.Value.ToString());
			if (m_DiscountId != null) xmlSetAttribute(result,"DiscountId",m_DiscountId);
			return result;
		}
	}
	/// <summary>
	/// Gross amount. It has the same layout as AmountDiscount, without the discount id.
	/// </summary>
	public class AmountGross : SixmlContainer
	{
		// INTERNAL/EXTERNAL VALUES
		private Nullable<long> m_value = 0;    // The amount
		private string m_Currency = null;    // ISO 4217 code (cur). The currency of the amount
		private Nullable<long> m_Exponent = null;    // The exponent of the amount
	//
	// CONVERTERS
	//
		public AmountGross()
		{
		}
		public AmountGross(AmountGross value) : base(value)
		{
			m_value = value.m_value;
			m_Currency = value.m_Currency;
			m_Exponent = value.m_Exponent;
		}
		public AmountGross(XmlNode node)
		{
			m_value = (node.getTextContent().Length > 0) ? Convert.ToInt64(node.getTextContent()) : 0;
			// Get all attributes
			if (xmlHasAttribute(node,"Currency")) m_Currency = xmlGetAttribute(node,"Currency");
			if (xmlHasAttribute(node,"Exponent")) m_Exponent = (xmlGetAttribute(node,"Exponent").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node,"Exponent")) : 0;
		}
	//
	// ACCESSORS
	//
		public Nullable<long> Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
		public string Currency
		{
			get { return m_Currency; }
			set { m_Currency = value; }
		}
		public Nullable<long> Exponent
		{
			get { return m_Exponent; }
			set { m_Exponent = value; }
		}
	//
	// PUBLIC METHODS
	//
		public override XmlNode toXmlNode()
		{
			XmlNode result = new XmlNode("sixml:AmountGross");
			// Value must be non-null before serializing, or Nullable.Value throws
			// InvalidOperationException.
			result.setTextContent(m_value.Value.ToString());
			// Attach all attributes
			if (m_Currency != null) xmlSetAttribute(result,"Currency",m_Currency);
			if (m_Exponent.HasValue) xmlSetAttribute(result,"Exponent",m_Exponent.Value.ToString());
			return result;
		}
	}
	/// <summary>
	/// Gross amount per unit. It has the same layout and parsing rules as AmountGross.
	/// </summary>
	public class UnitAmountGross : SixmlContainer
	{
		// INTERNAL/EXTERNAL VALUES
		private Nullable<long> m_value = 0;    // The amount
		private string m_Currency = null;    // ISO 4217 code (cur). The currency of the amount
		private Nullable<long> m_Exponent = null;    // The exponent of the amount
	//
	// CONVERTERS
	//
		public UnitAmountGross()
		{
		}
		public UnitAmountGross(UnitAmountGross value) : base(value)
		{
			m_value = value.m_value;
			m_Currency = value.m_Currency;
			m_Exponent = value.m_Exponent;
		}
		public UnitAmountGross(XmlNode node)
		{
			m_value = (node.getTextContent().Length > 0) ? Convert.ToInt64(node.getTextContent()) : 0;
			// Get all attributes
			if (xmlHasAttribute(node,"Currency")) m_Currency = xmlGetAttribute(node,"Currency");
			if (xmlHasAttribute(node,"Exponent")) m_Exponent = (xmlGetAttribute(node,"Exponent").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node,"Exponent")) : 0;
		}
	//
	// ACCESSORS
	//
		public Nullable<long> Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
		public string Currency
		{
			get { return m_Currency; }
			set { m_Currency = value; }
		}
		public Nullable<long> Exponent
		{
			get { return m_Exponent; }
			set { m_Exponent = value; }
		}
	//
	// PUBLIC METHODS
	//
		public override XmlNode toXmlNode()
		{
			XmlNode result = new XmlNode("sixml:UnitAmountGross");
			// Value must be non-null before serializing, or Nullable.Value throws
			// InvalidOperationException.
			result.setTextContent(m_value.Value.ToString());
			// Attach all attributes
			if (m_Currency != null) xmlSetAttribute(result,"Currency",m_Currency);
			if (m_Exponent.HasValue) xmlSetAttribute(result,"Exponent",m_Exponent.Value.ToString());
			return result;
		}
	}
}
