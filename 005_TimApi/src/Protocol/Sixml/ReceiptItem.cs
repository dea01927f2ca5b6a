/*
 * Represents one item of a receipt: text content plus optional ReceiptItemType and Recipient
 * attributes on a sixml:ReceiptItem node. The XML constructor copies the text and each attribute
 * that is present. toXmlNode sets the text first, then adds each attribute that is non-null.
 * ReceiptItems builds its lists of these from its child elements.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class ReceiptItem : SixmlContainer
	{
        private String m_value="";
        private String m_ReceiptItemType = null;
        private String m_Recipient = null;
        
        public ReceiptItem()
        {
        }
        
		/// <summary>
		/// All three fields are immutable strings, so copying the references is enough to keep this
		/// copy unaffected by later changes to the source.
		/// </summary>
		public ReceiptItem(ReceiptItem value) : base(value) { 
			m_value=value.m_value;
			m_ReceiptItemType=value.m_ReceiptItemType;
			m_Recipient=value.m_Recipient;
		}
		
        public ReceiptItem(XmlNode node)
        {
     		m_value=node.getTextContent();
			if (xmlHasAttribute(node,"ReceiptItemType")) {
				m_ReceiptItemType=xmlGetAttribute(node,"ReceiptItemType");
			}
			if (xmlHasAttribute(node,"Recipient")) {
				m_Recipient=xmlGetAttribute(node,"Recipient");
			}
      }
        public String Value
        {
        get { return this.m_value; }
        set { this.m_value = value; }
        }
        
        public String ReceiptItemType
        {
        get { return this.m_ReceiptItemType; }
        set { this.m_ReceiptItemType = value; }
        }
        
        public String Recipient
        {
        get { return this.m_Recipient; }
        set { this.m_Recipient = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:ReceiptItem");
			node.setTextContent(this.m_value);
			if (m_ReceiptItemType!=null) {
				xmlSetAttribute(node,"ReceiptItemType",m_ReceiptItemType);
			}
			if (m_Recipient!=null) {
				xmlSetAttribute(node,"Recipient",m_Recipient);
			}
			return node;
		}
        
    }
}
