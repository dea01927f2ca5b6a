/*
 * Represents the reply to a purchase in the financial-transaction function group as a
 * SixmlMessage. It can be built empty with preset header values, copied from another instance, or
 * read from an XmlNode, and it is written back out with toXmlNode. Header values travel as
 * attributes of the root element, while amounts, card, print, customer, basket and similar data
 * travel as child elements that their own types read and write. Every field starts null and stays
 * null unless it is set or found in the XML, and toXmlNode writes only the non-null ones, so an
 * element missing on input is also missing on output. The getFunctionGroup, getFunction and
 * getSequenceNumber overrides read the same fields that the properties set, so the base class sees
 * whatever was last assigned or parsed.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    using System;

    public class Response_Purchase :
        SixmlMessage
    {
        /// <summary>
        /// Header fields, each mapped to one attribute of the root element; null means the
        /// attribute is left out when the message is written.
        /// </summary>
        private String m_FunctionGroup           		 = null;
        private String m_Function                		 = null;
        /// <summary>
        /// Nullable so that an absent attribute stays distinguishable from a real value, but the
        /// XML constructor stores 0, not null, when the attribute is present with empty text.
        /// </summary>
        private Nullable<long> m_SequenceNumber    		 = null;
        private Nullable<long> m_ResultCode        		 = null;
        private Nullable<DateTime> m_TimeStamp           = null;
        /// <summary>
        /// Nested parts, each read from and written to one sixml child element through its own
        /// type; null means that element is absent.
        /// </summary>
        private TransactionInformation m_TransactionInformation = null;
        private Amount m_Amount                  		 = null;
        private AmountDue m_AmountDue            		 = null;
        private AmountDcc m_AmountDcc            		 = null;
        private AmountSaldo m_AmountSaldo        		 = null;
        /// <summary>
        /// The two disclaimers are held as plain strings taken from the text of their child
        /// elements, not as nested message types.
        /// </summary>
        private String m_DccDisclaimer           		 = null;
        private String m_Disclaimer              		 = null;
        private CardData m_CardData              		 = null;
        private PrintData m_PrintData            		 = null;
        private CustomerData m_CustomerData      		 = null;
        private AmountSurcharge m_AmountSurcharge    = null;
        private Basket m_Basket                  		 = null;
        private AdditionalInfoList m_AdditionalInfoList  = null;
        private AmountTip m_AmountTip            		 = null;
        private LoyaltyCashbackAmount m_LoyaltyCashbackAmount = null;

        /// <summary>
        /// Only the function group and function get values here; sequence number, result code,
        /// timestamp and all nested data stay null until they are assigned.
        /// </summary>
        public Response_Purchase()
        {
            // preset function-group and function
            this.FunctionGroup = "FinTransaction";
            this.Function      = "Purchase";
        }

        /// <summary>
        /// Passes value to the base constructor first and then takes over this class's own fields.
        /// Header values and strings are assigned directly, while each nested part is rebuilt by
        /// handing the source's object to its type's constructor, so the copy holds new nested
        /// objects rather than the source's instances.
        /// </summary>
        public Response_Purchase(Response_Purchase value)
            : base(value)
        {
               this.m_FunctionGroup	 = value.m_FunctionGroup;
               this.m_Function	     = value.m_Function;
               this.m_SequenceNumber = value.m_SequenceNumber;
               this.m_ResultCode	 = value.m_ResultCode;
               this.m_TimeStamp	     = value.m_TimeStamp;
               this.m_TransactionInformation = new TransactionInformation(value.m_TransactionInformation);
               this.m_Amount		 = new Amount(value.m_Amount);
               this.m_AmountDue		 = new AmountDue(value.m_AmountDue);
               this.m_AmountDcc		 = new AmountDcc(value.m_AmountDcc);
               this.m_AmountSaldo	 = new AmountSaldo(value.m_AmountSaldo);
               this.m_DccDisclaimer	 = value.m_DccDisclaimer;
               this.m_Disclaimer	 = value.m_Disclaimer;
               this.m_CardData		 = new CardData(value.m_CardData);
               this.m_PrintData		 = new PrintData(value.m_PrintData);
               this.m_CustomerData	 = new CustomerData(value.m_CustomerData);
               this.m_AmountSurcharge = new AmountSurcharge(value.m_AmountSurcharge);
               this.m_Basket		 = new Basket(value.m_Basket);
               this.m_AdditionalInfoList = new AdditionalInfoList(value.m_AdditionalInfoList);
               this.m_AmountTip		 = new AmountTip(value.m_AmountTip);
               this.m_LoyaltyCashbackAmount = new LoyaltyCashbackAmount(value.m_LoyaltyCashbackAmount);
        }

        /// <summary>
        /// Reads a received response by looking up each attribute or child by name and storing it
        /// only when present. Anything the node lacks stays null, including FunctionGroup and
        /// Function, which this constructor does not preset.
        /// </summary>
        public Response_Purchase(XmlNode node)
        {
        if (xmlHasAttribute(node, "FunctionGroup"))
        {
            this.m_FunctionGroup			    = xmlGetAttribute(node, "FunctionGroup");
        }
        if (xmlHasAttribute(node, "Function"))
        {
            this.m_Function					    = xmlGetAttribute(node, "Function");
        }
        if (xmlHasAttribute(node, "SequenceNumber"))
        {
            // A present but empty attribute becomes 0 rather than null; otherwise the text goes
            // through Convert.ToInt64, so "42" gives 42, non-numeric text throws FormatException
            // and a number beyond the range of long throws OverflowException.
            this.m_SequenceNumber			    = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : (long)0;
        }
        if (xmlHasAttribute(node, "ResultCode"))
        {
            // Same rule as SequenceNumber: empty text reads as 0, so after parsing an empty
            // ResultCode cannot be told apart from a result code of 0.
            this.m_ResultCode				    = xmlGetAttribute(node, "ResultCode").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : (long)0;
        }
        if (xmlHasAttribute(node, "TimeStamp"))
        {
            // The format string matches the one toXmlNode uses, so a timestamp that is read in is
            // written back in the same layout; the two must be changed together.
            this.m_TimeStamp				    = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
        }
        // Child lookups use the prefixed element names that toXmlNode also writes, so parsing and
        // output agree on every element name.
        if (xmlHasChild(node, "sixml:TransactionInformation"))
        {
            this.m_TransactionInformation		= new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));
        }
        if (xmlHasChild(node, "sixml:Amount"))
        {
            this.m_Amount				        = new Amount(xmlGetChild(node, "sixml:Amount"));
        }
        if (xmlHasChild(node, "sixml:AmountDue"))
        {
            this.m_AmountDue				    = new AmountDue(xmlGetChild(node, "sixml:AmountDue"));
        }
        if (xmlHasChild(node, "sixml:AmountDcc"))
        {
            this.m_AmountDcc				    = new AmountDcc(xmlGetChild(node, "sixml:AmountDcc"));
        }
        if (xmlHasChild(node, "sixml:AmountSaldo"))
        {
            this.m_AmountSaldo				    = new AmountSaldo(xmlGetChild(node, "sixml:AmountSaldo"));
        }
        if (xmlHasChild(node, "sixml:DccDisclaimer"))
        {
            // Stored as the element's text content via getTextContent rather than as a nested
            // object.
            this.m_DccDisclaimer			    = xmlGetChild(node, "sixml:DccDisclaimer").getTextContent();
        }
        if (xmlHasChild(node, "sixml:Disclaimer"))
        {
            this.m_Disclaimer				    = xmlGetChild(node, "sixml:Disclaimer").getTextContent();
        }
        if (xmlHasChild(node, "sixml:CardData"))
        {
            this.m_CardData				        = new CardData(xmlGetChild(node, "sixml:CardData"));
        }
        if (xmlHasChild(node, "sixml:PrintData"))
        {
            this.m_PrintData				    = new PrintData(xmlGetChild(node, "sixml:PrintData"));
        }
        if (xmlHasChild(node, "sixml:CustomerData"))
        {
            this.m_CustomerData				    = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
        }
        if (xmlHasChild(node, "sixml:AmountSurcharge"))
        {
            this.m_AmountSurcharge			    = new AmountSurcharge(xmlGetChild(node, "sixml:AmountSurcharge"));
        }
        if (xmlHasChild(node, "sixml:Basket"))
        {
            this.m_Basket				        = new Basket(xmlGetChild(node, "sixml:Basket"));
        }
        if (xmlHasChild(node, "sixml:AdditionalInfoList"))
        {
            this.m_AdditionalInfoList			= new AdditionalInfoList(xmlGetChild(node, "sixml:AdditionalInfoList"));
        }
        if (xmlHasChild(node, "sixml:AmountTip"))
        {
            this.m_AmountTip				    = new AmountTip(xmlGetChild(node, "sixml:AmountTip"));
        }
        if (xmlHasChild(node, "sixml:LoyaltyCashbackAmount"))
        {
            this.m_LoyaltyCashbackAmount		= new LoyaltyCashbackAmount(xmlGetChild(node, "sixml:LoyaltyCashbackAmount"));
        }
        }

	#region Set/get Header-Element "FunctionGroup"
	/// <summary>
	/// The setter writes the same field that getFunctionGroup and toXmlNode read, so a change here
	/// changes both; null drops the attribute from the output.
	/// </summary>
	public String FunctionGroup
	{
		set
		{
			m_FunctionGroup = value;
		}
		get
		{
			return m_FunctionGroup;
		}
	}
	#endregion
		
	#region Set/get Header-Element "Function"
	public String Function
	{
		set
		{
			m_Function = value;
		}
		get
		{
			return m_Function;
		}
	}
	#endregion
		
	#region Set/get Header-Element "SequenceNumber"
	/// <summary>
	/// No check is made on the value; whatever is stored is returned by getSequenceNumber and
	/// written by toXmlNode as its ToString text.
	/// </summary>
	public Nullable<long> SequenceNumber
	{
		set
		{
			m_SequenceNumber = value;
		}
		get
		{
			return m_SequenceNumber;
		}
	}
	#endregion
	
	#region Set/get Header-Element "ResultCode"
	/// <summary>
	/// After parsing an empty attribute this holds 0, not null; set it to null to leave the
	/// ResultCode attribute out of the output.
	/// </summary>
	public Nullable<long> ResultCode
	{
		set
		{
			m_ResultCode = value;
		}
		get
		{
			return m_ResultCode;
		}
	}
	#endregion
	
	#region Set/get Element "TimeStamp"
	/// <summary>
	/// Written by toXmlNode with the same format string the XML constructor parses with; null omits
	/// the attribute.
	/// </summary>
	public Nullable<DateTime> TimeStamp
	{
		set
		{
			m_TimeStamp = value;
		}
		get
		{
			return m_TimeStamp;
		}
	}
	#endregion
	
	#region Set/get Element "TransactionInformation"
	/// <summary>
	/// The setter stores the given object itself, not a copy, so later changes the caller makes to
	/// that object show up in this message's output.
	/// </summary>
	public TransactionInformation TransactionInformation
	{
		set
		{
			m_TransactionInformation = value;
		}
		get
		{
			return m_TransactionInformation;
		}
	}
	#endregion
		
	#region Set/get Element "Amount"
	public Amount Amount
	{
		set
		{
			m_Amount = value;
		}
		get
		{
			return m_Amount;
		}
	}
	#endregion
		
	#region Set/get Element "AmountDue"
	public AmountDue AmountDue
	{
		set
		{
			m_AmountDue = value;
		}
		get
		{
			return m_AmountDue;
		}
	}
	#endregion
		
	#region Set/get Element "AmountDcc"
	public AmountDcc AmountDcc
	{
		set
		{
			m_AmountDcc = value;
		}
		get
		{
			return m_AmountDcc;
		}
	}
	#endregion
		
	#region Set/get Element "AmountSaldo"
	public AmountSaldo AmountSaldo
	{
		set
		{
			m_AmountSaldo = value;
		}
		get
		{
			return m_AmountSaldo;
		}
	}
	#endregion
		
	#region Set/get Element "DccDisclaimer"
	public String DccDisclaimer
	{
		set
		{
			m_DccDisclaimer = value;
		}
		get
		{
			return m_DccDisclaimer;
		}
	}
	#endregion
		
	#region Set/get Element "Disclaimer"
	public String Disclaimer
	{
		set
		{
			m_Disclaimer = value;
		}
		get
		{
			return m_Disclaimer;
		}
	}
	#endregion
		
	#region Set/get Element "CardData"
	/// <summary>
	/// Like the other nested parts, null here leaves the sixml:CardData element out of toXmlNode's
	/// result.
	/// </summary>
	public CardData CardData
	{
		set
		{
			m_CardData = value;
		}
		get
		{
			return m_CardData;
		}
	}
	#endregion
		
	#region Set/get Element "PrintData"
	public PrintData PrintData
	{
		set
		{
			m_PrintData = value;
		}
		get
		{
			return m_PrintData;
		}
	}
	#endregion
		
	#region Set/get Element "CustomerData"
	public CustomerData CustomerData
	{
		set
		{
			m_CustomerData = value;
		}
		get
		{
			return m_CustomerData;
		}
	}
	#endregion
		
	#region Set/get Element "AmountSurcharge"
	public AmountSurcharge AmountSurcharge
	{
		set
		{
			m_AmountSurcharge = value;
		}
		get
		{
			return m_AmountSurcharge;
		}
	}
	#endregion
		
	#region Set/get Element "Basket"
	public Basket Basket
	{
		set
		{
			m_Basket = value;
		}
		get
		{
			return m_Basket;
		}
	}
	#endregion
		
	#region Set/get Element "AdditionalInfoList"
	public AdditionalInfoList AdditionalInfoList
	{
		set
		{
			m_AdditionalInfoList = value;
		}
		get
		{
			return m_AdditionalInfoList;
		}
	}
	#endregion
		
	#region Set/get Element "AmountTip"
	public AmountTip AmountTip
	{
		set
		{
			m_AmountTip = value;
		}
		get
		{
			return m_AmountTip;
		}
	}
	#endregion
		
	#region Set/get Element "LoyaltyCashbackAmount"
	/// <summary>
	/// The last nested part both read and written; adding a new part means touching the field, the
	/// XML constructor, the copy constructor and toXmlNode together.
	/// </summary>
	public LoyaltyCashbackAmount LoyaltyCashbackAmount
	{
		set
		{
			m_LoyaltyCashbackAmount = value;
		}
		get
		{
			return m_LoyaltyCashbackAmount;
		}
	}
	#endregion

	/// <summary> 
        /// (inherit from base: returns the value of "FunctionGroup" for this message type)
	/// </summary>
        public override String getFunctionGroup()
        {
		// Returns the field directly, so it can be null after parsing a node that had no
		// FunctionGroup attribute.
		return m_FunctionGroup;
	}

	/// <summary> 
        /// (inherit from base: returns the value of "Function" for this message type)
	/// </summary>
        public override String getFunction()
        {
		return m_Function;
	}

	/// <summary>
	/// (inherit from base: returns the value of "SequenceNumber" for this message type)
	/// </summary>
        public override Nullable<long> getSequenceNumber()
        {
            return m_SequenceNumber;
        }

	/// <summary> 
        /// (inherit from base: creates and returns the XML-representation of this message)
	/// </summary>
        public override XmlNode toXmlNode()
        {
            // Every call builds a fresh sixml:Response root and declares the sixml prefix on it,
            // so the prefixed names added below are bound within this node.
            XmlNode node = new XmlNode("sixml:Response");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
            
            // Each header value becomes an attribute only when non-null; a SequenceNumber or
            // ResultCode of 0 is still written, as "0".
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
            
            // Child elements are appended in this fixed order, whatever order they had in a node
            // that was parsed, since the XML constructor reads them by name.
            if (m_TransactionInformation != null)
            {
            xmlAddChild(node, "sixml:TransactionInformation", m_TransactionInformation);
            }
            
            if (m_Amount != null)
            {
            xmlAddChild(node, "sixml:Amount", m_Amount);
            }
            
            if (m_AmountDue != null)
            {
            xmlAddChild(node, "sixml:AmountDue", m_AmountDue);
            }
            
            if (m_AmountDcc != null)
            {
            xmlAddChild(node, "sixml:AmountDcc", m_AmountDcc);
            }
            
            if (m_AmountSaldo != null)
            {
            xmlAddChild(node, "sixml:AmountSaldo", m_AmountSaldo);
            }
            
            // The disclaimers are passed to xmlAddChild as strings, unlike the nested parts around
            // them, which are passed as objects.
            if (m_DccDisclaimer != null)
            {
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
            
            if (m_AmountSurcharge != null)
            {
            xmlAddChild(node, "sixml:AmountSurcharge", m_AmountSurcharge);
            }
            
            if (m_Basket != null)
            {
            xmlAddChild(node, "sixml:Basket", m_Basket);
            }
            
            if (m_AdditionalInfoList != null)
            {
            xmlAddChild(node, "sixml:AdditionalInfoList", m_AdditionalInfoList);
            }
            
            if (m_AmountTip != null)
            {
            xmlAddChild(node, "sixml:AmountTip", m_AmountTip);
            }
            
            if (m_LoyaltyCashbackAmount != null)
            {
            xmlAddChild(node, "sixml:LoyaltyCashbackAmount", m_LoyaltyCashbackAmount);
            }
        // Nothing is cached, so field changes made after this call appear only in the next call's
        // result.
        return node;
        }
    }
}
