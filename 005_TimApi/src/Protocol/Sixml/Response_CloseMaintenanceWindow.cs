/*
 * Holds the reply to an Admin/CloseMaintenanceWindow request as five optional fields and converts
 * it to and from an XML element. An instance is created empty by the default constructor, which
 * sets only the function group and function, or read from a received node, or copied from another
 * instance. toXmlNode then writes every field that is not null. A null field stands for an absent
 * attribute, so a node that is read and written again keeps the same attributes, except that an
 * empty SequenceNumber or ResultCode comes back as "0".
 */
using System;
using System.Xml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
  public class Response_CloseMaintenanceWindow : SixmlMessage
  {
    // Attributes
    private String m_FunctionGroup = null;
    private String m_Function = null;
    /// <summary>
    /// Stays null until it is set or read, and while it is null toXmlNode leaves the attribute out.
    /// </summary>
    private Nullable<Int64> m_SequenceNumber = null;
    private Nullable<Int64> m_ResultCode = null;
    private Nullable<DateTime> m_TimeStamp = null;


    public Response_CloseMaintenanceWindow()
    {
      FunctionGroup = @"Admin";
      Function = @"CloseMaintenanceWindow";
    }

    /// <summary>
    /// Copies each field; strings are immutable and the rest are value types, so setting a property
    /// on the copy never changes the source.
    /// </summary>
    public Response_CloseMaintenanceWindow(Response_CloseMaintenanceWindow value)
      : base(value)
    {
      m_FunctionGroup = value.m_FunctionGroup;
      m_Function = value.m_Function;
      m_SequenceNumber = value.m_SequenceNumber;
      m_ResultCode = value.m_ResultCode;
      m_TimeStamp = value.m_TimeStamp;
    }

    /// <summary>
    /// Does not apply the defaults of the parameterless constructor, so FunctionGroup and Function
    /// stay null when the node lacks those attributes.
    /// </summary>
    public Response_CloseMaintenanceWindow(XmlNode node)
    {
      if (xmlHasAttribute(node, "FunctionGroup"))
        m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
      if (xmlHasAttribute(node, "Function"))
        m_Function = xmlGetAttribute(node, "Function");
      // Example: "42" gives 42, "" gives 0, and a missing attribute leaves null; text such as "4a"
      // makes Convert.ToInt64 throw FormatException.
      if (xmlHasAttribute(node, "SequenceNumber"))
        m_SequenceNumber = ((xmlGetAttribute(node, "SequenceNumber").Length > 0) ? 
          Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 
          (Int64?)0); // inner "if" if no value = possible -> set to 0
      
      if (xmlHasAttribute(node, "ResultCode"))
        m_ResultCode = ((xmlGetAttribute(node, "ResultCode").Length > 0) ? 
          Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 
          (Int64?)0); // inner "if" if no value = possible -> set to 0
      
      // This format string must match the one in toXmlNode so that reading and writing use one
      // layout.
      if (xmlHasAttribute(node, "TimeStamp"))
        m_TimeStamp = GetDTfromString(@"yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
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
    /// Puts the namespace declaration first, then adds attributes in a fixed order, each only if
    /// its field is not null.
    /// </summary>
    public override XmlNode toXmlNode()
    {
      XmlNode _node = new XmlNode("sixml:Response");
      xmlSetAttribute(_node, "xmlns:sixml", "http://www.terminal-protocol.example/");

      if (m_FunctionGroup != null)
        xmlSetAttribute(_node, "FunctionGroup", m_FunctionGroup);

      if (m_Function != null)
        xmlSetAttribute(_node, "Function", m_Function);

      // A 0 stored by the parser for an empty attribute is written as "0", not as an empty value.
      if (m_SequenceNumber != null)
        xmlSetAttribute(_node, "SequenceNumber", m_SequenceNumber.Value.ToString());

      if (m_ResultCode != null)
        xmlSetAttribute(_node, "ResultCode", m_ResultCode.Value.ToString());

      if (m_TimeStamp != null)
        xmlSetAttribute(_node, "TimeStamp", SetStringfromDT(@"yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
      
      return _node;
    }
  }
}
