/*
 * Holds the two optional attributes of a sixml:ReconfigParameters node: the ReconfigMode string
 * and the numeric AcqId. Each is read only when present and written only when non-null.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class ReconfigParameters : SixmlContainer
	{
        private String m_ReconfigMode = null;
        private Int64? m_AcqId = null;
        
        public ReconfigParameters()
        {
        }
        
		public ReconfigParameters(ReconfigParameters value) : base(value) { 
			m_ReconfigMode=value.m_ReconfigMode;
			m_AcqId=value.m_AcqId;
		}
		
        public ReconfigParameters(XmlNode node)
        {
			if (xmlHasAttribute(node,"ReconfigMode")) {
				m_ReconfigMode=xmlGetAttribute(node,"ReconfigMode");
			}
			if (xmlHasAttribute(node,"AcqId")) {
				// An AcqId that is present but empty gives 0, so a round trip turns AcqId="" into
				// AcqId="0". Non-numeric text makes Convert.ToInt64 throw, and the constructor
				// then fails.
				m_AcqId=(xmlGetAttribute(node,"AcqId").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node,"AcqId")) : 0);
			}
      }
        public String ReconfigMode
        {
        get { return this.m_ReconfigMode; }
        set { this.m_ReconfigMode = value; }
        }
        
        public Int64? AcqId
        {
        get { return this.m_AcqId; }
        set { this.m_AcqId = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:ReconfigParameters");
			if (m_ReconfigMode!=null) {
				xmlSetAttribute(node,"ReconfigMode",m_ReconfigMode);
			}
			if (m_AcqId!=null) {
				xmlSetAttribute(node,"AcqId",m_AcqId.Value.ToString());
			}
			return node;
		}
        
    }
}
