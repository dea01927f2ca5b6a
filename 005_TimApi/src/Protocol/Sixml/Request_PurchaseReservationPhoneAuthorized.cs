/*
 * Carries one request message with the same fields and field order as Request_PurchaseReservation
 * but a different preset function name, and maps it to and from a sixml:Request element. The
 * fields start null. The parameterless constructor presets the two header names, the copy
 * constructor duplicates another instance, and the XmlNode constructor reads only what the node
 * contains. toXmlNode emits only non-null fields, and the get overrides pass the header values to
 * the SixmlMessage base.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_PurchaseReservationPhoneAuthorized : SixmlMessage
	{
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private long? m_SequenceNumber = null;
		private TransactionData m_TransactionData = null;
		private Amount m_Amount = null;
		private MerchantOptionList m_MerchantOptionList = null;
		private AccessibilityOptionList m_AccessibilityOptionList = null;
		private string m_Language = null;

		/// <summary>
		/// Presets FinTransaction as the group and sets nothing else, so SequenceNumber must be
		/// assigned separately if that attribute is to appear.
		/// </summary>
		public Request_PurchaseReservationPhoneAuthorized()
		{
			 this.FunctionGroup = "FinTransaction";
			 this.Function = "PurchaseReservationPhoneAuthorized";
		}

		/// <summary>
		/// base(value) runs first, then every field is taken from value. The four nested objects
		/// each get a new instance from their copy constructors, while strings and the number are
		/// assigned directly.
		/// </summary>
		public Request_PurchaseReservationPhoneAuthorized(Request_PurchaseReservationPhoneAuthorized value) : base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_TransactionData = new TransactionData(value.m_TransactionData);
			this.m_Amount = new Amount(value.m_Amount);
			this.m_MerchantOptionList = new MerchantOptionList(value.m_MerchantOptionList);
			this.m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
			this.m_Language = value.m_Language;
		}

		/// <summary>
		/// Each field is set only when its attribute or child exists in the node. A node with no
		/// attributes or children produces an instance whose every field is null, and whose
		/// toXmlNode output holds only the namespace declaration.
		/// </summary>
		public Request_PurchaseReservationPhoneAuthorized(XmlNode node)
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
				// The length test keeps an empty attribute away from Convert.ToInt64 and maps it
				// to 0. Non-empty text is parsed and throws on non-numeric or out-of-range input,
				// for example "9223372036854775808".
				this.m_SequenceNumber = ((xmlGetAttribute(node, "SequenceNumber").Length > 0) ? (long?)System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
			}
			if(xmlHasChild(node, "sixml:TransactionData"))
			{
				this.m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));
			}
			if(xmlHasChild(node, "sixml:Amount"))
			{
				this.m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
			}
			if(xmlHasChild(node, "sixml:MerchantOptionList"))
			{
				this.m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));
			}
			if(xmlHasChild(node, "sixml:AccessibilityOptionList"))
			{
				this.m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
			}
			if(xmlHasChild(node, "sixml:Language"))
			{
				// Language is the only child kept as plain text rather than as a nested object.
				this.m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
			}
		}

		/// <summary>
		/// Gets or sets the FunctionGroup parameter of the Request_PurchaseReservationPhoneAuthorized object.
		/// </summary>
		public string FunctionGroup
		{
			// Any string, including null, is stored. Null removes the FunctionGroup attribute from
			// toXmlNode output and makes getFunctionGroup return null.
			set { this.m_FunctionGroup = value; }
			get { return this.m_FunctionGroup; }
		}

		/// <summary>
		/// Gets or sets the Function parameter of the Request_PurchaseReservationPhoneAuthorized object.
		/// </summary>
		public string Function
		{
			set { this.m_Function = value; }
			get { return this.m_Function; }
		}

		/// <summary>
		/// Gets or sets the SequenceNumber parameter of the Request_PurchaseReservationPhoneAuthorized object.
		/// </summary>
		public long? SequenceNumber
		{
			set { this.m_SequenceNumber = value; }
			get { return this.m_SequenceNumber; }
		}

		/// <summary>
		/// Gets or sets the TransactionData parameter of the Request_PurchaseReservationPhoneAuthorized object.
		/// </summary>
		public TransactionData TransactionData
		{
			set { this.m_TransactionData = value; }
			get { return this.m_TransactionData; }
		}

		/// <summary>
		/// Gets or sets the Amount parameter of the Request_PurchaseReservationPhoneAuthorized object.
		/// </summary>
		public Amount Amount
		{
			set { this.m_Amount = value; }
			get { return this.m_Amount; }
		}

		/// <summary>
		/// Gets or sets the MerchantOptionList parameter of the Request_PurchaseReservationPhoneAuthorized object.
		/// </summary>
		public MerchantOptionList MerchantOptionList
		{
			set { this.m_MerchantOptionList = value; }
			get { return this.m_MerchantOptionList; }
		}

		/// <summary>
		/// Gets or sets the AccessibilityOptionList parameter of the Request_PurchaseReservationPhoneAuthorized object.
		/// </summary>
		public AccessibilityOptionList AccessibilityOptionList
		{
			set { this.m_AccessibilityOptionList = value; }
			get { return this.m_AccessibilityOptionList; }
		}

		/// <summary>
		/// Gets or sets the Language parameter of the Request_PurchaseReservationPhoneAuthorized object.
		/// </summary>
		public string Language
		{
			set { this.m_Language = value; }
			get { return this.m_Language; }
		}

		public override string getFunctionGroup()
		{
			return this.m_FunctionGroup;
		}

		public override string getFunction()
		{
			return this.m_Function;
		}

		/// <summary>
		/// Reports the raw field, which is null unless it was set or parsed; an empty attribute was
		/// parsed as 0.
		/// </summary>
		public override long? getSequenceNumber()
		{
			return this.m_SequenceNumber;
		}

		public override XmlNode toXmlNode()
		{
			// A new node is created on every call, and the prefix declaration is set before the
			// attributes and children.
			XmlNode node = new XmlNode("sixml:Request");
			xmlSetAttribute(node, "xmlns:sixml", "http://www.paymentvendor.example/");

			if(this.m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
			}
			if(this.m_Function != null)
			{
				xmlSetAttribute(node, "Function", this.m_Function);
			}
			// The value is written with long.ToString, so a parsed 0 is written back as "0"; only
			// null omits the attribute.
			if(this.m_SequenceNumber != null)
			{
				xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
			if(this.m_TransactionData != null)
			{
				xmlAddChild(node, "sixml:TransactionData", this.m_TransactionData);
			}
			if(this.m_Amount != null)
			{
				xmlAddChild(node, "sixml:Amount", this.m_Amount);
			}
			if(this.m_MerchantOptionList != null)
			{
				xmlAddChild(node, "sixml:MerchantOptionList", this.m_MerchantOptionList);
			}
			// AccessibilityOptionList precedes Language here, the same block order as the parsing
			// constructor and the field list.
			if(this.m_AccessibilityOptionList != null)
			{
				xmlAddChild(node, "sixml:AccessibilityOptionList", this.m_AccessibilityOptionList);
			}
			if(this.m_Language != null)
			{
				xmlAddChild(node, "sixml:Language", this.m_Language);
			}
			return node;
		}
	}
} //end of root namespace
