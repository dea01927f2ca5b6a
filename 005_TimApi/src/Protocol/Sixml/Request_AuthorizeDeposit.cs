/*
 * Models the deposit-authorization request as a SixmlMessage with the same lifecycle as the other
 * request types: construct with fixed function names, set parts through properties, copy, parse
 * from an XmlNode, or serialize with toXmlNode. It carries an amount, a language, transaction data
 * and two option lists. Null fields are left out when writing, and absent attributes or children
 * stay null when reading. The get overrides give the base class the function group, function and
 * sequence number.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_AuthorizeDeposit : SixmlMessage
	{
		/// <summary>
		/// Null in any field means no matching attribute or child in the XML.
		/// </summary>
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private long? m_SequenceNumber = null;
		private Amount m_Amount = null;
		private string m_Language = null;
		private TransactionData m_TransactionData = null;
		private MerchantOptionList m_MerchantOptionList = null;
		private AccessibilityOptionList m_AccessibilityOptionList = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public Request_AuthorizeDeposit()
		{
			FunctionGroup = "FinTransaction";
			// Only this constructor sets the function names. A request built from an XmlNode keeps
			// whatever the node's attributes say, or null if they are absent.
			Function      = "AuthorizeDeposit";

		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public Request_AuthorizeDeposit(Request_AuthorizeDeposit value)
			: base(value)
		{
			// Value fields are assigned as they are. Amount, TransactionData and both option lists
			// are rebuilt through their own copy constructors, so the copy does not reuse the
			// source's part objects.
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_Amount = new Amount(value.m_Amount);
			m_Language = value.m_Language;
			m_TransactionData = new TransactionData(value.m_TransactionData);
			m_MerchantOptionList = new MerchantOptionList(value.m_MerchantOptionList);
			m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
		}
		/// <summary>
		/// Create a Request_AuthorizeDeposit from a XmlNode.<br></br>
		/// Used by the XML toolkit and should not be used by client applications directly.
		/// </summary>
		/// <param name="node">A node</param>

		public Request_AuthorizeDeposit(XmlNode node)
		{
			// Each attribute or child is read only if present, so a partial node gives a request
			// with the rest left null.
			if (xmlHasAttribute(node, "FunctionGroup"))
			{
				m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			}
			if (xmlHasAttribute(node, "Function"))
			{
				m_Function = xmlGetAttribute(node, "Function");
			}
			if (xmlHasAttribute(node, "SequenceNumber"))
			{
				// An empty SequenceNumber attribute becomes 0 instead of null. A non-numeric or
				// out-of-range value makes Convert.ToInt64 throw.
				m_SequenceNumber = ((xmlGetAttribute(node, "SequenceNumber").Length > 0)?Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")):0);
			}
			if (xmlHasChild(node, "sixml:Amount"))
			{
				m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
			}
			if (xmlHasChild(node, "sixml:Language"))
			{
				// The language child is taken as its text content, the inverse of adding the
				// string as a child in toXmlNode.
				m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
			}
			if (xmlHasChild(node, "sixml:TransactionData"))
			{
				m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));
			}
			if (xmlHasChild(node, "sixml:MerchantOptionList"))
			{
				m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));
			}
			if (xmlHasChild(node, "sixml:AccessibilityOptionList"))
			{
				m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
			}
		}

		/// <summary>Get/Set property FunctionGroup.</summary>

		public string FunctionGroup
		{
			get
			{
				return m_FunctionGroup;
			}
			set
			{
				m_FunctionGroup = value;
			}
		}
		/// <summary>Get/Set property Function.</summary>

		public string Function
		{
			get
			{
				return m_Function;
			}
			set
			{
				m_Function = value;
			}
		}
		/// <summary>Get/Set property SequenceNumber.</summary>

		public long? SequenceNumber
		{
			get
			{
				return m_SequenceNumber;
			}
			set
			{
				m_SequenceNumber = value;
			}
		}
		/// <summary>Get/Set property Amount.</summary>

		public Amount Amount
		{
			get
			{
				return m_Amount;
			}
			set
			{
				m_Amount = value;
			}
		}
		/// <summary>Get/Set property Language.</summary>

		public string Language
		{
			get
			{
				return m_Language;
			}
			set
			{
				m_Language = value;
			}
		}
		/// <summary>Get/Set property TransactionData.</summary>

		public TransactionData TransactionData
		{
			get
			{
				return m_TransactionData;
			}
			set
			{
				m_TransactionData = value;
			}
		}
		/// <summary>Get/Set property MerchantOptionList.</summary>

		public MerchantOptionList MerchantOptionList
		{
			get
			{
				return m_MerchantOptionList;
			}
			set
			{
				m_MerchantOptionList = value;
			}
		}
		/// <summary>Get/Set property AccessibilityOptionList.</summary>

		public AccessibilityOptionList AccessibilityOptionList
		{
			get
			{
				return m_AccessibilityOptionList;
			}
			set
			{
				m_AccessibilityOptionList = value;
			}
		}

		/// <summary>
		/// This and the two overrides below return the property backing fields, so the base class
		/// always sees current property values.
		/// </summary>
		public override string getFunctionGroup()
		{
			return m_FunctionGroup;
		}

		public override string getFunction()
		{
			return m_Function;
		}

		public override long? getSequenceNumber()
		{
			return m_SequenceNumber;
		}

		/// <summary>
		/// Dump this class with XML format.
		/// </summary>
		/// <returns>A node.</returns>

		public override XmlNode toXmlNode()
		{
			// The root is always a sixml:Request element with the namespace declaration. Children
			// follow the field order, which places Language second, right after Amount.
			XmlNode node = new XmlNode("sixml:Request");
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
			if (m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
			}
			if (m_Function != null)
			{
				xmlSetAttribute(node, "Function", m_Function);
			}
			if (m_SequenceNumber != null)
			{
				// The sequence number is written in decimal, e.g. 7 becomes "7", which the XmlNode
				// constructor reads back unchanged.
				xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
			}
			if (m_Amount != null)
			{
				xmlAddChild(node, "sixml:Amount", m_Amount);
			}
			if (m_Language != null)
			{
				xmlAddChild(node, "sixml:Language", m_Language);
			}
			if (m_TransactionData != null)
			{
				xmlAddChild(node, "sixml:TransactionData", m_TransactionData);
			}
			if (m_MerchantOptionList != null)
			{
				xmlAddChild(node, "sixml:MerchantOptionList", m_MerchantOptionList);
			}
			if (m_AccessibilityOptionList != null)
			{
				xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
			}
			return node;
		}
	}
}
