/*
 * Carries a single optional ReconciliationMode string as an attribute of a
 * sixml:ReconciliationParameters node. A missing attribute leaves the field null, and a null field
 * produces a node with no attributes. Any string, including an empty one, passes through unchanged
 * in both directions.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class ReconciliationParameters : SixmlContainer
	{
        private String m_ReconciliationMode = null;
        
        public ReconciliationParameters()
        {
        }
        
		public ReconciliationParameters(ReconciliationParameters value) : base(value) { 
			m_ReconciliationMode=value.m_ReconciliationMode;
		}
		
        public ReconciliationParameters(XmlNode node)
        {
			if (xmlHasAttribute(node,"ReconciliationMode")) {
				m_ReconciliationMode=xmlGetAttribute(node,"ReconciliationMode");
			}
      }
        public String ReconciliationMode
        {
        get { return this.m_ReconciliationMode; }
        set { this.m_ReconciliationMode = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:ReconciliationParameters");
			if (m_ReconciliationMode!=null) {
				xmlSetAttribute(node,"ReconciliationMode",m_ReconciliationMode);
			}
			return node;
		}
        
    }
}
