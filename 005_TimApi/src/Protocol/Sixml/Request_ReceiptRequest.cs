/*
 * Holds an administrative receipt request and converts it to and from an XML request node. A new
 * instance carries function group Admin and function ReceiptRequest, while one read from XML takes
 * those values only from the node's attributes. The one payload field, ReceiptRequestType, is
 * plain text that is kept unparsed. toXmlNode writes it as a child element only when it is not
 * null.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_ReceiptRequest : SixmlMessage
	{
		private string m_FunctionGroup;
		private string m_Function;
		private long? m_SequenceNumber;
		private string m_ReceiptRequestType = null;
		public Request_ReceiptRequest()
		{
			this.FunctionGroup = "Admin";
			this.Function = "ReceiptRequest";
		}
		/// <summary>
		/// Copy constructor: all four fields are strings or nullable numbers, so plain assignment
		/// leaves the copy independent of the source.
		/// </summary>
		public Request_ReceiptRequest(Request_ReceiptRequest value) : base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_ReceiptRequestType = value.m_ReceiptRequestType;
		}
		/// <summary>
		/// Fields whose attribute or child is missing keep null; the Admin/ReceiptRequest defaults
		/// of the parameterless constructor are not applied here.
		/// </summary>
		public Request_ReceiptRequest(XmlNode node)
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
				// Empty attribute text becomes 0, e.g. "" gives 0 and "4" gives 4; non-numeric or
				// out-of-range text makes Convert.ToInt64 throw.
				this.m_SequenceNumber = new long?(System.Convert.ToInt64((this.xmlGetAttribute(node, "SequenceNumber").Length > 0) ? this.xmlGetAttribute(node, "SequenceNumber") : "0"));
			}
			if (this.xmlHasChild(node, "sixml:ReceiptRequestType"))
			{
				this.m_ReceiptRequestType = this.xmlGetChild(node, "sixml:ReceiptRequestType").getTextContent();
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
		public string ReceiptRequestType
		{
			get
			{
				return this.m_ReceiptRequestType;
			}
			set
			{
				this.m_ReceiptRequestType = value;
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
		/// <summary>
		/// The identifying attributes are set before the child element, and any null field is left
		/// out of the node.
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
				this.xmlSetAttribute(xmlNode, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
			if (this.m_ReceiptRequestType != null)
			{
				this.xmlAddChild(xmlNode, "sixml:ReceiptRequestType", this.m_ReceiptRequestType);
			}
			return xmlNode;
		}
	}
}
