/*
 * Models one receipt as text content with an optional Recipient attribute, converted to and from a
 * sixml:Receipt node. The text is always read and written; the attribute is handled only when it
 * is present or non-null.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Receipt : SixmlContainer
	{
        /// <summary>
        /// Defaults to an empty string so that a receipt that was never filled still yields an
        /// empty text node.
        /// </summary>
        private String m_value="";
        private String m_Recipient = null;
        
        public Receipt()
        {
        }
        
		public Receipt(Receipt value) : base(value) { 
			m_value=value.m_value;
			m_Recipient=value.m_Recipient;
		}
		
        public Receipt(XmlNode node)
        {
     		m_value=node.getTextContent();
			if (xmlHasAttribute(node,"Recipient")) {
				m_Recipient=xmlGetAttribute(node,"Recipient");
			}
      }
        public String Value
        {
        get { return this.m_value; }
        set { this.m_value = value; }
        }
        
        public String Recipient
        {
        get { return this.m_Recipient; }
        set { this.m_Recipient = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:Receipt");
			node.setTextContent(this.m_value);
			if (m_Recipient!=null) {
				xmlSetAttribute(node,"Recipient",m_Recipient);
			}
			return node;
		}
        
    }
}
