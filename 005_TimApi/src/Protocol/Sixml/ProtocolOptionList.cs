/*
 * Wraps a list of ProtocolOption entries as the children of a sixml:ProtocolOptionList node. Each
 * sixml:ProtocolOption child becomes one entry, in the order xmlGetChildren returns them, and
 * toXmlNode writes them back in list order.
 */
using System.Xml;
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class ProtocolOptionList : SixmlContainer
	{
        private List<ProtocolOption> m_ProtocolOption=new List<ProtocolOption>();
        
        public ProtocolOptionList()
        {
        }
        
		public ProtocolOptionList(ProtocolOptionList value) : base(value) { 
			foreach (ProtocolOption item in value.m_ProtocolOption) {
				m_ProtocolOption.Add(new ProtocolOption(item));
			}
		}
		
        public ProtocolOptionList(XmlNode node)
        {
			foreach (XmlNode child in xmlGetChildren(node,"sixml:ProtocolOption")) {
				m_ProtocolOption.Add(new ProtocolOption(child));
			}
      }
        /// <summary>
        /// This property has only a getter, so callers add or remove options by changing this list
        /// in place. toXmlNode serializes whatever the list holds at the moment it runs.
        /// </summary>
        public List<ProtocolOption> ProtocolOption
        {
        get { return this.m_ProtocolOption; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:ProtocolOptionList");
			foreach (ProtocolOption item in m_ProtocolOption) {
				xmlAddChild(node,"sixml:ProtocolOption",item);
			}
			return node;
		}
        
    }
}
