using System.Xml;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
/// <summary>
/// --- Documentation <see cref='Feature'/> ---
/// </summary>
public class Feature : SixmlContainer {

        // Members
        private string m_value = "";
        /// <summary>
        /// m_value starts as "" so a default Feature is written with empty text. FeatureType starts
        /// null and is left out until it is set.
        /// </summary>
        private string m_FeatureType = null;

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the default constructor, all members are initialized to null
        /// </summary>
        public Feature() {
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the copy-constructor, it creates a deep copy of the passed instance
        /// </summary>
        /// <param name="value">The instance of <c>Feature</c> to initialize from</param>
        public Feature(Feature value) : base(value) {
            m_value = value.m_value;
            m_FeatureType = value.m_FeatureType;
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This constructor initializes members according to SIXML file contents in the specified xml-node
        /// </summary>
        /// <param name="node">The xml node containing the "Feature" to initialize from</param>
        public Feature(XmlNode node) {
			 // The value comes from the element's text content and FeatureType from an attribute.
			 // An absent FeatureType stays null, while an empty one is kept as "" and written back
			 // empty.
			 m_value = node.getTextContent();
            if(xmlHasAttribute(node,"FeatureType")) {
                m_FeatureType = xmlGetAttribute(node,"FeatureType");
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>value</c> member
        /// </summary>
        public string Value {
            get {
                return m_value;
            }
            set {
                m_value = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>FeatureType</c> member
        /// </summary>
        public string FeatureType {
            get {
                return m_FeatureType;
            }
            set {
                m_FeatureType = value;
            }
        }

        /// <summary>
        /// --- Documentation Method ---
        /// Converts the class' member to a new SIXML XML-Node
        /// </summary>
        /// <returns>A new SIXML container</returns>
        public override XmlNode toXmlNode() {
            XmlNode node = new XmlNode("sixml:Feature");
            // The text is set unconditionally, so the element always carries its value, even when
            // that value is empty. Only FeatureType is optional.
            node.setTextContent(m_value);
            if(m_FeatureType != null) {
                xmlSetAttribute(node, "FeatureType", m_FeatureType);
            }

            return node;
        } 
}
}
