/*
 * Holds the ordered CurrencyItem entries of a sixml:CurrencyList element. Parsing wraps each
 * sixml:CurrencyItem child, output writes them back in list order, and the copy constructor copies
 * every item. Brand uses this as its optional currency child.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System.Collections.Generic;
	public class CurrencyList  : SixmlContainer
	{
		private List<CurrencyItem> m_CurrencyItem = new List<CurrencyItem>();
		
		
		public CurrencyList(){
		}
		
		public CurrencyList(CurrencyList value) :
			base(value)
		{
			foreach (CurrencyItem val in value.m_CurrencyItem) {
				this.m_CurrencyItem.Add(new CurrencyItem(val));
			}
		}
		
		public CurrencyList(XmlNode node)
		{
			foreach(XmlNode _node in xmlGetChildren(node, "sixml:CurrencyItem")){
				this.m_CurrencyItem.Add(new CurrencyItem(_node));
			}
		}
		
		public List<CurrencyItem> CurrencyItem {
			get {
				return m_CurrencyItem;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:CurrencyList");
			foreach(CurrencyItem val in this.m_CurrencyItem) {
				xmlAddChild(node, "sixml:CurrencyItem", val);
			}
			return node;
		}
	}
}
