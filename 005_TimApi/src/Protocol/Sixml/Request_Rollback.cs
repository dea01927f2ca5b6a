/*
 * Holds a rollback request for a financial transaction and converts it to and from an XML request
 * node. A new instance carries function group FinTransaction and function Rollback, while one read
 * from XML takes those values only from the node's attributes. Besides SequenceNumber, the request
 * has a second numeric attribute, Repeat, and an optional AccessibilityOptionList child. Each of
 * these is null when absent and is written only when set.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_Rollback : SixmlMessage
	{
		private string m_FunctionGroup;
		private string m_Function;
		private long? m_SequenceNumber;
		private AccessibilityOptionList m_AccessibilityOptionList = null;
		/// <summary>
		/// Repeat is stored as an attribute on the request node itself, not as a child element.
		/// </summary>
		private long? m_Repeat = null;
		public Request_Rollback()
		{
			this.FunctionGroup = "FinTransaction";
			this.Function = "Rollback";
		}
		/// <summary>
		/// Copy constructor: the option list is rebuilt through its copy constructor when present
		/// and stays null otherwise; the nullable numbers are copied by value.
		/// </summary>
		public Request_Rollback(Request_Rollback value) : base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_AccessibilityOptionList = (value.m_AccessibilityOptionList != null) ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null;
			this.m_Repeat = value.m_Repeat;
		}
		/// <summary>
		/// Fields whose attribute or child is missing keep null; the FinTransaction/Rollback
		/// defaults are not applied here.
		/// </summary>
		public Request_Rollback(XmlNode node)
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
				this.m_SequenceNumber = new long?(System.Convert.ToInt64((this.xmlGetAttribute(node, "SequenceNumber").Length > 0) ? this.xmlGetAttribute(node, "SequenceNumber") : "0"));
			}
			if (this.xmlHasChild(node, "sixml:AccessibilityOptionList"))
			{
				this.m_AccessibilityOptionList = new AccessibilityOptionList(this.xmlGetChild(node, "sixml:AccessibilityOptionList"));
			}
			if (this.xmlHasAttribute(node, "Repeat"))
			{
				// Repeat follows the same rule as SequenceNumber: empty text becomes 0, e.g.
				// Repeat="" gives 0 and "2" gives 2, and other non-numeric text makes
				// Convert.ToInt64 throw.
				this.m_Repeat = new long?(System.Convert.ToInt64((this.xmlGetAttribute(node, "Repeat").Length > 0) ? this.xmlGetAttribute(node, "Repeat") : "0"));
			}
		}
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
		public long? Repeat
		{
			get
			{
				return this.m_Repeat;
			}
			set
			{
				this.m_Repeat = value;
			}
		}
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
				this.xmlSetAttribute(xmlNode, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
			if (this.m_AccessibilityOptionList != null)
			{
				this.xmlAddChild(xmlNode, "sixml:AccessibilityOptionList", this.m_AccessibilityOptionList);
			}
			// Though this check comes after the child is added, Repeat is written as an attribute
			// of the request node, e.g. a Repeat of 2 becomes Repeat="2".
			if (this.m_Repeat.HasValue)
			{
				this.xmlSetAttribute(xmlNode, "Repeat", this.m_Repeat.Value.ToString());
			}
			return xmlNode;
		}
	}
}
