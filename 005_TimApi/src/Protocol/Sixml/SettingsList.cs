/*
 * Keeps an ordered list of Setting objects and maps it to the sixml:Setting children of a
 * sixml:SettingsList node, one object per child. The copy constructor duplicates every Setting, so
 * the two lists share no entries.
 */
using System.Xml;
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class SettingsList : SixmlContainer
	{
        private List<Setting> m_Setting=new List<Setting>();
        
        public SettingsList()
        {
        }
        
		public SettingsList(SettingsList value) : base(value) { 
			foreach (Setting item in value.m_Setting) {
				m_Setting.Add(new Setting(item));
			}
		}
		
        public SettingsList(XmlNode node)
        {
			foreach (XmlNode child in xmlGetChildren(node,"sixml:Setting")) {
				m_Setting.Add(new Setting(child));
			}
      }
        /// <summary>
        /// This returns the list itself, not a copy, so modify the returned list to change what
        /// toXmlNode emits.
        /// </summary>
        public List<Setting> Setting
        {
        get { return this.m_Setting; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:SettingsList");
			foreach (Setting item in m_Setting) {
				xmlAddChild(node,"sixml:Setting",item);
			}
			return node;
		}
        
    }
}
