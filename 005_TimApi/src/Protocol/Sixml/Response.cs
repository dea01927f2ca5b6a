/*
 * Models a generic sixml:Response element carrying the header values that responses share: group,
 * function, sequence number, result code, timestamp and repeat count. Unlike the request types,
 * the parameterless constructor sets nothing, so a Response gets its identity only from setters, a
 * copy or a parsed XmlNode. Parsing reads each attribute only when present, turns numeric text
 * into Int64 and passes the timestamp through GetDTfromString. toXmlNode reverses this by writing
 * each non-null field, using SetStringfromDT with the same format string for the timestamp.
 */
#pragma warning disable
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
   /// <summary>
   /// Class generated from element http://www.melrator.com/:Response
   /// </summary>
   public class Response : SixmlMessage
   {
      private System.String m_FunctionGroup = null;
      private System.String m_Function = null;
      private System.Nullable<System.Int64> m_SequenceNumber = default(System.Nullable<System.Int64>);
      /// <summary>
      /// Null until it is parsed or set; this class stores the value but does not interpret it.
      /// </summary>
      private System.Nullable<System.Int64> m_ResultCode = default(System.Nullable<System.Int64>);
      /// <summary>
      /// Kept as a DateTime and converted to and from text only at the XML boundary.
      /// </summary>
      private System.Nullable<System.DateTime> m_TimeStamp = default(System.Nullable<System.DateTime>);
      private System.Nullable<System.Int64> m_Repeat = default(System.Nullable<System.Int64>);

      /// <summary>
      /// Leaves every field null, so toXmlNode on a fresh instance writes only the namespace
      /// declaration.
      /// </summary>
      public Response()
         : base()
      {
      }

      /// <summary>
      /// Copy-Constructor
      /// </summary>
      public Response(Response value)
         : base(value)
      {
         this.m_FunctionGroup = value.m_FunctionGroup;
         this.m_Function = value.m_Function;
         this.m_SequenceNumber = value.m_SequenceNumber;
         this.m_ResultCode = value.m_ResultCode;
         this.m_TimeStamp = value.m_TimeStamp;
         // Every field is a string or a nullable value type, so assignment copies the full state.
         this.m_Repeat = value.m_Repeat;
      }

      /// <summary>
      /// Contructor to initialize the instance from an XmlNode
      /// </summary>
      /// <param name="XmlNode">XmlNode to construct the instance of type Response from.</param>
      public Response(XmlNode node)
      {
         if (xmlHasAttribute(node, "FunctionGroup"))
            this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
         if (xmlHasAttribute(node, "Function"))
            this.m_Function = xmlGetAttribute(node, "Function");
         if (xmlHasAttribute(node, "SequenceNumber"))
            this.m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
         // Follows the same empty-to-0 rule as the sequence number: ResultCode="" becomes 0, so
         // after parsing an empty code cannot be told apart from an explicit 0.
         if (xmlHasAttribute(node, "ResultCode"))
            this.m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
         // This format string must stay identical to the one in toXmlNode, so that a parsed
         // timestamp is written back in the same layout.
         if (xmlHasAttribute(node, "TimeStamp"))
            this.m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
         if (xmlHasAttribute(node, "Repeat"))
            this.m_Repeat = xmlGetAttribute(node, "Repeat").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "Repeat")) : 0;
      }

      /// <summary>
      /// Property generated from attribute FunctionGroup of element Response
      /// </summary>
      public System.String FunctionGroup
      {
         set { m_FunctionGroup = value; }
         get { return m_FunctionGroup; }
      }

      /// <summary>
      /// Property generated from attribute Function of element Response
      /// </summary>
      public System.String Function
      {
         set { m_Function = value; }
         get { return m_Function; }
      }

      /// <summary>
      /// Property generated from attribute SequenceNumber of element Response
      /// </summary>
      public System.Nullable<System.Int64> SequenceNumber
      {
         set { m_SequenceNumber = value; }
         get { return m_SequenceNumber; }
      }

      /// <summary>
      /// Property generated from attribute ResultCode of element Response
      /// </summary>
      public System.Nullable<System.Int64> ResultCode
      {
         set { m_ResultCode = value; }
         get { return m_ResultCode; }
      }

      /// <summary>
      /// Property generated from attribute TimeStamp of element Response
      /// </summary>
      public System.Nullable<System.DateTime> TimeStamp
      {
         set { m_TimeStamp = value; }
         get { return m_TimeStamp; }
      }

      /// <summary>
      /// Property generated from attribute Repeat of element Response
      /// </summary>
      public System.Nullable<System.Int64> Repeat
      {
         set { m_Repeat = value; }
         get { return m_Repeat; }
      }

      public override System.String getFunctionGroup()
      {
         return m_FunctionGroup;
      }

      public override System.String getFunction()
      {
         return m_Function;
      }

      /// <summary>
      /// These overrides return the backing fields directly, so they and the properties always
      /// agree.
      /// </summary>
      public override System.Nullable<System.Int64> getSequenceNumber()
      {
         return m_SequenceNumber;
      }

      public override XmlNode toXmlNode()
      {
         XmlNode n = new XmlNode("sixml:Response");
         xmlSetAttribute(n, "xmlns:sixml", "http://www.melrator.com/");
         if (m_FunctionGroup != null)
            xmlSetAttribute(n, "FunctionGroup", m_FunctionGroup);
         if (m_Function != null)
            xmlSetAttribute(n, "Function", m_Function);
         if (m_SequenceNumber != null)
            xmlSetAttribute(n, "SequenceNumber", m_SequenceNumber.Value.ToString());
         if (m_ResultCode != null)
            xmlSetAttribute(n, "ResultCode", m_ResultCode.Value.ToString());
         // A null timestamp is omitted. Otherwise the value is formatted with the same pattern
         // that parsing uses.
         if (m_TimeStamp != null)
            xmlSetAttribute(n, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
         if (m_Repeat != null)
            xmlSetAttribute(n, "Repeat", m_Repeat.Value.ToString());

         return n;
      }


   }//class

}//namespace
#pragma warning restore
