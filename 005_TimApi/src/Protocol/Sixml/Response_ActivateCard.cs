/*
 * Models the response to a card-activation transaction and maps it to and from an XML node in the
 * same way as the other message classes. The parameterless constructor presets the financial group
 * and the activation function. The node constructor reads attributes for the header values and
 * child elements for the nested parts. toXmlNode reverses this and emits each part only when it is
 * set. ResultCode and TimeStamp appear here in addition to the request-side header values, and the
 * nested amount, card, print and customer parts are each optional and independent of each other.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Response_ActivateCard : SixmlMessage
	{
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private System.Nullable<long> m_SequenceNumber = null;
		/// <summary>
		/// Nullable, so "absent" stays distinct from a code of 0. An empty attribute still parses
		/// to 0, which makes those two cases indistinguishable after reading.
		/// </summary>
		private System.Nullable<long> m_ResultCode = null;
		/// <summary>
		/// Parsed and written through the base helpers with one shared format string. If one side's
		/// format changes without the other, round-tripping breaks.
		/// </summary>
		private System.Nullable<System.DateTime> m_TimeStamp = null;
		private TransactionInformation m_TransactionInformation = null;
		private Amount m_Amount = null;
		private AmountDue m_AmountDue = null;
		private AmountDcc m_AmountDcc = null;
		private AmountSaldo m_AmountSaldo = null;
		private string m_DccDisclaimer = null;
		private string m_Disclaimer = null;
		private CardData m_CardData = null;
		private PrintData m_PrintData = null;
		private CustomerData m_CustomerData = null;

		/// <summary>
		/// The XML constructor does not apply these defaults, so a message built from a node
		/// without these attributes differs from a freshly constructed one.
		/// </summary>
		public Response_ActivateCard() : base()
		{
			this.FunctionGroup = "FinTransaction";
			this.Function = "ActivateCard";
		}

		//Copy constructor
		public Response_ActivateCard(Response_ActivateCard value) : base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			m_TimeStamp = value.m_TimeStamp;
			// Each nested part is deep-copied when present. A null part stays null, which keeps
			// optional parts absent in the copy as well.
			m_TransactionInformation = value.m_TransactionInformation != null ? new TransactionInformation(value.m_TransactionInformation) : null;
			m_Amount = value.m_Amount != null ? new Amount(value.m_Amount) : null;
			m_AmountDue = value.m_AmountDue != null ? new AmountDue(value.m_AmountDue) : null;
			m_AmountDcc = value.m_AmountDcc != null ? new AmountDcc(value.m_AmountDcc) : null;
			m_AmountSaldo = value.m_AmountSaldo != null ? new AmountSaldo(value.m_AmountSaldo) : null;
			m_DccDisclaimer = value.m_DccDisclaimer;
			m_Disclaimer = value.m_Disclaimer;
			m_CardData = value.m_CardData != null ? new CardData(value.m_CardData) : null;
			m_PrintData = value.m_PrintData != null ? new PrintData(value.m_PrintData) : null;
			m_CustomerData = value.m_CustomerData != null ? new CustomerData(value.m_CustomerData) : null;
		}

		/// <summary>
		/// Every field is optional: a missing attribute or child leaves its field null. The
		/// attribute or child names must match the ones toXmlNode writes.
		/// </summary>
		public Response_ActivateCard(XmlNode node)
		{
			if (xmlHasAttribute(node, "FunctionGroup")) this.FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			if (xmlHasAttribute(node, "Function")) this.Function = xmlGetAttribute(node, "Function");
			// An empty attribute becomes 0; for example, "7" becomes 7. Text that is not a valid
			// 64-bit integer makes Convert.ToInt64 throw, which aborts the whole parse.
			if (xmlHasAttribute(node, "SequenceNumber")) this.SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
			// The same rule applies as for SequenceNumber: an empty string gives 0 instead of
			// null.
			if (xmlHasAttribute(node, "ResultCode")) this.ResultCode = (xmlGetAttribute(node, "ResultCode").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
			// The attribute text is passed to the base helper together with the same format string
			// that toXmlNode uses.
			if (xmlHasAttribute(node, "TimeStamp")) this.TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));

			if (xmlHasChild(node, "sixml:TransactionInformation")) this.TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));
			if (xmlHasChild(node, "sixml:Amount")) this.Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
			if (xmlHasChild(node, "sixml:AmountDue")) this.AmountDue = new AmountDue(xmlGetChild(node, "sixml:AmountDue"));
			if (xmlHasChild(node, "sixml:AmountDcc")) this.AmountDcc = new AmountDcc(xmlGetChild(node, "sixml:AmountDcc"));
			if (xmlHasChild(node, "sixml:AmountSaldo")) this.AmountSaldo = new AmountSaldo(xmlGetChild(node, "sixml:AmountSaldo"));
			// The two disclaimers are stored as the element text, not as nested objects, and
			// toXmlNode writes them back as text children.
			if (xmlHasChild(node, "sixml:DccDisclaimer")) this.DccDisclaimer = xmlGetChild(node, "sixml:DccDisclaimer").getTextContent();
			if (xmlHasChild(node, "sixml:Disclaimer")) this.Disclaimer = xmlGetChild(node, "sixml:Disclaimer").getTextContent();
			if (xmlHasChild(node, "sixml:CardData")) this.CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
			if (xmlHasChild(node, "sixml:PrintData")) this.PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
			if (xmlHasChild(node, "sixml:CustomerData")) this.CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
		}

		public string FunctionGroup { get { return m_FunctionGroup; } set { m_FunctionGroup = value; } }
		public string Function { get { return m_Function; } set { m_Function = value; } }
		public System.Nullable<long> SequenceNumber { get { return m_SequenceNumber; } set { m_SequenceNumber = value; } }
		public System.Nullable<long> ResultCode { get { return m_ResultCode; } set { m_ResultCode = value; } }
		public System.Nullable<System.DateTime> TimeStamp { get { return m_TimeStamp; } set { m_TimeStamp = value; } }
		public TransactionInformation TransactionInformation { get { return m_TransactionInformation; } set { m_TransactionInformation = value; } }
		public Amount Amount { get { return m_Amount; } set { m_Amount = value; } }
		public AmountDue AmountDue { get { return m_AmountDue; } set { m_AmountDue = value; } }
		public AmountDcc AmountDcc { get { return m_AmountDcc; } set { m_AmountDcc = value; } }
		public AmountSaldo AmountSaldo { get { return m_AmountSaldo; } set { m_AmountSaldo = value; } }
		public string DccDisclaimer { get { return m_DccDisclaimer; } set { m_DccDisclaimer = value; } }
		public string Disclaimer { get { return m_Disclaimer; } set { m_Disclaimer = value; } }
		public CardData CardData { get { return m_CardData; } set { m_CardData = value; } }
		public PrintData PrintData { get { return m_PrintData; } set { m_PrintData = value; } }
		public CustomerData CustomerData { get { return m_CustomerData; } set { m_CustomerData = value; } }

		/// <summary>
		/// These overrides return the fields behind the properties, so code that only sees a
		/// SixmlMessage reads whatever is currently set.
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

		/// <summary>
		/// The root is named Response, not Request. Attributes are set before children, and absent
		/// optional parts produce no element at all.
		/// </summary>
		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Response");

			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");

			if (m_FunctionGroup != null) xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
			if (m_Function != null) xmlSetAttribute(node, "Function", m_Function);
			// Uses the invariant-free default ToString of a long, which produces plain digits that
			// Convert.ToInt64 parses back.
			if (m_SequenceNumber != null) xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
			if (m_ResultCode != null) xmlSetAttribute(node, "ResultCode", m_ResultCode.Value.ToString());
			// The same format string as in the XML constructor keeps the written timestamp
			// readable by it.
			if (m_TimeStamp != null) xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			if (m_TransactionInformation != null) xmlAddChild(node, "sixml:TransactionInformation", m_TransactionInformation);
			if (m_Amount != null) xmlAddChild(node, "sixml:Amount", m_Amount);
			if (m_AmountDue != null) xmlAddChild(node, "sixml:AmountDue", m_AmountDue);
			if (m_AmountDcc != null) xmlAddChild(node, "sixml:AmountDcc", m_AmountDcc);
			if (m_AmountSaldo != null) xmlAddChild(node, "sixml:AmountSaldo", m_AmountSaldo);
			// A null disclaimer is omitted, whereas an empty string is still written as an empty
			// element.
			if (m_DccDisclaimer != null) xmlAddChild(node, "sixml:DccDisclaimer", m_DccDisclaimer);
			if (m_Disclaimer != null) xmlAddChild(node, "sixml:Disclaimer", m_Disclaimer);
			if (m_CardData != null) xmlAddChild(node, "sixml:CardData", m_CardData);
			if (m_PrintData != null) xmlAddChild(node, "sixml:PrintData", m_PrintData);
			if (m_CustomerData != null) xmlAddChild(node, "sixml:CustomerData", m_CustomerData);

			return node;
		}
	}
}
