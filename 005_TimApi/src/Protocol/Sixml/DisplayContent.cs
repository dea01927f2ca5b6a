using System.Xml;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
/// <summary>
/// --- Documentation <see cref='DisplayContent'/> ---
/// </summary>
public class DisplayContent : SixmlContainer {

        // Members
        private List<DisplayLine> m_DisplayLine = new List<DisplayLine>();

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the default constructor, all members are initialized to null
        /// </summary>
        public DisplayContent() {
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the copy-constructor, it creates a deep copy of the passed instance
        /// </summary>
        /// <param name="value">The instance of <c>DisplayContent</c> to initialize from</param>
        public DisplayContent(DisplayContent value) : base(value) {
            // Each line goes through the DisplayLine copy constructor, so the two lists hold
            // separate DisplayLine objects. Editing a line in the copy does not touch the source.
            foreach(DisplayLine e in value.m_DisplayLine) {
                 m_DisplayLine.Add(new DisplayLine(e));
            }
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This constructor initializes members according to SIXML file contents in the specified xml-node
        /// </summary>
        /// <param name="node">The xml node containing the "DisplayContent" to initialize from</param>
        public DisplayContent(XmlNode node) {
            // Every DisplayLine child is added in the order xmlGetChildren yields them. With no
            // such child, the list stays empty and is never null.
            foreach(XmlNode e in xmlGetChildren(node,"sixml:DisplayLine")) {
                m_DisplayLine.Add(new DisplayLine(e));
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>DisplayLine</c> member
        /// </summary>
        public List<DisplayLine> DisplayLine {
            // There is no setter. Lines are added or removed on the returned list, which is the
            // same instance toXmlNode reads.
            get {
                return m_DisplayLine;
            }
        }

        /// <summary>
        /// --- Documentation Method ---
        /// Converts the class' member to a new SIXML XML-Node
        /// </summary>
        /// <returns>A new SIXML container</returns>
        public override XmlNode toXmlNode() {
            XmlNode node = new XmlNode("sixml:DisplayContent");
            // An empty list yields a DisplayContent element with no children.
            foreach (DisplayLine e in m_DisplayLine) {
                xmlAddChild(node, "sixml:DisplayLine", e);
            }

            return node;
        } 
}
}
