/*
 * Maps an AmountTax element to and from an object that holds an integer amount in the node's text,
 * plus optional Currency and Exponent attributes. An instance is built empty, copied from another
 * instance, or parsed from a node. toXmlNode writes the same shape back, except that empty text or
 * an empty Exponent comes back as 0.
 */
using System;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region AmountTax
    public class AmountTax : SixmlContainer
    {
        /// <summary>
        /// Starts at 0 rather than null, so an instance built with the default constructor still
        /// writes a text value.
        /// </summary>
        private long? m_value = 0;
        private String m_Currency = null;
        private long? m_Exponent = null;
        
        public AmountTax()
        {
        }
        public AmountTax(AmountTax value)
            : base(value)
        {
            m_value = value.m_value;
            m_Currency = value.m_Currency;
            m_Exponent = value.m_Exponent;
        }
        public AmountTax(XmlNode node)
        {
            // Empty text gives 0 and "1250" gives 1250; non-numeric text makes Convert.ToInt64
            // throw FormatException.
            m_value = node.getTextContent().Length > 0 ? Convert.ToInt64(node.getTextContent()) : 0;
            if (xmlHasAttribute(node, "Currency"))
            {
               m_Currency = xmlGetAttribute(node, "Currency");
            }
            if (xmlHasAttribute(node, "Exponent"))
            {
               // A missing attribute leaves Exponent null, while a present but empty one becomes
               // 0, so the two cases stay apart on output.
               m_Exponent = xmlGetAttribute(node, "Exponent").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "Exponent")) : 0;
            }
        }
        
        /// <summary>
        /// (*Pattern*: ({0,1}){1,1}+))
        /// </summary>
        public long? Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        /// <summary>
        /// (*Pattern*: ({0,1}){1,1}+))
        /// </summary>
        public String Currency
        {
            get { return m_Currency; }
            set { m_Currency = value; }
        }
        /// <summary>
        /// (*Pattern*: (([0-9]{0,1}){1,1}+))
        /// </summary>
        public long? Exponent
        {
            get { return m_Exponent; }
            set { m_Exponent = value; }
        }
        /// <summary>
        /// Conversion for structure "AmountTax".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:AmountTax");
            // Value must be non-null here, because reading .Value of a null long? throws
            // InvalidOperationException.
            node.setTextContent(m_value.Value.ToString());
            if (m_Currency != null)
            {
                xmlSetAttribute(node, "Currency", m_Currency);
            }
            if (m_Exponent != null)
            {
                xmlSetAttribute(node, "Exponent", m_Exponent.Value.ToString());
            }
            return node;
        }
    }
    #endregion
}
