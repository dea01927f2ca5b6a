/*
 * Holds a terminal's network settings as four optional strings and converts them to and from a
 * sixml:NetworkInformation XML element. The XML constructor copies each attribute only when it is
 * present, leaving absent ones null. toXmlNode writes back only the non-null fields, so parsing
 * and then serializing keeps the same set of attributes. The copy constructor runs the base copy
 * first, then copies the four fields.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class NetworkInformation : SixmlContainer
    {
        /// <summary>
        /// Null marks an absent attribute; an empty string passes the null check in toXmlNode and
        /// is still written as an attribute.
        /// </summary>
        private string m_TerminalIp = null;
        private string m_TerminalIpMask = null;
        private string m_TerminalIpGw = null;
        private string m_TerminalIpDns = null;

        public NetworkInformation()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type NetworkInformation</param>
        public NetworkInformation(NetworkInformation value)
            : base(value)
        {
            // Strings are immutable, so sharing these references keeps the clone independent for
            // these fields.
            this.m_TerminalIp = value.m_TerminalIp;
            this.m_TerminalIpMask = value.m_TerminalIpMask;
            this.m_TerminalIpGw = value.m_TerminalIpGw;
            this.m_TerminalIpDns = value.m_TerminalIpDns;
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public NetworkInformation(XmlNode node)
        {
            // Handling of field m_TerminalIp
            if (xmlHasAttribute(node, "TerminalIp"))
            {
                // The text is stored as it stands, with no parsing, so any value round-trips
                // unchanged through toXmlNode.
                m_TerminalIp = xmlGetAttribute(node, "TerminalIp");
            }
            
            // Handling of field m_TerminalIpMask
            if (xmlHasAttribute(node, "TerminalIpMask"))
            {
                m_TerminalIpMask = xmlGetAttribute(node, "TerminalIpMask");
            }
            
            // Handling of field m_TerminalIpGw
            if (xmlHasAttribute(node, "TerminalIpGw"))
            {
                m_TerminalIpGw = xmlGetAttribute(node, "TerminalIpGw");
            }
            
            // Handling of field m_TerminalIpDns
            if (xmlHasAttribute(node, "TerminalIpDns"))
            {
                m_TerminalIpDns = xmlGetAttribute(node, "TerminalIpDns");
            }
        }
        /// <summary>
        /// The setter accepts null, which leaves TerminalIp out of the next toXmlNode output.
        /// </summary>
        public string TerminalIp
        {
            get { return this.m_TerminalIp; }
            set { this.m_TerminalIp = value; }
        }

        public string TerminalIpMask
        {
            get { return this.m_TerminalIpMask; }
            set { this.m_TerminalIpMask = value; }
        }

        public string TerminalIpGw
        {
            get { return this.m_TerminalIpGw; }
            set { this.m_TerminalIpGw = value; }
        }

        public string TerminalIpDns
        {
            get { return this.m_TerminalIpDns; }
            set { this.m_TerminalIpDns = value; }
        }

        /// <summary>
        /// Builds a new node on each call and adds the attributes in a fixed order: TerminalIp,
        /// TerminalIpMask, TerminalIpGw, TerminalIpDns.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type NetworkInformation
            XmlNode node = new XmlNode("sixml:NetworkInformation");

            // Serialize attribute TerminalIp
            if (m_TerminalIp != null)
            {
                xmlSetAttribute(node, "TerminalIp", m_TerminalIp);
            }

            // Serialize attribute TerminalIpMask
            if (m_TerminalIpMask != null)
            {
                xmlSetAttribute(node, "TerminalIpMask", m_TerminalIpMask);
            }

            // Serialize attribute TerminalIpGw
            if (m_TerminalIpGw != null)
            {
                xmlSetAttribute(node, "TerminalIpGw", m_TerminalIpGw);
            }

            // Serialize attribute TerminalIpDns
            if (m_TerminalIpDns != null)
            {
                xmlSetAttribute(node, "TerminalIpDns", m_TerminalIpDns);
            }


            // Later changes to this object do not touch a node that has already been returned,
            // because each call builds its own.
            return node;
        }

    }
}
