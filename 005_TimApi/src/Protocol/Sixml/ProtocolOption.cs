/*
 * Represents one protocol option: the node's text is the value, and an optional OptionType
 * attribute labels it. Reading always takes the text but takes the attribute only if it is
 * present. Writing always sets the text and adds OptionType only when it is non-null.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class ProtocolOption : SixmlContainer
	{
        /// <summary>
        /// Starts as an empty string, so a new option serializes with empty text rather than with
        /// none.
        /// </summary>
        private String m_value="";
        private String m_OptionType = null;
        
        public ProtocolOption()
        {
        }
        
		public ProtocolOption(ProtocolOption value) : base(value) { 
			m_value=value.m_value;
			m_OptionType=value.m_OptionType;
		}
		
        public ProtocolOption(XmlNode node)
        {
     		m_value=node.getTextContent();
			if (xmlHasAttribute(node,"OptionType")) {
				m_OptionType=xmlGetAttribute(node,"OptionType");
			}
      }
        public String Value
        {
        get { return this.m_value; }
        set { this.m_value = value; }
        }
        
        public String OptionType
        {
        get { return this.m_OptionType; }
        set { this.m_OptionType = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:ProtocolOption");
			node.setTextContent(this.m_value);
			if (m_OptionType!=null) {
				xmlSetAttribute(node,"OptionType",m_OptionType);
			}
			return node;
		}
        
    }
}
