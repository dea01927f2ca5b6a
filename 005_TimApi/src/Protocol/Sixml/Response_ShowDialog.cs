/*
 * Represents the ShowDialog response in the Dialog function group and converts it between an
 * object and a sixml:Response XML node. It can be created with the function pair preset, copied
 * from another response, or read from a parsed node. toXmlNode writes it back. Along with the
 * attribute fields it carries an optional nested ResourceInformation child, parsed and serialized
 * through that type's own constructor and xmlAddChild. The attribute fields are the function pair,
 * sequence number, ResultCode and TimeStamp. Each part is read only when present and written only
 * when non-null, so an unset part stays null through a round trip.
 */
using System;
using System.Xml;

namespace  SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Response ShowDialog
    /// </summary>
    public class Response_ShowDialog : SixmlMessage
    {
        private string m_FunctionGroup = null; 
        private string m_Function = null; 
        /// <summary>
        /// Null for a node without SequenceNumber; 0 for one with an empty value.
        /// </summary>
        private long? m_SequenceNumber = null; 
        /// <summary>
        /// Numeric result code, null when the attribute is missing.
        /// </summary>
        private long? m_ResultCode = null; 
        /// <summary>
        /// Timestamp handled by the base-class date helpers in both directions.
        /// </summary>
        private DateTime? m_TimeStamp = null; 
        /// <summary>
        /// Optional nested resource data; null unless a sixml:ResourceInformation child was read or
        /// a value was set.
        /// </summary>
        private ResourceInformation m_ResourceInformation = null; 

        /// <summary>
        /// Presets through the properties, so a new response serializes as Dialog/ShowDialog.
        /// </summary>
        public Response_ShowDialog()
        {
            FunctionGroup = "Dialog";
            Function = "ShowDialog";
        }

        /// <summary>
        /// Copies each field after the base part; only the nested resource object needs rebuilding.
        /// </summary>
        public Response_ShowDialog(Response_ShowDialog value) :
            base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_ResultCode = value.m_ResultCode;
            m_TimeStamp = value.m_TimeStamp;
            // Rebuilt through its copying constructor only when present, so a null source stays
            // null and no reference is shared.
            m_ResourceInformation = (value.m_ResourceInformation != null) ? new ResourceInformation(value.m_ResourceInformation) : null;
        }

        /// <summary>
        /// Sets no defaults; every field depends solely on what the node contains.
        /// </summary>
        public Response_ShowDialog(XmlNode node)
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
                // Example: SequenceNumber="8" gives 8, an empty value gives 0, and absence leaves
                // null; non-numeric or out-of-range text makes Convert.ToInt64 throw.
                m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber"))  : 0;
            }
            if (xmlHasAttribute(node, "ResultCode"))
            {
                // ResultCode uses the same conversion, so empty text is indistinguishable from "0"
                // after reading.
                m_ResultCode = (xmlGetAttribute(node, "ResultCode").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode"))  : 0;
            }
            if (xmlHasAttribute(node, "TimeStamp"))
            {
                // Parsed with the same pattern string used by toXmlNode when formatting.
                m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ",xmlGetAttribute(node, "TimeStamp"));
            }
            if (xmlHasChild(node, "sixml:ResourceInformation"))
            {
                // The whole child node goes to the nested type's node-reading constructor.
                m_ResourceInformation = new ResourceInformation(xmlGetChild(node, "sixml:ResourceInformation"));
            }
        }
        public string FunctionGroup
        {
            get
            {
                return this.m_FunctionGroup;
            }
            set
            {
                this.m_FunctionGroup = value;
            }
        }
        public string Function
        {
            get
            {
                return this.m_Function;
            }
            set
            {
                this.m_Function = value;
            }
        }
        public long? SequenceNumber
        {
            get
            {
                return this.m_SequenceNumber;
            }
            set
            {
                this.m_SequenceNumber = value;
            }
        }
        public long? ResultCode
        {
            get
            {
                return this.m_ResultCode;
            }
            set
            {
                this.m_ResultCode = value;
            }
        }
        public DateTime? TimeStamp
        {
            get
            {
                return this.m_TimeStamp;
            }
            set
            {
                this.m_TimeStamp = value;
            }
        }
        public ResourceInformation ResourceInformation
        {
            get
            {
                return this.m_ResourceInformation;
            }
            set
            {
                this.m_ResourceInformation = value;
            }
        }
        
        public override string getFunctionGroup()
        {
            return this.m_FunctionGroup;
        }
        
        public override string getFunction()
        {
            return this.m_Function;
        }
        /// <summary>
        /// Returns the field behind the SequenceNumber property to the base class.
        /// </summary>
        public override long? getSequenceNumber()
        {
            return this.m_SequenceNumber;
        }
        public override XmlNode toXmlNode()
        {   
            // Root element is always sixml:Response for this type.
            XmlNode node = new XmlNode("sixml:Response");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.paymentvendor.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            if (m_SequenceNumber  != null)
            {
                xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString() );
            }
            if (m_ResultCode  != null)
            {
                xmlSetAttribute(node, "ResultCode", m_ResultCode.Value.ToString() );
            }
            if (m_TimeStamp  != null)
            {
                // Uses the reading constructor's pattern; the two must stay identical for
                // timestamps to round-trip.
                xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ",m_TimeStamp.Value) );
            }
            if (m_ResourceInformation != null)
            {
                // Emitted as a sixml:ResourceInformation child only when set, matching the name
                // the constructor looks for.
                xmlAddChild(node, "sixml:ResourceInformation", m_ResourceInformation);
            }
            return node;
        }
    }
}
