/*
 * Stores one currency entry as element text with an optional CurrencyType attribute, mapped to and
 * from sixml:CurrencyItem.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class CurrencyItem  : SixmlContainer
	{
		/// <summary>
		/// Defaults to the empty string, so an item created without parsing still writes text
		/// content.
		/// </summary>
		private string m_value = "";
		private string m_CurrencyType = null;
		
		
		public CurrencyItem(){
		}
		
		public CurrencyItem(CurrencyItem value) :
			base(value)
		{
			this.m_value = value.m_value;
			this.m_CurrencyType = value.m_CurrencyType;
		}
		
		public CurrencyItem(XmlNode node)
		{
			// The element text is stored as a string, with no numeric conversion.
			this.m_value = node.getTextContent();
			if (xmlHasAttribute(node, "CurrencyType")) {
				this.m_CurrencyType = xmlGetAttribute(node, "CurrencyType");
			}
		}
		
		public string Value {
			get {
				return m_value;
			}
			set {
				m_value = value;
			}
		}
		
		public string CurrencyType {
			get {
				return m_CurrencyType;
			}
			set {
				m_CurrencyType = value;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:CurrencyItem");
			node.setTextContent(this.m_value);
			if (this.m_CurrencyType != null) {
				xmlSetAttribute(node, "CurrencyType", this.m_CurrencyType);
			}
			return node;
		}
	}
}
