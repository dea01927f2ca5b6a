using System.Xml;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
/// <summary>
/// --- Documentation <see cref='HardwareList'/> ---
/// </summary>
public class HardwareList : SixmlContainer {

        // Members
        private List<Hardware> m_Hardware = new List<Hardware>();

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the default constructor, all members are initialized to null
        /// </summary>
        public HardwareList() {
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the copy-constructor, it creates a deep copy of the passed instance
        /// </summary>
        /// <param name="value">The instance of <c>HardwareList</c> to initialize from</param>
        public HardwareList(HardwareList value) : base(value) {
            // Each entry goes through the Hardware copy constructor, so the copy holds its own
            // Hardware objects and adding to one list leaves the other unchanged.
            foreach(Hardware e in value.m_Hardware) {
                 m_Hardware.Add(new Hardware(e));
            }
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This constructor initializes members according to SIXML file contents in the specified xml-node
        /// </summary>
        /// <param name="node">The xml node containing the "HardwareList" to initialize from</param>
        public HardwareList(XmlNode node) {
            // Every Hardware child is added in the order xmlGetChildren returns them. With none,
            // the list stays empty, not null.
            foreach(XmlNode e in xmlGetChildren(node,"sixml:Hardware")) {
                m_Hardware.Add(new Hardware(e));
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>Hardware</c> member
        /// </summary>
        public List<Hardware> Hardware {
            // There is no setter. Entries are changed through the returned list, which toXmlNode
            // reads directly.
            get {
                return m_Hardware;
            }
        }

        /// <summary>
        /// --- Documentation Method ---
        /// Converts the class' member to a new SIXML XML-Node
        /// </summary>
        /// <returns>A new SIXML container</returns>
        public override XmlNode toXmlNode() {
            XmlNode node = new XmlNode("sixml:HardwareList");
            // One Hardware child is written per entry. An empty list gives a HardwareList element
            // with no children.
            foreach (Hardware e in m_Hardware) {
                xmlAddChild(node, "sixml:Hardware", e);
            }

            return node;
        } 
}
}
