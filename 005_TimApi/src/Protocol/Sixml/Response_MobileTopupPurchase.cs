/*
 * Builds and parses the response to a mobile top-up purchase: sequence number, result code,
 * timestamp, top-up data and print data. The default constructor sets the same function group and
 * function as Request_MobileTopupPurchase; the sixml:Response element name is what separates the
 * two. The copy constructor rebuilds both nested objects. The XmlNode constructor reads only the
 * attributes and children that are present, leaving the rest null. toXmlNode writes each non-null
 * member back, attributes first and then MobileTopupData before PrintData.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
   public class Response_MobileTopupPurchase : SixmlMessage
   {
       private System.String m_FunctionGroup = null;
       private System.String m_Function = null;
       private System.Nullable<long> m_SequenceNumber = null;
       private System.Nullable<long> m_ResultCode = null;
       private System.Nullable<System.DateTime> m_TimeStamp = null;
       private MobileTopupData m_MobileTopupData = null;
       private PrintData m_PrintData = null;

      /// <summary>
      /// The pair set here is what getFunctionGroup, getFunction and toXmlNode report unless a
      /// property setter later replaces it.
      /// </summary>
      public Response_MobileTopupPurchase() {
          FunctionGroup = "FinTransaction";
          Function = "MobileTopupPurchase";
      }
      public Response_MobileTopupPurchase(Response_MobileTopupPurchase value)
         : base((SixmlMessage) value)
      {
          m_FunctionGroup = value.m_FunctionGroup;
          m_Function = value.m_Function;
          m_SequenceNumber = value.m_SequenceNumber;
          m_ResultCode = value.m_ResultCode;
          m_TimeStamp = value.m_TimeStamp;
          // MobileTopupData and PrintData are each built anew from the source's through their copy
          // constructors, so the copy holds separate instances.
          m_MobileTopupData = new MobileTopupData(value.m_MobileTopupData);
          m_PrintData = new PrintData(value.m_PrintData);
      }
      public Response_MobileTopupPurchase(XmlNode node)
      {
         if (xmlHasAttribute(node, "FunctionGroup")) {
            m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
         }
         if (xmlHasAttribute(node, "Function")) {
            m_Function = xmlGetAttribute(node, "Function");
         }
         if (xmlHasAttribute(node, "SequenceNumber")) {
            // An empty attribute yields 0, and a missing one leaves null. The same rule applies to
            // ResultCode below, so "12" gives 12. Convert.ToInt64 throws FormatException on
            // non-numeric text and OverflowException beyond the long range, which aborts
            // construction.
            m_SequenceNumber = ((xmlGetAttribute(node, "SequenceNumber")).Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0L);
         }
         if (xmlHasAttribute(node, "ResultCode")) {
            m_ResultCode = ((xmlGetAttribute(node, "ResultCode")).Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0L);
         }
         if (xmlHasAttribute(node, "TimeStamp")) {
            // The timestamp pattern must match the one toXmlNode passes to SetStringfromDT, or a
            // value written out will not parse back the same way.
            m_TimeStamp = (GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp")));
         }
         if (xmlHasChild(node, "sixml:MobileTopupData")) {
            m_MobileTopupData = new MobileTopupData(xmlGetChild(node, "sixml:MobileTopupData"));
         }
         // Print data is read only from a child named sixml:PrintData; without it the member stays
         // null and is not written out.
         if (xmlHasChild(node, "sixml:PrintData")) {
            m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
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
      public System.Nullable<long> ResultCode {
         get {
            return m_ResultCode;
         }
         set {
            m_ResultCode = value;
         }
      }
      public System.Nullable<System.DateTime> TimeStamp {
         get {
            return m_TimeStamp;
         }
         set {
            m_TimeStamp = value;
         }
      }
      public MobileTopupData MobileTopupData {
         get {
            return m_MobileTopupData;
         }
         set {
            m_MobileTopupData = value;
         }
      }
      public PrintData PrintData {
         get {
            return m_PrintData;
         }
         set {
            m_PrintData = value;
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
      /// Returns null when no sequence number was set or parsed.
      /// </summary>
      override public System.Nullable<long> getSequenceNumber()
      {
         return m_SequenceNumber;
      }

      override public XmlNode toXmlNode()
      {
         // Each member is written only when non-null, so a response parsed from a sparse element
         // serializes to a similarly sparse one.
         XmlNode node = new XmlNode("sixml:Response");

         xmlSetAttribute(node, "xmlns:sixml", "http://www.terminal-protocol.example/");

         if (m_FunctionGroup != null) {
            xmlSetAttribute(node, "FunctionGroup", (m_FunctionGroup));
         }
         if (m_Function != null) {
            xmlSetAttribute(node, "Function", (m_Function));
         }
           if (m_SequenceNumber != null)
         {
            xmlSetAttribute(node, "SequenceNumber",(m_SequenceNumber.Value.ToString()));
         }
            if (m_ResultCode != null)
         {
            // The result code is written with long.ToString, e.g. 12 becomes "12", matching the
            // form the XmlNode constructor parses.
            xmlSetAttribute(node, "ResultCode",(m_ResultCode.Value.ToString()));
         }
            if (m_TimeStamp != null)
         {
            // Uses the same pattern string as parsing, so the value read in is written back in the
            // same layout.
            xmlSetAttribute(node, "TimeStamp", ( SetStringfromDT("yyyyMMdd'T'HHmmssZ" ,m_TimeStamp.Value)));
         }
         if (m_MobileTopupData != null) { 
            xmlAddChild(node, "sixml:MobileTopupData" , m_MobileTopupData);
         }
         if (m_PrintData != null) { 
            // PrintData is always appended after MobileTopupData; swapping these steps swaps the
            // child order in the output.
            xmlAddChild(node, "sixml:PrintData" , m_PrintData);
         }
         return node;
      }
   }
}
