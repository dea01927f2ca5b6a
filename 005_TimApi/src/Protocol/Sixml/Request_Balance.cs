#pragma warning disable
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
   /// <summary>
   /// Class generated from element http://www.melrator.com/:Request
   /// </summary>
   public class Request_Balance : SixmlMessage
   {
      /// <summary>
      /// Header values only. Null fields are left out of the XML rather than written empty.
      /// </summary>
      private System.String m_FunctionGroup = null;
      private System.String m_Function = null;
      private System.Nullable<System.Int64> m_SequenceNumber = default(System.Nullable<System.Int64>);

      /// <summary>
      /// Fixes FunctionGroup "Admin" and Function "Balance" for an outgoing request. Parsing from a
      /// node does not set these defaults.
      /// </summary>
      public Request_Balance()
         : base()
      {
         this.FunctionGroup = "Admin";
         this.Function = "Balance";
      }

      /// <summary>
      /// Copy-Constructor
      /// </summary>
      public Request_Balance(Request_Balance value)
         : base(value)
      {
         this.m_FunctionGroup = value.m_FunctionGroup;
         this.m_Function = value.m_Function;
         this.m_SequenceNumber = value.m_SequenceNumber;
      }

      /// <summary>
      /// Contructor to initialize the instance from an XmlNode
      /// </summary>
      /// <param name="XmlNode">XmlNode to construct the instance of type Request_Balance from.</param>
      public Request_Balance(XmlNode node)
      {
         if (xmlHasAttribute(node, "FunctionGroup"))
            this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
         if (xmlHasAttribute(node, "Function"))
            this.m_Function = xmlGetAttribute(node, "Function");
         // Empty reads as 0 and missing stays null. Non-numeric or out-of-range text makes
         // Convert.ToInt64 throw.
         if (xmlHasAttribute(node, "SequenceNumber"))
            this.m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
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

      /// <summary>
      /// Writes each header attribute only when its field is non-null, so a request parsed without
      /// them is written back without them.
      /// </summary>
      public override XmlNode toXmlNode()
      {
         XmlNode n = new XmlNode("sixml:Request");
         xmlSetAttribute(n, "xmlns:sixml", "http://www.melrator.com/");
         if (m_FunctionGroup != null)
            xmlSetAttribute(n, "FunctionGroup", m_FunctionGroup);
         if (m_Function != null)
            xmlSetAttribute(n, "Function", m_Function);
         if (m_SequenceNumber != null)
            xmlSetAttribute(n, "SequenceNumber", m_SequenceNumber.Value.ToString());

         return n;
      }


   }//class

}//namespace
#pragma warning restore
