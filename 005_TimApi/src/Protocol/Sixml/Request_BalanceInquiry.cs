/*
 * Builds and parses a balance-inquiry request in the NonFinTransaction group as a sixml:Request
 * element. The element has a SequenceNumber attribute and optional transaction data, customer
 * data, language and accessibility options. The parameterless constructor stamps the group and
 * function names. The XmlNode constructor fills only the parts present in the node, and toXmlNode
 * writes back only the non-null ones in a fixed order. The sequence number is also available to
 * base-class callers through getSequenceNumber.
 */
using System;
#pragma warning disable 1591
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
public class Request_BalanceInquiry : SixmlMessage {
#region las Properties
	private string m_FunctionGroup = null;
	private string m_Function = null;
	private System.Nullable<long> m_SequenceNumber = default(System.Nullable<long>);
	private TransactionData m_TransactionData = null;
	private CustomerData m_CustomerData = null;
	/// <summary>
	/// Stored as the Language element's text rather than as a nested object; null means no Language
	/// element is written.
	/// </summary>
	private string m_Language = null;
	private AccessibilityOptionList m_AccessibilityOptionList = null;

	public Request_BalanceInquiry() {
		FunctionGroup = "NonFinTransaction";
		Function = "BalanceInquiry";
	}
	/// <summary>
	/// The sequence number and the language are assigned directly, because one is a nullable struct
	/// copied by value and the other an immutable string. The three nested objects are rebuilt
	/// through their own copy constructors.
	/// </summary>
	public Request_BalanceInquiry(Request_BalanceInquiry value) : base(value) {
		m_FunctionGroup = value.m_FunctionGroup;
		m_Function = value.m_Function;
		m_SequenceNumber = value.m_SequenceNumber;
		m_TransactionData = new TransactionData(value.m_TransactionData);
		m_CustomerData = new CustomerData(value.m_CustomerData);
		m_Language = value.m_Language;
		m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
	}
	public Request_BalanceInquiry(XmlNode node) {
		if ( xmlHasAttribute(node, "FunctionGroup") ) {
			m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
		}
		if ( xmlHasAttribute(node, "Function") ) {
			m_Function = xmlGetAttribute(node, "Function");
		}
		if ( xmlHasAttribute(node, "SequenceNumber") ) {
			// Example: "7" gives 7, an empty attribute gives 0, and a missing one leaves null.
			// Text that Convert.ToInt64 cannot parse makes it throw, so construction fails.
			m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
		}
		if ( xmlHasChild(node, "sixml:TransactionData") ) {
			m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));
		}
		if ( xmlHasChild(node, "sixml:CustomerData") ) {
			m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
		}
		if ( xmlHasChild(node, "sixml:Language") ) {
			// Takes the element's text content as is, without parsing.
			m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
		}
		if ( xmlHasChild(node, "sixml:AccessibilityOptionList") ) {
			m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
		}
	}

	public string FunctionGroup { get { return m_FunctionGroup; } set { m_FunctionGroup = value; } }
	public string Function { get { return m_Function; } set { m_Function = value; } }
	public System.Nullable<long> SequenceNumber { get { return m_SequenceNumber; } set { m_SequenceNumber = value; } }
	public TransactionData TransactionData { get { return m_TransactionData; } set { m_TransactionData = value; } }
	public CustomerData CustomerData { get { return m_CustomerData; } set { m_CustomerData = value; } }
	public string Language { get { return m_Language; } set { m_Language = value; } }
	public AccessibilityOptionList AccessibilityOptionList { get { return m_AccessibilityOptionList; } set { m_AccessibilityOptionList = value; } }

#endregion
#region SixmlMessage implementation
	public override string getFunctionGroup() {
	    return m_FunctionGroup;
	}
	public override string getFunction() {
	    return m_Function;
	}
	public override System.Nullable<long> getSequenceNumber() {
	    return m_SequenceNumber;
	}
	/// <summary>
	/// Children appear in the order TransactionData, CustomerData, Language,
	/// AccessibilityOptionList, matching the order the XML constructor reads them. Language goes
	/// out as plain element text, and any null member is skipped.
	/// </summary>
	public override XmlNode toXmlNode() {
		XmlNode node = new XmlNode("sixml:Request");
		xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
		if ( m_FunctionGroup != null ) {
			xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
		}
		if ( m_Function != null ) {
			xmlSetAttribute(node, "Function", m_Function);
		}
		if ( m_SequenceNumber != null ) {
			xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
		}
		if ( m_TransactionData != null ) {
			xmlAddChild(node, "sixml:TransactionData", m_TransactionData);
		}
		if ( m_CustomerData != null ) {
			xmlAddChild(node, "sixml:CustomerData", m_CustomerData);
		}
		if ( m_Language != null ) {
			xmlAddChild(node, "sixml:Language", m_Language);
		}
		if ( m_AccessibilityOptionList != null ) {
			xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
		}
		return node;
	}
#endregion
}
}
