/*
 * Represents the response to the non-financial StartCheckout function. It carries only a result
 * code and a timestamp beyond the function group, function name and sequence number, and it has no
 * nested objects. The parameterless constructor presets the function group and name. The copy
 * constructor copies every field by value. The XmlNode constructor reads only the attributes that
 * are present, and toXmlNode writes back each non-null field with the same names and timestamp
 * pattern. The get overrides give the base class the same fields that the properties expose.
 */
using System;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class Response_StartCheckout : SixmlMessage
    {
        private String m_FunctionGroup = null;
        private String m_Function = null;
        private long? m_SequenceNumber = null;
        private long? m_ResultCode = null;
        private DateTime? m_TimeStamp = null;
        /// <summary>
        /// Presets the same function group and name as Request_StartCheckout, so a request and its
        /// response carry matching values.
        /// </summary>
        public Response_StartCheckout()
        {
            this.FunctionGroup = "NonFinTransaction";
            this.Function = "StartCheckout";
        }

        public Response_StartCheckout(Response_StartCheckout value)
        :
        base(value)
        {
            // Every field is a string or a nullable value type and no nested object exists, so
            // plain assignment copies this response completely.
            this.m_FunctionGroup = value.m_FunctionGroup ;
            this.m_Function = value.m_Function ;
            this.m_SequenceNumber = value.m_SequenceNumber ;
            this.m_ResultCode = value.m_ResultCode ;
            this.m_TimeStamp = value.m_TimeStamp ;
        }

        /// <summary>
        /// Parses a response element; attributes that are missing leave their fields null, and this
        /// message has no children to read.
        /// </summary>
        public Response_StartCheckout(XmlNode node)
        {
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                this.m_FunctionGroup = ((String)(xmlGetAttribute(node,"FunctionGroup")));
            }

            if (xmlHasAttribute(node, "Function"))
            {
                this.m_Function = ((String)(xmlGetAttribute(node,"Function")));
            }

            if (xmlHasAttribute(node, "SequenceNumber"))
            {
                // An empty attribute gives 0 rather than null; non-numeric or out-of-range text
                // makes Convert.ToInt64 throw.
                this.m_SequenceNumber = ((long)((xmlGetAttribute(node,"SequenceNumber").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : (long)0));
            }

            if (xmlHasAttribute(node, "ResultCode"))
            {
                // ResultCode="" and ResultCode="0" both give 0, and "3" gives 3.
                this.m_ResultCode = ((long)((xmlGetAttribute(node,"ResultCode").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : (long)0));
            }

            if (xmlHasAttribute(node, "TimeStamp"))
            {
                // Parsed with the same pattern that toXmlNode writes with; an absent attribute
                // leaves TimeStamp null.
                this.m_TimeStamp = ((DateTime)(GetDTfromString("yyyyMMdd'T'HHmmssZ",xmlGetAttribute(node,"TimeStamp"))));
            }
        }

        public String FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { this.m_FunctionGroup = value; }
        }

        public String Function
        {
            get { return m_Function; }
            set { this.m_Function = value; }
        }

        public long? SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { this.m_SequenceNumber = value; }
        }

        public long? ResultCode
        {
            get { return m_ResultCode; }
            set { this.m_ResultCode = value; }
        }

        public DateTime? TimeStamp
        {
            get { return m_TimeStamp; }
            set { this.m_TimeStamp = value; }
        }

        /// <summary>
        /// These overrides return the same fields as the properties, so both views always agree.
        /// </summary>
        public override String getFunctionGroup()
        {
            return this.m_FunctionGroup;
        }

        public override String getFunction()
        {
            return this.m_Function;
        }

        public override long? getSequenceNumber()
        {
            return this.m_SequenceNumber;

        }

        public override XmlNode toXmlNode()
        {
            // The element is always created; each of the five attributes is added only when its
            // field is set.
            XmlNode node = new XmlNode("sixml:Response");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.vendor.example/");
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
                xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
            }

            if (this.m_ResultCode != null)
            {
                xmlSetAttribute(node, "ResultCode", this.m_ResultCode.Value.ToString());
            }

            if (this.m_TimeStamp != null)
            {
                xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", this.m_TimeStamp.Value));
            }

            // The element returned here has attributes only and no child elements, since every
            // field is a scalar.
            return node;

        }
    }
}
