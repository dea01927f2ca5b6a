/*
 * Represents a credit request as a set of optional fields that can be built in code, copied, read
 * from an XML node or written back to one. The default constructor presets the function group and
 * function. The parsing constructor fills only the fields whose attribute or child element is
 * present, and toXmlNode writes only the fields that are non-null, so a field left null never
 * appears in the output. Nested parts such as the amount, customer data and basket are read from
 * their child nodes and written back by their own types.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
	public class Request_Credit : SixmlMessage {
		#region instance data
		private System.String m_FunctionGroup = null;
		private System.String m_Function = null;
		private System.Nullable<System.Int64> m_SequenceNumber = null;
		private System.Nullable<System.Int64> m_UsrId = null;
		private Amount m_Amount = null;
		private TransactionData m_TransactionData = null;
		private MerchantOptionList m_MerchantOptionList = null;
		private AccessibilityOptionList m_AccessibilityOptionList = null;
		private CustomerData m_CustomerData = null;
		private System.String m_Language = null;
		private Basket m_Basket = null;
		#endregion

		#region copy constructor
		/// <summary>
		/// Presets the two routing values through the properties; SequenceNumber and every payload
		/// field start as null and are left out of the XML until set.
		/// </summary>
		public Request_Credit() {
			this.FunctionGroup="FinTransaction";
			this.Function="Credit";
		}
		/// <summary>
		/// Scalars and strings are assigned directly, and each nested object is rebuilt with its
		/// own type's copy constructor, so the copy gets new nested instances instead of sharing
		/// the source's references.
		/// </summary>
		public Request_Credit(Request_Credit value) : base((SixmlMessage)(value)) {
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_UsrId = value.m_UsrId;
			m_Amount = new Amount(value.m_Amount);
			m_TransactionData = new TransactionData(value.m_TransactionData);
			m_MerchantOptionList = new MerchantOptionList(value.m_MerchantOptionList);
			m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
			m_CustomerData = new CustomerData(value.m_CustomerData);
			m_Language = value.m_Language;
			m_Basket = new Basket(value.m_Basket);
		}
		#endregion

		#region parsing constructor
		/// <summary>
		/// Any field whose attribute or child is missing keeps its null initializer; the
		/// FunctionGroup and Function defaults are not applied here, so a node without those
		/// attributes yields nulls.
		/// </summary>
		public Request_Credit(XmlNode node) {
			if(xmlHasAttribute(node,"FunctionGroup")) {
				m_FunctionGroup = xmlGetAttribute(node,"FunctionGroup");
			}
			if(xmlHasAttribute(node,"Function")) {
				m_Function = xmlGetAttribute(node,"Function");
			}
			if(xmlHasAttribute(node,"SequenceNumber")) {
				// An attribute that is present but empty becomes 0 rather than null:
				// SequenceNumber="" gives 0 and SequenceNumber="17" gives 17. Non-numeric or
				// out-of-range text makes Convert.ToInt64 throw.
				m_SequenceNumber = (Int64)((xmlGetAttribute(node,"SequenceNumber").Length>0)? System.Convert.ToInt64(xmlGetAttribute(node,"SequenceNumber")):0);
			}
			if(xmlHasChild(node,"sixml:UsrId")) {
				// The UsrId child's text follows the same rule as SequenceNumber: empty text gives
				// 0.
				m_UsrId = (Int64)((xmlGetChild(node,"sixml:UsrId").getTextContent().Length>0)? System.Convert.ToInt64(xmlGetChild(node,"sixml:UsrId").getTextContent()):0);
			}
			if(xmlHasChild(node,"sixml:Amount")) {
				m_Amount = new Amount(xmlGetChild(node,"sixml:Amount"));
			}
			if(xmlHasChild(node,"sixml:TransactionData")) {
				m_TransactionData = new TransactionData(xmlGetChild(node,"sixml:TransactionData"));
			}
			if(xmlHasChild(node,"sixml:MerchantOptionList")) {
				m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node,"sixml:MerchantOptionList"));
			}
			if(xmlHasChild(node,"sixml:AccessibilityOptionList")) {
				m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node,"sixml:AccessibilityOptionList"));
			}
			if(xmlHasChild(node,"sixml:CustomerData")) {
				m_CustomerData = new CustomerData(xmlGetChild(node,"sixml:CustomerData"));
			}
			if(xmlHasChild(node,"sixml:Language")) {
				// Language is kept as the child's raw text, with no parsing or checks.
				m_Language = xmlGetChild(node,"sixml:Language").getTextContent();
			}
			if(xmlHasChild(node,"sixml:Basket")) {
				m_Basket = new Basket(xmlGetChild(node,"sixml:Basket"));
			}
		}
		#endregion

		#region properties
		public System.String FunctionGroup {
			get { return m_FunctionGroup; }
			set { m_FunctionGroup=value; }
		}
		public System.String Function {
			get { return m_Function; }
			set { m_Function=value; }
		}
		public System.Nullable<System.Int64> SequenceNumber {
			get { return m_SequenceNumber; }
			set { m_SequenceNumber=value; }
		}
		public System.Nullable<System.Int64> UsrId {
			get { return m_UsrId; }
			set { m_UsrId=value; }
		}
		public Amount Amount {
			get { return m_Amount; }
			set { m_Amount=value; }
		}
		public TransactionData TransactionData {
			get { return m_TransactionData; }
			set { m_TransactionData=value; }
		}
		public MerchantOptionList MerchantOptionList {
			get { return m_MerchantOptionList; }
			set { m_MerchantOptionList=value; }
		}
		public AccessibilityOptionList AccessibilityOptionList {
			get { return m_AccessibilityOptionList; }
			set { m_AccessibilityOptionList=value; }
		}
		public CustomerData CustomerData {
			get { return m_CustomerData; }
			set { m_CustomerData=value; }
		}
		public System.String Language {
			get { return m_Language; }
			set { m_Language=value; }
		}
		public Basket Basket {
			get { return m_Basket; }
			set { m_Basket=value; }
		}
		#endregion

		#region information methods
		override public System.String getFunctionGroup() {
			return m_FunctionGroup;
		}
		override public System.String getFunction() {
			return m_Function;
		}
		override public System.Nullable<System.Int64> getSequenceNumber() {
			return m_SequenceNumber;
		}
		#endregion

		#region serialization
		/// <summary>
		/// Builds a sixml:Request element with the namespace declaration and puts the routing
		/// values and sequence number on attributes. The other fields become children in a fixed
		/// order from UsrId to Basket, each under the same name the parsing constructor looks for.
		/// </summary>
		override public XmlNode toXmlNode() {
			XmlNode node = new XmlNode("sixml:Request");
			xmlSetAttribute(node,"xmlns:sixml","http://www.melrator.com/");
			if(m_FunctionGroup!=null) {
				xmlSetAttribute(node,"FunctionGroup",m_FunctionGroup);
			}
			if(m_Function!=null) {
				xmlSetAttribute(node,"Function",m_Function);
			}
			if(!(m_SequenceNumber==null)) {
				// Value is read only after the null check; a sequence number of 42 is written as
				// the attribute text "42".
				xmlSetAttribute(node,"SequenceNumber",m_SequenceNumber.Value.ToString());
			}
			if(!(m_UsrId==null)) {
				xmlAddChild(node,"sixml:UsrId",m_UsrId.Value.ToString());
			}
			if(m_Amount!=null) {
				xmlAddChild(node,"sixml:Amount",m_Amount);
			}
			if(m_TransactionData!=null) {
				xmlAddChild(node,"sixml:TransactionData",m_TransactionData);
			}
			if(m_MerchantOptionList!=null) {
				xmlAddChild(node,"sixml:MerchantOptionList",m_MerchantOptionList);
			}
			if(m_AccessibilityOptionList!=null) {
				xmlAddChild(node,"sixml:AccessibilityOptionList",m_AccessibilityOptionList);
			}
			if(m_CustomerData!=null) {
				xmlAddChild(node,"sixml:CustomerData",m_CustomerData);
			}
			if(m_Language!=null) {
				xmlAddChild(node,"sixml:Language",m_Language);
			}
			if(m_Basket!=null) {
				xmlAddChild(node,"sixml:Basket",m_Basket);
			}
			return node;
		}
		#endregion
	}
}
