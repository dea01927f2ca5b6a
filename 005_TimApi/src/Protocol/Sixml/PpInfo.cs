namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// PpInfo Informations about payment protocol transaction language; eg the language IssuerCallbackUrl; eg
    /// the callback URL for your shop loyaltyInformationlList; eg the Loyalty information
    /// </summary>
    public class PpInfo : SixmlContainer
    {
        /// <summary>
        /// PaymentProtocol uses for SAXIN from the VU resposne
        /// </summary>
        private string m_PaymentProtocol = null;
        /// <summary>
        /// MUST be recorded local and while XAOUT
        /// </summary>
        private long? m_PpEp2TransSeqCntOrig = null;
        /// <summary>
        /// (heute "Seine Transaktion-ID") MUST be recorded and while SAXIN for XAOUT
        /// </summary>
        private long? m_PpEp2TransSeqCnt = null;
        /// <summary>
        /// Parsed like the other counters: an empty attribute becomes 0, not null.
        /// </summary>
        private long? m_PpEp2AuthReslt = null;
        /// <summary>
        /// payment protocol return informations for customer
        /// </summary>
        private string m_PpEp2AuthRespC = null;

        public PpInfo()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type PpInfo</param>
        public PpInfo(PpInfo value)
            : base(value)
        {
            // Every field is a string or a nullable long, so a member-wise copy already yields an
            // independent object.
            this.m_PaymentProtocol = value.m_PaymentProtocol;
            this.m_PpEp2TransSeqCntOrig = value.m_PpEp2TransSeqCntOrig;
            this.m_PpEp2TransSeqCnt = value.m_PpEp2TransSeqCnt;
            this.m_PpEp2AuthReslt = value.m_PpEp2AuthReslt;
            this.m_PpEp2AuthRespC = value.m_PpEp2AuthRespC;
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public PpInfo(XmlNode node)
        {
            // Handling of field m_PaymentProtocol
            if (xmlHasAttribute(node, "PaymentProtocol"))
            {
                m_PaymentProtocol = xmlGetAttribute(node, "PaymentProtocol");
            }
            
            // Handling of field m_PpEp2TransSeqCntOrig
            if (xmlHasAttribute(node, "PpEp2TransSeqCntOrig"))
            {
                // An empty attribute becomes 0 rather than null, so PpEp2TransSeqCntOrig="" is
                // later written back as "0". Non-numeric text throws FormatException, and values
                // outside the long range throw OverflowException from this constructor.
                m_PpEp2TransSeqCntOrig = (xmlGetAttribute(node, "PpEp2TransSeqCntOrig").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "PpEp2TransSeqCntOrig")) : 0;
            }
            
            // Handling of field m_PpEp2TransSeqCnt
            if (xmlHasAttribute(node, "PpEp2TransSeqCnt"))
            {
                m_PpEp2TransSeqCnt = (xmlGetAttribute(node, "PpEp2TransSeqCnt").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "PpEp2TransSeqCnt")) : 0;
            }
            
            // Handling of field m_PpEp2AuthReslt
            if (xmlHasAttribute(node, "PpEp2AuthReslt"))
            {
                m_PpEp2AuthReslt = (xmlGetAttribute(node, "PpEp2AuthReslt").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "PpEp2AuthReslt")) : 0;
            }
            
            // Handling of field m_PpEp2AuthRespC
            if (xmlHasAttribute(node, "PpEp2AuthRespC"))
            {
                m_PpEp2AuthRespC = xmlGetAttribute(node, "PpEp2AuthRespC");
            }
        }
        /// <summary>
        /// PaymentProtocol uses for SAXIN from the VU resposne
        /// </summary>
        public string PaymentProtocol
        {
            get { return this.m_PaymentProtocol; }
            set { this.m_PaymentProtocol = value; }
        }

        /// <summary>
        /// MUST be recorded local and while XAOUT
        /// </summary>
        public long? PpEp2TransSeqCntOrig
        {
            get { return this.m_PpEp2TransSeqCntOrig; }
            set { this.m_PpEp2TransSeqCntOrig = value; }
        }

        /// <summary>
        /// (heute "Seine Transaktion-ID") MUST be recorded and while SAXIN for XAOUT
        /// </summary>
        public long? PpEp2TransSeqCnt
        {
            get { return this.m_PpEp2TransSeqCnt; }
            set { this.m_PpEp2TransSeqCnt = value; }
        }

        public long? PpEp2AuthReslt
        {
            get { return this.m_PpEp2AuthReslt; }
            set { this.m_PpEp2AuthReslt = value; }
        }

        /// <summary>
        /// payment protocol return informations for customer
        /// </summary>
        public string PpEp2AuthRespC
        {
            get { return this.m_PpEp2AuthRespC; }
            set { this.m_PpEp2AuthRespC = value; }
        }

        /// <summary>
        /// This element declares no namespace of its own. The sixml prefix must be declared by the
        /// parent it is added under, such as the Notification root built in Notification_Error.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type PpInfo
            XmlNode node = new XmlNode("sixml:PpInfo");

            // Serialize attribute PaymentProtocol
            if (m_PaymentProtocol != null)
            {
                xmlSetAttribute(node, "PaymentProtocol", m_PaymentProtocol);
            }

            // Serialize attribute PpEp2TransSeqCntOrig
            if (m_PpEp2TransSeqCntOrig.HasValue)
            {
                // Written as decimal digits, the form Convert.ToInt64 reads back in the XmlNode
                // constructor, so counter values survive a round trip.
                xmlSetAttribute(node, "PpEp2TransSeqCntOrig", m_PpEp2TransSeqCntOrig.Value.ToString());
            }

            // Serialize attribute PpEp2TransSeqCnt
            if (m_PpEp2TransSeqCnt.HasValue)
            {
                xmlSetAttribute(node, "PpEp2TransSeqCnt", m_PpEp2TransSeqCnt.Value.ToString());
            }

            // Serialize attribute PpEp2AuthReslt
            if (m_PpEp2AuthReslt.HasValue)
            {
                xmlSetAttribute(node, "PpEp2AuthReslt", m_PpEp2AuthReslt.Value.ToString());
            }

            // Serialize attribute PpEp2AuthRespC
            if (m_PpEp2AuthRespC != null)
            {
                xmlSetAttribute(node, "PpEp2AuthRespC", m_PpEp2AuthRespC);
            }


            return node;
        }

    }
}
