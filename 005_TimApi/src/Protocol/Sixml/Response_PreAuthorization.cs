/*
 * Models the PreAuthorization response in the FinTransaction group and converts it to and from a
 * sixml:Response XML node. Besides the group, function and sequence number, it carries a result
 * code, a timestamp, two free-text disclaimers and nested elements such as amounts, basket, print
 * data, card and customer data. The node constructor fills only the fields whose attribute or
 * child is present, and toXmlNode emits only the non-null ones. Both use the same attribute and
 * child names and the same timestamp pattern, so a parsed node converts back to the same set of
 * names.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Response_PreAuthorization : SixmlMessage
	{
		private String m_FunctionGroup = null;
		private String m_Function = null;
		/// <summary>
		/// Nullable numbers and timestamp let an absent attribute stay null instead of becoming 0
		/// or a default date.
		/// </summary>
		private Int64? m_SequenceNumber = null;
		private Int64? m_ResultCode = null;
		private DateTime? m_TimeStamp = null;

		private Amount m_Amount = null;
		private AmountDcc m_AmountDcc = null;
		private Basket m_Basket = null;
		private AdditionalInfoList m_AdditionalInfoList = null;
		private PrintData m_PrintData = null;

		/// <summary>
		/// Held as plain text, read from and written to the element's text content rather than
		/// through a nested type.
		/// </summary>
		private String m_DccDisclaimer = null;

		private String m_Disclaimer = null;
		private AmountSaldo m_AmountSaldo = null;
		private CardData m_CardData = null;
		private TransactionInformation m_TransactionInformation = null;
		private CustomerData m_CustomerData = null;

    /// <summary>
    /// Constructor without parameters
    /// </summary>
		public Response_PreAuthorization()
		{
			// Only this constructor fills in the group and function names; the node constructor
			// leaves them null when the attributes are missing.
			FunctionGroup = "FinTransaction";
			Function = "PreAuthorization";
		}

    /// <summary>
    /// Constructor with parameters
    /// </summary>
    /// <param name="value">variable</param>
		public Response_PreAuthorization( Response_PreAuthorization value ) : base((SixmlMessage) value )
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			m_TimeStamp = value.m_TimeStamp;
			// Each nested object is rebuilt through its type's copy constructor, while strings and
			// nullable values are assigned directly.
			m_Amount = new Amount( value.m_Amount );
			m_AmountDcc = new AmountDcc( value.m_AmountDcc );
			m_Basket = new Basket( value.m_Basket );
			m_AdditionalInfoList = new AdditionalInfoList( value.m_AdditionalInfoList );
			m_PrintData = new PrintData( value.m_PrintData );
			m_DccDisclaimer = value.m_DccDisclaimer;
			m_Disclaimer = value.m_Disclaimer;
			m_AmountSaldo = new AmountSaldo( value.m_AmountSaldo );
			m_CardData = new CardData( value.m_CardData );
			m_TransactionInformation = new TransactionInformation( value.m_TransactionInformation );
			m_CustomerData = new CustomerData( value.m_CustomerData );
		}

    /// <summary>
    /// Constructor - converts the xmlNode to an object
    /// </summary>
    /// <param name="node">xmlnode</param>
		public Response_PreAuthorization( XmlNode node )
		{
			if( xmlHasAttribute( node, "FunctionGroup" ) )
			{
				m_FunctionGroup = xmlGetAttribute( node, "FunctionGroup" );
			}
			if( xmlHasAttribute( node, "Function" ) )
			{
				m_Function = xmlGetAttribute( node, "Function" );
			}
			if( xmlHasAttribute( node, "SequenceNumber" ) )
			{
				// Empty attribute text gives 0, not null; any other text goes through
				// Convert.ToInt64, which throws FormatException for non-numeric text and
				// OverflowException beyond the Int64 range.
				m_SequenceNumber = (xmlGetAttribute( node, "SequenceNumber" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "SequenceNumber" ) ) : 0);
			}
			if( xmlHasAttribute( node, "ResultCode" ) )
			{
				// Same rule as SequenceNumber: ResultCode="" gives 0 and ResultCode="5" gives 5,
				// so after parsing an empty code looks the same as an explicit 0.
				m_ResultCode = (xmlGetAttribute( node, "ResultCode" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "ResultCode" ) ) : 0);
			}
			if( xmlHasAttribute( node, "TimeStamp" ) )
			{
				// Keep this pattern equal to the one passed to SetStringfromDT in toXmlNode so
				// written timestamps use the same layout that is read here.
				m_TimeStamp = GetDTfromString( "yyyyMMdd'T'HHmmssZ", xmlGetAttribute( node, "TimeStamp" ) );
			}
			// Each present child element is passed whole to its type's node constructor, which
			// parses its contents.
			if( xmlHasChild( node, "sixml:Amount" ) )
			{
				m_Amount = new Amount( xmlGetChild( node, "sixml:Amount" ) );
			}
			if( xmlHasChild( node, "sixml:AmountDcc" ) )
			{
				m_AmountDcc = new AmountDcc( xmlGetChild( node, "sixml:AmountDcc" ) );
			}
			if( xmlHasChild( node, "sixml:Basket" ) )
			{
				m_Basket = new Basket( xmlGetChild( node, "sixml:Basket" ) );
			}
			if( xmlHasChild( node, "sixml:AdditionalInfoList" ) )
			{
				m_AdditionalInfoList = new AdditionalInfoList( xmlGetChild( node, "sixml:AdditionalInfoList" ) );
			}
			if( xmlHasChild( node, "sixml:PrintData" ) )
			{
				m_PrintData = new PrintData( xmlGetChild( node, "sixml:PrintData" ) );
			}
			if( xmlHasChild( node, "sixml:DccDisclaimer" ) )
			{
				// getTextContent takes the element's text as the disclaimer string.
				m_DccDisclaimer = xmlGetChild( node, "sixml:DccDisclaimer" ).getTextContent();
			}
			if( xmlHasChild( node, "sixml:Disclaimer" ) )
			{
				m_Disclaimer = xmlGetChild( node, "sixml:Disclaimer" ).getTextContent();
			}
			if( xmlHasChild( node, "sixml:AmountSaldo" ) )
			{
				m_AmountSaldo = new AmountSaldo( xmlGetChild( node, "sixml:AmountSaldo" ) );
			}
			if( xmlHasChild( node, "sixml:CardData" ) )
			{
				m_CardData = new CardData( xmlGetChild( node, "sixml:CardData" ) );
			}
			if( xmlHasChild( node, "sixml:TransactionInformation" ) )
			{
				m_TransactionInformation = new TransactionInformation( xmlGetChild( node, "sixml:TransactionInformation" ) );
			}
			if( xmlHasChild( node, "sixml:CustomerData" ) )
			{
				m_CustomerData = new CustomerData( xmlGetChild( node, "sixml:CustomerData" ) );
			}
		}

    /// <summary>
    /// Get / Set the attribute FunctionGroup
    /// </summary>
		public String FunctionGroup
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

    /// <summary>
    /// Get / Set the attribute Function
    /// </summary>
		public String Function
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

    /// <summary>
    /// Get / Set the attribute SequenceNumber
    /// </summary>
		public Int64? SequenceNumber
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

    /// <summary>
    /// Get / Set the attribute ResultCode
    /// </summary>
		public Int64? ResultCode
		{
			get
			{
				return m_ResultCode;
			}
			set
			{
				m_ResultCode = value;
			}
		}

    /// <summary>
    /// Get | Set the attribute TimeStamp
    /// </summary>
		public DateTime? TimeStamp
		{
			get
			{
				return m_TimeStamp;
			}
			set
			{
				m_TimeStamp = value;
			}
		}

    /// <summary>
    /// Get / Set the Amount element
    /// </summary>
		public Amount Amount
		{
			get
			{
				return m_Amount;
			}
			// Stores the reference as given; setting null drops the Amount child from toXmlNode
			// output.
			set
			{
				m_Amount = value;
			}
		}

    /// <summary>
    /// Get / Set the AmountDcc element
    /// </summary>
		public AmountDcc AmountDcc
		{
			get
			{
				return m_AmountDcc;
			}
			set
			{
				m_AmountDcc = value;
			}
		}

    /// <summary>
    /// Get / Set the Basket element
    /// </summary>
		public Basket Basket
		{
			get
			{
				return m_Basket;
			}
			set
			{
				m_Basket = value;
			}
		}

    /// <summary>
    /// Get / Set the AdditionalInfoList element
    /// </summary>
		public AdditionalInfoList AdditionalInfoList
		{
			get
			{
				return m_AdditionalInfoList;
			}
			set
			{
				m_AdditionalInfoList = value;
			}
		}

    /// <summary>
    /// Get / Set the PrintData element
    /// </summary>
		public PrintData PrintData
		{
			get
			{
				return m_PrintData;
			}
			set
			{
				m_PrintData = value;
			}
		}

    /// <summary>
    /// Get / Set the DccDisclaimer element
    /// </summary>
		public String DccDisclaimer
		{
			get
			{
				return m_DccDisclaimer;
			}
			set
			{
				m_DccDisclaimer = value;
			}
		}

    /// <summary>
    /// Get / Set the Disclaimer element
    /// </summary>
		public String Disclaimer
		{
			get
			{
				return m_Disclaimer;
			}
			set
			{
				m_Disclaimer = value;
			}
		}

    /// <summary>
    /// Get / Set the AmountSaldo element
    /// </summary>
		public AmountSaldo AmountSaldo
		{
			get
			{
				return m_AmountSaldo;
			}
			set
			{
				m_AmountSaldo = value;
			}
		}

    /// <summary>
    /// Get / Set the CardData element
    /// </summary>
		public CardData CardData
		{
			get
			{
				return m_CardData;
			}
			set
			{
				m_CardData = value;
			}
		}

    /// <summary>
    /// Get / Set the TransactionInformation element
    /// </summary>
		public TransactionInformation TransactionInformation
		{
			get
			{
				return m_TransactionInformation;
			}
			set
			{
				m_TransactionInformation = value;
			}
		}

    /// <summary>
    /// Get / Set the CustomerData element
    /// </summary>
		public CustomerData CustomerData
		{
			get
			{
				return m_CustomerData;
			}
			set
			{
				m_CustomerData = value;
			}
		}

    /// <summary>
    /// Get the FunctionGroup value
    /// </summary>
    /// <returns>return FunctionGroup value</returns>
		public override String getFunctionGroup()
		{
			return m_FunctionGroup;
		}

    /// <summary>
    /// Get the Function value
    /// </summary>
    /// <returns>return Function value</returns>
		public override String getFunction()
		{
			return m_Function;
		}

    /// <summary>
    /// Get the SequnceNumber value
    /// </summary>
    /// <returns>return SequenceNumber value</returns>
		public override Int64? getSequenceNumber()
		{
			// Overrides the SixmlMessage member so code that only holds the base type can read the
			// number; null when it was neither set nor parsed.
			return m_SequenceNumber;
		}

    /// <summary>
    /// Convert the object to an XmlNode
    /// </summary>
    /// <returns>XMLNode</returns>
		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:Response" );
			// Binds the sixml prefix by setting the namespace declaration as an ordinary attribute
			// on the root element.
			xmlSetAttribute( node, "xmlns:sixml", "http://www.payterminal.example/" );
			if( m_FunctionGroup != null )
			{
				xmlSetAttribute( node, "FunctionGroup", m_FunctionGroup );
			}
			if( m_Function != null )
			{
				xmlSetAttribute( node, "Function", m_Function );
			}
			if( m_SequenceNumber != null )
			{
				xmlSetAttribute( node, "SequenceNumber", m_SequenceNumber.Value.ToString() );
			}
			if( m_ResultCode != null )
			{
				// Written with Int64.ToString, so a code parsed from an empty attribute comes back
				// out as "0".
				xmlSetAttribute( node, "ResultCode", m_ResultCode.Value.ToString() );
			}
			if( m_TimeStamp != null )
			{
				// Formatted with the same pattern the node constructor parses.
				xmlSetAttribute( node, "TimeStamp", SetStringfromDT( "yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value ) );
			}
			// Children follow in this fixed order, each added only when its field is non-null, so
			// unset parts are absent rather than written as empty elements.
			if( m_Amount != null )
			{
				xmlAddChild( node, "sixml:Amount", m_Amount );
			}
			if( m_AmountDcc != null )
			{
				xmlAddChild( node, "sixml:AmountDcc", m_AmountDcc );
			}
			if( m_Basket != null )
			{
				xmlAddChild( node, "sixml:Basket", m_Basket );
			}
			if( m_AdditionalInfoList != null )
			{
				xmlAddChild( node, "sixml:AdditionalInfoList", m_AdditionalInfoList );
			}
			if( m_PrintData != null )
			{
				xmlAddChild( node, "sixml:PrintData", m_PrintData );
			}
			if( m_DccDisclaimer != null )
			{
				// The string overload of xmlAddChild is used here, matching the getTextContent
				// read in the node constructor.
				xmlAddChild( node, "sixml:DccDisclaimer", m_DccDisclaimer );
			}
			if( m_Disclaimer != null )
			{
				xmlAddChild( node, "sixml:Disclaimer", m_Disclaimer );
			}
			if( m_AmountSaldo != null )
			{
				xmlAddChild( node, "sixml:AmountSaldo", m_AmountSaldo );
			}
			if( m_CardData != null )
			{
				xmlAddChild( node, "sixml:CardData", m_CardData );
			}
			if( m_TransactionInformation != null )
			{
				xmlAddChild( node, "sixml:TransactionInformation", m_TransactionInformation );
			}
			if( m_CustomerData != null )
			{
				xmlAddChild( node, "sixml:CustomerData", m_CustomerData );
			}

			return node;
		}
	}
}
