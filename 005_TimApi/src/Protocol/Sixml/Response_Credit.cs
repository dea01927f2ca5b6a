/*
 * Holds the terminal's reply to a credit transaction and converts it between an XML element and
 * typed fields. The XmlNode constructor fills the fields from a parsed sixml:Response node. The
 * copy constructor duplicates an existing reply, and toXmlNode writes the fields back out, so all
 * three must use the same attribute and element names. Header values (FunctionGroup, Function,
 * SequenceNumber, ResultCode, TimeStamp) travel as attributes and everything else as child
 * elements. Each field starts null and toXmlNode skips null fields, so an attribute or element
 * missing on input is also missing when the object is written again.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{ 
    public class Response_Credit : SixmlMessage
    {
    // Fields
        private string m_FunctionGroup = null;
        private string m_Function = null;
        /// <summary>
        /// Nullable, so a SequenceNumber that was never received can be told apart from one that
        /// was parsed as 0.
        /// </summary>
        private Nullable<long> m_SequenceNumber = null;
        private Nullable<long> m_ResultCode = null;
        private Nullable<DateTime> m_TimeStamp = null;
        private TransactionInformation m_TransactionInformation = null;
        private Amount m_Amount = null;
        private AmountDcc m_AmountDcc = null;
        private AmountSaldo m_AmountSaldo = null;
        private string m_DccDisclaimer = null;
        private string m_Disclaimer = null;
        private CardData m_CardData = null;
        private PrintData m_PrintData = null;
        private CustomerData m_CustomerData = null;
        private Basket m_Basket = null;
        private AdditionalInfoList m_AdditionalInfoList = null;

    // Constructors
        public Response_Credit() : base()
	    {
	 		// Set through the properties to mark a credit reply; every other field stays null
	 		// until it is assigned.
	 		FunctionGroup = "FinTransaction";
	 		Function = "Credit";

	    }
        /// <summary>
        /// Header values are copied by assignment, which is enough for strings and nullable
        /// structs. Each nested block that is present is rebuilt through its own copy constructor,
        /// and a null one stays null, so the copy does not share child objects with value.
        /// </summary>
        public Response_Credit(Response_Credit value) : base(value)
	    {
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			m_TimeStamp = value.m_TimeStamp;
			m_TransactionInformation = value.m_TransactionInformation != null ? new TransactionInformation(value.m_TransactionInformation) : null;
			m_Amount = value.m_Amount != null ? new Amount(value.m_Amount) : null;
			m_AmountDcc = value.m_AmountDcc != null ? new AmountDcc(value.m_AmountDcc) : null;
			m_AmountSaldo = value.m_AmountSaldo != null ? new AmountSaldo(value.m_AmountSaldo) : null;
			m_DccDisclaimer = value.m_DccDisclaimer;
			m_Disclaimer = value.m_Disclaimer;
			m_CardData = value.m_CardData != null ? new CardData(value.m_CardData) : null;
			m_PrintData = value.m_PrintData != null ? new PrintData(value.m_PrintData) : null;
			m_CustomerData = value.m_CustomerData != null ? new CustomerData(value.m_CustomerData) : null;
			m_Basket = value.m_Basket != null ? new Basket(value.m_Basket) : null;
			m_AdditionalInfoList = value.m_AdditionalInfoList != null ? new AdditionalInfoList(value.m_AdditionalInfoList) : null;

	    }
		/// <summary>
		/// Chains to the base constructor rather than to the default one above, so FunctionGroup
		/// and Function stay null unless the node carries those attributes.
		/// </summary>
		public Response_Credit(XmlNode node) : base()
		{
				if (xmlHasAttribute(node, "FunctionGroup")) { m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
} 
				if (xmlHasAttribute(node, "Function")) { m_Function = xmlGetAttribute(node, "Function");
} 
				// An attribute with empty text becomes 0; otherwise Convert.ToInt64 parses it, so
				// "42" gives 42, while text that is not a whole number or lies outside the long
				// range throws and the object is never built. The attribute is fetched twice, once
				// for the length test and once to parse.
				if (xmlHasAttribute(node, "SequenceNumber")) { m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
} 
				// Follows the same rule as SequenceNumber, so a stored 0 can come either from "0"
				// or from an attribute with empty text.
				if (xmlHasAttribute(node, "ResultCode")) { m_ResultCode = (xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
} 
				// Uses the same pattern string as toXmlNode, so the timestamp is read and written
				// in one format.
				if (xmlHasAttribute(node, "TimeStamp")) { m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
} 
				// Each nested block parses its own child node; when the child is missing, the
				// field stays null.
				if (xmlHasChild(node, "sixml:TransactionInformation")) { m_TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));
} 
				if (xmlHasChild(node, "sixml:Amount")) { m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
} 
				if (xmlHasChild(node, "sixml:AmountDcc")) { m_AmountDcc = new AmountDcc(xmlGetChild(node, "sixml:AmountDcc"));
} 
				if (xmlHasChild(node, "sixml:AmountSaldo")) { m_AmountSaldo = new AmountSaldo(xmlGetChild(node, "sixml:AmountSaldo"));
} 
				// Both disclaimers are kept as the element's plain text rather than as a nested
				// object, and toXmlNode writes them back as text children of the same name.
				if (xmlHasChild(node, "sixml:DccDisclaimer")) { m_DccDisclaimer = xmlGetChild(node, "sixml:DccDisclaimer").getTextContent();
} 
				if (xmlHasChild(node, "sixml:Disclaimer")) { m_Disclaimer = xmlGetChild(node, "sixml:Disclaimer").getTextContent();
} 
				if (xmlHasChild(node, "sixml:CardData")) { m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
} 
				if (xmlHasChild(node, "sixml:PrintData")) { m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
} 
				if (xmlHasChild(node, "sixml:CustomerData")) { m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
} 
				if (xmlHasChild(node, "sixml:Basket")) { m_Basket = new Basket(xmlGetChild(node, "sixml:Basket"));
} 
				if (xmlHasChild(node, "sixml:AdditionalInfoList")) { m_AdditionalInfoList = new AdditionalInfoList(xmlGetChild(node, "sixml:AdditionalInfoList"));
} 
		}

    // Properties
        public string FunctionGroup
        {
        	get { 
                return m_FunctionGroup;
        	}
        	set { 
                m_FunctionGroup = value;
        	} 
        }
        public string Function
        {
        	get { 
                return m_Function;
        	}
        	set { 
                m_Function = value;
        	} 
        }
        public Nullable<long> SequenceNumber
        {
        	get { 
                return m_SequenceNumber;
        	}
        	set { 
                m_SequenceNumber = value;
        	} 
        }
        public Nullable<long> ResultCode
        {
        	get { 
                return m_ResultCode;
        	}
        	set { 
                m_ResultCode = value;
        	} 
        }
        public Nullable<DateTime> TimeStamp
        {
        	get { 
                return m_TimeStamp;
        	}
        	set { 
                m_TimeStamp = value;
        	} 
        }
        public TransactionInformation TransactionInformation
        {
        	get { 
                return m_TransactionInformation;
        	}
        	set { 
                m_TransactionInformation = value;
        	} 
        }
        public Amount Amount
        {
        	get { 
                return m_Amount;
        	}
        	set { 
                m_Amount = value;
        	} 
        }
        public AmountDcc AmountDcc
        {
        	get { 
                return m_AmountDcc;
        	}
        	set { 
                m_AmountDcc = value;
        	} 
        }
        public AmountSaldo AmountSaldo
        {
        	get { 
                return m_AmountSaldo;
        	}
        	set { 
                m_AmountSaldo = value;
        	} 
        }
        public string DccDisclaimer
        {
        	get { 
                return m_DccDisclaimer;
        	}
        	set { 
                m_DccDisclaimer = value;
        	} 
        }
        public string Disclaimer
        {
        	get { 
                return m_Disclaimer;
        	}
        	set { 
                m_Disclaimer = value;
        	} 
        }
        public CardData CardData
        {
        	get { 
                return m_CardData;
        	}
        	set { 
                m_CardData = value;
        	} 
        }
        public PrintData PrintData
        {
        	get { 
                return m_PrintData;
        	}
        	set { 
                m_PrintData = value;
        	} 
        }
        public CustomerData CustomerData
        {
        	get { 
                return m_CustomerData;
        	}
        	set { 
                m_CustomerData = value;
        	} 
        }
        public Basket Basket
        {
        	get { 
                return m_Basket;
        	}
        	set { 
                m_Basket = value;
        	} 
        }
        public AdditionalInfoList AdditionalInfoList
        {
        	get { 
                return m_AdditionalInfoList;
        	}
        	set { 
                m_AdditionalInfoList = value;
        	} 
        }

    // Functions
	    public override string getFunctionGroup()
	    {
	        // Returns the same field as the FunctionGroup property, so the override reports
	        // whatever was last set or parsed, including null.
	        return m_FunctionGroup;
	    }
		public override string getFunction()
	    {
	        return m_Function;
	    }
		public override Nullable<long> getSequenceNumber()
	    {
	        // Null when no SequenceNumber attribute was parsed and none was assigned.
	        return m_SequenceNumber;
	    }
		public override XmlNode toXmlNode()
		{
			// The root element name is the same for every reply type, so only the FunctionGroup
			// and Function attributes tell one reply from another.
			XmlNode node = new XmlNode("sixml:Response");
			
			// Written first and without any condition, so the sixml prefix used by every child
			// element is declared even when all the fields are null.
			xmlSetAttribute(node, "xmlns:sixml", "http://www.terminal-vendor.example/");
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
				// Written as decimal text, the form that Convert.ToInt64 in the XmlNode
				// constructor reads back.
				xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
			}
			if (m_ResultCode != null)
			{
				xmlSetAttribute(node, "ResultCode", m_ResultCode.Value.ToString());
			}
			if (m_TimeStamp != null)
			{
				xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			}
			// Child elements are appended in this fixed order: transaction information, the three
			// amounts, both disclaimers, card, print and customer data, basket, and then the
			// additional info list.
			if (m_TransactionInformation != null)
			{
				xmlAddChild(node, "sixml:TransactionInformation", m_TransactionInformation);
			}
			if (m_Amount != null)
			{
				xmlAddChild(node, "sixml:Amount", m_Amount);
			}
			if (m_AmountDcc != null)
			{
				xmlAddChild(node, "sixml:AmountDcc", m_AmountDcc);
			}
			if (m_AmountSaldo != null)
			{
				xmlAddChild(node, "sixml:AmountSaldo", m_AmountSaldo);
			}
			if (m_DccDisclaimer != null)
			{
				// Strings go through the same xmlAddChild call as the nested objects and come back
				// through getTextContent when parsed.
				xmlAddChild(node, "sixml:DccDisclaimer", m_DccDisclaimer);
			}
			if (m_Disclaimer != null)
			{
				xmlAddChild(node, "sixml:Disclaimer", m_Disclaimer);
			}
			if (m_CardData != null)
			{
				xmlAddChild(node, "sixml:CardData", m_CardData);
			}
			if (m_PrintData != null)
			{
				xmlAddChild(node, "sixml:PrintData", m_PrintData);
			}
			if (m_CustomerData != null)
			{
				xmlAddChild(node, "sixml:CustomerData", m_CustomerData);
			}
			if (m_Basket != null)
			{
				xmlAddChild(node, "sixml:Basket", m_Basket);
			}
			if (m_AdditionalInfoList != null)
			{
				xmlAddChild(node, "sixml:AdditionalInfoList", m_AdditionalInfoList);
			}
			// Every field has been either written or skipped by this point; nothing here changes
			// the object's own state.
			return node;

		}
    }
}
