using System.Xml;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
/// <summary>
/// --- Documentation <see cref='Features'/> ---
/// </summary>
public class Features : SixmlContainer {

        // Members
        private List<Feature> m_Feature = new List<Feature>();

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the default constructor, all members are initialized to null
        /// </summary>
        public Features() {
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the copy-constructor, it creates a deep copy of the passed instance
        /// </summary>
        /// <param name="value">The instance of <c>Features</c> to initialize from</param>
        public Features(Features value) : base(value) {
            // Each entry goes through the Feature copy constructor, so the copy holds its own
            // Feature objects and changes to one list do not affect the other.
            foreach(Feature e in value.m_Feature) {
                 m_Feature.Add(new Feature(e));
            }
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This constructor initializes members according to SIXML file contents in the specified xml-node
        /// </summary>
        /// <param name="node">The xml node containing the "Features" to initialize from</param>
        public Features(XmlNode node) {
            // Every Feature child is added in the order xmlGetChildren returns them. With none,
            // the list stays empty, not null.
            foreach(XmlNode e in xmlGetChildren(node,"sixml:Feature")) {
                m_Feature.Add(new Feature(e));
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>Feature</c> member
        /// </summary>
        public List<Feature> Feature {
            get {
                return m_Feature;
            }
        }

        /// <summary>
        /// --- Documentation Method ---
        /// Converts the class' member to a new SIXML XML-Node
        /// </summary>
        /// <returns>A new SIXML container</returns>
        public override XmlNode toXmlNode() {
            XmlNode node = new XmlNode("sixml:Features");
            // One Feature child is written per entry. An empty list gives a Features element with
            // no children.
            foreach (Feature e in m_Feature) {
                xmlAddChild(node, "sixml:Feature", e);
            }

            return node;
        } 
}
}
