/*
 * Holds the admin response that lists mobile top-up values, with sequence number, result code and
 * timestamp, and converts it to and from an XML node. The default constructor presets the function
 * group and function names. The copy constructor duplicates another response, and the node
 * constructor reads only the attributes and child that are present. toXmlNode writes back only
 * what is set, using the same timestamp pattern the node constructor parses. Overrides of the
 * SixmlMessage getters expose the names and sequence number.
 */
using System;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class Response_MobileTopupIssuerInfo : SixmlMessage
    {
        private string m_FunctionGroup = null;
        private string m_Function = null;
        private Int64? m_SequenceNumber = null;
        private Int64? m_ResultCode = null;
        private DateTime? m_TimeStamp = null;
        /// <summary>
        /// The only child element. While it is null, toXmlNode writes a Response carrying
        /// attributes only.
        /// </summary>
        private MobileTopupValueList m_MobileTopupValueList = null;

        /// <summary>
        /// Presets the names that pair this response with the matching admin request. Every other
        /// field is null.
        /// </summary>
        public Response_MobileTopupIssuerInfo()
        {
            this.FunctionGroup = "Admin";
            this.Function = "MobileTopupIssuerInfo";
        }
        /// <summary>
        /// Scalars are copied by value. The value list is rebuilt through its own copy constructor
        /// instead of sharing the source's reference.
        /// </summary>
        public Response_MobileTopupIssuerInfo(Response_MobileTopupIssuerInfo value)
            : base(value)
        {
                this.m_FunctionGroup = value.m_FunctionGroup;
                this.m_Function = value.m_Function;
                this.m_SequenceNumber = value.m_SequenceNumber;
                this.m_ResultCode = value.m_ResultCode;
                this.m_TimeStamp = value.m_TimeStamp;
                this.m_MobileTopupValueList = new MobileTopupValueList(value.m_MobileTopupValueList);
        }

        /// <summary>
        /// Missing attributes or a missing child leave the matching field null. The names are not
        /// preset here.
        /// </summary>
        public Response_MobileTopupIssuerInfo(XmlNode node)
        {
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                this.m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasAttribute(node, "SequenceNumber"))
            {
                this.m_SequenceNumber =  (Int64) ((xmlGetAttribute(node, "SequenceNumber").Length>0) ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : (Int64)0);
            }
            if (xmlHasAttribute(node, "ResultCode"))
            {
                // An empty ResultCode gives 0 and "0" also gives 0, so the two are not told apart
                // after parsing. Non-numeric text makes Convert.ToInt64 throw.
                this.m_ResultCode =  (Int64) ((xmlGetAttribute(node, "ResultCode").Length>0) ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : (Int64)0);
            }
            if (xmlHasAttribute(node, "TimeStamp"))
            {
                // Uses the same pattern string as toXmlNode, so text written by this class parses
                // back to the same kind of value.
                this.m_TimeStamp =  (DateTime?)GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
            }
            if (xmlHasChild(node, "sixml:MobileTopupValueList"))
            {
                this.m_MobileTopupValueList = new MobileTopupValueList (xmlGetChild(node, "sixml:MobileTopupValueList"));
            }
        }

        public string FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { m_FunctionGroup = value; }
        }

        public string Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }

        public Int64? SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { m_SequenceNumber = value; }
        }

        public Int64? ResultCode
        {
            get { return m_ResultCode; }
            set { m_ResultCode = value; }
        }

        public DateTime? TimeStamp
        {
            get { return m_TimeStamp; }
            set { m_TimeStamp = value; }
        }

        public MobileTopupValueList MobileTopupValueList
        {
            get { return m_MobileTopupValueList; }
            set { m_MobileTopupValueList = value; }
        }

        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }

        public override string getFunction()
        {
            return m_Function;
        }

        public override Int64? getSequenceNumber()
        {
            return m_SequenceNumber;
        }

        /// <summary>
        /// Attributes are added only for set fields and the list child only when present, so the
        /// node mirrors exactly what was parsed or assigned.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode("sixml:Response");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.payterminal.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            if (m_SequenceNumber.HasValue)
            {
                xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
            }
            if (m_ResultCode.HasValue)
            {
                xmlSetAttribute(node, "ResultCode", m_ResultCode.Value.ToString());
            }
            if (m_TimeStamp.HasValue)
            {
                // Must keep the pattern identical to the one in the node constructor, or written
                // timestamps will no longer parse here.
                xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
            }
            if (m_MobileTopupValueList != null)
            {
                xmlAddChild(node, "sixml:MobileTopupValueList", m_MobileTopupValueList);
            }
            return node;
        }
    }

}
