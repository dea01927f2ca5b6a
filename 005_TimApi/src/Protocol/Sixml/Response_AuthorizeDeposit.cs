/*
 * Models the response to a deposit authorization and maps it to and from a sixml Response XML
 * element. It holds a result code, timestamp, amount and saldo, disclaimer, print data,
 * transaction details and card data. Building one with the parameterless constructor presets the
 * FinTransaction group and the AuthorizeDeposit function. Reading one from XML sets only the
 * fields whose attribute or child element exists and leaves the others null. toXmlNode emits
 * scalars as attributes and nested values as child elements, writing each non-null field in a
 * fixed order.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Response_AuthorizeDeposit : SixmlMessage
	{
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private long? m_SequenceNumber = null;
		/// <summary>
		/// This is null when the attribute is missing. An empty ResultCode attribute is read as 0,
		/// the same as an explicit "0".
		/// </summary>
		private long? m_ResultCode = null;
		private System.DateTime? m_TimeStamp = null;
		private Amount m_Amount = null;
		private AmountSaldo m_AmountSaldo = null;
		private string m_Disclaimer = null;
		private PrintData m_PrintData = null;
		private TransactionInformation m_TransactionInformation = null;
		private CardData m_CardData = null;

		public Response_AuthorizeDeposit()
		: base()
		{
			this.FunctionGroup = "FinTransaction";
			this.Function = "AuthorizeDeposit";
		}

		/// <summary>
		/// Nested objects are rebuilt through their copy constructors, not shared, so changing the
		/// copy's Amount or CardData does not touch the source's. Strings and nullable values are
		/// assigned directly.
		/// </summary>
		public Response_AuthorizeDeposit(Response_AuthorizeDeposit value)
		: base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			m_TimeStamp = value.m_TimeStamp;
			m_Amount = new Amount(value.m_Amount);
			m_AmountSaldo = new AmountSaldo(value.m_AmountSaldo);
			m_Disclaimer = value.m_Disclaimer;
			m_PrintData = new PrintData(value.m_PrintData);
			m_TransactionInformation = new TransactionInformation(value.m_TransactionInformation);
			m_CardData = new CardData(value.m_CardData);
		}

		/// <summary>
		/// Header defaults are not applied here, because this calls base() only. A node without a
		/// Function attribute leaves Function null.
		/// </summary>
		public Response_AuthorizeDeposit(XmlNode node) : base()
		{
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
				// An empty attribute maps to 0. Otherwise Convert.ToInt64 parses the text and
				// throws on non-numeric or overflowing input.
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0L;
			}
			if (xmlHasAttribute(node, "ResultCode"))
			{
				// This uses the same parse as above: "" becomes 0 and "12" becomes 12.
				m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0L;
			}
			if (xmlHasAttribute(node, "TimeStamp"))
			{
				// The identical pattern is used by SetStringfromDT in toXmlNode, so a timestamp
				// read here is written back in the same layout.
				m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
			}
			if (xmlHasChild(node, "sixml:Amount"))
			{
				m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
			}
			if (xmlHasChild(node, "sixml:AmountSaldo"))
			{
				m_AmountSaldo = new AmountSaldo(xmlGetChild(node, "sixml:AmountSaldo"));
			}
			if (xmlHasChild(node, "sixml:Disclaimer"))
			{
				// The disclaimer is kept as plain text content, and toXmlNode writes it back as a
				// text child.
				m_Disclaimer = xmlGetChild(node, "sixml:Disclaimer").getTextContent();
			}
			if (xmlHasChild(node, "sixml:PrintData"))
			{
				m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
			}
			if (xmlHasChild(node, "sixml:TransactionInformation"))
			{
				m_TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));
			}
			if (xmlHasChild(node, "sixml:CardData"))
			{
				m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
			}
		}

		public string FunctionGroup
		{
			get { return m_FunctionGroup; }
			set { m_FunctionGroup = value; }
		}

		public string Function
		{
			get { return m_Function; }
			set { m_Function = value; }
		}

		public long? SequenceNumber
		{
			get { return m_SequenceNumber; }
			set { m_SequenceNumber = value; }
		}

		public long? ResultCode
		{
			get { return m_ResultCode; }
			set { m_ResultCode = value; }
		}

		public System.DateTime? TimeStamp
		{
			get { return m_TimeStamp; }
			set { m_TimeStamp = value; }
		}

		public Amount Amount
		{
			get { return m_Amount; }
			set { m_Amount = value; }
		}

		public AmountSaldo AmountSaldo
		{
			get { return m_AmountSaldo; }
			set { m_AmountSaldo = value; }
		}

		public string Disclaimer
		{
			get { return m_Disclaimer; }
			set { m_Disclaimer = value; }
		}

		public PrintData PrintData
		{
			get { return m_PrintData; }
			set { m_PrintData = value; }
		}

		public TransactionInformation TransactionInformation
		{
			get { return m_TransactionInformation; }
			set { m_TransactionInformation = value; }
		}

		public CardData CardData
		{
			get { return m_CardData; }
			set { m_CardData = value; }
		}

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

		public override XmlNode toXmlNode()
		{
			// The root is always sixml:Response with the namespace declaration, whatever fields
			// are set.
			XmlNode node = new XmlNode("sixml:Response");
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
				xmlSetAttribute(node, "SequenceNumber", System.Convert.ToString(m_SequenceNumber));
			}
			if (m_ResultCode != null)
			{
				xmlSetAttribute(node, "ResultCode", System.Convert.ToString(m_ResultCode));
			}
			if (m_TimeStamp != null)
			{
				// The null check just above guarantees that .Value is present.
				xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			}
			if (m_Amount != null)
			{
				xmlAddChild(node, "sixml:Amount", m_Amount);
			}
			if (m_AmountSaldo != null)
			{
				xmlAddChild(node, "sixml:AmountSaldo", m_AmountSaldo);
			}
			if (m_Disclaimer != null)
			{
				xmlAddChild(node, "sixml:Disclaimer", m_Disclaimer);
			}
			if (m_PrintData != null)
			{
				xmlAddChild(node, "sixml:PrintData", m_PrintData);
			}
			if (m_TransactionInformation != null)
			{
				xmlAddChild(node, "sixml:TransactionInformation", m_TransactionInformation);
			}
			if (m_CardData != null)
			{
				xmlAddChild(node, "sixml:CardData", m_CardData);
			}

			return node;
		}

	}
}
