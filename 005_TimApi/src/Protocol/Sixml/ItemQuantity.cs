/*
 * Maps an ItemQuantity element, where the quantity is an integer in the node's text, with optional
 * ItemQuantityType and Exponent attributes. Parsing, copying and writing follow the same path as
 * the amount types, and a parsed element is written back with the same text and attributes.
 */
using System;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region ItemQuantity
    public class ItemQuantity : SixmlContainer
    {
        /// <summary>
        /// Defaults to 0, so toXmlNode can write text for a freshly built quantity.
        /// </summary>
        private long? m_value = 0;
        private String m_ItemQuantityType = null;
        private long? m_Exponent = null;
        
        public ItemQuantity()
        {
        }
        public ItemQuantity(ItemQuantity value)
            : base(value)
        {
            m_value = value.m_value;
            m_ItemQuantityType = value.m_ItemQuantityType;
            m_Exponent = value.m_Exponent;
        }
        public ItemQuantity(XmlNode node)
        {
            // Empty text becomes 0 and "12" becomes 12. Non-numeric text, or a decimal point as in
            // "1.5", makes Convert.ToInt64 throw FormatException.
            m_value = node.getTextContent().Length > 0 ? Convert.ToInt64(node.getTextContent()) : 0;
            if (xmlHasAttribute(node, "ItemQuantityType"))
            {
               m_ItemQuantityType = xmlGetAttribute(node, "ItemQuantityType");
            }
            if (xmlHasAttribute(node, "Exponent"))
            {
               // A present but empty Exponent becomes 0, while an absent one stays null and is
               // then left off on output.
               m_Exponent = xmlGetAttribute(node, "Exponent").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "Exponent")) : 0;
            }
        }
        
        /// <summary>
        /// (*Pattern*: (([0-9]{1,15}){1,1}+))
        /// </summary>
        public long? Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        /// <summary>
        /// (*Pattern*: ({0,1}){1,1}+))
        /// </summary>
        public String ItemQuantityType
        {
            get { return m_ItemQuantityType; }
            set { m_ItemQuantityType = value; }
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
        /// Conversion for structure "ItemQuantity".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:ItemQuantity");
            // Value has to be non-null at this point, because .Value on a null long? throws
            // InvalidOperationException.
            node.setTextContent(m_value.Value.ToString());
            if (m_ItemQuantityType != null)
            {
                xmlSetAttribute(node, "ItemQuantityType", m_ItemQuantityType);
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
