/*
 * Models a Commit request in the FinTransaction group as a sixml:Request element that can be built
 * in code, copied, parsed from an XmlNode and written back out. The parameterless constructor sets
 * the group and function names. The XmlNode constructor fills only the fields whose attribute or
 * child element is present. toXmlNode emits only the fields that are non-null, so a request read
 * from XML and written again keeps its attributes, except that an empty numeric attribute comes
 * back as "0".
 */
#pragma warning disable
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
   /// <summary>
   /// Class generated from element http://www.melrator.com/:Request
   /// </summary>
   public class Request_Commit : SixmlMessage
   {
      private System.String m_FunctionGroup = null;
      private System.String m_Function = null;
      private System.Nullable<System.Int64> m_SequenceNumber = default(System.Nullable<System.Int64>);
      /// <summary>
      /// Optional child element; it stays null unless it is set or found in the parsed node, and a
      /// null value keeps it out of the output.
      /// </summary>
      private AccessibilityOptionList m_AccessibilityOptionList = null;
      /// <summary>
      /// Serialized as an attribute of the Request element, not as a child element, although it is
      /// declared between the two child fields.
      /// </summary>
      private System.Nullable<System.Int64> m_Repeat = default(System.Nullable<System.Int64>);
      private Amount m_Amount = null;

      public Request_Commit()
         : base()
      {
         // Only this constructor sets the group and function. The copy takes them from the source,
         // and the XmlNode constructor leaves them null when the attributes are absent.
         this.FunctionGroup = "FinTransaction";
         this.Function = "Commit";
      }

      /// <summary>
      /// Copy-Constructor
      /// </summary>
      public Request_Commit(Request_Commit value)
         : base(value)
      {
         this.m_FunctionGroup = value.m_FunctionGroup;
         this.m_Function = value.m_Function;
         this.m_SequenceNumber = value.m_SequenceNumber;
         // Builds new AccessibilityOptionList and Amount objects from the source's fields instead
         // of sharing its references. The source value is passed to these constructors even when
         // it is null.
         this.m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
         this.m_Repeat = value.m_Repeat;
         this.m_Amount = new Amount(value.m_Amount);
      }

      /// <summary>
      /// Contructor to initialize the instance from an XmlNode
      /// </summary>
      /// <param name="XmlNode">XmlNode to construct the instance of type Request_Commit from.</param>
      public Request_Commit(XmlNode node)
      {
         if (xmlHasAttribute(node, "FunctionGroup"))
            this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
         if (xmlHasAttribute(node, "Function"))
            this.m_Function = xmlGetAttribute(node, "Function");
         // An attribute that is present but empty becomes 0, not null. Any other text goes through
         // Convert.ToInt64, so "17" gives 17, non-numeric text throws FormatException, and text
         // outside the Int64 range throws OverflowException.
         if (xmlHasAttribute(node, "SequenceNumber"))
            this.m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
         if (xmlHasChild(node, "sixml:AccessibilityOptionList"))
            this.m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
         // Follows the same empty-to-0 rule as SequenceNumber: Repeat="" gives 0 and Repeat="2"
         // gives 2.
         if (xmlHasAttribute(node, "Repeat"))
            this.m_Repeat = xmlGetAttribute(node, "Repeat").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "Repeat")) : 0;
         if (xmlHasChild(node, "sixml:Amount"))
            this.m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
      }

      /// <summary>
      /// Property generated from attribute FunctionGroup of element Request
      /// </summary>
      public System.String FunctionGroup
      {
         set { m_FunctionGroup = value; }
         get { return m_FunctionGroup; }
      }

      /// <summary>
      /// Property generated from attribute Function of element Request
      /// </summary>
      public System.String Function
      {
         set { m_Function = value; }
         get { return m_Function; }
      }

      /// <summary>
      /// Property generated from attribute SequenceNumber of element Request
      /// </summary>
      public System.Nullable<System.Int64> SequenceNumber
      {
         set { m_SequenceNumber = value; }
         get { return m_SequenceNumber; }
      }
      public AccessibilityOptionList AccessibilityOptionList
      {
         set { m_AccessibilityOptionList = value; }
         get { return m_AccessibilityOptionList; }
      }

      /// <summary>
      /// Property generated from attribute Repeat of element Request
      /// </summary>
      public System.Nullable<System.Int64> Repeat
      {
         set { m_Repeat = value; }
         get { return m_Repeat; }
      }
      public Amount Amount
      {
         set { m_Amount = value; }
         get { return m_Amount; }
      }

      /// <summary>
      /// These return the same fields as the properties, so code holding only the SixmlMessage base
      /// type can read the message identity.
      /// </summary>
      public override System.String getFunctionGroup()
      {
         return m_FunctionGroup;
      }

      public override System.String getFunction()
      {
         return m_Function;
      }

      public override System.Nullable<System.Int64> getSequenceNumber()
      {
         return m_SequenceNumber;
      }

      public override XmlNode toXmlNode()
      {
         XmlNode n = new XmlNode("sixml:Request");
         // The namespace declaration is written on every call, whichever fields are set.
         xmlSetAttribute(n, "xmlns:sixml", "http://www.melrator.com/");
         if (m_FunctionGroup != null)
            xmlSetAttribute(n, "FunctionGroup", m_FunctionGroup);
         if (m_Function != null)
            xmlSetAttribute(n, "Function", m_Function);
         if (m_SequenceNumber != null)
            xmlSetAttribute(n, "SequenceNumber", m_SequenceNumber.Value.ToString());
         if (m_AccessibilityOptionList != null)
            xmlAddChild(n, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
         // A Repeat of 0 is still written as "0"; only null leaves the attribute out.
         if (m_Repeat != null)
            xmlSetAttribute(n, "Repeat", m_Repeat.Value.ToString());
         if (m_Amount != null)
            xmlAddChild(n, "sixml:Amount", m_Amount);

         return n;
      }


   }//class

}//namespace
#pragma warning restore
