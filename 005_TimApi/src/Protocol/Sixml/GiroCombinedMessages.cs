/*
 * Four SIXML message classes, two requests and two responses, each convert between typed fields
 * and a node tree rooted at sixml:Request or sixml:Response. Every class follows one pattern. A
 * default constructor stamps the FunctionGroup and Function pair that labels the message, and a
 * copy constructor duplicates another instance. A node constructor reads attributes and child
 * elements into fields, and toXmlNode writes them back. Fields start null and stay null when the
 * matching attribute or child is missing, and toXmlNode skips null fields, so absence survives a
 * parse-and-write cycle; the get overrides hand the header values to the SixmlMessage base.
 */
using System;
using System.Xml.Serialization;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Request labelled FinTransaction/Giro, carrying an optional amount, language text,
    /// transaction data and two option lists as child elements.
    /// </summary>
    public class Request_Giro : SixmlMessage
   {
	  //Declarations
	  private string                     m_FunctionGroup                = null;
	  /// <summary>
	  /// FunctionGroup and Function together name the message; they are plain strings with no
	  /// check, so a setter can relabel the instance and toXmlNode emits whatever is stored.
	  /// </summary>
	  private string                     m_Function                     = null;
          /// <summary>
          /// Nullable so that absent differs from zero: null omits the SequenceNumber attribute,
          /// while an empty attribute parses to 0 and is then written back as "0".
          /// </summary>
          private Nullable<System.Int64>     m_SequenceNumber               = null;
          /// <summary>
          /// Each object-typed field maps to one child element of the same name and is left out of
          /// the output while null.
          /// </summary>
          private Amount                     m_Amount                       = null;
	  private string                     m_Language                     = null;
          private TransactionData            m_TransactionData              = null;
          private MerchantOptionList         m_MerchantOptionList           = null;
          private AccessibilityOptionList    m_AccessibilityOptionList      = null;

	  /// <summary>
	  /// Only the label pair is set here; every other field stays null until assigned, so a fresh
	  /// instance serializes to a root with just the namespace, FunctionGroup and Function
	  /// attributes.
	  /// </summary>
	  public Request_Giro()
	  {
          // Assigned through the properties, which store straight into the fields with no extra
          // logic.
          FunctionGroup = "FinTransaction";
          Function = "Giro";
	  }

	  /// <summary>
	  /// Copy constructor: strings and the nullable number are copied as values (strings are
	  /// immutable), while each object-typed field is rebuilt through its own copy constructor, so
	  /// the copy does not share those top-level references with the source.
	  /// </summary>
	  public Request_Giro(Request_Giro value) : base(value)
	  {
	    m_FunctionGroup                = value.m_FunctionGroup;
	    m_Function                     = value.m_Function;
	    m_SequenceNumber               = value.m_SequenceNumber;
	    m_Amount                       = new Amount(value.m_Amount);
	    m_Language                     = value.m_Language;
	    m_TransactionData              = new TransactionData(value.m_TransactionData);
	    m_MerchantOptionList           = new MerchantOptionList(value.m_MerchantOptionList);
	    m_AccessibilityOptionList      = new AccessibilityOptionList(value.m_AccessibilityOptionList);
	  }

	  /// <summary>
	  /// The default constructor is not chained here, so FunctionGroup and Function come only from
	  /// the node's attributes and stay null if the node lacks them; each attribute or child is
	  /// read only when present.
	  /// </summary>
	  public Request_Giro(XmlNode node)
	  {
	    if( xmlHasAttribute(node, "FunctionGroup"))
	      m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");

	    if( xmlHasAttribute(node, "Function"))
	      m_Function = xmlGetAttribute(node, "Function");

	    // An empty attribute becomes 0; other text goes through Convert.ToInt64, which throws
	    // FormatException for non-numeric text and OverflowException beyond the Int64 range.
	    // Example: "42" gives 42, "" gives 0, a missing attribute leaves null.
	    if( xmlHasAttribute(node, "SequenceNumber"))
              m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;

	    // Child lookups use the prefixed names that toXmlNode writes, so this class's own output
	    // parses back into the same fields.
	    if( xmlHasChild(node, "sixml:Amount"))
              m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));

	    // Language is kept as the child's text content rather than as a nested object.
	    if( xmlHasChild(node, "sixml:Language"))
	      m_Language = xmlGetChild(node, "sixml:Language").getTextContent();

	    if( xmlHasChild(node, "sixml:TransactionData"))
              m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));

	    if( xmlHasChild(node, "sixml:MerchantOptionList"))
              m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));

	    if( xmlHasChild(node, "sixml:AccessibilityOptionList"))
              m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
	  }

	  //MemberFunctions
	  public string FunctionGroup
	  {
	    // Plain pass-through accessors: none validates or copies, so an object set here stays
	    // shared between the caller and the message.
	    get { return m_FunctionGroup; }
	    set { m_FunctionGroup = value; }
	  }
	  public string Function
	  {
	    get { return m_Function; }
	    set { m_Function = value; }
	  }
          public Nullable<System.Int64> SequenceNumber
	  {
	    get { return m_SequenceNumber; }
	    set { m_SequenceNumber = value; }
	  }
          public Amount Amount
	  {
	    get { return m_Amount; }
	    set { m_Amount = value; }
	  }
	  public string Language
	  {
	    get { return m_Language; }
	    set { m_Language = value; }
	  }
          public TransactionData TransactionData
	  {
	    get { return m_TransactionData; }
	    set { m_TransactionData = value; }
	  }
          public MerchantOptionList MerchantOptionList
	  {
	    get { return m_MerchantOptionList; }
	    set { m_MerchantOptionList = value; }
	  }
          public AccessibilityOptionList AccessibilityOptionList
	  {
	    get { return m_AccessibilityOptionList; }
	    set { m_AccessibilityOptionList = value; }
	  }

	  /// <summary>
	  /// These overrides let SixmlMessage code read the header without knowing the concrete class;
	  /// they return the fields directly, so a changed property is seen at once.
	  /// </summary>
	  public override string getFunctionGroup()
	  {
	      return m_FunctionGroup;
	  }

	  public override string getFunction()
	  {
	      return m_Function;
	  }

	  public override Nullable<System.Int64> getSequenceNumber()
	  {
	      return m_SequenceNumber;
	  }

	  /// <summary>
	  /// Builds a new sixml:Request node: the namespace declaration first, then header attributes,
	  /// then children in a fixed order; moving an if block changes the element order in the
	  /// output.
	  /// </summary>
	  public override XmlNode toXmlNode()
	  {
	    XmlNode result = new XmlNode("sixml:Request");
	    xmlSetAttribute(result, "xmlns:sixml", "http://www.paymentvendor.example/");

	    if( m_FunctionGroup!=null)
	      xmlSetAttribute(result, "FunctionGroup", m_FunctionGroup);
	    if( m_Function!=null)
	      xmlSetAttribute(result, "Function", m_Function);
	    // Written in decimal through Value.ToString(); a SequenceNumber of 7 becomes the attribute
	    // text "7".
	    if( m_SequenceNumber!=null)
              xmlSetAttribute(result, "SequenceNumber", m_SequenceNumber.Value.ToString());

	    // xmlAddChild receives the element name together with the field, so the name used on
	    // output matches the name looked up in the node constructor.
	    if( m_Amount!=null)
              xmlAddChild(result, "sixml:Amount", m_Amount);
	    // Language is handed to the same helper as a string, the counterpart of reading it with
	    // getTextContent.
	    if( m_Language!=null)
	      xmlAddChild(result, "sixml:Language", m_Language);
	    if( m_TransactionData!=null)
              xmlAddChild(result, "sixml:TransactionData", m_TransactionData);
	    if( m_MerchantOptionList!=null)
              xmlAddChild(result, "sixml:MerchantOptionList", m_MerchantOptionList);
	    if( m_AccessibilityOptionList!=null)
              xmlAddChild(result, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
	    return result;
	  }
   }
   /// <summary>
   /// Response labelled FinTransaction/PurchasePhoneOrdered; besides the header it holds a result
   /// code, a timestamp and eleven optional children covering amounts, disclaimers, card, print,
   /// customer and basket data.
   /// </summary>
   public class Response_PurchasePhoneOrdered : SixmlMessage
   {
	  //Declarations
	  private string                     m_FunctionGroup                = null;
	  private string                     m_Function                     = null;
          private Nullable<System.Int64>     m_SequenceNumber               = null;
          /// <summary>
          /// ResultCode follows the same rule as SequenceNumber: null when absent, 0 when empty,
          /// parsed otherwise.
          /// </summary>
          private Nullable<System.Int64>     m_ResultCode                   = null;
          /// <summary>
          /// Nullable so a missing TimeStamp attribute is distinct from any real time value.
          /// </summary>
          private Nullable<System.DateTime>  m_TimeStamp                    = null;
          private TransactionInformation     m_TransactionInformation       = null;
          private Amount                     m_Amount                       = null;
          private AmountDue                  m_AmountDue                    = null;
          private AmountDcc                  m_AmountDcc                    = null;
          private AmountSaldo                m_AmountSaldo                  = null;
	  /// <summary>
	  /// Both disclaimers are stored as plain text taken from their child elements.
	  /// </summary>
	  private string                     m_DccDisclaimer                = null;
	  private string                     m_Disclaimer                   = null;
          private CardData                   m_CardData                     = null;
          private PrintData                  m_PrintData                    = null;
          private CustomerData               m_CustomerData                 = null;
          private Basket                     m_Basket                       = null;

	  /// <summary>
	  /// Sets only the label pair; result code, timestamp and children stay null until assigned.
	  /// </summary>
	  public Response_PurchasePhoneOrdered()
	  {
          FunctionGroup = "FinTransaction";
          Function = "PurchasePhoneOrdered";
	  }

	  /// <summary>
	  /// Same copy rule as in Request_Giro: ResultCode and TimeStamp are value types copied
	  /// directly, and each of the nine object-typed fields is rebuilt through its copy
	  /// constructor.
	  /// </summary>
	  public Response_PurchasePhoneOrdered(Response_PurchasePhoneOrdered value) : base(value)
	  {
	    m_FunctionGroup                = value.m_FunctionGroup;
	    m_Function                     = value.m_Function;
	    m_SequenceNumber               = value.m_SequenceNumber;
	    m_ResultCode                   = value.m_ResultCode;
	    m_TimeStamp                    = value.m_TimeStamp;
	    m_TransactionInformation       = new TransactionInformation(value.m_TransactionInformation);
	    m_Amount                       = new Amount(value.m_Amount);
	    m_AmountDue                    = new AmountDue(value.m_AmountDue);
	    m_AmountDcc                    = new AmountDcc(value.m_AmountDcc);
	    m_AmountSaldo                  = new AmountSaldo(value.m_AmountSaldo);
	    m_DccDisclaimer                = value.m_DccDisclaimer;
	    m_Disclaimer                   = value.m_Disclaimer;
	    m_CardData                     = new CardData(value.m_CardData);
	    m_PrintData                    = new PrintData(value.m_PrintData);
	    m_CustomerData                 = new CustomerData(value.m_CustomerData);
	    m_Basket                       = new Basket(value.m_Basket);
	  }

	  /// <summary>
	  /// Same reading pattern as the request classes, with two extra header attributes, ResultCode
	  /// and TimeStamp, checked before the children.
	  /// </summary>
	  public Response_PurchasePhoneOrdered(XmlNode node)
	  {
	    if( xmlHasAttribute(node, "FunctionGroup"))
	      m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");

	    if( xmlHasAttribute(node, "Function"))
	      m_Function = xmlGetAttribute(node, "Function");

	    if( xmlHasAttribute(node, "SequenceNumber"))
              m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;

	    // Example: "0" and "" both give 0, so after parsing an empty ResultCode cannot be told
	    // apart from an explicit 0.
	    if( xmlHasAttribute(node, "ResultCode"))
              m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;

	    // GetDTfromString gets the pattern and the raw attribute text; toXmlNode passes the same
	    // pattern to SetStringfromDT, so changing one pattern without the other breaks the round
	    // trip.
	    if( xmlHasAttribute(node, "TimeStamp"))
              m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));

	    if( xmlHasChild(node, "sixml:TransactionInformation"))
              m_TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));

	    if( xmlHasChild(node, "sixml:Amount"))
              m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));

	    if( xmlHasChild(node, "sixml:AmountDue"))
              m_AmountDue = new AmountDue(xmlGetChild(node, "sixml:AmountDue"));

	    if( xmlHasChild(node, "sixml:AmountDcc"))
              m_AmountDcc = new AmountDcc(xmlGetChild(node, "sixml:AmountDcc"));

	    if( xmlHasChild(node, "sixml:AmountSaldo"))
              m_AmountSaldo = new AmountSaldo(xmlGetChild(node, "sixml:AmountSaldo"));

	    // Read as raw text; the element is added back as a string in toXmlNode.
	    if( xmlHasChild(node, "sixml:DccDisclaimer"))
	      m_DccDisclaimer = xmlGetChild(node, "sixml:DccDisclaimer").getTextContent();

	    if( xmlHasChild(node, "sixml:Disclaimer"))
	      m_Disclaimer = xmlGetChild(node, "sixml:Disclaimer").getTextContent();

	    if( xmlHasChild(node, "sixml:CardData"))
              m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));

	    if( xmlHasChild(node, "sixml:PrintData"))
              m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));

	    if( xmlHasChild(node, "sixml:CustomerData"))
              m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));

	    if( xmlHasChild(node, "sixml:Basket"))
              m_Basket = new Basket(xmlGetChild(node, "sixml:Basket"));
	  }

	  //MemberFunctions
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
          public Nullable<System.Int64> SequenceNumber
	  {
	    get { return m_SequenceNumber; }
	    set { m_SequenceNumber = value; }
	  }
          public Nullable<System.Int64> ResultCode
	  {
	    get { return m_ResultCode; }
	    set { m_ResultCode = value; }
	  }
          public Nullable<System.DateTime> TimeStamp
	  {
	    get { return m_TimeStamp; }
	    set { m_TimeStamp = value; }
	  }
          public TransactionInformation TransactionInformation
	  {
	    get { return m_TransactionInformation; }
	    set { m_TransactionInformation = value; }
	  }
          public Amount Amount
	  {
	    get { return m_Amount; }
	    set { m_Amount = value; }
	  }
          public AmountDue AmountDue
	  {
	    get { return m_AmountDue; }
	    set { m_AmountDue = value; }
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
          public Basket Basket
	  {
	    get { return m_Basket; }
	    set { m_Basket = value; }
	  }

	  public override string getFunctionGroup()
	  {
	      return m_FunctionGroup;
	  }

	  public override string getFunction()
	  {
	      return m_Function;
	  }

	  public override Nullable<System.Int64> getSequenceNumber()
	  {
	      return m_SequenceNumber;
	  }

	  public override XmlNode toXmlNode()
	  {
	    // Root is sixml:Response rather than sixml:Request; the rest follows the request pattern
	    // with more attributes and children.
	    XmlNode result = new XmlNode("sixml:Response");
	    xmlSetAttribute(result, "xmlns:sixml", "http://www.paymentvendor.example/");

	    if( m_FunctionGroup!=null)
	      xmlSetAttribute(result, "FunctionGroup", m_FunctionGroup);
	    if( m_Function!=null)
	      xmlSetAttribute(result, "Function", m_Function);
	    if( m_SequenceNumber!=null)
              xmlSetAttribute(result, "SequenceNumber", m_SequenceNumber.Value.ToString());
	    if( m_ResultCode!=null)
              xmlSetAttribute(result, "ResultCode", m_ResultCode.Value.ToString());
	    // Formatted with the pattern used when parsing, keeping TimeStamp symmetric across read
	    // and write.
	    if( m_TimeStamp!=null)
              xmlSetAttribute(result, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));

	    // Children are appended in this order, so a reader that expects a particular element order
	    // depends on these blocks staying as they are.
	    if( m_TransactionInformation!=null)
              xmlAddChild(result, "sixml:TransactionInformation", m_TransactionInformation);
	    if( m_Amount!=null)
              xmlAddChild(result, "sixml:Amount", m_Amount);
	    if( m_AmountDue!=null)
              xmlAddChild(result, "sixml:AmountDue", m_AmountDue);
	    if( m_AmountDcc!=null)
              xmlAddChild(result, "sixml:AmountDcc", m_AmountDcc);
	    if( m_AmountSaldo!=null)
              xmlAddChild(result, "sixml:AmountSaldo", m_AmountSaldo);
	    // Disclaimers go out as text children, mirroring getTextContent in the node constructor.
	    if( m_DccDisclaimer!=null)
	      xmlAddChild(result, "sixml:DccDisclaimer", m_DccDisclaimer);
	    if( m_Disclaimer!=null)
	      xmlAddChild(result, "sixml:Disclaimer", m_Disclaimer);
	    if( m_CardData!=null)
              xmlAddChild(result, "sixml:CardData", m_CardData);
	    if( m_PrintData!=null)
              xmlAddChild(result, "sixml:PrintData", m_PrintData);
	    if( m_CustomerData!=null)
              xmlAddChild(result, "sixml:CustomerData", m_CustomerData);
	    if( m_Basket!=null)
              xmlAddChild(result, "sixml:Basket", m_Basket);
	    return result;
	  }
   }
   /// <summary>
   /// Request labelled FinTransaction/Combined; it mirrors Request_Giro and adds an AmountOther
   /// child and a SubTransactionList child.
   /// </summary>
   public class Request_Combined : SixmlMessage
   {
	  //Declarations
	  private string                     m_FunctionGroup                = null;
	  private string                     m_Function                     = null;
          private Nullable<System.Int64>     m_SequenceNumber               = null;
          private Amount                     m_Amount                       = null;
          /// <summary>
          /// Optional second amount, serialized as the sixml:AmountOther child right after
          /// sixml:Amount.
          /// </summary>
          private AmountOther                m_AmountOther                  = null;
	  private string                     m_Language                     = null;
          private TransactionData            m_TransactionData              = null;
          private MerchantOptionList         m_MerchantOptionList           = null;
          private AccessibilityOptionList    m_AccessibilityOptionList      = null;
          /// <summary>
          /// Optional list of sub-transactions, written as the last child of the request.
          /// </summary>
          private SubTransactionList         m_SubTransactionList           = null;

	  /// <summary>
	  /// Sets only the label pair; amounts, lists and options stay null until assigned.
	  /// </summary>
	  public Request_Combined()
	  {
          FunctionGroup = "FinTransaction";
          Function = "Combined";
	  }

	  /// <summary>
	  /// Rebuilds all six object-typed fields through their copy constructors and copies the
	  /// strings and sequence number as values.
	  /// </summary>
	  public Request_Combined(Request_Combined value) : base(value)
	  {
	    m_FunctionGroup                = value.m_FunctionGroup;
	    m_Function                     = value.m_Function;
	    m_SequenceNumber               = value.m_SequenceNumber;
	    m_Amount                       = new Amount(value.m_Amount);
	    m_AmountOther                  = new AmountOther(value.m_AmountOther);
	    m_Language                     = value.m_Language;
	    m_TransactionData              = new TransactionData(value.m_TransactionData);
	    m_MerchantOptionList           = new MerchantOptionList(value.m_MerchantOptionList);
	    m_AccessibilityOptionList      = new AccessibilityOptionList(value.m_AccessibilityOptionList);
	    m_SubTransactionList           = new SubTransactionList(value.m_SubTransactionList);
	  }

	  /// <summary>
	  /// Reads each attribute and child only when present; as in the other node constructors, a
	  /// missing FunctionGroup or Function stays null.
	  /// </summary>
	  public Request_Combined(XmlNode node)
	  {
	    if( xmlHasAttribute(node, "FunctionGroup"))
	      m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");

	    if( xmlHasAttribute(node, "Function"))
	      m_Function = xmlGetAttribute(node, "Function");

	    // Empty text gives 0, other text is parsed by Convert.ToInt64 and can throw on non-numeric
	    // or out-of-range input.
	    if( xmlHasAttribute(node, "SequenceNumber"))
              m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;

	    if( xmlHasChild(node, "sixml:Amount"))
              m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));

	    // AmountOther is looked up by its own element name, so it is never confused with the
	    // sixml:Amount child read just above.
	    if( xmlHasChild(node, "sixml:AmountOther"))
              m_AmountOther = new AmountOther(xmlGetChild(node, "sixml:AmountOther"));

	    if( xmlHasChild(node, "sixml:Language"))
	      m_Language = xmlGetChild(node, "sixml:Language").getTextContent();

	    if( xmlHasChild(node, "sixml:TransactionData"))
              m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));

	    if( xmlHasChild(node, "sixml:MerchantOptionList"))
              m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));

	    if( xmlHasChild(node, "sixml:AccessibilityOptionList"))
              m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));

	    // The sub-transaction list is parsed by its own class from the child node; an absent list
	    // stays null and is then omitted on output.
	    if( xmlHasChild(node, "sixml:SubTransactionList"))
              m_SubTransactionList = new SubTransactionList(xmlGetChild(node, "sixml:SubTransactionList"));
	  }

	  //MemberFunctions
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
          public Nullable<System.Int64> SequenceNumber
	  {
	    get { return m_SequenceNumber; }
	    set { m_SequenceNumber = value; }
	  }
          public Amount Amount
	  {
	    get { return m_Amount; }
	    set { m_Amount = value; }
	  }
          public AmountOther AmountOther
	  {
	    get { return m_AmountOther; }
	    set { m_AmountOther = value; }
	  }
	  public string Language
	  {
	    get { return m_Language; }
	    set { m_Language = value; }
	  }
          public TransactionData TransactionData
	  {
	    get { return m_TransactionData; }
	    set { m_TransactionData = value; }
	  }
          public MerchantOptionList MerchantOptionList
	  {
	    get { return m_MerchantOptionList; }
	    set { m_MerchantOptionList = value; }
	  }
          public AccessibilityOptionList AccessibilityOptionList
	  {
	    get { return m_AccessibilityOptionList; }
	    set { m_AccessibilityOptionList = value; }
	  }
          public SubTransactionList SubTransactionList
	  {
	    get { return m_SubTransactionList; }
	    set { m_SubTransactionList = value; }
	  }

	  public override string getFunctionGroup()
	  {
	      return m_FunctionGroup;
	  }

	  public override string getFunction()
	  {
	      return m_Function;
	  }

	  public override Nullable<System.Int64> getSequenceNumber()
	  {
	      return m_SequenceNumber;
	  }

	  public override XmlNode toXmlNode()
	  {
	    // Same root, namespace and header attributes as Request_Giro; only the child set differs.
	    XmlNode result = new XmlNode("sixml:Request");
	    xmlSetAttribute(result, "xmlns:sixml", "http://www.paymentvendor.example/");

	    if( m_FunctionGroup!=null)
	      xmlSetAttribute(result, "FunctionGroup", m_FunctionGroup);
	    if( m_Function!=null)
	      xmlSetAttribute(result, "Function", m_Function);
	    if( m_SequenceNumber!=null)
              xmlSetAttribute(result, "SequenceNumber", m_SequenceNumber.Value.ToString());

	    if( m_Amount!=null)
              xmlAddChild(result, "sixml:Amount", m_Amount);
	    // AmountOther is written between Amount and Language, matching the declaration order of
	    // the fields.
	    if( m_AmountOther!=null)
              xmlAddChild(result, "sixml:AmountOther", m_AmountOther);
	    if( m_Language!=null)
	      xmlAddChild(result, "sixml:Language", m_Language);
	    if( m_TransactionData!=null)
              xmlAddChild(result, "sixml:TransactionData", m_TransactionData);
	    if( m_MerchantOptionList!=null)
              xmlAddChild(result, "sixml:MerchantOptionList", m_MerchantOptionList);
	    if( m_AccessibilityOptionList!=null)
              xmlAddChild(result, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
	    // SubTransactionList is appended last, after the option lists.
	    if( m_SubTransactionList!=null)
              xmlAddChild(result, "sixml:SubTransactionList", m_SubTransactionList);
	    return result;
	  }
   }
   /// <summary>
   /// Response labelled NonFinTransaction/ClientIdentification; it carries a result code and up to
   /// three children, with no TimeStamp attribute, unlike the purchase response.
   /// </summary>
   public class Response_ClientIdentification : SixmlMessage
   {
	  //Declarations
	  private string                     m_FunctionGroup                = null;
	  private string                     m_Function                     = null;
          private Nullable<System.Int64>     m_SequenceNumber               = null;
          /// <summary>
          /// Same null, empty and parsed rule as SequenceNumber.
          /// </summary>
          private Nullable<System.Int64>     m_ResultCode                   = null;
          private AmountSaldo                m_AmountSaldo                  = null;
          private TransactionInformation     m_TransactionInformation       = null;
          private CardData                   m_CardData                     = null;

	  public Response_ClientIdentification()
	  {
          // The only class here whose default FunctionGroup is NonFinTransaction instead of
          // FinTransaction.
          FunctionGroup = "NonFinTransaction";
          Function = "ClientIdentification";
	  }

	  /// <summary>
	  /// Rebuilds the three object-typed fields through their copy constructors; the header values
	  /// are copied directly.
	  /// </summary>
	  public Response_ClientIdentification(Response_ClientIdentification value) : base(value)
	  {
	    m_FunctionGroup                = value.m_FunctionGroup;
	    m_Function                     = value.m_Function;
	    m_SequenceNumber               = value.m_SequenceNumber;
	    m_ResultCode                   = value.m_ResultCode;
	    m_AmountSaldo                  = new AmountSaldo(value.m_AmountSaldo);
	    m_TransactionInformation       = new TransactionInformation(value.m_TransactionInformation);
	    m_CardData                     = new CardData(value.m_CardData);
	  }

	  /// <summary>
	  /// Reads the four header attributes and three optional children; anything missing stays null.
	  /// </summary>
	  public Response_ClientIdentification(XmlNode node)
	  {
	    if( xmlHasAttribute(node, "FunctionGroup"))
	      m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");

	    if( xmlHasAttribute(node, "Function"))
	      m_Function = xmlGetAttribute(node, "Function");

	    if( xmlHasAttribute(node, "SequenceNumber"))
              m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;

	    // Example: ResultCode "5" gives 5, "" gives 0, a missing attribute leaves null and is
	    // omitted again by toXmlNode.
	    if( xmlHasAttribute(node, "ResultCode"))
              m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;

	    // AmountSaldo is read first here, whereas the purchase response reads it after the other
	    // amounts; the order matches this class's own toXmlNode.
	    if( xmlHasChild(node, "sixml:AmountSaldo"))
              m_AmountSaldo = new AmountSaldo(xmlGetChild(node, "sixml:AmountSaldo"));

	    if( xmlHasChild(node, "sixml:TransactionInformation"))
              m_TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));

	    if( xmlHasChild(node, "sixml:CardData"))
              m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
	  }

	  //MemberFunctions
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
          public Nullable<System.Int64> SequenceNumber
	  {
	    get { return m_SequenceNumber; }
	    set { m_SequenceNumber = value; }
	  }
          public Nullable<System.Int64> ResultCode
	  {
	    get { return m_ResultCode; }
	    set { m_ResultCode = value; }
	  }
          public AmountSaldo AmountSaldo
	  {
	    get { return m_AmountSaldo; }
	    set { m_AmountSaldo = value; }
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

	  /// <summary>
	  /// Returns the stored label, so a FunctionGroup changed through the setter is what the base
	  /// class sees.
	  /// </summary>
	  public override string getFunctionGroup()
	  {
	      return m_FunctionGroup;
	  }

	  public override string getFunction()
	  {
	      return m_Function;
	  }

	  public override Nullable<System.Int64> getSequenceNumber()
	  {
	      return m_SequenceNumber;
	  }

	  public override XmlNode toXmlNode()
	  {
	    // Builds a sixml:Response root with the namespace declaration, up to four header
	    // attributes and up to three children.
	    XmlNode result = new XmlNode("sixml:Response");
	    xmlSetAttribute(result, "xmlns:sixml", "http://www.paymentvendor.example/");

	    if( m_FunctionGroup!=null)
	      xmlSetAttribute(result, "FunctionGroup", m_FunctionGroup);
	    if( m_Function!=null)
	      xmlSetAttribute(result, "Function", m_Function);
	    if( m_SequenceNumber!=null)
              xmlSetAttribute(result, "SequenceNumber", m_SequenceNumber.Value.ToString());
	    // Written in decimal through Value.ToString(); a ResultCode of 0 is written as "0", not
	    // skipped, because only null is left out.
	    if( m_ResultCode!=null)
              xmlSetAttribute(result, "ResultCode", m_ResultCode.Value.ToString());

	    // Children are written in the order AmountSaldo, TransactionInformation, CardData, the
	    // same order the node constructor reads them.
	    if( m_AmountSaldo!=null)
              xmlAddChild(result, "sixml:AmountSaldo", m_AmountSaldo);
	    if( m_TransactionInformation!=null)
              xmlAddChild(result, "sixml:TransactionInformation", m_TransactionInformation);
	    if( m_CardData!=null)
              xmlAddChild(result, "sixml:CardData", m_CardData);
	    return result;
	  }
   }
}
