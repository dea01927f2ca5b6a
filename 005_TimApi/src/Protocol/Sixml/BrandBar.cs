/*
 * Carries a BrandBar element's text and its optional BrandMode attribute, converting between node
 * and object in both directions; the copy constructor takes over both string fields.
 */
using System;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region BrandBar
    public class BrandBar : SixmlContainer
    {
        /// <summary>
        /// Starts as an empty string, so toXmlNode has text to write even for an instance built
        /// with the default constructor.
        /// </summary>
        private String m_value = "";
        private String m_BrandMode = null;
        
        public BrandBar()
        {
        }
        public BrandBar(BrandBar value)
            : base(value)
        {
            m_value = value.m_value;
            m_BrandMode = value.m_BrandMode;
        }
        public BrandBar(XmlNode node)
        {
            // The text is taken as is, with no length or character check against the pattern in
            // the Value summary.
            m_value = node.getTextContent();
            if (xmlHasAttribute(node, "BrandMode"))
            {
               m_BrandMode = xmlGetAttribute(node, "BrandMode");
            }
        }
        
        /// <summary>
        /// (*Pattern*: ([\040-\176]{1,32}){1,1}+)) ASCII "SPACE" to "TILDE"
        /// </summary>
        public String Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        /// <summary>
        /// (*Pattern*: (exactmatch|exterior|shop){1,1}+))
        /// </summary>
        public String BrandMode
        {
            get { return m_BrandMode; }
            set { m_BrandMode = value; }
        }
        /// <summary>
        /// Conversion for structure "BrandBar".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:BrandBar");
            node.setTextContent(m_value);
            // A null BrandMode leaves the attribute off entirely rather than writing an empty one.
            if (m_BrandMode != null)
            {
                xmlSetAttribute(node, "BrandMode", m_BrandMode);
            }
            return node;
        }
    }
    #endregion
}
