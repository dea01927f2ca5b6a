using System;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /*
        'Request_TransactionInfoRequest' components:

        1. No mandatory element.

        2. Optional element(s):
           - SequenceNumber

    */
    public class Request_TransactionInfoRequest : SixmlMessage
    {
        private string m_FunctionGroup = null;
        private string m_Function = null;
        private long? m_SequenceNumber = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Request_TransactionInfoRequest()
        {
            // These defaults name the message that toXmlNode sends. Clearing either one through
            // its setter drops that attribute from the output.
            FunctionGroup = "Status";
            Function = "TransactionInfoRequest";
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="value">The 'Request_TransactionInfoRequest' instance to copy from</param>
        public Request_TransactionInfoRequest(Request_TransactionInfoRequest value)
            : base(value)
        {
            // All three field types are immutable, so the copy shares no mutable state with its
            // source.
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node">The 'Request_TransactionInfoRequest' XML node</param>
        public Request_TransactionInfoRequest(XmlNode node)
        {
            // This constructor sets no defaults. A node without FunctionGroup or Function leaves
            // that field null, and toXmlNode then leaves the attribute out.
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
                // An empty SequenceNumber attribute reads as 0, not null, so it serialises back as
                // "0". Text that is not a 64-bit integer makes Convert.ToInt64 throw
                // FormatException or OverflowException.
                m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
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
            return m_SequenceNumber;
        }


        /// <summary>
        /// Convert this 'Request_TransactionInfoRequest' object instance to XML node 
        /// </summary>
        /// <returns>The output XML node</returns>
        public override XmlNode toXmlNode()
        {
            XmlNode root_0 = new XmlNode("sixml:Request");
            // The prefix declaration sits on the root so that the "sixml:" element name resolves.
            xmlSetAttribute(root_0, "xmlns:sixml", "http://www.melrator.com/");

            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(root_0, "FunctionGroup", m_FunctionGroup);
            }

            if (m_Function != null)
            {
                xmlSetAttribute(root_0, "Function", m_Function);
            }

            // A null field writes no attribute. Reading that node back through the XML constructor
            // therefore gives null again, keeping the round trip intact.
            if (m_SequenceNumber != null)
            {
                xmlSetAttribute(root_0, "SequenceNumber", m_SequenceNumber.Value.ToString());
            }

            return root_0;
        }
    }
}
