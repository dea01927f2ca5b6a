namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Returned error, occured in an external component relayed via Sixml Envelope
    /// </summary>
    public class NativeError : SixmlContainer
    {
        /// <summary>
        /// Error code
        /// </summary>
        private long? m_ErrorCode = null;
        /// <summary>
        /// Error message
        /// </summary>
        private string m_ErrorMessage = null;
        /// <summary>
        /// The Error came from System, LDT or other
        /// </summary>
        private string m_ErrorSource = null;

        public NativeError()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type NativeError</param>
        public NativeError(NativeError value)
            : base(value)
        {
            this.m_ErrorCode = value.m_ErrorCode;
            this.m_ErrorMessage = value.m_ErrorMessage;
            this.m_ErrorSource = value.m_ErrorSource;
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public NativeError(XmlNode node)
        {
            // Handling of field m_ErrorCode
            if (xmlHasAttribute(node, "ErrorCode"))
            {
                // Three outcomes: an absent attribute leaves null, a present but empty one gives
                // 0, and anything else goes through Convert.ToInt64. That call throws
                // FormatException for non-digits and OverflowException beyond the long range. So
                // ErrorCode="" reads back as 0 and is later written as "0".
                m_ErrorCode = (xmlGetAttribute(node, "ErrorCode").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "ErrorCode")) : 0;
            }
            
            // Handling of field m_ErrorMessage
            if (xmlHasAttribute(node, "ErrorMessage"))
            {
                // Message and source are stored verbatim. An empty attribute yields an empty
                // string, not null.
                m_ErrorMessage = xmlGetAttribute(node, "ErrorMessage");
            }
            
            // Handling of field m_ErrorSource
            if (xmlHasAttribute(node, "ErrorSource"))
            {
                m_ErrorSource = xmlGetAttribute(node, "ErrorSource");
            }
        }
        /// <summary>
        /// Error code
        /// </summary>
        public long? ErrorCode
        {
            get { return this.m_ErrorCode; }
            set { this.m_ErrorCode = value; }
        }

        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage
        {
            get { return this.m_ErrorMessage; }
            set { this.m_ErrorMessage = value; }
        }

        /// <summary>
        /// The Error came from System, LDT or other
        /// </summary>
        public string ErrorSource
        {
            get { return this.m_ErrorSource; }
            set { this.m_ErrorSource = value; }
        }

        /// <summary>
        /// Each attribute is written only when its field is non-null, so a default-built error
        /// produces an element with no attributes.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type NativeError
            XmlNode node = new XmlNode("sixml:NativeError");

            // Serialize attribute ErrorCode
            if (m_ErrorCode.HasValue)
            {
                // A code of 0 is still written, since only null suppresses the attribute.
                xmlSetAttribute(node, "ErrorCode", m_ErrorCode.Value.ToString());
            }

            // Serialize attribute ErrorMessage
            if (m_ErrorMessage != null)
            {
                xmlSetAttribute(node, "ErrorMessage", m_ErrorMessage);
            }

            // Serialize attribute ErrorSource
            if (m_ErrorSource != null)
            {
                xmlSetAttribute(node, "ErrorSource", m_ErrorSource);
            }


            return node;
        }

    }
}
