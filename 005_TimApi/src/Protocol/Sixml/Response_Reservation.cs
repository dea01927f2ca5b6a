namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	/// <summary>
	/// Response to the Reservation function. It carries the result code, timestamp, amounts,
	/// transaction details, disclaimers, card, print and customer data. Every field is optional and
	/// is written only when non-null.
	/// </summary>
	public class Response_Reservation : SixmlMessage
	{
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private long? m_SequenceNumber = null;
		private long? m_ResultCode = null;
		private System.DateTime? m_TimeStamp = null;
		private Amount m_Amount = null;
		private AmountDcc m_AmountDcc = null;
		private AmountDue m_AmountDue = null;
		private TransactionInformation m_TransactionInformation = null;
		private string m_DccDisclaimer = null;
		private string m_Disclaimer = null;
		private CardData m_CardData = null;
		private PrintData m_PrintData = null;
		private CustomerData m_CustomerData = null;

		/// <summary>
		/// The NonFinTransaction group and Reservation function are preset, matching
		/// Request_Reservation. The result code, timestamp and all content fields start null.
		/// </summary>
		public Response_Reservation()
		{
			 this.FunctionGroup = "NonFinTransaction";
			 this.Function = "Reservation";
		}

		/// <summary>
		/// Scalars, the timestamp and the disclaimer strings are copied directly. Each nested
		/// object is rebuilt through its own copy constructor, so the copy does not share those
		/// instances with the source.
		/// </summary>
		public Response_Reservation(Response_Reservation value) : base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_ResultCode = value.m_ResultCode;
			this.m_TimeStamp = value.m_TimeStamp;
			this.m_Amount = new Amount(value.m_Amount);
			this.m_AmountDcc = new AmountDcc(value.m_AmountDcc);
			this.m_AmountDue = new AmountDue(value.m_AmountDue);
			this.m_TransactionInformation = new TransactionInformation(value.m_TransactionInformation);
			this.m_DccDisclaimer = value.m_DccDisclaimer;
			this.m_Disclaimer = value.m_Disclaimer;
			this.m_CardData = new CardData(value.m_CardData);
			this.m_PrintData = new PrintData(value.m_PrintData);
			this.m_CustomerData = new CustomerData(value.m_CustomerData);
		}

		/// <summary>
		/// Only what the node holds is filled in. No group or function is preset here, so absent
		/// attributes stay null and are later left out by toXmlNode.
		/// </summary>
		public Response_Reservation(XmlNode node)
		{
			if(xmlHasAttribute(node, "FunctionGroup"))
			{
				this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			}
			if(xmlHasAttribute(node, "Function"))
			{
				this.m_Function = xmlGetAttribute(node, "Function");
			}
			if(xmlHasAttribute(node, "SequenceNumber"))
			{
				// An empty attribute becomes 0 rather than null, and it is written back as "0".
				// Non-numeric or overflowing text makes Convert.ToInt64 throw.
				this.m_SequenceNumber = ((xmlGetAttribute(node, "SequenceNumber").Length > 0) ? (long?)System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
			}
			if(xmlHasAttribute(node, "ResultCode"))
			{
				// The same empty-to-0 rule applies here, so an empty ResultCode reads the same as
				// a result code of 0. Convert.ToInt64 throws on text it cannot parse as a long.
				this.m_ResultCode = ((xmlGetAttribute(node, "ResultCode").Length > 0) ? (long?)System.Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
			}
			if(xmlHasAttribute(node, "TimeStamp"))
			{
				// The pattern is an eight-digit date, a literal T, a six-digit time, then Z.
				// toXmlNode writes with this same pattern, so changing one side without the other
				// breaks the round trip.
				this.m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
			}
			if(xmlHasChild(node, "sixml:Amount"))
			{
				this.m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
			}
			if(xmlHasChild(node, "sixml:AmountDcc"))
			{
				this.m_AmountDcc = new AmountDcc(xmlGetChild(node, "sixml:AmountDcc"));
			}
			if(xmlHasChild(node, "sixml:AmountDue"))
			{
				this.m_AmountDue = new AmountDue(xmlGetChild(node, "sixml:AmountDue"));
			}
			if(xmlHasChild(node, "sixml:TransactionInformation"))
			{
				this.m_TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));
			}
			// Both disclaimers are read as plain text content, not as nested objects, and are
			// written back as string children.
			if(xmlHasChild(node, "sixml:DccDisclaimer"))
			{
				this.m_DccDisclaimer = xmlGetChild(node, "sixml:DccDisclaimer").getTextContent();
			}
			if(xmlHasChild(node, "sixml:Disclaimer"))
			{
				this.m_Disclaimer = xmlGetChild(node, "sixml:Disclaimer").getTextContent();
			}
			if(xmlHasChild(node, "sixml:CardData"))
			{
				this.m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
			}
			if(xmlHasChild(node, "sixml:PrintData"))
			{
				this.m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
			}
			if(xmlHasChild(node, "sixml:CustomerData"))
			{
				this.m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
			}
		}

		/// <summary>
		/// Gets or sets the FunctionGroup parameter of the Response_Reservation object.
		/// </summary>
		public string FunctionGroup
		{
			set { this.m_FunctionGroup = value; }
			get { return this.m_FunctionGroup; }
		}

		/// <summary>
		/// Gets or sets the Function parameter of the Response_Reservation object.
		/// </summary>
		public string Function
		{
			set { this.m_Function = value; }
			get { return this.m_Function; }
		}

		/// <summary>
		/// Gets or sets the SequenceNumber parameter of the Response_Reservation object.
		/// </summary>
		public long? SequenceNumber
		{
			set { this.m_SequenceNumber = value; }
			get { return this.m_SequenceNumber; }
		}

		/// <summary>
		/// Gets or sets the ResultCode parameter of the Response_Reservation object.
		/// </summary>
		public long? ResultCode
		{
			set { this.m_ResultCode = value; }
			get { return this.m_ResultCode; }
		}

		/// <summary>
		/// Gets or sets the TimeStamp parameter of the Response_Reservation object.
		/// </summary>
		public System.DateTime? TimeStamp
		{
			set { this.m_TimeStamp = value; }
			get { return this.m_TimeStamp; }
		}

		/// <summary>
		/// Gets or sets the Amount parameter of the Response_Reservation object.
		/// </summary>
		public Amount Amount
		{
			set { this.m_Amount = value; }
			get { return this.m_Amount; }
		}

		/// <summary>
		/// Gets or sets the AmountDcc parameter of the Response_Reservation object.
		/// </summary>
		public AmountDcc AmountDcc
		{
			set { this.m_AmountDcc = value; }
			get { return this.m_AmountDcc; }
		}

		/// <summary>
		/// Gets or sets the AmountDue parameter of the Response_Reservation object.
		/// </summary>
		public AmountDue AmountDue
		{
			set { this.m_AmountDue = value; }
			get { return this.m_AmountDue; }
		}

		/// <summary>
		/// Gets or sets the TransactionInformation parameter of the Response_Reservation object.
		/// </summary>
		public TransactionInformation TransactionInformation
		{
			set { this.m_TransactionInformation = value; }
			get { return this.m_TransactionInformation; }
		}

		/// <summary>
		/// Gets or sets the DccDisclaimer parameter of the Response_Reservation object.
		/// </summary>
		public string DccDisclaimer
		{
			set { this.m_DccDisclaimer = value; }
			get { return this.m_DccDisclaimer; }
		}

		/// <summary>
		/// Gets or sets the Disclaimer parameter of the Response_Reservation object.
		/// </summary>
		public string Disclaimer
		{
			set { this.m_Disclaimer = value; }
			get { return this.m_Disclaimer; }
		}

		/// <summary>
		/// Gets or sets the CardData parameter of the Response_Reservation object.
		/// </summary>
		public CardData CardData
		{
			set { this.m_CardData = value; }
			get { return this.m_CardData; }
		}

		/// <summary>
		/// Gets or sets the PrintData parameter of the Response_Reservation object.
		/// </summary>
		public PrintData PrintData
		{
			set { this.m_PrintData = value; }
			get { return this.m_PrintData; }
		}

		/// <summary>
		/// Gets or sets the CustomerData parameter of the Response_Reservation object.
		/// </summary>
		public CustomerData CustomerData
		{
			set { this.m_CustomerData = value; }
			get { return this.m_CustomerData; }
		}

		/// <summary>
		/// These overrides return the same fields as the properties, so the base class always sees
		/// the current values.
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
		/// Builds a sixml:Response element rather than a sixml:Request. The five attributes come
		/// first, then the children in a fixed order. Reordering the blocks changes the element
		/// order of the output.
		/// </summary>
		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Response");
			// Binds the prefix that every sixml: child name below depends on.
			xmlSetAttribute(node, "xmlns:sixml", "http://www.paymentvendor.example/");

			if(this.m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
			}
			if(this.m_Function != null)
			{
				xmlSetAttribute(node, "Function", this.m_Function);
			}
			if(this.m_SequenceNumber != null)
			{
				xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
			if(this.m_ResultCode != null)
			{
				xmlSetAttribute(node, "ResultCode", this.m_ResultCode.Value.ToString());
			}
			if(this.m_TimeStamp != null)
			{
				// Formats with the exact pattern the parser uses, so a timestamp read from XML is
				// written back in the same form.
				xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", this.m_TimeStamp.Value));
			}
			if(this.m_Amount != null)
			{
				xmlAddChild(node, "sixml:Amount", this.m_Amount);
			}
			if(this.m_AmountDcc != null)
			{
				xmlAddChild(node, "sixml:AmountDcc", this.m_AmountDcc);
			}
			if(this.m_AmountDue != null)
			{
				xmlAddChild(node, "sixml:AmountDue", this.m_AmountDue);
			}
			if(this.m_TransactionInformation != null)
			{
				xmlAddChild(node, "sixml:TransactionInformation", this.m_TransactionInformation);
			}
			if(this.m_DccDisclaimer != null)
			{
				xmlAddChild(node, "sixml:DccDisclaimer", this.m_DccDisclaimer);
			}
			if(this.m_Disclaimer != null)
			{
				xmlAddChild(node, "sixml:Disclaimer", this.m_Disclaimer);
			}
			if(this.m_CardData != null)
			{
				xmlAddChild(node, "sixml:CardData", this.m_CardData);
			}
			if(this.m_PrintData != null)
			{
				xmlAddChild(node, "sixml:PrintData", this.m_PrintData);
			}
			if(this.m_CustomerData != null)
			{
				xmlAddChild(node, "sixml:CustomerData", this.m_CustomerData);
			}
			return node;
		}
	}
} //end of root namespace
