/*
 * Holds the fields of a purchase request and converts them to and from an XML request node. A new
 * instance starts with function group FinTransaction and function Purchase. An instance read from
 * XML takes those two values only from the node's attributes, so they stay null when the
 * attributes are absent. Every optional part is either null or set, and toXmlNode writes only the
 * set parts, using the same element names the XML constructor looks up. The three get methods let
 * the SixmlMessage base work with the function group, function and sequence number without knowing
 * this type.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_Purchase : SixmlMessage
	{
		private string m_FunctionGroup;
		private string m_Function;
		/// <summary>
		/// Null until a caller sets it or it is read from a node; the default constructor leaves it
		/// null, and toXmlNode then omits the SequenceNumber attribute.
		/// </summary>
		private long? m_SequenceNumber;
		/// <summary>
		/// UsrId and every optional part below default to null, which stands for an element that is
		/// absent both when read and when written.
		/// </summary>
		private long? m_UsrId = null;
		private Amount m_Amount = null;
		private TransactionData m_TransactionData = null;
		private MerchantOptionList m_MerchantOptionList = null;
		private AccessibilityOptionList m_AccessibilityOptionList = null;
		private CustomerData m_CustomerData = null;
		private string m_Language = null;
		private Basket m_Basket = null;
		private AmountTip m_AmountTip = null;
		private LoyaltyCouponList m_LoyaltyCouponList = null;
		private AmountDiscount m_AmountDiscount = null;
		/// <summary>
		/// Sets the two identifying values through the properties; these are the values that
		/// getFunctionGroup, getFunction and toXmlNode later report.
		/// </summary>
		public Request_Purchase()
		{
			this.FunctionGroup = "FinTransaction";
			this.Function = "Purchase";
		}
		/// <summary>
		/// Copy constructor: strings and nullable numbers are assigned directly, while each nested
		/// part is rebuilt through its own copy constructor, so the new request holds new part
		/// objects rather than the source's references.
		/// </summary>
		public Request_Purchase(Request_Purchase value) : base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_UsrId = value.m_UsrId;
			this.m_Amount = new Amount(value.m_Amount);
			this.m_TransactionData = new TransactionData(value.m_TransactionData);
			this.m_MerchantOptionList = new MerchantOptionList(value.m_MerchantOptionList);
			this.m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
			this.m_CustomerData = new CustomerData(value.m_CustomerData);
			this.m_Language = value.m_Language;
			this.m_Basket = new Basket(value.m_Basket);
			this.m_AmountTip = new AmountTip(value.m_AmountTip);
			this.m_LoyaltyCouponList = new LoyaltyCouponList(value.m_LoyaltyCouponList);
			this.m_AmountDiscount = new AmountDiscount(value.m_AmountDiscount);
		}
		/// <summary>
		/// Reads a request from a node without applying the FinTransaction/Purchase defaults: each
		/// field is filled only when its attribute or child is present, and otherwise keeps its
		/// initial null.
		/// </summary>
		public Request_Purchase(XmlNode node)
		{
			if (this.xmlHasAttribute(node, "FunctionGroup"))
			{
				this.m_FunctionGroup = this.xmlGetAttribute(node, "FunctionGroup");
			}
			if (this.xmlHasAttribute(node, "Function"))
			{
				this.m_Function = this.xmlGetAttribute(node, "Function");
			}
			if (this.xmlHasAttribute(node, "SequenceNumber"))
			{
				// An empty attribute is read as 0, e.g. SequenceNumber="" gives 0 and "15" gives
				// 15; text that is not a whole number, or one outside the long range, makes
				// Convert.ToInt64 throw and the constructor fails.
				this.m_SequenceNumber = new long?(System.Convert.ToInt64((this.xmlGetAttribute(node, "SequenceNumber").Length > 0) ? this.xmlGetAttribute(node, "SequenceNumber") : "0"));
			}
			if (this.xmlHasChild(node, "sixml:UsrId"))
			{
				// UsrId comes from the element's text rather than an attribute, under the same
				// empty-to-0 rule as SequenceNumber.
				this.m_UsrId = new long?(System.Convert.ToInt64((this.xmlGetChild(node, "sixml:UsrId").getTextContent().Length > 0) ? this.xmlGetChild(node, "sixml:UsrId").getTextContent() : "0"));
			}
			if (this.xmlHasChild(node, "sixml:Amount"))
			{
				// Each nested part is parsed by its own node constructor; this method only checks
				// that the child is present.
				this.m_Amount = new Amount(this.xmlGetChild(node, "sixml:Amount"));
			}
			if (this.xmlHasChild(node, "sixml:TransactionData"))
			{
				this.m_TransactionData = new TransactionData(this.xmlGetChild(node, "sixml:TransactionData"));
			}
			if (this.xmlHasChild(node, "sixml:MerchantOptionList"))
			{
				this.m_MerchantOptionList = new MerchantOptionList(this.xmlGetChild(node, "sixml:MerchantOptionList"));
			}
			if (this.xmlHasChild(node, "sixml:AccessibilityOptionList"))
			{
				this.m_AccessibilityOptionList = new AccessibilityOptionList(this.xmlGetChild(node, "sixml:AccessibilityOptionList"));
			}
			if (this.xmlHasChild(node, "sixml:CustomerData"))
			{
				this.m_CustomerData = new CustomerData(this.xmlGetChild(node, "sixml:CustomerData"));
			}
			if (this.xmlHasChild(node, "sixml:Language"))
			{
				// Language is kept as the raw element text, without parsing or checking.
				this.m_Language = this.xmlGetChild(node, "sixml:Language").getTextContent();
			}
			if (this.xmlHasChild(node, "sixml:Basket"))
			{
				this.m_Basket = new Basket(this.xmlGetChild(node, "sixml:Basket"));
			}
			if (this.xmlHasChild(node, "sixml:AmountTip"))
			{
				this.m_AmountTip = new AmountTip(this.xmlGetChild(node, "sixml:AmountTip"));
			}
			if (this.xmlHasChild(node, "sixml:LoyaltyCouponList"))
			{
				this.m_LoyaltyCouponList = new LoyaltyCouponList(this.xmlGetChild(node, "sixml:LoyaltyCouponList"));
			}
			if (this.xmlHasChild(node, "sixml:AmountDiscount"))
			{
				this.m_AmountDiscount = new AmountDiscount(this.xmlGetChild(node, "sixml:AmountDiscount"));
			}
		}
		/// <summary>
		/// Setting FunctionGroup or Function changes what getFunctionGroup, getFunction and
		/// toXmlNode report; a null value drops that attribute from the written node.
		/// </summary>
		public string FunctionGroup
		{
			get
			{
				return this.m_FunctionGroup;
			}
			set
			{
				this.m_FunctionGroup = value;
			}
		}
		public string Function
		{
			get
			{
				return this.m_Function;
			}
			set
			{
				this.m_Function = value;
			}
		}
		public long? SequenceNumber
		{
			get
			{
				return this.m_SequenceNumber;
			}
			set
			{
				this.m_SequenceNumber = value;
			}
		}
		public long? UsrId
		{
			get
			{
				return this.m_UsrId;
			}
			set
			{
				this.m_UsrId = value;
			}
		}
		public Amount Amount
		{
			get
			{
				return this.m_Amount;
			}
			set
			{
				this.m_Amount = value;
			}
		}
		public TransactionData TransactionData
		{
			get
			{
				return this.m_TransactionData;
			}
			set
			{
				this.m_TransactionData = value;
			}
		}
		public MerchantOptionList MerchantOptionList
		{
			get
			{
				return this.m_MerchantOptionList;
			}
			set
			{
				this.m_MerchantOptionList = value;
			}
		}
		public AccessibilityOptionList AccessibilityOptionList
		{
			get
			{
				return this.m_AccessibilityOptionList;
			}
			set
			{
				this.m_AccessibilityOptionList = value;
			}
		}
		public CustomerData CustomerData
		{
			get
			{
				return this.m_CustomerData;
			}
			set
			{
				this.m_CustomerData = value;
			}
		}
		public string Language
		{
			get
			{
				return this.m_Language;
			}
			set
			{
				this.m_Language = value;
			}
		}
		public Basket Basket
		{
			get
			{
				return this.m_Basket;
			}
			set
			{
				this.m_Basket = value;
			}
		}
		public AmountTip AmountTip
		{
			get
			{
				return this.m_AmountTip;
			}
			set
			{
				this.m_AmountTip = value;
			}
		}
		public LoyaltyCouponList LoyaltyCouponList
		{
			get
			{
				return this.m_LoyaltyCouponList;
			}
			set
			{
				this.m_LoyaltyCouponList = value;
			}
		}
		public AmountDiscount AmountDiscount
		{
			get
			{
				return this.m_AmountDiscount;
			}
			set
			{
				this.m_AmountDiscount = value;
			}
		}
		/// <summary>
		/// These overrides return the same fields as the properties, so a change made through a
		/// setter is also seen through the SixmlMessage methods.
		/// </summary>
		public override string getFunctionGroup()
		{
			return this.m_FunctionGroup;
		}
		public override string getFunction()
		{
			return this.m_Function;
		}
		public override long? getSequenceNumber()
		{
			return this.m_SequenceNumber;
		}
		/// <summary>
		/// Builds a new sixml:Request node: first the namespace declaration, then FunctionGroup,
		/// Function and SequenceNumber as attributes, then each non-null part as a child in a fixed
		/// order.
		/// </summary>
		public override XmlNode toXmlNode()
		{
			XmlNode xmlNode = new XmlNode("sixml:Request");
			this.xmlSetAttribute(xmlNode, "xmlns:sixml", "http://www.terminal-protocol.example/");
			if (this.m_FunctionGroup != null)
			{
				this.xmlSetAttribute(xmlNode, "FunctionGroup", this.m_FunctionGroup);
			}
			if (this.m_Function != null)
			{
				this.xmlSetAttribute(xmlNode, "Function", this.m_Function);
			}
			if (this.m_SequenceNumber.HasValue)
			{
				// Written as decimal digits, e.g. 15 becomes "15", which the XML constructor
				// parses back to 15.
				this.xmlSetAttribute(xmlNode, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
			if (this.m_UsrId.HasValue)
			{
				// UsrId is written as element text, the same form in which the XML constructor
				// reads it.
				this.xmlAddChild(xmlNode, "sixml:UsrId", this.m_UsrId.Value.ToString());
			}
			if (this.m_Amount != null)
			{
				this.xmlAddChild(xmlNode, "sixml:Amount", this.m_Amount);
			}
			if (this.m_TransactionData != null)
			{
				this.xmlAddChild(xmlNode, "sixml:TransactionData", this.m_TransactionData);
			}
			if (this.m_MerchantOptionList != null)
			{
				this.xmlAddChild(xmlNode, "sixml:MerchantOptionList", this.m_MerchantOptionList);
			}
			if (this.m_AccessibilityOptionList != null)
			{
				this.xmlAddChild(xmlNode, "sixml:AccessibilityOptionList", this.m_AccessibilityOptionList);
			}
			if (this.m_CustomerData != null)
			{
				this.xmlAddChild(xmlNode, "sixml:CustomerData", this.m_CustomerData);
			}
			// Only a null Language is left out; an empty string is still passed to xmlAddChild.
			if (this.m_Language != null)
			{
				this.xmlAddChild(xmlNode, "sixml:Language", this.m_Language);
			}
			if (this.m_Basket != null)
			{
				this.xmlAddChild(xmlNode, "sixml:Basket", this.m_Basket);
			}
			if (this.m_AmountTip != null)
			{
				this.xmlAddChild(xmlNode, "sixml:AmountTip", this.m_AmountTip);
			}
			if (this.m_LoyaltyCouponList != null)
			{
				this.xmlAddChild(xmlNode, "sixml:LoyaltyCouponList", this.m_LoyaltyCouponList);
			}
			if (this.m_AmountDiscount != null)
			{
				this.xmlAddChild(xmlNode, "sixml:AmountDiscount", this.m_AmountDiscount);
			}
			return xmlNode;
		}
	}
}
