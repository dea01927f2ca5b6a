/*
 * Models the financial debt-recovery request: function group, function and sequence number travel
 * as attributes, while a user id, an amount, transaction data, merchant and accessibility option
 * lists, customer data and a language travel as child elements. Every part is optional: a null
 * part is left out when toXmlNode builds the "sixml:Request" element, and a missing attribute or
 * child leaves its part null when the XmlNode constructor parses one. The copy constructor
 * duplicates the nested objects so copy and source can be changed independently.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
  using System;
  using SOLVEFEN.TimApi.Protocol;

  public class Request_DebtRecovery : SixmlMessage
  {
    // attributes
    private string m_FunctionGroup = null;
    private string m_Function = null;
    private Nullable<Int64> m_SequenceNumber = null;
    /// <summary>
    /// Held as a nullable integer but carried as the text content of a child element, not as an
    /// attribute.
    /// </summary>
    private Nullable<Int64> m_UsrId = null;
    private Amount m_Amount = null;
    private TransactionData m_TransactionData = null;
    private MerchantOptionList m_MerchantOptionList = null;
    private AccessibilityOptionList m_AccessibilityOptionList = null;
    private CustomerData m_CustomerData = null;
    private string m_Language = null;


    // construction
    public Request_DebtRecovery()
    {
      // The defaults set only the two names; every other part stays null until assigned.
      this.FunctionGroup = "FinTransaction";
      this.Function = "DebtRecovery";
    }

    public Request_DebtRecovery(Request_DebtRecovery value) : base(value)
    {
      this.m_FunctionGroup = value.m_FunctionGroup;
      this.m_Function = value.m_Function;
      this.m_SequenceNumber = value.m_SequenceNumber;
      // Nullable values and strings are assigned directly; the five object-typed parts below each
      // go through their own copy constructor, and a part that is null in the source stays null
      // rather than being constructed.
      this.m_UsrId = value.m_UsrId;
      this.m_Amount = (value.m_Amount != null) ? new Amount(value.m_Amount) : null;
      this.m_TransactionData = (value.m_TransactionData != null) ? new TransactionData(value.m_TransactionData) : null;
      this.m_MerchantOptionList = (value.m_MerchantOptionList != null) ? new MerchantOptionList(value.m_MerchantOptionList) : null;
      this.m_AccessibilityOptionList = (value.m_AccessibilityOptionList != null) ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null;
      this.m_CustomerData = (value.m_CustomerData != null) ? new CustomerData(value.m_CustomerData) : null;
      this.m_Language = value.m_Language;
    }

    /// <summary>
    /// Reads the three attributes first, then each known child element behind a presence check;
    /// unlike the copy constructor it passes nothing to the base constructor, and nothing is
    /// defaulted.
    /// </summary>
    public Request_DebtRecovery(XmlNode node)
    {

      if (xmlHasAttribute(node, "FunctionGroup") == true)
      {
        this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
      }

      if (xmlHasAttribute(node, "Function") == true)
      {
        this.m_Function = xmlGetAttribute(node, "Function");
      }

      if (xmlHasAttribute(node, "SequenceNumber") == true)
      {
        // Present but empty gives 0, so SequenceNumber="" becomes 0 and "42" becomes 42;
        // non-numeric or out-of-range text makes Convert.ToInt64 throw, and an absent attribute
        // leaves the field null.
        this.m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
      }

      if (xmlHasChild(node, "sixml:UsrId") == true)
      {
        // Same rule as the sequence number but applied to the child's text: an empty UsrId element
        // gives 0, text "1234" gives 1234, and non-numeric text makes Convert.ToInt64 throw.
        this.m_UsrId = (xmlGetChild(node, "sixml:UsrId").getTextContent().Length > 0) ? Convert.ToInt64(xmlGetChild(node, "sixml:UsrId").getTextContent()) : 0;
      }

      if (xmlHasChild(node, "sixml:Amount") == true)
      {
        // Each nested part parses itself from its own child node.
        this.m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
      }

      if (xmlHasChild(node, "sixml:TransactionData") == true)
      {
        this.m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));
      }

      if (xmlHasChild(node, "sixml:MerchantOptionList") == true)
      {
        this.m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));
      }

      if (xmlHasChild(node, "sixml:AccessibilityOptionList") == true)
      {
        this.m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
      }

      if (xmlHasChild(node, "sixml:CustomerData") == true)
      {
        this.m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
      }

      if (xmlHasChild(node, "sixml:Language") == true)
      {
        // Kept as the child's raw text, so an empty element yields an empty string rather than
        // null.
        this.m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
      }


    }

    // properties
    public string FunctionGroup
    {
      get
      {
        return (this.m_FunctionGroup);
      }
      set
      {
        this.m_FunctionGroup = value;
      }
    }
    public string Function
    {
      get
      {
        return (this.m_Function);
      }
      set
      {
        this.m_Function = value;
      }
    }
    public Nullable<Int64> SequenceNumber
    {
      get
      {
        return (this.m_SequenceNumber);
      }
      set
      {
        this.m_SequenceNumber = value;
      }
    }
    public Nullable<Int64> UsrId
    {
      get
      {
        return (this.m_UsrId);
      }
      set
      {
        this.m_UsrId = value;
      }
    }
    public Amount Amount
    {
      get
      {
        return (this.m_Amount);
      }
      set
      {
        this.m_Amount = value;
      }
    }
    public TransactionData TransactionData
    {
      get
      {
        return (this.m_TransactionData);
      }
      set
      {
        this.m_TransactionData = value;
      }
    }
    public MerchantOptionList MerchantOptionList
    {
      get
      {
        return (this.m_MerchantOptionList);
      }
      set
      {
        this.m_MerchantOptionList = value;
      }
    }
    public AccessibilityOptionList AccessibilityOptionList
    {
      get
      {
        return (this.m_AccessibilityOptionList);
      }
      set
      {
        this.m_AccessibilityOptionList = value;
      }
    }
    public CustomerData CustomerData
    {
      get
      {
        return (this.m_CustomerData);
      }
      set
      {
        this.m_CustomerData = value;
      }
    }
    public string Language
    {
      get
      {
        return (this.m_Language);
      }
      set
      {
        this.m_Language = value;
      }
    }

    public override string getFunctionGroup()
    {
      return (this.FunctionGroup);
    }

    public override string getFunction()
    {
      return (this.Function);
    }

    public override Nullable<Int64> getSequenceNumber()
    {
      return (this.SequenceNumber);
    }

    public override XmlNode toXmlNode()
    {
      // Attributes are set before any child is added; children are added in the order of the
      // checks below.
      XmlNode node = new XmlNode("sixml:Request");

      xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");

      if (this.m_FunctionGroup != null)
      {
        xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
      }
      if (this.m_Function != null)
      {
        xmlSetAttribute(node, "Function", this.m_Function);
      }
      if (this.m_SequenceNumber != null)
      {
        xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
      }
      if (this.m_UsrId != null)
      {
        // The user id is written as decimal text inside its child element; a value of 0 is written
        // too, since only null is skipped.
        xmlAddChild(node, "sixml:UsrId", this.m_UsrId.Value.ToString());
      }
      if (this.m_Amount != null)
      {
        // Nested parts are passed as objects, whereas the user id and language are passed as
        // strings.
        xmlAddChild(node, "sixml:Amount", this.m_Amount);
      }
      if (this.m_TransactionData != null)
      {
        xmlAddChild(node, "sixml:TransactionData", this.m_TransactionData);
      }
      if (this.m_MerchantOptionList != null)
      {
        xmlAddChild(node, "sixml:MerchantOptionList", this.m_MerchantOptionList);
      }
      if (this.m_AccessibilityOptionList != null)
      {
        xmlAddChild(node, "sixml:AccessibilityOptionList", this.m_AccessibilityOptionList);
      }
      if (this.m_CustomerData != null)
      {
        xmlAddChild(node, "sixml:CustomerData", this.m_CustomerData);
      }
      if (this.m_Language != null)
      {
        xmlAddChild(node, "sixml:Language", this.m_Language);
      }

      return (node);
    }
  }
}
