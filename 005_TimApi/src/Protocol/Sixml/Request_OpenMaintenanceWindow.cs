/*
 * Represents the admin request that opens the maintenance window: a function group, a function
 * name and an optional sequence number, all carried as attributes of a "sixml:Request" element.
 * Instances are built with fixed names, copied, or parsed from an XML node; toXmlNode builds the
 * element back, and the get overrides report the current property values to the base class.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
  using System;
  using SOLVEFEN.TimApi.Protocol;

  public class Request_OpenMaintenanceWindow : SixmlMessage
  {
    // attributes
    private string m_FunctionGroup = null;
    private string m_Function = null;
    private Nullable<Int64> m_SequenceNumber = null;


    // construction
    public Request_OpenMaintenanceWindow()
    {
      this.FunctionGroup = "Admin";
      this.Function = "OpenMaintenanceWindow";
    }

    /// <summary>
    /// The fields are strings and a nullable integer, so assigning them directly leaves copy and
    /// source independent.
    /// </summary>
    public Request_OpenMaintenanceWindow(Request_OpenMaintenanceWindow value) : base(value)
    {
      this.m_FunctionGroup = value.m_FunctionGroup;
      this.m_Function = value.m_Function;
      this.m_SequenceNumber = value.m_SequenceNumber;
    }

    public Request_OpenMaintenanceWindow(XmlNode node)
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
        // Present and empty yields 0, for instance "" gives 0 and "12" gives 12; non-numeric or
        // out-of-range text makes Convert.ToInt64 throw, and an absent attribute leaves the field
        // null.
        this.m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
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
        // Written as decimal text, so 0 appears as SequenceNumber="0"; only null is left out.
        xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
      }

      return (node);
    }
  }
}
