/*
 * Represents one setting as text content with an optional SettingType attribute, mapped to and
 * from a sixml:Setting node. SettingsList creates these objects from its children and writes them
 * back.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Setting : SixmlContainer
	{
        /// <summary>
        /// Begins as an empty string, so a Setting built with the parameterless constructor still
        /// writes an empty text node.
        /// </summary>
        private String m_value="";
        private String m_SettingType = null;
        
        public Setting()
        {
        }
        
		public Setting(Setting value) : base(value) { 
			m_value=value.m_value;
			m_SettingType=value.m_SettingType;
		}
		
        public Setting(XmlNode node)
        {
     		m_value=node.getTextContent();
			if (xmlHasAttribute(node,"SettingType")) {
				m_SettingType=xmlGetAttribute(node,"SettingType");
			}
      }
        public String Value
        {
        get { return this.m_value; }
        set { this.m_value = value; }
        }
        
        public String SettingType
        {
        get { return this.m_SettingType; }
        set { this.m_SettingType = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:Setting");
			node.setTextContent(this.m_value);
			if (m_SettingType!=null) {
				xmlSetAttribute(node,"SettingType",m_SettingType);
			}
			return node;
		}
        
    }
}
