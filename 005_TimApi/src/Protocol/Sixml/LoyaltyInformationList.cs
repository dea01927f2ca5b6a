using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// List of LoyaltyInformations.
    /// </summary>
    public class LoyaltyInformationList : SixmlContainer
    {
        /// <summary>
        /// Never null, because it is set here and has no setter. Callers change the list's contents
        /// in place through the LoyaltyInformation property.
        /// </summary>
        private List<LoyaltyInformation> m_LoyaltyInformation = new List<LoyaltyInformation>();

        public LoyaltyInformationList()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type LoyaltyInformationList</param>
        public LoyaltyInformationList(LoyaltyInformationList value)
            : base(value)
        {
            // Each element is cloned, but the clones still share their byte arrays with the
            // originals, since LoyaltyInformation's copy constructor copies the array references.
            foreach (LoyaltyInformation item in value.m_LoyaltyInformation)
                this.m_LoyaltyInformation.Add(new LoyaltyInformation(item));
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public LoyaltyInformationList(XmlNode node)
        {
            // Collects only children named sixml:LoyaltyInformation, in document order. A node
            // with none gives an empty list.
            foreach (XmlNode item in xmlGetChildren(node, "sixml:LoyaltyInformation"))
            {
                m_LoyaltyInformation.Add(new LoyaltyInformation(item));
            }
        }
        public List<LoyaltyInformation> LoyaltyInformation
        {
            get { return this.m_LoyaltyInformation; }
        }
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type LoyaltyInformationList
            XmlNode node = new XmlNode("sixml:LoyaltyInformationList");

            // Serialize element LoyaltyInformation
            foreach (LoyaltyInformation item in m_LoyaltyInformation)
            {
                // Elements are written in list order, each under the same child name the XML
                // constructor reads back.
                xmlAddChild(node, "sixml:LoyaltyInformation", item);
            }
            return node;
        }

    }
}
