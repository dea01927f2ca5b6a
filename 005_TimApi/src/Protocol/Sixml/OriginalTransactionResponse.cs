/*
 * Reads and writes the XML element that answers a lookup of an earlier transaction, holding that
 * transaction's outcome and response data. The XmlNode constructor reads three attributes and up
 * to 22 optional named children into separate fields. Any field whose part is missing stays null.
 * toXmlNode writes back only the non-null fields: attributes first, then children in the same
 * fixed order used for reading. A parsed response therefore serializes to the same parts, except
 * that an empty ResultCode comes back as 0. The copy constructor rebuilds the response field by
 * field through each nested type's own copy constructor.
 */
using System;
using System.Xml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	// The OriginalTransactionResponse element contains the result and response data of the referenced OriginalTransactionRequest.
	// Function: This is an answer to an OriginalTransactionRequest with valid Mi, Dt and ArchiveNr elements
	//	This element is used to obtain the result and response data of an original transaction.
	public class OriginalTransactionResponse : SixmlContainer
	{
		// INTERNAL FIELDS
		private string						m_Outcome = null;		// An Outcome of 'OutOfSequence' means the reqested transaction was found and details/responses are returned. 'NotFound' means the reqested transaction was not found.
		/// <summary>
		/// Stays null when the attribute is absent, but a present empty attribute is read as 0, so
		/// null and 0 serialize differently.
		/// </summary>
		private Nullable<long>				m_ResultCode = null;	// ResultCode is only available when Outcome=OutOfSequence. The numeric value of the transaction result.
		private string						m_Function = null;		// The function transmitted with the original transaction identified by the Medium & Ticket & Archive Nr elements
		// Original transaction  For details/responses of the original transaction
		private TransactionInformation		m_TransactionInformation = null;
		/// <summary>
		/// Each nested field stays null until the XmlNode constructor finds its child element or a
		/// caller assigns it through its property, and toXmlNode skips every null one.
		/// </summary>
		private LastStatusReceipt			m_LastStatusReceipt = null;
		private Amount						m_Amount = null;
		private AmountDcc					m_AmountDcc = null;
		private AmountSaldo					m_AmountSaldo = null;
		private AmountDue					m_AmountDue = null;
		private AmountTip					m_AmountTip = null;
		private AmountOther					m_AmountOther = null;
		private AmountSurcharge				m_AmountSurcharge = null;
		/// <summary>
		/// Plain-text children such as this hold only the element's text content, not a nested
		/// object.
		/// </summary>
		private string						m_DccDisclaimer = null;
		private string						m_Disclaimer = null;
		private CardData					m_CardData = null;
		private PrintData					m_PrintData = null;
		private CustomerData				m_CustomerData = null;
		private string						m_Language = null;
		/// <summary>
		/// Holds the basket's Item list and its optional LoyaltyAuthResult, both read by Basket's
		/// own XmlNode constructor.
		/// </summary>
		private Basket						m_Basket = null;
		/// <summary>
		/// A list of AdditionalInfoItem entries, each a text value with an optional numeric
		/// ItemTextcode.
		/// </summary>
		private AdditionalInfoList			m_AdditionalInfoList = null;
		private LoyaltyCashbackAmount		m_LoyaltyCashbackAmount = null;
		private string						m_ErrorMessage = null;
		private NativeError					m_NativeError = null;
		private PpInfo						m_PpInfo = null;
		private AdditionalErrorInfoList		m_AdditionalErrorInfoList = null;
	//
	// CONSTRUCTORS/CONVERTERS
	//
		public OriginalTransactionResponse()
		{
		}
		/// <summary>
		/// The base part goes to SixmlContainer's copy constructor. Strings and the result code are
		/// assigned directly, and each nested object is passed to its type's copy constructor, so
		/// the new response gets new top-level instances of them.
		/// </summary>
		public OriginalTransactionResponse(OriginalTransactionResponse  value) : base(value)
		{
			m_Outcome = value.m_Outcome;
			// Nullable<long> is a value type, so assignment copies the value, including the
			// no-value state.
			m_ResultCode = value.m_ResultCode;
			m_Function = value.m_Function;
			// Each nested copy constructor is called even when the source field is null.
			m_TransactionInformation = new TransactionInformation(value.m_TransactionInformation);
			m_LastStatusReceipt = new LastStatusReceipt(value.m_LastStatusReceipt);
			m_Amount = new Amount(value.m_Amount);
			m_AmountDcc = new AmountDcc(value.m_AmountDcc);
			m_AmountSaldo = new AmountSaldo(value.m_AmountSaldo);
			m_AmountDue = new AmountDue(value.m_AmountDue);
			m_AmountTip = new AmountTip(value.m_AmountTip);
			m_AmountOther = new AmountOther(value.m_AmountOther);
			m_AmountSurcharge = new AmountSurcharge(value.m_AmountSurcharge);
			// Strings are immutable, so sharing the reference is enough to copy them.
			m_DccDisclaimer = value.m_DccDisclaimer;
			m_Disclaimer = value.m_Disclaimer;
			m_CardData = new CardData(value.m_CardData);
			m_PrintData = new PrintData(value.m_PrintData);
			m_CustomerData = new CustomerData(value.m_CustomerData);
			m_Language = value.m_Language;
			m_Basket = new Basket(value.m_Basket);
			m_AdditionalInfoList = new AdditionalInfoList(value.m_AdditionalInfoList);
			m_LoyaltyCashbackAmount = new LoyaltyCashbackAmount(value.m_LoyaltyCashbackAmount);
			m_ErrorMessage = value.m_ErrorMessage;
			m_NativeError = new NativeError(value.m_NativeError);
			m_PpInfo = new PpInfo(value.m_PpInfo);
			m_AdditionalErrorInfoList = new AdditionalErrorInfoList(value.m_AdditionalErrorInfoList);
		}
		/// <summary>
		/// Reads the attributes, then looks up each optional child by its own name. A child that is
		/// not found leaves its field null, and no child is required.
		/// </summary>
		public OriginalTransactionResponse(XmlNode node)
		{
			// Get all attributes
			if (xmlHasAttribute(node,"Outcome")) m_Outcome = xmlGetAttribute(node,"Outcome");
			// Example: ResultCode="17" gives 17, ResultCode="" gives 0, and a missing attribute
			// leaves null. Text that is not a whole number or exceeds the long range makes
			// Convert.ToInt64 throw, which aborts the whole construction.
			if (xmlHasAttribute(node,"ResultCode")) m_ResultCode = (xmlGetAttribute(node,"ResultCode").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node,"ResultCode")) : 0;
			// Outcome and Function are kept as raw strings. Nothing checks that Outcome holds one
			// of the values described on its field.
			if (xmlHasAttribute(node,"Function")) m_Function = xmlGetAttribute(node,"Function");
			// Get all children
			if (xmlHasChild(node, "sixml:TransactionInformation"))
				m_TransactionInformation = new TransactionInformation(xmlGetChild(node,"sixml:TransactionInformation"));
			if (xmlHasChild(node, "sixml:LastStatusReceipt"))
				m_LastStatusReceipt = new LastStatusReceipt(xmlGetChild(node,"sixml:LastStatusReceipt"));
			// Each amount kind is its own type and child element, so several amounts can be
			// present together.
			if (xmlHasChild(node, "sixml:Amount"))
				m_Amount = new Amount(xmlGetChild(node,"sixml:Amount"));
			if (xmlHasChild(node, "sixml:AmountDcc"))
				m_AmountDcc = new AmountDcc(xmlGetChild(node,"sixml:AmountDcc"));
			if (xmlHasChild(node, "sixml:AmountSaldo"))
				m_AmountSaldo = new AmountSaldo(xmlGetChild(node,"sixml:AmountSaldo"));
			if (xmlHasChild(node, "sixml:AmountDue"))
				m_AmountDue = new AmountDue(xmlGetChild(node,"sixml:AmountDue"));
			if (xmlHasChild(node, "sixml:AmountTip"))
				m_AmountTip = new AmountTip(xmlGetChild(node,"sixml:AmountTip"));
			if (xmlHasChild(node, "sixml:AmountOther"))
				m_AmountOther = new AmountOther(xmlGetChild(node,"sixml:AmountOther"));
			if (xmlHasChild(node, "sixml:AmountSurcharge"))
				m_AmountSurcharge = new AmountSurcharge(xmlGetChild(node,"sixml:AmountSurcharge"));
			// For the four plain-text children only the text content is taken, and any attributes
			// on those elements are dropped.
			if (xmlHasChild(node, "sixml:DccDisclaimer"))
				m_DccDisclaimer = xmlGetChild(node, "sixml:DccDisclaimer").getTextContent();
			if (xmlHasChild(node, "sixml:Disclaimer"))
				m_Disclaimer = xmlGetChild(node, "sixml:Disclaimer").getTextContent();
			if (xmlHasChild(node, "sixml:CardData"))
				m_CardData = new CardData(xmlGetChild(node,"sixml:CardData"));
			if (xmlHasChild(node, "sixml:PrintData"))
				m_PrintData = new PrintData(xmlGetChild(node,"sixml:PrintData"));
			if (xmlHasChild(node, "sixml:CustomerData"))
				m_CustomerData = new CustomerData(xmlGetChild(node,"sixml:CustomerData"));
			if (xmlHasChild(node, "sixml:Language"))
				m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
			if (xmlHasChild(node, "sixml:Basket"))
				m_Basket = new Basket(xmlGetChild(node,"sixml:Basket"));
			if (xmlHasChild(node, "sixml:AdditionalInfoList"))
				m_AdditionalInfoList = new AdditionalInfoList(xmlGetChild(node,"sixml:AdditionalInfoList"));
			if (xmlHasChild(node, "sixml:LoyaltyCashbackAmount"))
				m_LoyaltyCashbackAmount = new LoyaltyCashbackAmount(xmlGetChild(node,"sixml:LoyaltyCashbackAmount"));
			// Error children are read the same way as the data children, so one response can carry
			// both error details and transaction data.
			if (xmlHasChild(node, "sixml:ErrorMessage"))
				m_ErrorMessage = xmlGetChild(node, "sixml:ErrorMessage").getTextContent();
			if (xmlHasChild(node, "sixml:NativeError"))
				m_NativeError = new NativeError(xmlGetChild(node,"sixml:NativeError"));
			if (xmlHasChild(node, "sixml:PpInfo"))
				m_PpInfo = new PpInfo(xmlGetChild(node,"sixml:PpInfo"));
			if (xmlHasChild(node, "sixml:AdditionalErrorInfoList"))
				m_AdditionalErrorInfoList = new AdditionalErrorInfoList(xmlGetChild(node,"sixml:AdditionalErrorInfoList"));
		}
	//
	// PUBLIC ACCESSORS
	//
		public string Outcome
		{
			get { return m_Outcome; }
			// The setter stores the value as given, with no check against the allowed outcomes.
			set { m_Outcome = value; }
		}
		public Nullable<long> ResultCode
		{
			get { return m_ResultCode; }
			// Setting null makes toXmlNode leave out the ResultCode attribute.
			set { m_ResultCode = value; }
		}
		public string Function
		{
			get { return m_Function; }
			set { m_Function = value; }
		}
		// Original transaction
		public TransactionInformation TransactionInformation
		{
			get { return m_TransactionInformation; }
			// Setters store the caller's reference without copying it, so later changes to that
			// object appear in this response and in its serialized form.
			set { m_TransactionInformation = value; }
		}
		public LastStatusReceipt LastStatusReceipt
		{
			get { return m_LastStatusReceipt; }
			set { m_LastStatusReceipt = value; }
		}
		public Amount Amount
		{
			get { return m_Amount; }
			set { m_Amount = value; }
		}
		public AmountDcc AmountDcc
		{
			get { return m_AmountDcc; }
			set { m_AmountDcc = value; }
		}
		public AmountSaldo AmountSaldo
		{
			get { return m_AmountSaldo; }
			set { m_AmountSaldo = value; }
		}
		public AmountDue AmountDue
		{
			get { return m_AmountDue; }
			set { m_AmountDue = value; }
		}
		public AmountTip AmountTip
		{
			get { return m_AmountTip; }
			set { m_AmountTip = value; }
		}
		public AmountOther AmountOther
		{
			get { return m_AmountOther; }
			set { m_AmountOther = value; }
		}
		public AmountSurcharge AmountSurcharge
		{
			get { return m_AmountSurcharge; }
			set { m_AmountSurcharge = value; }
		}
		public string DccDisclaimer
		{
			get { return m_DccDisclaimer; }
			set { m_DccDisclaimer = value; }
		}
		public string Disclaimer
		{
			get { return m_Disclaimer; }
			set { m_Disclaimer = value; }
		}
		public CardData CardData
		{
			get { return m_CardData; }
			set { m_CardData = value; }
		}
		public PrintData PrintData
		{
			get { return m_PrintData; }
			set { m_PrintData = value; }
		}
		public CustomerData CustomerData
		{
			get { return m_CustomerData; }
			set { m_CustomerData = value; }
		}
		public string Language
		{
			get { return m_Language; }
			set { m_Language = value; }
		}
		public Basket Basket
		{
			get { return m_Basket; }
			set { m_Basket = value; }
		}
		public AdditionalInfoList AdditionalInfoList
		{
			get { return m_AdditionalInfoList; }
			set { m_AdditionalInfoList = value; }
		}
		public LoyaltyCashbackAmount LoyaltyCashbackAmount
		{
			get { return m_LoyaltyCashbackAmount; }
			set { m_LoyaltyCashbackAmount = value; }
		}
		public string ErrorMessage
		{
			get { return m_ErrorMessage; }
			set { m_ErrorMessage = value; }
		}
		public NativeError NativeError
		{
			get { return m_NativeError; }
			set { m_NativeError = value; }
		}
		public PpInfo PpInfo
		{
			get { return m_PpInfo; }
			set { m_PpInfo = value; }
		}
		public AdditionalErrorInfoList AdditionalErrorInfoList
		{
			get { return m_AdditionalErrorInfoList; }
			set { m_AdditionalErrorInfoList = value; }
		}
	//
	// PUBLIC METHODS
	//
		public override XmlNode toXmlNode()
		{
			// Builds a new element and attaches only the parts that are set, attributes first and
			// then children in the order the XmlNode constructor reads them.
			XmlNode result = new XmlNode("sixml:OriginalTransactionResponse");
			// Attach all attributes
			if (m_Outcome != null) xmlSetAttribute(result,"Outcome",m_Outcome);
			// The number is written with ToString, so a value read from an empty attribute comes
			// back as "0", while a null value writes nothing.
			if (m_ResultCode.HasValue) xmlSetAttribute(result,"ResultCode",m_ResultCode.Value.ToString());
			if (m_Function != null) xmlSetAttribute(result,"Function",m_Function);
			// Attach all children
			if (m_TransactionInformation != null) xmlAddChild(result,"sixml:TransactionInformation",m_TransactionInformation);
			if (m_LastStatusReceipt != null) xmlAddChild(result,"sixml:LastStatusReceipt",m_LastStatusReceipt);
			if (m_Amount != null) xmlAddChild(result,"sixml:Amount",m_Amount);
			if (m_AmountDcc != null) xmlAddChild(result,"sixml:AmountDcc",m_AmountDcc);
			if (m_AmountSaldo != null) xmlAddChild(result,"sixml:AmountSaldo",m_AmountSaldo);
			if (m_AmountDue != null) xmlAddChild(result,"sixml:AmountDue",m_AmountDue);
			if (m_AmountTip != null) xmlAddChild(result,"sixml:AmountTip",m_AmountTip);
			if (m_AmountOther != null) xmlAddChild(result,"sixml:AmountOther",m_AmountOther);
			if (m_AmountSurcharge != null) xmlAddChild(result,"sixml:AmountSurcharge",m_AmountSurcharge);
			// String fields go through the string form of xmlAddChild, so each becomes a child
			// element whose content is that string.
			if (m_DccDisclaimer != null) xmlAddChild(result,"sixml:DccDisclaimer",m_DccDisclaimer);
			if (m_Disclaimer != null) xmlAddChild(result,"sixml:Disclaimer",m_Disclaimer);
			if (m_CardData != null) xmlAddChild(result,"sixml:CardData",m_CardData);
			if (m_PrintData != null) xmlAddChild(result,"sixml:PrintData",m_PrintData);
			if (m_CustomerData != null) xmlAddChild(result,"sixml:CustomerData",m_CustomerData);
			if (m_Language != null) xmlAddChild(result,"sixml:Language",m_Language);
			if (m_Basket != null) xmlAddChild(result,"sixml:Basket",m_Basket);
			if (m_AdditionalInfoList != null) xmlAddChild(result,"sixml:AdditionalInfoList",m_AdditionalInfoList);
			if (m_LoyaltyCashbackAmount != null) xmlAddChild(result,"sixml:LoyaltyCashbackAmount",m_LoyaltyCashbackAmount);
			if (m_ErrorMessage != null) xmlAddChild(result,"sixml:ErrorMessage",m_ErrorMessage);
			if (m_NativeError != null) xmlAddChild(result,"sixml:NativeError",m_NativeError);
			if (m_PpInfo != null) xmlAddChild(result,"sixml:PpInfo",m_PpInfo);
			// Error details come last, after all transaction data.
			if (m_AdditionalErrorInfoList != null) xmlAddChild(result,"sixml:AdditionalErrorInfoList",m_AdditionalErrorInfoList);
			// The returned node is held only by the caller, because no field of this object keeps
			// a reference to it.
			return result;
		}
	}
}
