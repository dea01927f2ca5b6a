using System.Xml;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
/// <summary>
/// --- Documentation <see cref='KernelVersionList'/> ---
/// </summary>
public class KernelVersionList : SixmlContainer {

        // Members
        private List<KernelVersion> m_KernelVersion = new List<KernelVersion>();

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the default constructor, all members are initialized to null
        /// </summary>
        public KernelVersionList() {
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the copy-constructor, it creates a deep copy of the passed instance
        /// </summary>
        /// <param name="value">The instance of <c>KernelVersionList</c> to initialize from</param>
        public KernelVersionList(KernelVersionList value) : base(value) {
            // Each entry goes through the KernelVersion copy constructor, so the copy holds its
            // own KernelVersion objects and edits to one list do not reach the other.
            foreach(KernelVersion e in value.m_KernelVersion) {
                 m_KernelVersion.Add(new KernelVersion(e));
            }
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This constructor initializes members according to SIXML file contents in the specified xml-node
        /// </summary>
        /// <param name="node">The xml node containing the "KernelVersionList" to initialize from</param>
        public KernelVersionList(XmlNode node) {
             // Every KernelVersion child is added in the order xmlGetChildren returns them. With
             // none, the list stays empty, not null.
             foreach(XmlNode e in xmlGetChildren(node,"sixml:KernelVersion")) {
                 m_KernelVersion.Add(new KernelVersion(e));
             }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>KernelVersion</c> member
        /// </summary>
        public List<KernelVersion> KernelVersion {
            get {
                return m_KernelVersion;
            }
        }

        /// <summary>
        /// --- Documentation Method ---
        /// Converts the class' member to a new SIXML XML-Node
        /// </summary>
        /// <returns>A new SIXML container</returns>
        public override XmlNode toXmlNode() {
            XmlNode node = new XmlNode("sixml:KernelVersionList");
            // One KernelVersion child is written per entry. An empty list gives a
            // KernelVersionList element with no children.
            foreach (KernelVersion e in m_KernelVersion) {
                xmlAddChild(node, "sixml:KernelVersion", e);
            }

            return node;
        } 
}
}
