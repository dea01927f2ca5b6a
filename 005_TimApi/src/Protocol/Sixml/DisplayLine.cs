using System;
using System.Xml;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
/// <summary>
/// --- Documentation <see cref='DisplayLine'/> ---
/// </summary>
public class DisplayLine : SixmlContainer {

        // Members
        private string m_value = "";
        /// <summary>
        /// m_value starts as "" rather than null, so a line made with the default constructor is
        /// written with empty text. LineNum starts null and is left out until set.
        /// </summary>
        private System.Nullable<long> m_LineNum = null;

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the default constructor, all members are initialized to null
        /// </summary>
        public DisplayLine() {
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the copy-constructor, it creates a deep copy of the passed instance
        /// </summary>
        /// <param name="value">The instance of <c>DisplayLine</c> to initialize from</param>
        public DisplayLine(DisplayLine value) : base(value) {
            m_value = value.m_value;
            m_LineNum = value.m_LineNum;
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This constructor initializes members according to SIXML file contents in the specified xml-node
        /// </summary>
        /// <param name="node">The xml node containing the "DisplayLine" to initialize from</param>
        public DisplayLine(XmlNode node) {
            // The line text comes from the element's text content, while LineNum is an attribute.
            // An absent LineNum stays null, an empty one becomes 0, and non-numeric text throws
            // FormatException.
            m_value = node.getTextContent();
            if(xmlHasAttribute(node,"LineNum")) {
                m_LineNum = (((xmlGetAttribute(node,"LineNum").Length>0)) ? Convert.ToInt64(xmlGetAttribute(node,"LineNum")) : 0);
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
        /// The value of the <c>LineNum</c> member
        /// </summary>
        public System.Nullable<long> LineNum {
            get {
                return m_LineNum;
            }
            set {
                m_LineNum = value;
            }
        }

        /// <summary>
        /// --- Documentation Method ---
        /// Converts the class' member to a new SIXML XML-Node
        /// </summary>
        /// <returns>A new SIXML container</returns>
        public override XmlNode toXmlNode() {
            XmlNode node = new XmlNode("sixml:DisplayLine");
            node.setTextContent(m_value);
            // LineNum is written only when it has a value, so a line read without the attribute is
            // written without it. A value of 0 is written as "0".
            if(m_LineNum.HasValue) {
                xmlSetAttribute(node, "LineNum", Convert.ToString(m_LineNum.Value));
            }

            return node;
        } 
}
}
