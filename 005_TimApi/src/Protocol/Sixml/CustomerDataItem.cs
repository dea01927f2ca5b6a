/*
 * Holds one customer data value as element text for the sixml:CustomerDataItem element, tagged by
 * an optional CustomerDataType attribute.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class CustomerDataItem  : SixmlContainer
	{
		/// <summary>
		/// Starts as the empty string, so toXmlNode always has text to write, even for a new item.
		/// </summary>
		private string m_value = "";
		private string m_CustomerDataType = null;
		
		
		public CustomerDataItem(){
		}
		
		public CustomerDataItem(CustomerDataItem value) :
			base(value)
		{
			this.m_value = value.m_value;
			this.m_CustomerDataType = value.m_CustomerDataType;
		}
		
		public CustomerDataItem(XmlNode node)
		{
			this.m_value = node.getTextContent();
			if (xmlHasAttribute(node, "CustomerDataType")) {
				this.m_CustomerDataType = xmlGetAttribute(node, "CustomerDataType");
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
		
		public string CustomerDataType {
			get {
				return m_CustomerDataType;
			}
			set {
				m_CustomerDataType = value;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:CustomerDataItem");
			node.setTextContent(this.m_value);
			// The type attribute is left out when null, so a parsed element without it is written
			// back the same way.
			if (this.m_CustomerDataType != null) {
				xmlSetAttribute(node, "CustomerDataType", this.m_CustomerDataType);
			}
			return node;
		}
	}
}
