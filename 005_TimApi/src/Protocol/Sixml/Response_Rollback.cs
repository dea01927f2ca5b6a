/*
 * Models the response to a rollback financial transaction: a sequence number, result code,
 * timestamp, repeat count and optional print data. The XmlNode constructor parses attributes into
 * typed nullable fields, and toXmlNode reverses this into a sixml:Response element that includes
 * only non-null fields. getSequenceNumber exposes the sequence number through the SixmlMessage
 * base type. The copy constructor copies every field and clones PrintData.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Represents SIXML.
    /// </summary>
    public class Response_Rollback : SixmlMessage
    {
        private string m_FunctionGroup = null;
        private string m_Function = null;
        /// <summary>
        /// Nullable, so an absent attribute stays null. An attribute that is present but empty is
        /// read as 0 instead.
        /// </summary>
        private System.Nullable<Int64> m_SequenceNumber = null;
        private System.Nullable<Int64> m_ResultCode = null;
        /// <summary>
        /// Parsed and written with the same pattern, so a value read here goes back out in the same
        /// layout.
        /// </summary>
        private System.Nullable<DateTime> m_TimeStamp = null;
        private System.Nullable<Int64> m_Repeat = null;
        private PrintData m_PrintData = null;

        /// <summary>
        /// SIXML - Constructor: Response_Rollback
        /// </summary>
        public Response_Rollback()
        {
            FunctionGroup = "FinTransaction";
            Function = "Rollback";
        }

        /// <summary>
        /// SIXML - Constructor(Response_Rollback): Response_Rollback
        /// </summary>
        public Response_Rollback(Response_Rollback value) : base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_ResultCode = value.m_ResultCode;
            m_TimeStamp = value.m_TimeStamp;
            m_Repeat = value.m_Repeat;
            // PrintData is the only reference-type payload, so it is the only field cloned; the
            // rest are strings or value types.
            m_PrintData = (value.m_PrintData != null ? new PrintData(value.m_PrintData) : null);
        }

        /// <summary>
        /// SIXML - Constructor(XmlNode): Response_Rollback
        /// </summary>
        public Response_Rollback(XmlNode node)
        {
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasAttribute(node, "SequenceNumber"))
            {
                // Empty text gives 0. Otherwise Convert.ToInt64 parses it, so "17" gives 17, while
                // non-numeric text throws FormatException and a value past the Int64 range throws
                // OverflowException, which stops construction.
                m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
            }
            if (xmlHasAttribute(node, "ResultCode"))
            {
                m_ResultCode = (xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
            }
            if (xmlHasAttribute(node, "TimeStamp"))
            {
                // Parsing is left to the base-class helper, using the same pattern that toXmlNode
                // passes to SetStringfromDT.
                m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
            }
            if (xmlHasAttribute(node, "Repeat"))
            {
                // Follows the same rule as SequenceNumber, so an empty Repeat attribute is written
                // back as Repeat="0".
                m_Repeat = (xmlGetAttribute(node, "Repeat").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "Repeat")) : 0);
            }
            if (xmlHasChild(node, "sixml:PrintData"))
            {
                m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
            }
        }

        ///<summary>SIXML - Property: FunctionGroup</summary>
        public string FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { m_FunctionGroup = value; }
        }

        ///<summary>SIXML - Property: Function</summary>
        public string Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }

        ///<summary>SIXML - Property: SequenceNumber</summary>
        public System.Nullable<Int64> SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { m_SequenceNumber = value; }
        }

        ///<summary>SIXML - Property: ResultCode</summary>
        public System.Nullable<Int64> ResultCode
        {
            get { return m_ResultCode; }
            set { m_ResultCode = value; }
        }

        ///<summary>SIXML - Property: TimeStamp</summary>
        public System.Nullable<DateTime> TimeStamp
        {
            get { return m_TimeStamp; }
            set { m_TimeStamp = value; }
        }

        ///<summary>SIXML - Property: Repeat</summary>
        public System.Nullable<Int64> Repeat
        {
            get { return m_Repeat; }
            set { m_Repeat = value; }
        }

        ///<summary>SIXML - Property: PrintData</summary>
        public PrintData PrintData
        {
            get { return m_PrintData; }
            set { m_PrintData = value; }
        }

        ///<summary>SIXML - Function: getFunctionGroup</summary>
        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }

        ///<summary>SIXML - Function: getFunction</summary>
        public override string getFunction()
        {
            return m_Function;
        }

        ///<summary>SIXML - Function: getSequenceNumber</summary>
        public override System.Nullable<Int64> getSequenceNumber()
        {
            // Lets code that holds a SixmlMessage read the sequence number without knowing the
            // concrete type. It returns null when the attribute was absent.
            return m_SequenceNumber;
        }

        ///<summary>SIXML - Function: toXmlNode</summary>
        public override XmlNode toXmlNode()
        {
            // The root is sixml:Response rather than sixml:Notification. Attributes are written in
            // field order, and PrintData is the only child element.
            XmlNode node = new XmlNode("sixml:Response");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.terminal-vendor.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            if (m_SequenceNumber != null)
            {
                // ToString turns 17 back into "17", mirroring the Convert.ToInt64 read.
                xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
            }
            if (m_ResultCode != null)
            {
                xmlSetAttribute(node, "ResultCode", m_ResultCode.Value.ToString());
            }
            if (m_TimeStamp != null)
            {
                xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
            }
            if (m_Repeat != null)
            {
                xmlSetAttribute(node, "Repeat", m_Repeat.Value.ToString());
            }
            if (m_PrintData != null)
            {
                xmlAddChild(node, "sixml:PrintData", m_PrintData);
            }
            return node;
        }

    }
}
