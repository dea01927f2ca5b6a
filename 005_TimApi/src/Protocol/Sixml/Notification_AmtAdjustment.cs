/*
 * Carries an amount-adjustment notification in the FinTransaction group and converts it to and
 * from a sixml:Notification XML element. The parameterless constructor stamps the group and
 * function names for outgoing use. The XmlNode constructor fills only the fields whose attribute
 * or child element is present. toXmlNode writes back only the non-null fields, in a fixed order.
 * Every field is optional, and null means the matching attribute or element is absent.
 */
#pragma warning disable 1591
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
public class Notification_AmtAdjustment : SixmlMessage {
#region las Properties
	/// <summary>
	/// Attribute values that identify the message kind: the parameterless constructor sets them,
	/// but the XML constructor leaves them null when the node lacks those attributes.
	/// </summary>
	private string m_FunctionGroup = null;
	private string m_Function = null;
	private Amount m_Amount = null;
	private AccessibilityOptionList m_AccessibilityOptionList = null;
	private LoyaltyCouponList m_LoyaltyCouponList = null;
	private AmountDiscount m_AmountDiscount = null;
	private LoyaltyInformationList m_LoyaltyInformationList = null;

	public Notification_AmtAdjustment() {
		FunctionGroup = "FinTransaction";
		Function = "AmtAdjustment";
	}
	/// <summary>
	/// Deep copy: each nested object goes through its own copy constructor, so changing the copy's
	/// Amount or lists leaves the source untouched. The null test on each member keeps an absent
	/// element absent in the copy.
	/// </summary>
	public Notification_AmtAdjustment(Notification_AmtAdjustment value) : base(value) {
		m_FunctionGroup = value.m_FunctionGroup;
		m_Function = value.m_Function;
		m_Amount = value.m_Amount != null ? new Amount(value.m_Amount) : null;
		m_AccessibilityOptionList = value.m_AccessibilityOptionList != null ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null;
		m_LoyaltyCouponList = value.m_LoyaltyCouponList != null ? new LoyaltyCouponList(value.m_LoyaltyCouponList) : null;
		m_AmountDiscount = value.m_AmountDiscount != null ? new AmountDiscount(value.m_AmountDiscount) : null;
		m_LoyaltyInformationList = value.m_LoyaltyInformationList != null ? new LoyaltyInformationList(value.m_LoyaltyInformationList) : null;
	}
	/// <summary>
	/// Sets each field only when the node holds the matching attribute or child. A node without a
	/// FunctionGroup attribute therefore yields null there, not FinTransaction. Each nested element
	/// is parsed by its own type's XmlNode constructor.
	/// </summary>
	public Notification_AmtAdjustment(XmlNode node) {
		if ( xmlHasAttribute(node, "FunctionGroup") ) {
			m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
		}
		if ( xmlHasAttribute(node, "Function") ) {
			m_Function = xmlGetAttribute(node, "Function");
		}
		if ( xmlHasChild(node, "sixml:Amount") ) {
			m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
		}
		if ( xmlHasChild(node, "sixml:AccessibilityOptionList") ) {
			m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
		}
		if ( xmlHasChild(node, "sixml:LoyaltyCouponList") ) {
			m_LoyaltyCouponList = new LoyaltyCouponList(xmlGetChild(node, "sixml:LoyaltyCouponList"));
		}
		if ( xmlHasChild(node, "sixml:AmountDiscount") ) {
			m_AmountDiscount = new AmountDiscount(xmlGetChild(node, "sixml:AmountDiscount"));
		}
		if ( xmlHasChild(node, "sixml:LoyaltyInformationList") ) {
			m_LoyaltyInformationList = new LoyaltyInformationList(xmlGetChild(node, "sixml:LoyaltyInformationList"));
		}
	}

	public string FunctionGroup { get { return m_FunctionGroup; } set { m_FunctionGroup = value; } }
	public string Function { get { return m_Function; } set { m_Function = value; } }
	public Amount Amount { get { return m_Amount; } set { m_Amount = value; } }
	public AccessibilityOptionList AccessibilityOptionList { get { return m_AccessibilityOptionList; } set { m_AccessibilityOptionList = value; } }
	public LoyaltyCouponList LoyaltyCouponList { get { return m_LoyaltyCouponList; } set { m_LoyaltyCouponList = value; } }
	public AmountDiscount AmountDiscount { get { return m_AmountDiscount; } set { m_AmountDiscount = value; } }
	public LoyaltyInformationList LoyaltyInformationList { get { return m_LoyaltyInformationList; } set { m_LoyaltyInformationList = value; } }

#endregion
#region SixmlMessage implementation
	public override string getFunctionGroup() {
	    return m_FunctionGroup;
	}
	public override string getFunction() {
	    return m_Function;
	}
	/// <summary>
	/// Builds a new element on each call. The namespace prefix is declared before any
	/// sixml-prefixed child is added. Null members are skipped, so a default-constructed instance
	/// produces only the namespace and the two name attributes.
	/// </summary>
	public override XmlNode toXmlNode() {
		XmlNode node = new XmlNode("sixml:Notification");
		xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
		if ( m_FunctionGroup != null ) {
			xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
		}
		if ( m_Function != null ) {
			xmlSetAttribute(node, "Function", m_Function);
		}
		if ( m_Amount != null ) {
			xmlAddChild(node, "sixml:Amount", m_Amount);
		}
		if ( m_AccessibilityOptionList != null ) {
			xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
		}
		if ( m_LoyaltyCouponList != null ) {
			xmlAddChild(node, "sixml:LoyaltyCouponList", m_LoyaltyCouponList);
		}
		if ( m_AmountDiscount != null ) {
			xmlAddChild(node, "sixml:AmountDiscount", m_AmountDiscount);
		}
		if ( m_LoyaltyInformationList != null ) {
			xmlAddChild(node, "sixml:LoyaltyInformationList", m_LoyaltyInformationList);
		}
		return node;
	}
#endregion
}
}
