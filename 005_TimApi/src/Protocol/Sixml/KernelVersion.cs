using System;
using System.Xml;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
/// <summary>
/// --- Documentation <see cref='KernelVersion'/> ---
/// </summary>
public class KernelVersion : SixmlContainer {

        // Members
        private string m_value = "";
        /// <summary>
        /// KernelType is parsed as int. "2147483648" throws OverflowException, an empty attribute
        /// gives 0, and an absent one leaves the member null.
        /// </summary>
        private System.Nullable<int> m_KernelType = null;

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the default constructor, all members are initialized to null
        /// </summary>
        public KernelVersion() {
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the copy-constructor, it creates a deep copy of the passed instance
        /// </summary>
        /// <param name="value">The instance of <c>KernelVersion</c> to initialize from</param>
        public KernelVersion(KernelVersion value) : base(value) {
            m_value = value.m_value;
            m_KernelType = value.m_KernelType;
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This constructor initializes members according to SIXML file contents in the specified xml-node
        /// </summary>
        /// <param name="node">The xml node containing the "KernelVersion" to initialize from</param>
        public KernelVersion(XmlNode node) {
			 // The version text comes from the element's text content, while KernelType is read
			 // separately from an attribute.
			 m_value = node.getTextContent();
            if(xmlHasAttribute(node,"KernelType")) {
                m_KernelType = (((xmlGetAttribute(node,"KernelType").Length>0)) ? Convert.ToInt32(xmlGetAttribute(node,"KernelType")) : 0);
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
        /// The value of the <c>KernelType</c> member
        /// </summary>
        public System.Nullable<int> KernelType {
            get {
                return m_KernelType;
            }
            set {
                m_KernelType = value;
            }
        }

        /// <summary>
        /// --- Documentation Method ---
        /// Converts the class' member to a new SIXML XML-Node
        /// </summary>
        /// <returns>A new SIXML container</returns>
        public override XmlNode toXmlNode() {
            XmlNode node = new XmlNode("sixml:KernelVersion");
            // The text is always set, even when it is empty. KernelType is written only when
            // HasValue is true, so a 0 produced from an empty attribute is written back as "0".
            node.setTextContent(m_value);
            if(m_KernelType.HasValue) {
                xmlSetAttribute(node, "KernelType", Convert.ToString(m_KernelType.Value));
            }

            return node;
        } 
}
}
