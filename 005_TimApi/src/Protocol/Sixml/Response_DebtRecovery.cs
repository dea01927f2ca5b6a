using System;
using System.Xml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
  public class Response_DebtRecovery : SixmlMessage
  {
    // Attributes
    private String m_FunctionGroup = null;
    private String m_Function = null;
    private Nullable<Int64> m_SequenceNumber = null;
    private Nullable<Int64> m_ResultCode = null;
    /// <summary>
    /// Null until set or parsed; when null, the TimeStamp attribute is not written.
    /// </summary>
    private Nullable<DateTime> m_TimeStamp = null;

    // Elements
    private TransactionInformation m_TransactionInformation = null;
    private Amount m_Amount = null;
    private AmountDue m_AmountDue = null;
    private AmountSaldo m_AmountSaldo = null;
    /// <summary>
    /// Kept as raw text rather than as an object, so it is copied by reference and written with
    /// xmlAddChild's string form.
    /// </summary>
    private String m_Disclaimer = null;
    private CardData m_CardData = null;
    private PrintData m_PrintData = null;
    private CustomerData m_CustomerData = null;

    /// <summary>
    /// Only the two routing attributes are preset; every element field stays null until assigned.
    /// </summary>
    public Response_DebtRecovery()
    {
      FunctionGroup = @"FinTransaction";
      Function = @"DebtRecovery";
    }

    public Response_DebtRecovery(Response_DebtRecovery value)
      : base(value)
    {
      m_FunctionGroup = value.m_FunctionGroup;
      m_Function = value.m_Function;
      m_SequenceNumber = value.m_SequenceNumber;
      m_ResultCode = value.m_ResultCode;
      m_TimeStamp = value.m_TimeStamp;

      // Each non-null child is rebuilt with its own copy constructor rather than shared, so
      // changing Amount on the copy leaves the source's Amount untouched; a null child stays null.
      m_TransactionInformation = (value.m_TransactionInformation != null) ? new TransactionInformation(value.m_TransactionInformation) : null;
      m_Amount = (value.m_Amount != null) ? new Amount(value.m_Amount) : null;
      m_AmountDue = (value.m_AmountDue != null) ? new AmountDue(value.m_AmountDue) : null;
      m_AmountSaldo = (value.m_AmountSaldo != null) ? new AmountSaldo(value.m_AmountSaldo) : null;
      m_Disclaimer = value.m_Disclaimer;
      m_CardData = (value.m_CardData != null) ? new CardData(value.m_CardData) : null;
      m_PrintData = (value.m_PrintData != null) ? new PrintData(value.m_PrintData) : null;
      m_CustomerData = (value.m_CustomerData != null) ? new CustomerData(value.m_CustomerData) : null;
    }

    /// <summary>
    /// Attributes and children are read independently; a missing one leaves its field null, and
    /// FunctionGroup and Function get no default here.
    /// </summary>
    public Response_DebtRecovery(XmlNode node)
    {
      if (xmlHasAttribute(node, "FunctionGroup"))
        m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
      if (xmlHasAttribute(node, "Function"))
        m_Function = xmlGetAttribute(node, "Function");
      // Example: "15" gives 15, "" gives 0, and a missing attribute leaves null; text that is not
      // a whole number makes Convert.ToInt64 throw.
      if (xmlHasAttribute(node, "SequenceNumber"))
        m_SequenceNumber = ((xmlGetAttribute(node, "SequenceNumber").Length > 0) ? 
          Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 
          (Int64?)0); // inner "if" if no value = possible -> set to 0
      
      if (xmlHasAttribute(node, "ResultCode"))
        m_ResultCode = ((xmlGetAttribute(node, "ResultCode").Length > 0) ? 
          Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 
          (Int64?)0); // inner "if" if no value = possible -> set to 0
      
      // The format string must stay in step with the one toXmlNode writes.
      if (xmlHasAttribute(node, "TimeStamp"))
        m_TimeStamp = GetDTfromString(@"yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));

      // Child names carry the "sixml:" prefix and are looked up exactly as written; with no such
      // child the field stays null.
      if (xmlHasChild(node, "sixml:TransactionInformation"))
        m_TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));
      
      if (xmlHasChild(node, "sixml:Amount"))
        m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
      
      if (xmlHasChild(node, "sixml:AmountDue"))
        m_AmountDue = new AmountDue(xmlGetChild(node, "sixml:AmountDue"));
      
      if (xmlHasChild(node, "sixml:AmountSaldo"))
        m_AmountSaldo = new AmountSaldo(xmlGetChild(node, "sixml:AmountSaldo"));
      
      // Only the text content of the element is kept, so any markup inside Disclaimer is not kept
      // as structure.
      if (xmlHasChild(node, "sixml:Disclaimer"))
        m_Disclaimer = xmlGetChild(node, "sixml:Disclaimer").getTextContent();
      
      if (xmlHasChild(node, "sixml:CardData"))
        m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
      
      if (xmlHasChild(node, "sixml:PrintData"))
        m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
      
      if (xmlHasChild(node, "sixml:CustomerData"))
        m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
      
    }

    // Variables
    public String FunctionGroup
    {
      get { return m_FunctionGroup; }
      set { m_FunctionGroup = value; }
    }
    
    public String Function
    {
      get { return m_Function; }
      set { m_Function = value; }
    }
    
    public Nullable<Int64> SequenceNumber
    {
      get { return m_SequenceNumber; }
      set { m_SequenceNumber = value; }
    }
        
    public Nullable<Int64> ResultCode
    {
      get { return m_ResultCode; }
      set { m_ResultCode = value; }
    }
    
    public Nullable<DateTime> TimeStamp
    {
      get { return m_TimeStamp; }
      set { m_TimeStamp = value; }
    }
    
    /// <summary>
    /// Setting any element property to null removes that child from the next toXmlNode output.
    /// </summary>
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
        
    public AmountSaldo AmountSaldo
    {
      get { return m_AmountSaldo; }
      set { m_AmountSaldo = value; }
    }
        
    public String Disclaimer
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
    

    // functions
    public override String getFunctionGroup()
    {
      return m_FunctionGroup;
    }

    public override String getFunction()
    {
      return m_Function;
    }

    public override Nullable<Int64> getSequenceNumber()
    {
      return m_SequenceNumber;
    }

    /// <summary>
    /// Writes the namespace declaration first, then the attributes, then the child elements, each
    /// only when its field is not null.
    /// </summary>
    public override XmlNode toXmlNode()
    {
      XmlNode _node = new XmlNode("sixml:Response");
      xmlSetAttribute(_node, "xmlns:sixml", "http://www.terminal-protocol.example/");

      if (m_FunctionGroup != null)
        xmlSetAttribute(_node, "FunctionGroup", m_FunctionGroup);

      if (m_Function != null)
        xmlSetAttribute(_node, "Function", m_Function);

      if (m_SequenceNumber != null)
        xmlSetAttribute(_node, "SequenceNumber", m_SequenceNumber.Value.ToString());

      if (m_ResultCode != null)
        xmlSetAttribute(_node, "ResultCode", m_ResultCode.Value.ToString());

      if (m_TimeStamp != null)
        xmlSetAttribute(_node, "TimeStamp", SetStringfromDT(@"yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
      

      // Children are added in this fixed order no matter which of them are present.
      if (m_TransactionInformation != null)
        xmlAddChild(_node, "sixml:TransactionInformation", m_TransactionInformation);

      if (m_Amount != null)
        xmlAddChild(_node, "sixml:Amount", m_Amount);

      if (m_AmountDue != null)
        xmlAddChild(_node, "sixml:AmountDue", m_AmountDue);

      if (m_AmountSaldo != null)
        xmlAddChild(_node, "sixml:AmountSaldo", m_AmountSaldo);

      // The string overload is used here because Disclaimer is held as text, not as an object.
      if (m_Disclaimer != null)
        xmlAddChild(_node, "sixml:Disclaimer", m_Disclaimer);

      if (m_CardData != null)
        xmlAddChild(_node, "sixml:CardData", m_CardData);

      if (m_PrintData != null)
        xmlAddChild(_node, "sixml:PrintData", m_PrintData);

      if (m_CustomerData != null)
        xmlAddChild(_node, "sixml:CustomerData", m_CustomerData);

      return _node;
    }
  }
}
