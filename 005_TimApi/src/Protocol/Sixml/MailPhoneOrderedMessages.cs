/*
 * Four message classes for a Sixml protocol each convert between an object of optional fields and
 * an XmlNode tree. Each class can be built three ways. The default constructor presets the
 * FunctionGroup and Function header. The copy constructor duplicates another instance. The XmlNode
 * constructor reads the root's attributes and named child elements. toXmlNode does the reverse,
 * writing only the fields that are set. The getFunctionGroup, getFunction and getSequenceNumber
 * overrides hand the header values to the SixmlMessage base. The two purchase requests have
 * identical fields and differ only in their preset Function; the two responses add ResultCode and
 * TimeStamp attributes.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;
	using System.Collections.Generic;
	using Utility;
	
	/******************************************************************************/
	/* generated code */
	/******************************************************************************/
	
	/// <summary>SixmlMessage Sixml/Request_PurchaseMailOrdered</summary>
	public class Request_PurchaseMailOrdered : SixmlMessage // generated code
	{	
		// define & implement properties
		private string m_FunctionGroup=null;
		/// <summary>Property FunctionGroup (OR)</summary>
		public string FunctionGroup
		{
			get { return m_FunctionGroup; }
			set { m_FunctionGroup = value; }
	
		}
		private string m_Function=null;
		/// <summary>Property Function (OR)</summary>
		public string Function
		{
			get { return m_Function; }
			set { m_Function = value; }
	
		}
		/// <summary>
		/// Stays null until set. toXmlNode writes the attribute only when it holds a value. The XML
		/// constructor stores 0, not null, when the attribute is present but empty.
		/// </summary>
		private long? m_SequenceNumber= default(long?);
		/// <summary>Property SequenceNumber (OO)</summary>
		public long? SequenceNumber
		{
			get { return m_SequenceNumber; }
			set { m_SequenceNumber = value; }
	
		}
		/// <summary>
		/// Unlike the header fields, UsrId travels as the text of a child element, not as an
		/// attribute of the root.
		/// </summary>
		private long? m_UsrId= default(long?);
		/// <summary>Property UsrId (OM)</summary>
		public long? UsrId
		{
			get { return m_UsrId; }
			set { m_UsrId = value; }
	
		}
		/// <summary>
		/// Each contained object starts null and is written only when set; xmlAddChild receives the
		/// object itself and serializes it.
		/// </summary>
		private Amount m_Amount=null; // contained object
		/// <summary>Property Amount (OM)</summary>
		public Amount Amount
		{
			get { return m_Amount; }
			set { m_Amount = value; }
	
		}
		private TransactionData m_TransactionData=null; // contained object
		/// <summary>Property TransactionData (OM)</summary>
		public TransactionData TransactionData
		{
			get { return m_TransactionData; }
			set { m_TransactionData = value; }
	
		}
		private MerchantOptionList m_MerchantOptionList=null; // contained object
		/// <summary>Property MerchantOptionList (OM)</summary>
		public MerchantOptionList MerchantOptionList
		{
			get { return m_MerchantOptionList; }
			set { m_MerchantOptionList = value; }
	
		}
		private AccessibilityOptionList m_AccessibilityOptionList=null; // contained object
		/// <summary>Property AccessibilityOptionList (OM)</summary>
		public AccessibilityOptionList AccessibilityOptionList
		{
			get { return m_AccessibilityOptionList; }
			set { m_AccessibilityOptionList = value; }
	
		}
		private CustomerData m_CustomerData=null; // contained object
		/// <summary>Property CustomerData (OM)</summary>
		public CustomerData CustomerData
		{
			get { return m_CustomerData; }
			set { m_CustomerData = value; }
	
		}
		/// <summary>
		/// Language is a plain string despite the contained-object marker, so it is written as a
		/// text-only child element.
		/// </summary>
		private string m_Language=null; // contained object
		/// <summary>Property Language (OM)</summary>
		public string Language
		{
			get { return m_Language; }
			set { m_Language = value; }
	
		}
		private Basket m_Basket=null; // contained object
		/// <summary>Property Basket (OM)</summary>
		public Basket Basket
		{
			get { return m_Basket; }
			set { m_Basket = value; }
	
		}

		// constructors

		public Request_PurchaseMailOrdered () : base()
		{
			// The plain setters make this equal to assigning the fields. A message built by the
			// XML or copy constructor gets these values only if its source had them.
			FunctionGroup = "FinTransaction";
			Function = "PurchaseMailOrdered";
		}
		public Request_PurchaseMailOrdered (Request_PurchaseMailOrdered value) : base(value)
		{
			// base(value) copies the base part first. Strings and nullable longs are assigned
			// directly, which is enough because strings are immutable and long? is a value type.
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_UsrId = value.m_UsrId;
			// Each contained object is rebuilt through its own copy constructor, so the copy holds
			// new instances rather than the source's. How those constructors handle a null source
			// is decided inside them.
			m_Amount = new Amount(value.m_Amount);
			m_TransactionData = new TransactionData(value.m_TransactionData);
			m_MerchantOptionList = new MerchantOptionList(value.m_MerchantOptionList);
			m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
			m_CustomerData = new CustomerData(value.m_CustomerData);
			m_Language = value.m_Language;
			m_Basket = new Basket(value.m_Basket);
		}
		/// <summary>
		/// Chains to base(), not base(node), so only the fields read below come from the node.
		/// FunctionGroup and Function stay null if their attributes are absent, unlike with the
		/// default constructor. Nothing here checks that the node's Function actually names this
		/// message.
		/// </summary>
		public Request_PurchaseMailOrdered (XmlNode node) : base()
		{
			if (xmlHasAttribute(node, "FunctionGroup")) {
				m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			}
			if (xmlHasAttribute(node, "Function")) {
				m_Function = xmlGetAttribute(node, "Function");
			}
			if (xmlHasAttribute(node, "SequenceNumber")) {
				// An empty attribute gives 0. Any other text must parse as a 64-bit integer, or
				// Convert.ToInt64 throws FormatException or OverflowException. For example "42"
				// gives 42, "" gives 0, and "4x" throws.
				m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
			}
			if (xmlHasChild(node, "sixml:UsrId")) {
				// Applies the same empty-means-zero rule to element text. The text is fetched
				// twice, once for the length test and once to parse.
				m_UsrId = ((xmlGetChild(node, "sixml:UsrId").getTextContent().Length>0) ? System.Convert.ToInt64(xmlGetChild(node, "sixml:UsrId").getTextContent()) : 0);
			}
			if (xmlHasChild(node, "sixml:Amount")) {
				// Each nested element is handed to the matching type's node constructor, which
				// reads its own content.
				this.m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
			}
			if (xmlHasChild(node, "sixml:TransactionData")) {
				this.m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));
			}
			if (xmlHasChild(node, "sixml:MerchantOptionList")) {
				this.m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));
			}
			if (xmlHasChild(node, "sixml:AccessibilityOptionList")) {
				this.m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
			}
			if (xmlHasChild(node, "sixml:CustomerData")) {
				this.m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
			}
			if (xmlHasChild(node, "sixml:Language")) {
				// Taken as is: an empty Language element yields an empty string, not null.
				m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
			}
			if (xmlHasChild(node, "sixml:Basket")) {
				this.m_Basket = new Basket(xmlGetChild(node, "sixml:Basket"));
			}
		}

		// abstract methods from SixmlMessage

		// get funcitongroup
		public override string getFunctionGroup()
		{
			// Returns the field as stored, so this is null for a message parsed from a node
			// without the attribute.
			return m_FunctionGroup;
		}

		// get function
		public override string getFunction()
		{
			return m_Function;
		}

		// get sequencenumber
		public override long? getSequenceNumber()
		{
			return m_SequenceNumber;
		}

		// encode as XML
		public override XmlNode toXmlNode()
		{
			// Every request class uses the same root name. Only the FunctionGroup and Function
			// attributes tell one request from another.
			XmlNode xmlNode = new XmlNode("sixml:Request");

            // Declared unconditionally so that the sixml: prefix on the root and on every child
            // element resolves.
            xmlSetAttribute(xmlNode, "xmlns:sixml", @"http://www.melrator.com/");
			// Each field is written only when non-null, so the XML constructor reading this output
			// gets back the same set of present fields. An empty SequenceNumber attribute read
			// earlier is the exception: it became 0 and comes back out as "0".
			if (this.m_FunctionGroup != null) {
				xmlSetAttribute(xmlNode, "FunctionGroup", m_FunctionGroup.ToString());
			}
			if (this.m_Function != null) {
				xmlSetAttribute(xmlNode, "Function", m_Function.ToString());
			}
			if (this.m_SequenceNumber != null) {
				xmlSetAttribute(xmlNode, "SequenceNumber", m_SequenceNumber.Value.ToString());
			}
			if (this.m_UsrId != null) {
				// Written with ToString, so 1234 becomes "1234", the form the XML constructor
				// parses back.
				xmlAddChild(xmlNode, "sixml:UsrId", m_UsrId.Value.ToString());
			}
			if (this.m_Amount != null) {
				// Children are emitted in this fixed order. The XML constructor finds them by
				// name, so reading does not rely on the order.
				xmlAddChild(xmlNode, "sixml:Amount", m_Amount);
			}
			if (this.m_TransactionData != null) {
				xmlAddChild(xmlNode, "sixml:TransactionData", m_TransactionData);
			}
			if (this.m_MerchantOptionList != null) {
				xmlAddChild(xmlNode, "sixml:MerchantOptionList", m_MerchantOptionList);
			}
			if (this.m_AccessibilityOptionList != null) {
				xmlAddChild(xmlNode, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
			}
			if (this.m_CustomerData != null) {
				xmlAddChild(xmlNode, "sixml:CustomerData", m_CustomerData);
			}
			if (this.m_Language != null) {
				xmlAddChild(xmlNode, "sixml:Language", m_Language.ToString());
			}
			if (this.m_Basket != null) {
				xmlAddChild(xmlNode, "sixml:Basket", m_Basket);
			}
			// A fresh node is built on each call, and the message itself is left unchanged.
			return xmlNode;
		} // end of method toXmlNode
	} // end of class Request_PurchaseMailOrdered
	/// <summary>SixmlMessage Sixml/Response_AccountVerification</summary>
	public class Response_AccountVerification : SixmlMessage // generated code
	{	
		// define & implement properties
		private string m_FunctionGroup=null;
		/// <summary>Property FunctionGroup (OM)</summary>
		public string FunctionGroup
		{
			get { return m_FunctionGroup; }
			set { m_FunctionGroup = value; }
	
		}
		private string m_Function=null;
		/// <summary>Property Function (OM)</summary>
		public string Function
		{
			get { return m_Function; }
			set { m_Function = value; }
	
		}
		private long? m_SequenceNumber= default(long?);
		/// <summary>Property SequenceNumber (OO)</summary>
		public long? SequenceNumber
		{
			get { return m_SequenceNumber; }
			set { m_SequenceNumber = value; }
	
		}
		/// <summary>
		/// ResultCode sits as an attribute of the response root and follows the same empty-gives-0
		/// parsing as SequenceNumber.
		/// </summary>
		private long? m_ResultCode= default(long?);
		/// <summary>Property ResultCode (OM)</summary>
		public long? ResultCode
		{
			get { return m_ResultCode; }
			set { m_ResultCode = value; }
	
		}
		/// <summary>
		/// Read and written with the pattern "yyyyMMdd'T'HHmmssZ": eight date digits, a literal T,
		/// six time digits, then the Z element of the pattern.
		/// </summary>
		private DateTime? m_TimeStamp= default(DateTime?);
		/// <summary>Property TimeStamp (OO)</summary>
		public DateTime? TimeStamp
		{
			get { return m_TimeStamp; }
			set { m_TimeStamp = value; }
	
		}
		private TransactionInformation m_TransactionInformation=null; // contained object
		/// <summary>Property TransactionInformation (OM)</summary>
		public TransactionInformation TransactionInformation
		{
			get { return m_TransactionInformation; }
			set { m_TransactionInformation = value; }
	
		}
		private string m_Disclaimer=null; // contained object
		/// <summary>Property Disclaimer (OM)</summary>
		public string Disclaimer
		{
			get { return m_Disclaimer; }
			set { m_Disclaimer = value; }
	
		}
		private PrintData m_PrintData=null; // contained object
		/// <summary>Property PrintData (OM)</summary>
		public PrintData PrintData
		{
			get { return m_PrintData; }
			set { m_PrintData = value; }
	
		}
		private CardData m_CardData=null; // contained object
		/// <summary>Property CardData (OM)</summary>
		public CardData CardData
		{
			get { return m_CardData; }
			set { m_CardData = value; }
	
		}
		private CustomerData m_CustomerData=null; // contained object
		/// <summary>Property CustomerData (OM)</summary>
		public CustomerData CustomerData
		{
			get { return m_CustomerData; }
			set { m_CustomerData = value; }
	
		}
		private string m_Language=null; // contained object
		/// <summary>Property Language (OM)</summary>
		public string Language
		{
			get { return m_Language; }
			set { m_Language = value; }
	
		}

		// constructors

		public Response_AccountVerification () : base()
		{
			// This response presets the NonFinTransaction group, while every other class here uses
			// FinTransaction.
			FunctionGroup = "NonFinTransaction";
			Function = "AccountVerification";
		}
		public Response_AccountVerification (Response_AccountVerification value) : base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			// DateTime? is a value type, so the assignment copies the timestamp.
			m_TimeStamp = value.m_TimeStamp;
			m_TransactionInformation = new TransactionInformation(value.m_TransactionInformation);
			m_Disclaimer = value.m_Disclaimer;
			m_PrintData = new PrintData(value.m_PrintData);
			m_CardData = new CardData(value.m_CardData);
			m_CustomerData = new CustomerData(value.m_CustomerData);
			m_Language = value.m_Language;
		}
		/// <summary>
		/// Follows the same reading rules as the request constructors. Absent attributes or
		/// children leave their fields null, and present ones are parsed as they are met.
		/// </summary>
		public Response_AccountVerification (XmlNode node) : base()
		{
			if (xmlHasAttribute(node, "FunctionGroup")) {
				m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			}
			if (xmlHasAttribute(node, "Function")) {
				m_Function = xmlGetAttribute(node, "Function");
			}
			if (xmlHasAttribute(node, "SequenceNumber")) {
				m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
			}
			if (xmlHasAttribute(node, "ResultCode")) {
				// An empty ResultCode attribute yields 0, not null, so after parsing an empty
				// value cannot be told apart from an explicit "0".
				m_ResultCode = (xmlGetAttribute(node, "ResultCode").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
			}
			if (xmlHasAttribute(node, "TimeStamp")) {
				// Parsing is left to GetDTfromString, using the same pattern toXmlNode passes to
				// SetStringfromDT. Both places must keep matching patterns for a written timestamp
				// to read back.
				m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ",xmlGetAttribute(node, "TimeStamp"));
			}
			if (xmlHasChild(node, "sixml:TransactionInformation")) {
				this.m_TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));
			}
			if (xmlHasChild(node, "sixml:Disclaimer")) {
				// The Disclaimer text is kept as received. An empty element gives an empty string,
				// which toXmlNode then writes back as an empty child.
				m_Disclaimer = xmlGetChild(node, "sixml:Disclaimer").getTextContent();
			}
			if (xmlHasChild(node, "sixml:PrintData")) {
				this.m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
			}
			if (xmlHasChild(node, "sixml:CardData")) {
				this.m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
			}
			if (xmlHasChild(node, "sixml:CustomerData")) {
				this.m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
			}
			if (xmlHasChild(node, "sixml:Language")) {
				m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
			}
		}

		// abstract methods from SixmlMessage

		// get funcitongroup
		public override string getFunctionGroup()
		{
			return m_FunctionGroup;
		}

		// get function
		public override string getFunction()
		{
			return m_Function;
		}

		// get sequencenumber
		public override long? getSequenceNumber()
		{
			return m_SequenceNumber;
		}

		// encode as XML
		public override XmlNode toXmlNode()
		{
			// Responses use the root name sixml:Response. Paired with Function, that is what marks
			// this as an account-verification reply.
			XmlNode xmlNode = new XmlNode("sixml:Response");

            xmlSetAttribute(xmlNode, "xmlns:sixml", @"http://www.melrator.com/");
			if (this.m_FunctionGroup != null) {
				xmlSetAttribute(xmlNode, "FunctionGroup", m_FunctionGroup.ToString());
			}
			if (this.m_Function != null) {
				xmlSetAttribute(xmlNode, "Function", m_Function.ToString());
			}
			if (this.m_SequenceNumber != null) {
				xmlSetAttribute(xmlNode, "SequenceNumber", m_SequenceNumber.Value.ToString());
			}
			// ResultCode is written as a decimal attribute, so 0 appears as "0" rather than being
			// left out.
			if (this.m_ResultCode != null) {
				xmlSetAttribute(xmlNode, "ResultCode", m_ResultCode.Value.ToString());
			}
			if (this.m_TimeStamp != null) {
				// GetValueOrDefault runs only inside the null check, so it always returns the
				// stored timestamp.
				xmlSetAttribute(xmlNode, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.GetValueOrDefault()));
			}
			if (this.m_TransactionInformation != null) {
				xmlAddChild(xmlNode, "sixml:TransactionInformation", m_TransactionInformation);
			}
			if (this.m_Disclaimer != null) {
				xmlAddChild(xmlNode, "sixml:Disclaimer", m_Disclaimer.ToString());
			}
			if (this.m_PrintData != null) {
				xmlAddChild(xmlNode, "sixml:PrintData", m_PrintData);
			}
			if (this.m_CardData != null) {
				xmlAddChild(xmlNode, "sixml:CardData", m_CardData);
			}
			if (this.m_CustomerData != null) {
				xmlAddChild(xmlNode, "sixml:CustomerData", m_CustomerData);
			}
			if (this.m_Language != null) {
				xmlAddChild(xmlNode, "sixml:Language", m_Language.ToString());
			}
			// The node returned holds the root attributes first, then the children in the order
			// written above.
			return xmlNode;
		} // end of method toXmlNode
	} // end of class Response_AccountVerification
	/// <summary>SixmlMessage Sixml/Request_PurchasePhoneOrdered</summary>
	public class Request_PurchasePhoneOrdered : SixmlMessage // generated code
	{	
		// define & implement properties
		private string m_FunctionGroup=null;
		/// <summary>Property FunctionGroup (OR)</summary>
		public string FunctionGroup
		{
			get { return m_FunctionGroup; }
			set { m_FunctionGroup = value; }
	
		}
		private string m_Function=null;
		/// <summary>Property Function (OR)</summary>
		public string Function
		{
			get { return m_Function; }
			set { m_Function = value; }
	
		}
		private long? m_SequenceNumber= default(long?);
		/// <summary>Property SequenceNumber (OO)</summary>
		public long? SequenceNumber
		{
			get { return m_SequenceNumber; }
			set { m_SequenceNumber = value; }
	
		}
		/// <summary>
		/// The fields and their encoding are the same as in Request_PurchaseMailOrdered. Only the
		/// preset Function below differs.
		/// </summary>
		private long? m_UsrId= default(long?);
		/// <summary>Property UsrId (OM)</summary>
		public long? UsrId
		{
			get { return m_UsrId; }
			set { m_UsrId = value; }
	
		}
		private Amount m_Amount=null; // contained object
		/// <summary>Property Amount (OM)</summary>
		public Amount Amount
		{
			get { return m_Amount; }
			set { m_Amount = value; }
	
		}
		private TransactionData m_TransactionData=null; // contained object
		/// <summary>Property TransactionData (OM)</summary>
		public TransactionData TransactionData
		{
			get { return m_TransactionData; }
			set { m_TransactionData = value; }
	
		}
		private MerchantOptionList m_MerchantOptionList=null; // contained object
		/// <summary>Property MerchantOptionList (OM)</summary>
		public MerchantOptionList MerchantOptionList
		{
			get { return m_MerchantOptionList; }
			set { m_MerchantOptionList = value; }
	
		}
		private AccessibilityOptionList m_AccessibilityOptionList=null; // contained object
		/// <summary>Property AccessibilityOptionList (OM)</summary>
		public AccessibilityOptionList AccessibilityOptionList
		{
			get { return m_AccessibilityOptionList; }
			set { m_AccessibilityOptionList = value; }
	
		}
		private CustomerData m_CustomerData=null; // contained object
		/// <summary>Property CustomerData (OM)</summary>
		public CustomerData CustomerData
		{
			get { return m_CustomerData; }
			set { m_CustomerData = value; }
	
		}
		private string m_Language=null; // contained object
		/// <summary>Property Language (OM)</summary>
		public string Language
		{
			get { return m_Language; }
			set { m_Language = value; }
	
		}
		private Basket m_Basket=null; // contained object
		/// <summary>Property Basket (OM)</summary>
		public Basket Basket
		{
			get { return m_Basket; }
			set { m_Basket = value; }
	
		}

		// constructors

		public Request_PurchasePhoneOrdered () : base()
		{
			// The same group as the mail-ordered request. The Function value is the only thing
			// that separates the two on the wire.
			FunctionGroup = "FinTransaction";
			Function = "PurchasePhoneOrdered";
		}
		public Request_PurchasePhoneOrdered (Request_PurchasePhoneOrdered value) : base(value)
		{
			// Header strings and numbers are copied by assignment. Contained objects below are
			// rebuilt through their own copy constructors.
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_UsrId = value.m_UsrId;
			// Using new here means changing the copy's Amount leaves the source message's Amount
			// untouched.
			m_Amount = new Amount(value.m_Amount);
			m_TransactionData = new TransactionData(value.m_TransactionData);
			m_MerchantOptionList = new MerchantOptionList(value.m_MerchantOptionList);
			m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
			m_CustomerData = new CustomerData(value.m_CustomerData);
			m_Language = value.m_Language;
			m_Basket = new Basket(value.m_Basket);
		}
		/// <summary>
		/// Reads the node without checking its Function attribute. A mail-ordered request node
		/// would parse into this type just as well.
		/// </summary>
		public Request_PurchasePhoneOrdered (XmlNode node) : base()
		{
			if (xmlHasAttribute(node, "FunctionGroup")) {
				m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			}
			if (xmlHasAttribute(node, "Function")) {
				m_Function = xmlGetAttribute(node, "Function");
			}
			if (xmlHasAttribute(node, "SequenceNumber")) {
				// For example, a SequenceNumber of "7" gives 7, an empty one gives 0, and a
				// missing one leaves null.
				m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
			}
			if (xmlHasChild(node, "sixml:UsrId")) {
				// The UsrId text is read twice. Non-numeric or out-of-range text throws from
				// Convert.ToInt64 and aborts the whole construction.
				m_UsrId = ((xmlGetChild(node, "sixml:UsrId").getTextContent().Length>0) ? System.Convert.ToInt64(xmlGetChild(node, "sixml:UsrId").getTextContent()) : 0);
			}
			if (xmlHasChild(node, "sixml:Amount")) {
				this.m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
			}
			if (xmlHasChild(node, "sixml:TransactionData")) {
				this.m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));
			}
			if (xmlHasChild(node, "sixml:MerchantOptionList")) {
				this.m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));
			}
			if (xmlHasChild(node, "sixml:AccessibilityOptionList")) {
				this.m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
			}
			if (xmlHasChild(node, "sixml:CustomerData")) {
				this.m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
			}
			if (xmlHasChild(node, "sixml:Language")) {
				// An empty Language element gives an empty string, not null, so toXmlNode will
				// write it back.
				m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
			}
			if (xmlHasChild(node, "sixml:Basket")) {
				this.m_Basket = new Basket(xmlGetChild(node, "sixml:Basket"));
			}
		}

		// abstract methods from SixmlMessage

		// get funcitongroup
		public override string getFunctionGroup()
		{
			return m_FunctionGroup;
		}

		// get function
		public override string getFunction()
		{
			return m_Function;
		}

		// get sequencenumber
		public override long? getSequenceNumber()
		{
			return m_SequenceNumber;
		}

		// encode as XML
		public override XmlNode toXmlNode()
		{
			// The root name is identical to the mail-ordered request's, so the Function attribute
			// written below is what identifies this message.
			XmlNode xmlNode = new XmlNode("sixml:Request");

            // The namespace declaration is written even when every field is null, leaving a root
            // with just this attribute.
            xmlSetAttribute(xmlNode, "xmlns:sixml", @"http://www.melrator.com/");
			if (this.m_FunctionGroup != null) {
				xmlSetAttribute(xmlNode, "FunctionGroup", m_FunctionGroup.ToString());
			}
			if (this.m_Function != null) {
				xmlSetAttribute(xmlNode, "Function", m_Function.ToString());
			}
			// SequenceNumber is written as an attribute, while UsrId just below becomes a child
			// element, mirroring how the constructor reads them.
			if (this.m_SequenceNumber != null) {
				xmlSetAttribute(xmlNode, "SequenceNumber", m_SequenceNumber.Value.ToString());
			}
			if (this.m_UsrId != null) {
				xmlAddChild(xmlNode, "sixml:UsrId", m_UsrId.Value.ToString());
			}
			if (this.m_Amount != null) {
				xmlAddChild(xmlNode, "sixml:Amount", m_Amount);
			}
			if (this.m_TransactionData != null) {
				xmlAddChild(xmlNode, "sixml:TransactionData", m_TransactionData);
			}
			if (this.m_MerchantOptionList != null) {
				xmlAddChild(xmlNode, "sixml:MerchantOptionList", m_MerchantOptionList);
			}
			if (this.m_AccessibilityOptionList != null) {
				xmlAddChild(xmlNode, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
			}
			if (this.m_CustomerData != null) {
				xmlAddChild(xmlNode, "sixml:CustomerData", m_CustomerData);
			}
			if (this.m_Language != null) {
				xmlAddChild(xmlNode, "sixml:Language", m_Language.ToString());
			}
			if (this.m_Basket != null) {
				// Basket comes last among the children, the same position as in the mail-ordered
				// request.
				xmlAddChild(xmlNode, "sixml:Basket", m_Basket);
			}
			// Serializing does not change the message, so calling toXmlNode again on it gives the
			// same structure.
			return xmlNode;
		} // end of method toXmlNode
	} // end of class Request_PurchasePhoneOrdered
	/// <summary>SixmlMessage Sixml/Response_PurchaseForcedAcceptance</summary>
	public class Response_PurchaseForcedAcceptance : SixmlMessage // generated code
	{	
		// define & implement properties
		private string m_FunctionGroup=null;
		/// <summary>Property FunctionGroup (OM)</summary>
		public string FunctionGroup
		{
			get { return m_FunctionGroup; }
			set { m_FunctionGroup = value; }
	
		}
		private string m_Function=null;
		/// <summary>Property Function (OM)</summary>
		public string Function
		{
			get { return m_Function; }
			set { m_Function = value; }
	
		}
		private long? m_SequenceNumber= default(long?);
		/// <summary>Property SequenceNumber (OO)</summary>
		public long? SequenceNumber
		{
			get { return m_SequenceNumber; }
			set { m_SequenceNumber = value; }
	
		}
		private long? m_ResultCode= default(long?);
		/// <summary>Property ResultCode (OM)</summary>
		public long? ResultCode
		{
			get { return m_ResultCode; }
			set { m_ResultCode = value; }
	
		}
		private DateTime? m_TimeStamp= default(DateTime?);
		/// <summary>Property TimeStamp (OO)</summary>
		public DateTime? TimeStamp
		{
			get { return m_TimeStamp; }
			set { m_TimeStamp = value; }
	
		}
		private TransactionInformation m_TransactionInformation=null; // contained object
		/// <summary>Property TransactionInformation (OM)</summary>
		public TransactionInformation TransactionInformation
		{
			get { return m_TransactionInformation; }
			set { m_TransactionInformation = value; }
	
		}
		/// <summary>
		/// The Amount fields (Amount, AmountDue, AmountDcc, AmountSaldo, AmountTip) are separate
		/// objects of distinct types. Each is read, copied and written on its own.
		/// </summary>
		private Amount m_Amount=null; // contained object
		/// <summary>Property Amount (OO)</summary>
		public Amount Amount
		{
			get { return m_Amount; }
			set { m_Amount = value; }
	
		}
		private AmountDue m_AmountDue=null; // contained object
		/// <summary>Property AmountDue (OO)</summary>
		public AmountDue AmountDue
		{
			get { return m_AmountDue; }
			set { m_AmountDue = value; }
	
		}
		private AmountDcc m_AmountDcc=null; // contained object
		/// <summary>Property AmountDcc (OO)</summary>
		public AmountDcc AmountDcc
		{
			get { return m_AmountDcc; }
			set { m_AmountDcc = value; }
	
		}
		private AmountSaldo m_AmountSaldo=null; // contained object
		/// <summary>Property AmountSaldo (OO)</summary>
		public AmountSaldo AmountSaldo
		{
			get { return m_AmountSaldo; }
			set { m_AmountSaldo = value; }
	
		}
		private AmountTip m_AmountTip=null; // contained object
		/// <summary>Property AmountTip (OM)</summary>
		public AmountTip AmountTip
		{
			get { return m_AmountTip; }
			set { m_AmountTip = value; }
	
		}
		/// <summary>
		/// DccDisclaimer and Disclaimer are two independent text elements. Either can be present
		/// without the other.
		/// </summary>
		private string m_DccDisclaimer=null; // contained object
		/// <summary>Property DccDisclaimer (OO)</summary>
		public string DccDisclaimer
		{
			get { return m_DccDisclaimer; }
			set { m_DccDisclaimer = value; }
	
		}
		private string m_Disclaimer=null; // contained object
		/// <summary>Property Disclaimer (OM)</summary>
		public string Disclaimer
		{
			get { return m_Disclaimer; }
			set { m_Disclaimer = value; }
	
		}
		private CardData m_CardData=null; // contained object
		/// <summary>Property CardData (OM)</summary>
		public CardData CardData
		{
			get { return m_CardData; }
			set { m_CardData = value; }
	
		}
		private PrintData m_PrintData=null; // contained object
		/// <summary>Property PrintData (OM)</summary>
		public PrintData PrintData
		{
			get { return m_PrintData; }
			set { m_PrintData = value; }
	
		}
		private CustomerData m_CustomerData=null; // contained object
		/// <summary>Property CustomerData (OM)</summary>
		public CustomerData CustomerData
		{
			get { return m_CustomerData; }
			set { m_CustomerData = value; }
	
		}
		private Basket m_Basket=null; // contained object
		/// <summary>Property Basket (OM)</summary>
		public Basket Basket
		{
			get { return m_Basket; }
			set { m_Basket = value; }
	
		}

		// constructors

		public Response_PurchaseForcedAcceptance () : base()
		{
			// Presets the header for a forced-acceptance purchase reply.
			FunctionGroup = "FinTransaction";
			Function = "PurchaseForcedAcceptance";
		}
		/// <summary>
		/// Carries the most fields here. Every contained object, including all five amount types,
		/// gets its own copy constructor.
		/// </summary>
		public Response_PurchaseForcedAcceptance (Response_PurchaseForcedAcceptance value) : base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			m_TimeStamp = value.m_TimeStamp;
			// Contained objects are rebuilt so the copy holds separate instances. Strings, the
			// timestamp and the numbers are assigned directly.
			m_TransactionInformation = new TransactionInformation(value.m_TransactionInformation);
			m_Amount = new Amount(value.m_Amount);
			m_AmountDue = new AmountDue(value.m_AmountDue);
			m_AmountDcc = new AmountDcc(value.m_AmountDcc);
			m_AmountSaldo = new AmountSaldo(value.m_AmountSaldo);
			m_AmountTip = new AmountTip(value.m_AmountTip);
			m_DccDisclaimer = value.m_DccDisclaimer;
			m_Disclaimer = value.m_Disclaimer;
			m_CardData = new CardData(value.m_CardData);
			m_PrintData = new PrintData(value.m_PrintData);
			m_CustomerData = new CustomerData(value.m_CustomerData);
			m_Basket = new Basket(value.m_Basket);
		}
		/// <summary>
		/// Each field is filled only when its attribute or child is present. A node with nothing
		/// but a root leaves every field null.
		/// </summary>
		public Response_PurchaseForcedAcceptance (XmlNode node) : base()
		{
			if (xmlHasAttribute(node, "FunctionGroup")) {
				m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			}
			if (xmlHasAttribute(node, "Function")) {
				m_Function = xmlGetAttribute(node, "Function");
			}
			if (xmlHasAttribute(node, "SequenceNumber")) {
				m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
			}
			if (xmlHasAttribute(node, "ResultCode")) {
				// ResultCode parsing matches SequenceNumber: "" gives 0, "5" gives 5, and
				// non-numeric text throws.
				m_ResultCode = (xmlGetAttribute(node, "ResultCode").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
			}
			if (xmlHasAttribute(node, "TimeStamp")) {
				// Uses the same timestamp pattern as toXmlNode, so values written by this class
				// read back.
				m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ",xmlGetAttribute(node, "TimeStamp"));
			}
			if (xmlHasChild(node, "sixml:TransactionInformation")) {
				this.m_TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));
			}
			if (xmlHasChild(node, "sixml:Amount")) {
				this.m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
			}
			if (xmlHasChild(node, "sixml:AmountDue")) {
				this.m_AmountDue = new AmountDue(xmlGetChild(node, "sixml:AmountDue"));
			}
			if (xmlHasChild(node, "sixml:AmountDcc")) {
				this.m_AmountDcc = new AmountDcc(xmlGetChild(node, "sixml:AmountDcc"));
			}
			if (xmlHasChild(node, "sixml:AmountSaldo")) {
				this.m_AmountSaldo = new AmountSaldo(xmlGetChild(node, "sixml:AmountSaldo"));
			}
			if (xmlHasChild(node, "sixml:AmountTip")) {
				this.m_AmountTip = new AmountTip(xmlGetChild(node, "sixml:AmountTip"));
			}
			if (xmlHasChild(node, "sixml:DccDisclaimer")) {
				// Taken verbatim from the element's text content.
				m_DccDisclaimer = xmlGetChild(node, "sixml:DccDisclaimer").getTextContent();
			}
			if (xmlHasChild(node, "sixml:Disclaimer")) {
				m_Disclaimer = xmlGetChild(node, "sixml:Disclaimer").getTextContent();
			}
			if (xmlHasChild(node, "sixml:CardData")) {
				this.m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
			}
			if (xmlHasChild(node, "sixml:PrintData")) {
				this.m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
			}
			if (xmlHasChild(node, "sixml:CustomerData")) {
				this.m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
			}
			if (xmlHasChild(node, "sixml:Basket")) {
				this.m_Basket = new Basket(xmlGetChild(node, "sixml:Basket"));
			}
		}

		// abstract methods from SixmlMessage

		// get funcitongroup
		public override string getFunctionGroup()
		{
			return m_FunctionGroup;
		}

		// get function
		public override string getFunction()
		{
			return m_Function;
		}

		// get sequencenumber
		public override long? getSequenceNumber()
		{
			return m_SequenceNumber;
		}

		// encode as XML
		public override XmlNode toXmlNode()
		{
			// The root name is shared with the other responses. The FunctionGroup and Function
			// attributes identify this message.
			XmlNode xmlNode = new XmlNode("sixml:Response");

            xmlSetAttribute(xmlNode, "xmlns:sixml", @"http://www.melrator.com/");
			if (this.m_FunctionGroup != null) {
				xmlSetAttribute(xmlNode, "FunctionGroup", m_FunctionGroup.ToString());
			}
			if (this.m_Function != null) {
				xmlSetAttribute(xmlNode, "Function", m_Function.ToString());
			}
			if (this.m_SequenceNumber != null) {
				xmlSetAttribute(xmlNode, "SequenceNumber", m_SequenceNumber.Value.ToString());
			}
			if (this.m_ResultCode != null) {
				xmlSetAttribute(xmlNode, "ResultCode", m_ResultCode.Value.ToString());
			}
			if (this.m_TimeStamp != null) {
				// Formatted with the same pattern the XML constructor parses, so the timestamp
				// survives a write-then-read cycle.
				xmlSetAttribute(xmlNode, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.GetValueOrDefault()));
			}
			if (this.m_TransactionInformation != null) {
				xmlAddChild(xmlNode, "sixml:TransactionInformation", m_TransactionInformation);
			}
			// The amount children are written in a fixed order: Amount, AmountDue, AmountDcc,
			// AmountSaldo, AmountTip. Each is written only when set.
			if (this.m_Amount != null) {
				xmlAddChild(xmlNode, "sixml:Amount", m_Amount);
			}
			if (this.m_AmountDue != null) {
				xmlAddChild(xmlNode, "sixml:AmountDue", m_AmountDue);
			}
			if (this.m_AmountDcc != null) {
				xmlAddChild(xmlNode, "sixml:AmountDcc", m_AmountDcc);
			}
			if (this.m_AmountSaldo != null) {
				xmlAddChild(xmlNode, "sixml:AmountSaldo", m_AmountSaldo);
			}
			if (this.m_AmountTip != null) {
				xmlAddChild(xmlNode, "sixml:AmountTip", m_AmountTip);
			}
			if (this.m_DccDisclaimer != null) {
				xmlAddChild(xmlNode, "sixml:DccDisclaimer", m_DccDisclaimer.ToString());
			}
			if (this.m_Disclaimer != null) {
				xmlAddChild(xmlNode, "sixml:Disclaimer", m_Disclaimer.ToString());
			}
			if (this.m_CardData != null) {
				xmlAddChild(xmlNode, "sixml:CardData", m_CardData);
			}
			if (this.m_PrintData != null) {
				xmlAddChild(xmlNode, "sixml:PrintData", m_PrintData);
			}
			if (this.m_CustomerData != null) {
				xmlAddChild(xmlNode, "sixml:CustomerData", m_CustomerData);
			}
			if (this.m_Basket != null) {
				xmlAddChild(xmlNode, "sixml:Basket", m_Basket);
			}
			// Returns the finished tree, leaving it to the caller to turn it into text.
			return xmlNode;
		} // end of method toXmlNode
	} // end of class Response_PurchaseForcedAcceptance

} // end of namespace SIX.TimApi.Protocol.Sixml
