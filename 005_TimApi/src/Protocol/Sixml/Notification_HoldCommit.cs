/*
 * Represents a hold-commit notification as a function group and a function name, written as
 * attributes, plus an optional accessibility option list written as a child element. An instance
 * is built empty with fixed names, copied from another instance, or parsed from an XML node, and
 * toXmlNode writes it back as a "sixml:Notification" element. The get overrides read through the
 * properties, so whatever a caller assigns is what the base class sees. No sequence number is held
 * or written.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
  using SOLVEFEN.TimApi.Protocol;

  public class Notification_HoldCommit : SixmlMessage
  {
    // attributes
    private string m_FunctionGroup = null;
    private string m_Function = null;
    private AccessibilityOptionList m_AccessibilityOptionList = null;


    // construction
    public Notification_HoldCommit()
    {
      // Assigned through the property setters, so a new notification already carries the names
      // that toXmlNode writes as attributes.
      this.FunctionGroup = "NonFinTransaction";
      this.Function = "HoldCommit";
    }

    /// <summary>
    /// The option list goes through its own copy constructor, so editing the copy's list leaves the
    /// source's list untouched; a null list stays null.
    /// </summary>
    public Notification_HoldCommit(Notification_HoldCommit value) : base(value)
    {
      this.m_FunctionGroup = value.m_FunctionGroup;
      this.m_Function = value.m_Function;
      if (value.m_AccessibilityOptionList != null)
      {
        this.m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
      }
    }

    /// <summary>
    /// Sets no defaults: an attribute or child absent from the node leaves its field null, and
    /// toXmlNode will then omit it.
    /// </summary>
    public Notification_HoldCommit(XmlNode node)
    {

      if (xmlHasAttribute(node, "FunctionGroup") == true)
      {
        this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
      }

      if (xmlHasAttribute(node, "Function") == true)
      {
        this.m_Function = xmlGetAttribute(node, "Function");
      }

      if (xmlHasChild(node, "sixml:AccessibilityOptionList") == true)
      {
        this.m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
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

    public override string getFunctionGroup()
    {
      return (this.FunctionGroup);
    }

    public override string getFunction()
    {
      return (this.Function);
    }

    public override XmlNode toXmlNode()
    {
      XmlNode node = new XmlNode("sixml:Notification");

      // The sixml prefix used in the element names is declared on this element itself.
      xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");

      // Null fields are skipped, so a notification parsed from a node lacking an attribute is
      // written back without it.
      if (this.m_FunctionGroup != null)
      {
        xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
      }
      if (this.m_Function != null)
      {
        xmlSetAttribute(node, "Function", this.m_Function);
      }
      if (this.m_AccessibilityOptionList != null)
      {
        xmlAddChild(node, "sixml:AccessibilityOptionList", this.m_AccessibilityOptionList);
      }

      return (node);
    }
  }
}
