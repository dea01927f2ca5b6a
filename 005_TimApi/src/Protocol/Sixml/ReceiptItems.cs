/*
 * Groups ReceiptItem entries under one optional ReceiptType attribute in a sixml:ReceiptItems
 * node; LastStatusReceipt holds a list of these. Parsing reads the attribute and then builds one
 * ReceiptItem per matching child element. toXmlNode writes the attribute first, then the items in
 * list order.
 */
using System;
using System.Xml;
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class ReceiptItems : SixmlContainer
	{
        private String m_ReceiptType = null;
        private List<ReceiptItem> m_ReceiptItem=new List<ReceiptItem>();
        
        public ReceiptItems()
        {
        }
        
		/// <summary>
		/// Items are rebuilt with ReceiptItem's copy constructor, so editing an item in the copy
		/// leaves the source's item untouched.
		/// </summary>
		public ReceiptItems(ReceiptItems value) : base(value) { 
			m_ReceiptType=value.m_ReceiptType;
			foreach (ReceiptItem item in value.m_ReceiptItem) {
				m_ReceiptItem.Add(new ReceiptItem(item));
			}
		}
		
        public ReceiptItems(XmlNode node)
        {
			if (xmlHasAttribute(node,"ReceiptType")) {
				m_ReceiptType=xmlGetAttribute(node,"ReceiptType");
			}
			foreach (XmlNode child in xmlGetChildren(node,"sixml:ReceiptItem")) {
				m_ReceiptItem.Add(new ReceiptItem(child));
			}
      }
        public String ReceiptType
        {
        get { return this.m_ReceiptType; }
        set { this.m_ReceiptType = value; }
        }
        
        /// <summary>
        /// Only a getter is provided, so callers change the items by editing this list in place.
        /// </summary>
        public List<ReceiptItem> ReceiptItem
        {
        get { return this.m_ReceiptItem; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:ReceiptItems");
			if (m_ReceiptType!=null) {
				xmlSetAttribute(node,"ReceiptType",m_ReceiptType);
			}
			foreach (ReceiptItem item in m_ReceiptItem) {
				xmlAddChild(node,"sixml:ReceiptItem",item);
			}
			return node;
		}
        
    }
}
