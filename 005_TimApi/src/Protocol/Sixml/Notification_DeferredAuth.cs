/*
 * Carries a deferred-authorisation notification in the FinTransaction group and converts it to and
 * from a sixml:Notification element. It holds transaction, amount, card, print and customer
 * details plus a plain-text disclaimer. The XmlNode constructor reads each attribute or child only
 * when it is present. toXmlNode emits each non-null field in the same order the constructor checks
 * them. Nested objects are built from and written through their own types, and the disclaimer is
 * the one member handled as bare element text.
 */
#pragma warning disable 1591
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
public class Notification_DeferredAuth : SixmlMessage {
#region las Properties
	private string m_FunctionGroup = null;
	private string m_Function = null;
	private TransactionInformation m_TransactionInformation = null;
	private Amount m_Amount = null;
	private AmountDue m_AmountDue = null;
	private AmountSaldo m_AmountSaldo = null;
	/// <summary>
	/// Held as the Disclaimer element's text content rather than as a nested object; null means the
	/// message has no Disclaimer element.
	/// </summary>
	private string m_Disclaimer = null;
	private CardData m_CardData = null;
	private PrintData m_PrintData = null;
	private CustomerData m_CustomerData = null;

	public Notification_DeferredAuth() {
		FunctionGroup = "FinTransaction";
		Function = "DeferredAuth";
	}
	/// <summary>
	/// Strings are assigned directly because they are immutable. Each nested object is rebuilt
	/// through its own copy constructor, so the copy holds its own nested instances rather than
	/// sharing the source's.
	/// </summary>
	public Notification_DeferredAuth(Notification_DeferredAuth value) : base(value) {
		m_FunctionGroup = value.m_FunctionGroup;
		m_Function = value.m_Function;
		m_TransactionInformation = new TransactionInformation(value.m_TransactionInformation);
		m_Amount = new Amount(value.m_Amount);
		m_AmountDue = new AmountDue(value.m_AmountDue);
		m_AmountSaldo = new AmountSaldo(value.m_AmountSaldo);
		m_Disclaimer = value.m_Disclaimer;
		m_CardData = new CardData(value.m_CardData);
		m_PrintData = new PrintData(value.m_PrintData);
		m_CustomerData = new CustomerData(value.m_CustomerData);
	}
	/// <summary>
	/// Each member is set only when its attribute or child exists, so absent parts stay null.
	/// Disclaimer takes the child's text through getTextContent, while every other child is passed
	/// to its type's XmlNode constructor.
	/// </summary>
	public Notification_DeferredAuth(XmlNode node) {
		if ( xmlHasAttribute(node, "FunctionGroup") ) {
			m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
		}
		if ( xmlHasAttribute(node, "Function") ) {
			m_Function = xmlGetAttribute(node, "Function");
		}
		if ( xmlHasChild(node, "sixml:TransactionInformation") ) {
			m_TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));
		}
		if ( xmlHasChild(node, "sixml:Amount") ) {
			m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
		}
		if ( xmlHasChild(node, "sixml:AmountDue") ) {
			m_AmountDue = new AmountDue(xmlGetChild(node, "sixml:AmountDue"));
		}
		if ( xmlHasChild(node, "sixml:AmountSaldo") ) {
			m_AmountSaldo = new AmountSaldo(xmlGetChild(node, "sixml:AmountSaldo"));
		}
		if ( xmlHasChild(node, "sixml:Disclaimer") ) {
			m_Disclaimer = xmlGetChild(node, "sixml:Disclaimer").getTextContent();
		}
		if ( xmlHasChild(node, "sixml:CardData") ) {
			m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
		}
		if ( xmlHasChild(node, "sixml:PrintData") ) {
			m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
		}
		if ( xmlHasChild(node, "sixml:CustomerData") ) {
			m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
		}
	}

	public string FunctionGroup { get { return m_FunctionGroup; } set { m_FunctionGroup = value; } }
	public string Function { get { return m_Function; } set { m_Function = value; } }
	public TransactionInformation TransactionInformation { get { return m_TransactionInformation; } set { m_TransactionInformation = value; } }
	public Amount Amount { get { return m_Amount; } set { m_Amount = value; } }
	public AmountDue AmountDue { get { return m_AmountDue; } set { m_AmountDue = value; } }
	public AmountSaldo AmountSaldo { get { return m_AmountSaldo; } set { m_AmountSaldo = value; } }
	public string Disclaimer { get { return m_Disclaimer; } set { m_Disclaimer = value; } }
	public CardData CardData { get { return m_CardData; } set { m_CardData = value; } }
	public PrintData PrintData { get { return m_PrintData; } set { m_PrintData = value; } }
	public CustomerData CustomerData { get { return m_CustomerData; } set { m_CustomerData = value; } }

#endregion
#region SixmlMessage implementation
	public override string getFunctionGroup() {
	    return m_FunctionGroup;
	}
	public override string getFunction() {
	    return m_Function;
	}
	/// <summary>
	/// Attributes are written before children, and children follow the order in which the XML
	/// constructor checks them. The Disclaimer string goes out as a child whose content is that
	/// text, and a null field writes nothing.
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
		if ( m_TransactionInformation != null ) {
			xmlAddChild(node, "sixml:TransactionInformation", m_TransactionInformation);
		}
		if ( m_Amount != null ) {
			xmlAddChild(node, "sixml:Amount", m_Amount);
		}
		if ( m_AmountDue != null ) {
			xmlAddChild(node, "sixml:AmountDue", m_AmountDue);
		}
		if ( m_AmountSaldo != null ) {
			xmlAddChild(node, "sixml:AmountSaldo", m_AmountSaldo);
		}
		if ( m_Disclaimer != null ) {
			xmlAddChild(node, "sixml:Disclaimer", m_Disclaimer);
		}
		if ( m_CardData != null ) {
			xmlAddChild(node, "sixml:CardData", m_CardData);
		}
		if ( m_PrintData != null ) {
			xmlAddChild(node, "sixml:PrintData", m_PrintData);
		}
		if ( m_CustomerData != null ) {
			xmlAddChild(node, "sixml:CustomerData", m_CustomerData);
		}
		return node;
	}
#endregion
}
}
