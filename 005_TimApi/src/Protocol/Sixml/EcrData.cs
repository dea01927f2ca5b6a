using System.Xml;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
/// <summary>
/// --- Documentation <see cref='EcrData'/> ---
/// </summary>
public class EcrData : SixmlContainer {

        // Members
        private List<EcrInfo> m_EcrInfo = new List<EcrInfo>();

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the default constructor, all members are initialized to null
        /// </summary>
        public EcrData() {
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the copy-constructor, it creates a deep copy of the passed instance
        /// </summary>
        /// <param name="value">The instance of <c>EcrData</c> to initialize from</param>
        public EcrData(EcrData value) : base(value) {
            // Each entry goes through the EcrInfo copy constructor, so the new list holds new
            // EcrInfo objects, and changes to one list do not affect the other.
            foreach(EcrInfo e in value.m_EcrInfo) {
                 m_EcrInfo.Add(new EcrInfo(e));
            }
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This constructor initializes members according to SIXML file contents in the specified xml-node
        /// </summary>
        /// <param name="node">The xml node containing the "EcrData" to initialize from</param>
        public EcrData(XmlNode node) {
             // Every EcrInfo child is added in the order xmlGetChildren returns them. With none,
             // the list stays empty, not null.
             foreach(XmlNode e in xmlGetChildren(node,"sixml:EcrInfo")) {
                 m_EcrInfo.Add(new EcrInfo(e));
             }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>EcrInfo</c> member
        /// </summary>
        public List<EcrInfo> EcrInfo {
            get {
                return m_EcrInfo;
            }
        }

        /// <summary>
        /// --- Documentation Method ---
        /// Converts the class' member to a new SIXML XML-Node
        /// </summary>
        /// <returns>A new SIXML container</returns>
        public override XmlNode toXmlNode() {
            XmlNode node = new XmlNode("sixml:EcrData");
            // One EcrInfo child is written per entry. An empty list gives an EcrData element with
            // no children.
            foreach (EcrInfo e in m_EcrInfo) {
                xmlAddChild(node, "sixml:EcrInfo", e);
            }

            return node;
        } 
}
}
