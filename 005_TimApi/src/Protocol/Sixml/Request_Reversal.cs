/*
 * Holds a reversal request for a financial transaction and converts it to and from an XML request
 * node. A new instance carries function group FinTransaction and function Reversal, while one read
 * from XML takes those values only from the node's attributes. Apart from the identifying
 * attributes, the request holds an optional numeric UsrId and four optional nested parts. Each is
 * null when absent and is written by toXmlNode only when set, using the same element names the XML
 * constructor reads. The get methods expose the identifying values to the SixmlMessage base.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_Reversal : SixmlMessage
	{
		private string m_FunctionGroup;
		private string m_Function;
		private long? m_SequenceNumber;
		/// <summary>
		/// UsrId and the nested parts default to null, which stands for an absent element.
		/// </summary>
		private long? m_UsrId = null;
		private TransactionData m_TransactionData = null;
		private MerchantOptionList m_MerchantOptionList = null;
		private AccessibilityOptionList m_AccessibilityOptionList = null;
		private CustomerData m_CustomerData = null;
		public Request_Reversal()
		{
			this.FunctionGroup = "FinTransaction";
			this.Function = "Reversal";
		}
		/// <summary>
		/// Copy constructor: each nested part is rebuilt through its copy constructor when present
		/// and stays null otherwise, so the copy holds new part objects instead of the source's
		/// references.
		/// </summary>
		public Request_Reversal(Request_Reversal value) : base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_UsrId = value.m_UsrId;
			this.m_TransactionData = (value.m_TransactionData != null) ? new TransactionData(value.m_TransactionData) : null;
			this.m_MerchantOptionList = (value.m_MerchantOptionList != null) ? new MerchantOptionList(value.m_MerchantOptionList) : null;
			this.m_AccessibilityOptionList = (value.m_AccessibilityOptionList != null) ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null;
			this.m_CustomerData = (value.m_CustomerData != null) ? new CustomerData(value.m_CustomerData) : null;
		}
		/// <summary>
		/// Reads a request from a node; fields whose attribute or child is missing keep their null
		/// default, and the FinTransaction/Reversal defaults of the parameterless constructor are
		/// not applied.
		/// </summary>
		public Request_Reversal(XmlNode node)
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
				// Empty text maps to 0, e.g. "" gives 0 and "8" gives 8; any other non-numeric or
				// out-of-range text makes Convert.ToInt64 throw.
				this.m_SequenceNumber = new long?(System.Convert.ToInt64((this.xmlGetAttribute(node, "SequenceNumber").Length > 0) ? this.xmlGetAttribute(node, "SequenceNumber") : "0"));
			}
			if (this.xmlHasChild(node, "sixml:UsrId"))
			{
				// UsrId is element text, parsed under the same empty-to-0 rule as SequenceNumber.
				this.m_UsrId = new long?(System.Convert.ToInt64((this.xmlGetChild(node, "sixml:UsrId").getTextContent().Length > 0) ? this.xmlGetChild(node, "sixml:UsrId").getTextContent() : "0"));
			}
			if (this.xmlHasChild(node, "sixml:TransactionData"))
			{
				// Nested parts are parsed by their own node constructors; only their presence is
				// checked here.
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
		/// <summary>
		/// These overrides return the same fields as the properties, so a value set through a
		/// setter is what the SixmlMessage methods see.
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
		/// Builds a sixml:Request node with the set identifying values as attributes, then UsrId
		/// and the set parts as children in a fixed order.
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
			if (this.m_UsrId.HasValue)
			{
				// A UsrId of 8 is written as the text "8", which the XML constructor reads back as
				// 8.
				this.xmlAddChild(xmlNode, "sixml:UsrId", this.m_UsrId.Value.ToString());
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
			return xmlNode;
		}
	}
}
