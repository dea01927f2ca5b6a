/*
 * Collects CustomerDataItem entries under a sixml:CustomerData element. Each
 * sixml:CustomerDataItem child becomes one item in document order, and toXmlNode writes them back
 * in list order. The copy constructor creates new items, so the copy stands apart from the source.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System.Collections.Generic;
	public class CustomerData  : SixmlContainer
	{
		/// <summary>
		/// Never null: an element with no items gives an empty list and is written as an empty
		/// element.
		/// </summary>
		private List<CustomerDataItem> m_CustomerDataItem = new List<CustomerDataItem>();
		
		
		public CustomerData(){
		}
		
		public CustomerData(CustomerData value) :
			base(value)
		{
			foreach (CustomerDataItem val in value.m_CustomerDataItem) {
				this.m_CustomerDataItem.Add(new CustomerDataItem(val));
			}
		}
		
		public CustomerData(XmlNode node)
		{
			foreach(XmlNode _node in xmlGetChildren(node, "sixml:CustomerDataItem")){
				this.m_CustomerDataItem.Add(new CustomerDataItem(_node));
			}
		}
		
		public List<CustomerDataItem> CustomerDataItem {
			get {
				return m_CustomerDataItem;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:CustomerData");
			foreach(CustomerDataItem val in this.m_CustomerDataItem) {
				xmlAddChild(node, "sixml:CustomerDataItem", val);
			}
			return node;
		}
	}
}
