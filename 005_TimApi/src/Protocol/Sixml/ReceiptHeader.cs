/*
 * Stores one receipt header line: its text plus an optional numeric LineNum attribute on a
 * sixml:ReceiptHeader node. The text is always carried across, and LineNum only when it is
 * present.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class ReceiptHeader : SixmlContainer
	{
        private String m_value="";
        private Int64? m_LineNum = null;
        
        public ReceiptHeader()
        {
        }
        
		public ReceiptHeader(ReceiptHeader value) : base(value) { 
			m_value=value.m_value;
			m_LineNum=value.m_LineNum;
		}
		
        public ReceiptHeader(XmlNode node)
        {
     		m_value=node.getTextContent();
			if (xmlHasAttribute(node,"LineNum")) {
				// An empty LineNum yields 0, not null. Any other text must parse as Int64: "3"
				// becomes 3, while "x" makes Convert.ToInt64 throw and the constructor fail.
				m_LineNum=(xmlGetAttribute(node,"LineNum").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node,"LineNum")) : 0);
			}
      }
        public String Value
        {
        get { return this.m_value; }
        set { this.m_value = value; }
        }
        
        public Int64? LineNum
        {
        get { return this.m_LineNum; }
        set { this.m_LineNum = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:ReceiptHeader");
			node.setTextContent(this.m_value);
			if (m_LineNum!=null) {
				xmlSetAttribute(node,"LineNum",m_LineNum.Value.ToString());
			}
			return node;
		}
        
    }
}
