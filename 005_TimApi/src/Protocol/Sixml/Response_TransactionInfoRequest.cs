/*
 * Represents the reply to a transaction info request in the Status group, written as a
 * sixml:Response element. SequenceNumber, ResultCode and TimeStamp travel as root attributes. The
 * original transaction response and the last status receipt are nested objects that their own
 * classes parse and write. The default constructor uses the same "Status"/"TransactionInfoRequest"
 * pair as Request_TransactionInfoRequest. In the output, the two therefore differ only by root
 * element name: sixml:Request versus sixml:Response.
 */
using System;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /*
        'Response_TransactionInfoRequest' components:

        1. No mandatory element.

        2. Optional element(s):
           - SequenceNumber
           - ResultCode
           - TimeStamp
           - OriginalTransactionResponse
           - LastStatusReceipt

    */
    public class Response_TransactionInfoRequest : SixmlMessage
    {
        private string m_FunctionGroup = null;
        private string m_Function = null;
        /// <summary>
        /// getSequenceNumber returns this field, so code that holds the reply as a SixmlMessage can
        /// pair it with its request by sequence number.
        /// </summary>
        private long? m_SequenceNumber = null;
        private long? m_ResultCode = null;
        /// <summary>
        /// Nullable so that a missing TimeStamp attribute stays null. toXmlNode then omits it.
        /// </summary>
        private DateTime? m_TimeStamp = null;
        private OriginalTransactionResponse m_OriginalTransactionResponse = null;
        private LastStatusReceipt m_LastStatusReceipt = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Response_TransactionInfoRequest()
        {
            // These values are set only by the default constructor. A parsed instance takes them
            // from the node's attributes, or keeps null if those attributes are missing.
            FunctionGroup = "Status";
            Function = "TransactionInfoRequest";
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="value">The 'Response_TransactionInfoRequest' instance to copy from</param>
        public Response_TransactionInfoRequest(Response_TransactionInfoRequest value)
            : base(value)
        {
            // Strings, the nullable longs and the nullable DateTime are assigned directly. Strings
            // are immutable and the others are value types, so the two instances stay independent
            // for these fields.
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_ResultCode = value.m_ResultCode;
            m_TimeStamp = value.m_TimeStamp;
            // The two nested objects are rebuilt through their own copy-style constructors, so the
            // copy does not share them with the source. A null stays null.
            m_OriginalTransactionResponse = value.m_OriginalTransactionResponse != null ? new OriginalTransactionResponse(value.m_OriginalTransactionResponse) : null;
            m_LastStatusReceipt = value.m_LastStatusReceipt != null ? new LastStatusReceipt(value.m_LastStatusReceipt) : null;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node">The 'Response_TransactionInfoRequest' XML node</param>
        public Response_TransactionInfoRequest(XmlNode node)
        {
            // The name of node itself is not checked; attributes and children are read from
            // whatever node is passed in.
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
                // An empty attribute gives 0, not null. Non-numeric text makes Convert.ToInt64
                // throw FormatException, and an out-of-range value throws OverflowException.
                m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
            }

            if (xmlHasAttribute(node, "ResultCode"))
            {
                // Same parsing as SequenceNumber, e.g. ResultCode="0" and ResultCode="" both give
                // 0, while a missing attribute leaves null.
                m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
            }

            if (xmlHasAttribute(node, "TimeStamp"))
            {
                // The pattern reads as a four-digit year, month and day, a literal T, then hours,
                // minutes and seconds, followed by Z. toXmlNode passes the same pattern to
                // SetStringfromDT, so both directions use one layout. Changing one without the
                // other breaks reading back what this class writes.
                m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
            }

            if (xmlHasChild(node, "sixml:OriginalTransactionResponse"))
            {
                // OriginalTransactionResponse and LastStatusReceipt are each parsed by their own
                // class from the child node.
                m_OriginalTransactionResponse = new OriginalTransactionResponse(xmlGetChild(node, "sixml:OriginalTransactionResponse"));
            }

            if (xmlHasChild(node, "sixml:LastStatusReceipt"))
            {
                m_LastStatusReceipt = new LastStatusReceipt(xmlGetChild(node, "sixml:LastStatusReceipt"));
            }
        }


        /// <summary>
        /// Get/set 'FunctionGroup' field
        /// </summary>
        public string FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { m_FunctionGroup = value; }
        }


        /// <summary>
        /// Get/set 'Function' field
        /// </summary>
        public string Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }


        /// <summary>
        /// Get/set 'SequenceNumber' field
        /// </summary>
        public long? SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { m_SequenceNumber = value; }
        }


        /// <summary>
        /// Get/set 'ResultCode' field
        /// </summary>
        public long? ResultCode
        {
            get { return m_ResultCode; }
            set { m_ResultCode = value; }
        }


        /// <summary>
        /// Get/set 'TimeStamp' field
        /// </summary>
        public DateTime? TimeStamp
        {
            get { return m_TimeStamp; }
            set { m_TimeStamp = value; }
        }


        /// <summary>
        /// Get/set 'OriginalTransactionResponse' field
        /// </summary>
        public OriginalTransactionResponse OriginalTransactionResponse
        {
            get { return m_OriginalTransactionResponse; }
            set { m_OriginalTransactionResponse = value; }
        }


        /// <summary>
        /// Get/set 'LastStatusReceipt' field
        /// </summary>
        public LastStatusReceipt LastStatusReceipt
        {
            get { return m_LastStatusReceipt; }
            set { m_LastStatusReceipt = value; }
        }


        /// <summary>
        /// Get the 'FunctionGroup' field value
        /// </summary>
        /// <returns>The 'FunctionGroup' field value</returns>
        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }


        /// <summary>
        /// Get the 'Function' field value
        /// </summary>
        /// <returns>The 'Function' field value</returns>
        public override string getFunction()
        {
            return m_Function;
        }


        /// <summary>
        /// Get the 'SequenceNumber' field value
        /// </summary>
        /// <returns>The 'SequenceNumber' field value</returns>
        public override long? getSequenceNumber()
        {
            // Returns null when no SequenceNumber was set or parsed.
            return m_SequenceNumber;
        }


        /// <summary>
        /// Convert this 'Response_TransactionInfoRequest' object instance to XML node 
        /// </summary>
        /// <returns>The output XML node</returns>
        public override XmlNode toXmlNode()
        {
            // The root is sixml:Response. This root name, not the FunctionGroup/Function pair, is
            // what separates this reply from the request in the output.
            XmlNode root_0 = new XmlNode("sixml:Response");
            xmlSetAttribute(root_0, "xmlns:sixml", "http://www.melrator.com/");

            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(root_0, "FunctionGroup", m_FunctionGroup);
            }

            if (m_Function != null)
            {
                xmlSetAttribute(root_0, "Function", m_Function);
            }

            if (m_SequenceNumber != null)
            {
                xmlSetAttribute(root_0, "SequenceNumber", m_SequenceNumber.Value.ToString());
            }

            if (m_ResultCode != null)
            {
                xmlSetAttribute(root_0, "ResultCode", m_ResultCode.Value.ToString());
            }

            if (m_TimeStamp != null)
            {
                // The timestamp is formatted with the same pattern the XmlNode constructor parses.
                xmlSetAttribute(root_0, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
            }

            if (m_OriginalTransactionResponse != null)
            {
                // The two nested children are appended in this order, after the root attributes.
                xmlAddChild(root_0, "sixml:OriginalTransactionResponse", m_OriginalTransactionResponse);
            }

            if (m_LastStatusReceipt != null)
            {
                xmlAddChild(root_0, "sixml:LastStatusReceipt", m_LastStatusReceipt);
            }

            return root_0;
        }
    }
}
