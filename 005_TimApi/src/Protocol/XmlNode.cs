/*
 * Represents one XML element as a name, a text value, ordered child elements and a name-to-value
 * attribute map; XmlReader builds these nodes and XmlWriter writes them.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol
{
    /// <summary>
	/// A DOM or dom4j like Element.
	/// </summary>
    public class XmlNode
    {
        // <fields>

        private String m_name;
        /// <summary>
        /// Starts as empty text, which XmlWriter writes as a self-closing tag; XmlReader sets it to
        /// null once the element receives a child.
        /// </summary>
        private String m_textContent = "";
        private List<XmlNode> m_children = new List<XmlNode>();
        private Dictionary<String, String> m_attributes = new Dictionary<String, String>();

        // </fields>
        
        // <constructors>

        /// <summary>
		/// Constructor.
		/// </summary>
		public XmlNode(String name) 
		{
			// Goes through the Name setter, so a null name throws ArgumentException.
			Name = name;
		}
        
        // </constructors>
        
        // <properties>

        public String Name
        {
            get
            {
                return m_name;
            }
            set
            {
				if (value == null)
				{
					throw new ArgumentException("name is null");
				}
				m_name = value;
            }
        }
        
        public String TextContent
        {
            get
            {
                return m_textContent;
            }
            set
            {
				m_textContent = value;
            }
        }        
        public String getTextContent() {
			return m_textContent;
		}
        public void setTextContent(String textContent) {
			m_textContent = textContent;
		}

        public List<XmlNode> Children
        {
            get
            {
                return m_children;
            }
        }

        /// <summary>
        /// Holds one value per attribute name: Add throws on a repeated name, while the indexer
        /// replaces the old value.
        /// </summary>
        public Dictionary<String,String> Attributes
        {
            get
            {
                return m_attributes;
            }
        }
        
        // </properties>

    }
}
