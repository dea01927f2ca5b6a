/*
 * Models the non-financial InitTransaction request. Function group, function and sequence number
 * are attributes of a "sixml:Request" element; amount, other amount, transaction data, a
 * display-amount flag, language, function hint, accessibility and resource parameter lists and
 * resource data are optional child elements. The XmlNode constructor reads each part only if
 * present and toXmlNode writes only the non-null parts, so a part missing on input stays missing
 * on output. The copy constructor duplicates the nested objects.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
  using System;
  using System.Collections.Generic;
  using SOLVEFEN.TimApi.Protocol;

  public class Request_InitTransaction : SixmlMessage
  {
    // attributes
    private string m_FunctionGroup = null;
    private string m_Function = null;
    private Nullable<Int64> m_SequenceNumber = null;
    private Amount m_Amount = null;
    private AmountOther m_AmountOther = null;
    private TransactionData m_TransactionData = null;
    /// <summary>
    /// Three states: null writes no child, true writes "1" and false writes "0".
    /// </summary>
    private Nullable<bool> m_DisplayAmountFlag = null;
    private string m_Language = null;
    /// <summary>
    /// Free text carried as a child element and passed through unchanged in both directions.
    /// </summary>
    private string m_FunctionHint = null;
    private AccessibilityOptionList m_AccessibilityOptionList = null;
    private ResourceParameterList m_ResourceParameterList = null;
    private ResourceData m_ResourceData = null;


    // construction
    public Request_InitTransaction()
    {
      // Only the two names are set; every optional part starts null, so a bare instance serializes
      // to attributes only.
      this.FunctionGroup = "NonFinTransaction";
      this.Function = "InitTransaction";
    }

    /// <summary>
    /// Nested objects are rebuilt through their copy constructors so the copy owns separate
    /// instances; the flag, sequence number and strings are nullable values or immutable and are
    /// assigned directly. A part that is null in the source stays null.
    /// </summary>
    public Request_InitTransaction(Request_InitTransaction value) : base(value)
    {
      this.m_FunctionGroup = value.m_FunctionGroup;
      this.m_Function = value.m_Function;
      this.m_SequenceNumber = value.m_SequenceNumber;
      this.m_Amount = (value.m_Amount != null) ? new Amount(value.m_Amount) : null;
      this.m_AmountOther = (value.m_AmountOther != null) ? new AmountOther(value.m_AmountOther) : null;
      this.m_TransactionData = (value.m_TransactionData != null) ? new TransactionData(value.m_TransactionData) : null;
      this.m_DisplayAmountFlag = value.m_DisplayAmountFlag;
      this.m_Language = value.m_Language;
      this.m_FunctionHint = value.m_FunctionHint;
      this.m_AccessibilityOptionList = (value.m_AccessibilityOptionList != null) ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null;
      this.m_ResourceParameterList = (value.m_ResourceParameterList != null) ? new ResourceParameterList(value.m_ResourceParameterList) : null;
      this.m_ResourceData = (value.m_ResourceData != null) ? new ResourceData(value.m_ResourceData) : null;
    }

    /// <summary>
    /// Reads the three attributes, then each known child behind a presence check; nothing is
    /// defaulted, so a part missing from the node stays null.
    /// </summary>
    public Request_InitTransaction(XmlNode node)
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

      if (xmlHasChild(node, "sixml:Amount") == true)
      {
        // Each nested part parses itself from its own child node.
        this.m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
      }

      if (xmlHasChild(node, "sixml:AmountOther") == true)
      {
        this.m_AmountOther = new AmountOther(xmlGetChild(node, "sixml:AmountOther"));
      }

      if (xmlHasChild(node, "sixml:TransactionData") == true)
      {
        this.m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));
      }

      if (xmlHasChild(node, "sixml:DisplayAmountFlag") == true)
      {
        // Only text exactly equal to "1" gives true; "0", "true", " 1" or an empty element all
        // give false, so a flag parsed from any value other than "1" is written back as "0".
        this.m_DisplayAmountFlag = (xmlGetChild(node, "sixml:DisplayAmountFlag").getTextContent() == "1") ? true : false;
      }

      if (xmlHasChild(node, "sixml:Language") == true)
      {
        // Language and function hint keep the child's raw text, so an empty element yields an
        // empty string rather than null and is written back as an empty child.
        this.m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
      }

      if (xmlHasChild(node, "sixml:FunctionHint") == true)
      {
        this.m_FunctionHint = xmlGetChild(node, "sixml:FunctionHint").getTextContent();
      }

      if (xmlHasChild(node, "sixml:AccessibilityOptionList") == true)
      {
        this.m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
      }

      if (xmlHasChild(node, "sixml:ResourceParameterList") == true)
      {
        this.m_ResourceParameterList = new ResourceParameterList(xmlGetChild(node, "sixml:ResourceParameterList"));
      }

      if (xmlHasChild(node, "sixml:ResourceData") == true)
      {
        this.m_ResourceData = new ResourceData(xmlGetChild(node, "sixml:ResourceData"));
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
    public AmountOther AmountOther
    {
      get
      {
        return (this.m_AmountOther);
      }
      set
      {
        this.m_AmountOther = value;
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
    public Nullable<bool> DisplayAmountFlag
    {
      get
      {
        return (this.m_DisplayAmountFlag);
      }
      set
      {
        this.m_DisplayAmountFlag = value;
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
    public string FunctionHint
    {
      get
      {
        return (this.m_FunctionHint);
      }
      set
      {
        this.m_FunctionHint = value;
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
    public ResourceParameterList ResourceParameterList
    {
      get
      {
        return (this.m_ResourceParameterList);
      }
      set
      {
        this.m_ResourceParameterList = value;
      }
    }
    public ResourceData ResourceData
    {
      get
      {
        return (this.m_ResourceData);
      }
      set
      {
        this.m_ResourceData = value;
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
      // Attributes come first, then children in the order of the checks below.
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
        // Written as decimal text; a value of 0 is written too, since only null is skipped.
        xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
      }
      if (this.m_Amount != null)
      {
        xmlAddChild(node, "sixml:Amount", this.m_Amount);
      }
      if (this.m_AmountOther != null)
      {
        xmlAddChild(node, "sixml:AmountOther", this.m_AmountOther);
      }
      if (this.m_TransactionData != null)
      {
        xmlAddChild(node, "sixml:TransactionData", this.m_TransactionData);
      }
      if (this.m_DisplayAmountFlag != null)
      {
        // GetValueOrDefault cannot fall back to its default here, since the null case is excluded
        // above; the "1"/"0" encoding is the one the XmlNode constructor reads back.
        xmlAddChild(node, "sixml:DisplayAmountFlag", (this.m_DisplayAmountFlag.GetValueOrDefault() ? "1" : "0"));
      }
      if (this.m_Language != null)
      {
        xmlAddChild(node, "sixml:Language", this.m_Language);
      }
      if (this.m_FunctionHint != null)
      {
        xmlAddChild(node, "sixml:FunctionHint", this.m_FunctionHint);
      }
      if (this.m_AccessibilityOptionList != null)
      {
        xmlAddChild(node, "sixml:AccessibilityOptionList", this.m_AccessibilityOptionList);
      }
      if (this.m_ResourceParameterList != null)
      {
        xmlAddChild(node, "sixml:ResourceParameterList", this.m_ResourceParameterList);
      }
      if (this.m_ResourceData != null)
      {
        xmlAddChild(node, "sixml:ResourceData", this.m_ResourceData);
      }

      return (node);
    }
  }
}
