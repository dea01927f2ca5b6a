/*
 * Models an error response as a sixml:Response element. It has the same header attributes as the
 * generic response plus optional children: an error message, native error details, PpInfo,
 * additional error information, print data and a basket. The XmlNode constructor fills each field
 * only when its attribute or child exists, building nested objects through their own XmlNode
 * constructors. toXmlNode writes back every non-null field in declaration order. The copy
 * constructor rebuilds each nested object but keeps absent ones null, so a partly filled error can
 * be copied.
 */
#pragma warning disable
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
   /// <summary>
   /// Class generated from element http://www.melrator.com/:Response
   /// <p>
   /// Werden Fehler verursacht, dann beobachtet der Entwickler dieses XML-Dokument. Es können auch Informationen beinhaltet sein, obwohl das Puffer mit einem Status OK antwortet.
   /// </p>
   /// </summary>
   public class Response_Error : SixmlMessage
   {
      private System.String m_FunctionGroup = null;
      private System.String m_Function = null;
      private System.Nullable<System.Int64> m_SequenceNumber = default(System.Nullable<System.Int64>);
      private System.Nullable<System.Int64> m_ResultCode = default(System.Nullable<System.Int64>);
      private System.Nullable<System.DateTime> m_TimeStamp = default(System.Nullable<System.DateTime>);
      /// <summary>
      /// The only text child. The remaining child fields are objects that are parsed and serialized
      /// through their own types.
      /// </summary>
      private System.String m_ErrorMessage = null;
      private NativeError m_NativeError = null;
      private PpInfo m_PpInfo = null;
      private AdditionalErrorInfoList m_AdditionalErrorInfoList = null;
      private PrintData m_PrintData = null;
      private Basket m_Basket = null;

      /// <summary>
      /// Sets no group or function, so these come only from parsing, copying or the setters.
      /// </summary>
      public Response_Error()
         : base()
      {
      }

      /// <summary>
      /// Copy-Constructor
      /// </summary>
      public Response_Error(Response_Error value)
         : base(value)
      {
         this.m_FunctionGroup = value.m_FunctionGroup;
         this.m_Function = value.m_Function;
         this.m_SequenceNumber = value.m_SequenceNumber;
         this.m_ResultCode = value.m_ResultCode;
         this.m_TimeStamp = value.m_TimeStamp;
         // Strings and nullable values are assigned directly; the header fields and ErrorMessage
         // need no further work.
         this.m_ErrorMessage = value.m_ErrorMessage;
         // Each nested object is rebuilt through its type's copy constructor only when present. A
         // missing child therefore stays null in the copy instead of being passed to that
         // constructor.
         this.m_NativeError = value.m_NativeError != null ? new NativeError(value.m_NativeError) : null;
         this.m_PpInfo = value.m_PpInfo != null ? new PpInfo(value.m_PpInfo) : null;
         this.m_AdditionalErrorInfoList = value.m_AdditionalErrorInfoList != null ? new AdditionalErrorInfoList(value.m_AdditionalErrorInfoList) : null;
         this.m_PrintData = value.m_PrintData != null ? new PrintData(value.m_PrintData) : null;
         this.m_Basket = value.m_Basket != null ? new Basket(value.m_Basket) : null;
      }

      /// <summary>
      /// Contructor to initialize the instance from an XmlNode
      /// </summary>
      /// <param name="XmlNode">XmlNode to construct the instance of type Response_Error from.</param>
      public Response_Error(XmlNode node)
      {
         if (xmlHasAttribute(node, "FunctionGroup"))
            this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
         if (xmlHasAttribute(node, "Function"))
            this.m_Function = xmlGetAttribute(node, "Function");
         if (xmlHasAttribute(node, "SequenceNumber"))
            this.m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
         // An empty ResultCode attribute gives 0. Non-numeric text makes Convert.ToInt64 throw,
         // which stops the whole construction and leaves no partial instance.
         if (xmlHasAttribute(node, "ResultCode"))
            this.m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
         // Must use the same format string as toXmlNode so the timestamp keeps its layout when
         // written back.
         if (xmlHasAttribute(node, "TimeStamp"))
            this.m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
         if (xmlHasChild(node, "sixml:ErrorMessage"))
            this.m_ErrorMessage = xmlGetChild(node, "sixml:ErrorMessage").getTextContent();
         // Each nested child node goes to its type's XmlNode constructor, which reads that
         // subtree; a missing child leaves the field null.
         if (xmlHasChild(node, "sixml:NativeError"))
            this.m_NativeError = new NativeError(xmlGetChild(node, "sixml:NativeError"));
         if (xmlHasChild(node, "sixml:PpInfo"))
            this.m_PpInfo = new PpInfo(xmlGetChild(node, "sixml:PpInfo"));
         if (xmlHasChild(node, "sixml:AdditionalErrorInfoList"))
            this.m_AdditionalErrorInfoList = new AdditionalErrorInfoList(xmlGetChild(node, "sixml:AdditionalErrorInfoList"));
         if (xmlHasChild(node, "sixml:PrintData"))
            this.m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
         if (xmlHasChild(node, "sixml:Basket"))
            this.m_Basket = new Basket(xmlGetChild(node, "sixml:Basket"));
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
      /// Property for element sixml:ErrorMessage with minOccurs=0
      /// </summary>
      public System.String ErrorMessage
      {
         set { m_ErrorMessage = value; }
         get { return m_ErrorMessage; }
      }
      /// <summary>
      /// The nested-object properties hand out and accept references directly; whatever is assigned
      /// here is what toXmlNode will serialize.
      /// </summary>
      public NativeError NativeError
      {
         set { m_NativeError = value; }
         get { return m_NativeError; }
      }
      public PpInfo PpInfo
      {
         set { m_PpInfo = value; }
         get { return m_PpInfo; }
      }
      public AdditionalErrorInfoList AdditionalErrorInfoList
      {
         set { m_AdditionalErrorInfoList = value; }
         get { return m_AdditionalErrorInfoList; }
      }
      public PrintData PrintData
      {
         set { m_PrintData = value; }
         get { return m_PrintData; }
      }
      public Basket Basket
      {
         set { m_Basket = value; }
         get { return m_Basket; }
      }

      /// <summary>
      /// Return the backing fields, so the base type sees the same identity as the properties.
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

      /// <summary>
      /// Builds the element in a fixed order: the namespace declaration, then the five header
      /// attributes, then the child elements in declaration order, each skipped when null.
      /// </summary>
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
         if (m_TimeStamp != null)
            xmlSetAttribute(n, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
         // ErrorMessage goes out as a text child; the later fields pass whole objects to
         // xmlAddChild.
         if (m_ErrorMessage != null)
            xmlAddChild(n, "sixml:ErrorMessage", m_ErrorMessage);
         if (m_NativeError != null)
            xmlAddChild(n, "sixml:NativeError", m_NativeError);
         if (m_PpInfo != null)
            xmlAddChild(n, "sixml:PpInfo", m_PpInfo);
         if (m_AdditionalErrorInfoList != null)
            xmlAddChild(n, "sixml:AdditionalErrorInfoList", m_AdditionalErrorInfoList);
         if (m_PrintData != null)
            xmlAddChild(n, "sixml:PrintData", m_PrintData);
         if (m_Basket != null)
            xmlAddChild(n, "sixml:Basket", m_Basket);

         return n;
      }


   }//class

}//namespace
#pragma warning restore
