/*
 * Carries the response to an ActivateServiceMenu call in the Admin group as a sixml:Response
 * element whose data sit entirely in attributes: the sequence number, the result code and the time
 * stamp. The XmlNode constructor parses whichever of these attributes are present. toXmlNode
 * writes back only the non-null ones. Both the sequence number and the result code follow the rule
 * that empty text becomes 0 and a missing attribute stays null.
 */
using System;
#pragma warning disable 1591
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
public class Response_ActivateServiceMenu : SixmlMessage {
#region las Properties
	private string m_FunctionGroup = null;
	private string m_Function = null;
	private System.Nullable<long> m_SequenceNumber = default(System.Nullable<long>);
	/// <summary>
	/// Nullable so that an absent ResultCode attribute is kept apart from a parsed 0.
	/// </summary>
	private System.Nullable<long> m_ResultCode = default(System.Nullable<long>);
	/// <summary>
	/// Held as a nullable DateTime and converted through the same pattern string on input and
	/// output.
	/// </summary>
	private System.Nullable<System.DateTime> m_TimeStamp = default(System.Nullable<System.DateTime>);

	public Response_ActivateServiceMenu() {
		FunctionGroup = "Admin";
		Function = "ActivateServiceMenu";
	}
	public Response_ActivateServiceMenu(Response_ActivateServiceMenu value) : base(value) {
		m_FunctionGroup = value.m_FunctionGroup;
		m_Function = value.m_Function;
		m_SequenceNumber = value.m_SequenceNumber;
		m_ResultCode = value.m_ResultCode;
		m_TimeStamp = value.m_TimeStamp;
	}
	public Response_ActivateServiceMenu(XmlNode node) {
		if ( xmlHasAttribute(node, "FunctionGroup") ) {
			m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
		}
		if ( xmlHasAttribute(node, "Function") ) {
			m_Function = xmlGetAttribute(node, "Function");
		}
		if ( xmlHasAttribute(node, "SequenceNumber") ) {
			m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
		}
		if ( xmlHasAttribute(node, "ResultCode") ) {
			// Example: ResultCode="5" gives 5, an empty attribute gives 0, and a missing attribute
			// leaves null. Text that Convert.ToInt64 cannot parse makes it throw.
			m_ResultCode = (xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
		}
		if ( xmlHasAttribute(node, "TimeStamp") ) {
			// The pattern lays out a four-digit year, then month and day, a literal T, then hours,
			// minutes and seconds, then Z. It must stay identical to the one passed to
			// SetStringfromDT in toXmlNode, or a written stamp would no longer match what this
			// constructor reads.
			m_TimeStamp = GetDTfromString(@"yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
		}
	}

	public string FunctionGroup { get { return m_FunctionGroup; } set { m_FunctionGroup = value; } }
	public string Function { get { return m_Function; } set { m_Function = value; } }
	public System.Nullable<long> SequenceNumber { get { return m_SequenceNumber; } set { m_SequenceNumber = value; } }
	public System.Nullable<long> ResultCode { get { return m_ResultCode; } set { m_ResultCode = value; } }
	public System.Nullable<System.DateTime> TimeStamp { get { return m_TimeStamp; } set { m_TimeStamp = value; } }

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
	public override XmlNode toXmlNode() {
		XmlNode node = new XmlNode("sixml:Response");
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
		if ( m_ResultCode != null ) {
			xmlSetAttribute(node, "ResultCode", m_ResultCode.Value.ToString());
		}
		if ( m_TimeStamp != null ) {
			// Uses the same pattern as the XML constructor, so the attribute is written in the
			// shape it is read; a null stamp writes no attribute.
			xmlSetAttribute(node, "TimeStamp", SetStringfromDT(@"yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
		}
		return node;
	}
#endregion
}
}
