/*
 * Builds and parses a financial MobileTopupPurchase request carrying a sequence number, an
 * accessibility option list and a mobile top-up value. The default constructor sets the function
 * group and function that identify the message. The copy constructor rebuilds the nested objects,
 * and the XmlNode constructor fills only the members the element provides. toXmlNode turns the
 * object back into a sixml:Request element, writing each non-null member. Attributes come first,
 * then the two children in a fixed order.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
   public class Request_MobileTopupPurchase : SixmlMessage
   {
       private System.String m_FunctionGroup = null;
       private System.String m_Function = null;
       private System.Nullable<long> m_SequenceNumber = null;
       private AccessibilityOptionList m_AccessibilityOptionList = null;
       private MobileTopupValue m_MobileTopupValue = null;

      /// <summary>
      /// The identifying pair is set only here; the node and copy constructors take their values
      /// from the source, so they can be null.
      /// </summary>
      public Request_MobileTopupPurchase() {
          FunctionGroup = "FinTransaction";
          Function = "MobileTopupPurchase";
      }
      public Request_MobileTopupPurchase(Request_MobileTopupPurchase value)
         : base((SixmlMessage) value)
      {
          m_FunctionGroup = value.m_FunctionGroup;
          m_Function = value.m_Function;
          m_SequenceNumber = value.m_SequenceNumber;
          // Both nested objects are rebuilt through their copy constructors, so the copy does not
          // share them with the original.
          m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
          m_MobileTopupValue = new MobileTopupValue(value.m_MobileTopupValue);
      }
      public Request_MobileTopupPurchase(XmlNode node)
      {
         if (xmlHasAttribute(node, "FunctionGroup")) {
            m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
         }
         if (xmlHasAttribute(node, "Function")) {
            m_Function = xmlGetAttribute(node, "Function");
         }
         if (xmlHasAttribute(node, "SequenceNumber")) {
            // An empty attribute yields 0, and a missing attribute leaves null. For example, "305"
            // parses to 305. A non-numeric value throws FormatException, and one beyond the long
            // range throws OverflowException, so the constructor fails instead of returning a
            // partial object.
            m_SequenceNumber = ((xmlGetAttribute(node, "SequenceNumber")).Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0L);
         }
         if (xmlHasChild(node, "sixml:AccessibilityOptionList")) {
            m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
         }
         // Child lookup uses the prefixed name, so a MobileTopupValue element without the sixml
         // prefix is not picked up and the member stays null.
         if (xmlHasChild(node, "sixml:MobileTopupValue")) {
            m_MobileTopupValue = new MobileTopupValue(xmlGetChild(node, "sixml:MobileTopupValue"));
         }
      }

      public System.String FunctionGroup {
         get {
            return m_FunctionGroup;
         }
         set {
            m_FunctionGroup = value;
         }
      }
      public System.String Function {
         get {
            return m_Function;
         }
         set {
            m_Function = value;
         }
      }
      public System.Nullable<long> SequenceNumber {
         get {
            return m_SequenceNumber;
         }
         set {
            m_SequenceNumber = value;
         }
      }
      public AccessibilityOptionList AccessibilityOptionList {
         get {
            return m_AccessibilityOptionList;
         }
         set {
            m_AccessibilityOptionList = value;
         }
      }
      public MobileTopupValue MobileTopupValue {
         get {
            return m_MobileTopupValue;
         }
         set {
            m_MobileTopupValue = value;
         }
      }

      override public string getFunctionGroup()
      {
         return m_FunctionGroup;
      }

      override public string getFunction()
      {
         return m_Function;
      }

      /// <summary>
      /// Returns the nullable value as stored; null means no sequence number was set or parsed.
      /// </summary>
      override public System.Nullable<long> getSequenceNumber()
      {
         return m_SequenceNumber;
      }

      override public XmlNode toXmlNode()
      {
         // Output order is the namespace declaration, then FunctionGroup, Function and
         // SequenceNumber, then AccessibilityOptionList before MobileTopupValue. Reordering these
         // steps reorders the XML.
         XmlNode node = new XmlNode("sixml:Request");

         xmlSetAttribute(node, "xmlns:sixml", "http://www.terminal-protocol.example/");

         if (m_FunctionGroup != null) {
            xmlSetAttribute(node, "FunctionGroup", (m_FunctionGroup));
         }
         if (m_Function != null) {
            xmlSetAttribute(node, "Function", (m_Function));
         }
           if (m_SequenceNumber != null)
         {
            // The number is written with long.ToString, so 305 becomes "305", matching what the
            // XmlNode constructor parses.
            xmlSetAttribute(node, "SequenceNumber",(m_SequenceNumber.Value.ToString()));
         }
         if (m_AccessibilityOptionList != null) { 
            xmlAddChild(node, "sixml:AccessibilityOptionList" , m_AccessibilityOptionList);
         }
         if (m_MobileTopupValue != null) { 
            xmlAddChild(node, "sixml:MobileTopupValue" , m_MobileTopupValue);
         }
         return node;
      }
   }
}
