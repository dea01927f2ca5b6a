/*
 * Holds the receipts reported for a last status as two lists, Receipt and ReceiptItems, and
 * converts them to and from a sixml:LastStatusReceipt node. The XML constructor fills both lists
 * from the matching child elements. The copy constructor rebuilds them item by item, and toXmlNode
 * writes them back.
 */
using System.Xml;
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class LastStatusReceipt : SixmlContainer
	{
        private List<Receipt> m_Receipt=new List<Receipt>();
        private List<ReceiptItems> m_ReceiptItems=new List<ReceiptItems>();
        
        public LastStatusReceipt()
        {
        }
        
		/// <summary>
		/// Each element is copied through its own copy constructor, so the new lists hold fresh
		/// objects and later edits to the source's items leave this copy unchanged.
		/// </summary>
		public LastStatusReceipt(LastStatusReceipt value) : base(value) { 
			foreach (Receipt item in value.m_Receipt) {
				m_Receipt.Add(new Receipt(item));
			}
			foreach (ReceiptItems item in value.m_ReceiptItems) {
				m_ReceiptItems.Add(new ReceiptItems(item));
			}
		}
		
        public LastStatusReceipt(XmlNode node)
        {
			foreach (XmlNode child in xmlGetChildren(node,"sixml:Receipt")) {
				m_Receipt.Add(new Receipt(child));
			}
			foreach (XmlNode child in xmlGetChildren(node,"sixml:ReceiptItems")) {
				m_ReceiptItems.Add(new ReceiptItems(child));
			}
      }
        public List<Receipt> Receipt
        {
        get { return this.m_Receipt; }
        }
        
        public List<ReceiptItems> ReceiptItems
        {
        get { return this.m_ReceiptItems; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			// All Receipt children are written before all ReceiptItems children, so input that
			// interleaved the two comes back grouped by kind.
			XmlNode node=new XmlNode("sixml:LastStatusReceipt");
			foreach (Receipt item in m_Receipt) {
				xmlAddChild(node,"sixml:Receipt",item);
			}
			foreach (ReceiptItems item in m_ReceiptItems) {
				xmlAddChild(node,"sixml:ReceiptItems",item);
			}
			return node;
		}
        
    }
}
