/*
 * Carries receipt header entries and an optional language for the sixml:ConfigData element.
 * Receipt headers are repeated child elements, while the language is held in the text of a
 * Language child element, not in an attribute.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System.Collections.Generic;
	public class ConfigData  : SixmlContainer
	{
		private List<ReceiptHeader> m_ReceiptHeader = new List<ReceiptHeader>();
		private string m_Language = null;
		
		
		public ConfigData(){
		}
		
		public ConfigData(ConfigData value) :
			base(value)
		{
			foreach (ReceiptHeader val in value.m_ReceiptHeader) {
				this.m_ReceiptHeader.Add(new ReceiptHeader(val));
			}
			this.m_Language = value.m_Language;
		}
		
		public ConfigData(XmlNode node)
		{
			foreach(XmlNode _node in xmlGetChildren(node, "sixml:ReceiptHeader")){
				this.m_ReceiptHeader.Add(new ReceiptHeader(_node));
			}
			if (xmlHasChild(node, "sixml:Language")) {
				// Only the text of the Language child is kept; attributes on that child are not
				// read.
				this.m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
			}
		}
		
		public List<ReceiptHeader> ReceiptHeader {
			get {
				return m_ReceiptHeader;
			}
		}
		
		public string Language {
			get {
				return m_Language;
			}
			set {
				m_Language = value;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:ConfigData");
			foreach(ReceiptHeader val in this.m_ReceiptHeader) {
				xmlAddChild(node, "sixml:ReceiptHeader", val);
			}
			// Language is written after all ReceiptHeader children and only when it is non-null,
			// so an empty string still produces an element.
			if (this.m_Language != null) {
				xmlAddChild(node, "sixml:Language", this.m_Language);
			}
			return node;
		}
	}
}
