/*
 * Carries a status notification with optional VAS checkout information and converts it between
 * object form and an XML element. A new instance starts with the function group and function that
 * identify this message. The XmlNode constructor reads only what the element carries and leaves
 * the missing members null. toXmlNode writes back only the non-null members, so a parsed element
 * round-trips without gaining attributes it lacked.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
   public class Notification_VasInfo : SixmlMessage
   {
       private System.String m_FunctionGroup = null;
       private System.String m_Function = null;
       private VasCheckoutInformation m_VasCheckoutInformation = null;

      /// <summary>
      /// getFunctionGroup, getFunction and toXmlNode all report these two values, so changing them
      /// changes which message this type presents itself as.
      /// </summary>
      public Notification_VasInfo() {
          FunctionGroup = "Status";
          Function = "VasInfo";
      }
      public Notification_VasInfo(Notification_VasInfo value)
         : base((SixmlMessage) value)
      {
          m_FunctionGroup = value.m_FunctionGroup;
          m_Function = value.m_Function;
          // The nested object is built anew from the source's, so the copy and the original do not
          // share one instance.
          m_VasCheckoutInformation = new VasCheckoutInformation(value.m_VasCheckoutInformation);
      }
      public Notification_VasInfo(XmlNode node)
      {
         if (xmlHasAttribute(node, "FunctionGroup")) {
            m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
         }
         if (xmlHasAttribute(node, "Function")) {
            m_Function = xmlGetAttribute(node, "Function");
         }
         if (xmlHasChild(node, "sixml:VasCheckoutInformation")) {
            m_VasCheckoutInformation = new VasCheckoutInformation(xmlGetChild(node, "sixml:VasCheckoutInformation"));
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
      public VasCheckoutInformation VasCheckoutInformation {
         get {
            return m_VasCheckoutInformation;
         }
         set {
            m_VasCheckoutInformation = value;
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

      override public XmlNode toXmlNode()
      {
         // The namespace declaration is set before the other attributes, and every null member is
         // omitted, so setting a property to null removes it from the output.
         XmlNode node = new XmlNode("sixml:Notification");

         xmlSetAttribute(node, "xmlns:sixml", "http://www.terminal-protocol.example/");

         if (m_FunctionGroup != null) {
            xmlSetAttribute(node, "FunctionGroup", (m_FunctionGroup));
         }
         if (m_Function != null) {
            xmlSetAttribute(node, "Function", (m_Function));
         }
         if (m_VasCheckoutInformation != null) { 
            xmlAddChild(node, "sixml:VasCheckoutInformation" , m_VasCheckoutInformation);
         }
         return node;
      }
   }
}
