/*
 * Holds a loyalty-data request as a typed object and converts it to and from an XML node. A new
 * instance starts with the non-financial group and the loyalty-data function already set. The XML
 * constructor fills only the fields whose attribute or child element is present. toXmlNode writes
 * back only the fields that are non-null, so a parsed message that is serialized again has the
 * same attributes and child elements.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_LoyaltyData : SixmlMessage
	{
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private System.Nullable<long> m_SequenceNumber = null;
		private LoyaltyData m_LoyaltyData = null;
		private System.Nullable<bool> m_RetainCardFlag = null;
		private AccessibilityOptionList m_AccessibilityOptionList = null;

		public Request_LoyaltyData()
			: base()
		{
			// These defaults are applied only by this constructor; the copy and XML constructors
			// take the values from their source instead.
			this.FunctionGroup = "NonFinTransaction";
			this.Function = "LoyaltyData";
		}

		//Copy constructor
		public Request_LoyaltyData(Request_LoyaltyData value) : base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			// The nested objects are cloned through their own copy constructors, so a change to
			// the copy does not reach the source. A null part stays null.
			m_LoyaltyData = value.m_LoyaltyData != null ? new LoyaltyData(value.m_LoyaltyData) : null;
			m_RetainCardFlag = value.m_RetainCardFlag;
			m_AccessibilityOptionList = value.m_AccessibilityOptionList != null ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null;
		}

		/// <summary>
		/// This constructor does not apply the default group and function. If the node lacks those
		/// attributes, they stay null and toXmlNode leaves them out.
		/// </summary>
		public Request_LoyaltyData(XmlNode node)
		{
			if (xmlHasAttribute(node, "FunctionGroup")) this.FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			if (xmlHasAttribute(node, "Function")) this.Function = xmlGetAttribute(node, "Function");
			// An empty attribute gives 0 rather than null, and "12" gives 12. Non-numeric or
			// out-of-range text makes Convert.ToInt64 throw.
			if (xmlHasAttribute(node, "SequenceNumber")) this.SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);

			if (xmlHasChild(node, "sixml:LoyaltyData")) this.LoyaltyData = new LoyaltyData(xmlGetChild(node, "sixml:LoyaltyData"));
			// Only the exact text "1" maps to true; "0", "true" or any other text maps to false.
			if (xmlHasChild(node, "sixml:RetainCardFlag")) this.RetainCardFlag = (xmlGetChild(node, "sixml:RetainCardFlag").getTextContent() == "1" ? true : false);
			if (xmlHasChild(node, "sixml:AccessibilityOptionList")) this.AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
		}

		public string FunctionGroup { get { return m_FunctionGroup; } set { m_FunctionGroup = value; } }
		public string Function { get { return m_Function; } set { m_Function = value; } }
		public System.Nullable<long> SequenceNumber { get { return m_SequenceNumber; } set { m_SequenceNumber = value; } }
		public LoyaltyData LoyaltyData { get { return m_LoyaltyData; } set { m_LoyaltyData = value; } }
		public System.Nullable<bool> RetainCardFlag { get { return m_RetainCardFlag; } set { m_RetainCardFlag = value; } }
		public AccessibilityOptionList AccessibilityOptionList { get { return m_AccessibilityOptionList; } set { m_AccessibilityOptionList = value; } }

		/// <summary>
		/// These overrides expose the live fields, so code holding only a SixmlMessage sees any
		/// later property changes.
		/// </summary>
		public override string getFunctionGroup()
		{
			return m_FunctionGroup;
		}

		public override string getFunction()
		{
			return m_Function;
		}

		public override System.Nullable<long> getSequenceNumber()
		{
			return m_SequenceNumber;
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Request");

			// Declares the namespace for the sixml prefix that the element name and child names
			// use.
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");

			if (m_FunctionGroup != null) xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
			if (m_Function != null) xmlSetAttribute(node, "Function", m_Function);
			if (m_SequenceNumber != null) xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
			if (m_LoyaltyData != null) xmlAddChild(node, "sixml:LoyaltyData", m_LoyaltyData);
			// Written as "1" or "0", which is the only text form the XML constructor reads back as
			// a boolean.
			if (m_RetainCardFlag != null) xmlAddChild(node, "sixml:RetainCardFlag", m_RetainCardFlag.Value ? "1" : "0");
			if (m_AccessibilityOptionList != null) xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);

			return node;
		}
	}
}
