/*
 * Maps a FinalAmount element, where the integer amount is the node's text and Currency, Exponent
 * and AdjustmentResult are optional attributes. It follows the same parse, copy and write path as
 * the other amount types. AdjustmentResult is held as a 32-bit int rather than a long.
 */
using System;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region FinalAmount
    public class FinalAmount : SixmlContainer
    {
        /// <summary>
        /// Defaults to 0, so a fresh instance writes "0" as text instead of failing in toXmlNode.
        /// </summary>
        private long? m_value = 0;
        private String m_Currency = null;
        private long? m_Exponent = null;
        private int? m_AdjustmentResult = null;
        
        public FinalAmount()
        {
        }
        public FinalAmount(FinalAmount value)
            : base(value)
        {
            m_value = value.m_value;
            m_Currency = value.m_Currency;
            m_Exponent = value.m_Exponent;
            m_AdjustmentResult = value.m_AdjustmentResult;
        }
        public FinalAmount(XmlNode node)
        {
            // Empty text becomes 0 and "1999" becomes 1999; text outside the long range makes
            // Convert.ToInt64 throw OverflowException.
            m_value = node.getTextContent().Length > 0 ? Convert.ToInt64(node.getTextContent()) : 0;
            if (xmlHasAttribute(node, "Currency"))
            {
               m_Currency = xmlGetAttribute(node, "Currency");
            }
            if (xmlHasAttribute(node, "Exponent"))
            {
               m_Exponent = xmlGetAttribute(node, "Exponent").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "Exponent")) : 0;
            }
            if (xmlHasAttribute(node, "AdjustmentResult"))
            {
               // Parsed with Convert.ToInt32, so values beyond the int range throw
               // OverflowException. An empty attribute gives 0, and an absent one leaves null.
               m_AdjustmentResult = xmlGetAttribute(node, "AdjustmentResult").Length > 0 ? Convert.ToInt32(xmlGetAttribute(node, "AdjustmentResult")) : 0;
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
        /// (*Pattern*: (([0-9]{1,1}){0,1}+))
        /// </summary>
        public int? AdjustmentResult
        {
            get { return m_AdjustmentResult; }
            set { m_AdjustmentResult = value; }
        }
        /// <summary>
        /// Conversion for structure "FinalAmount".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:FinalAmount");
            // Value is written unconditionally, so it must not have been set to null. The optional
            // attributes that follow are written only when non-null.
            node.setTextContent(m_value.Value.ToString());
            if (m_Currency != null)
            {
                xmlSetAttribute(node, "Currency", m_Currency);
            }
            if (m_Exponent != null)
            {
                xmlSetAttribute(node, "Exponent", m_Exponent.Value.ToString());
            }
            if (m_AdjustmentResult != null)
            {
                xmlSetAttribute(node, "AdjustmentResult", m_AdjustmentResult.Value.ToString());
            }
            return node;
        }
    }
    #endregion
}
