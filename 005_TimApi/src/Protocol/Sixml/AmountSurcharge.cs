/*
 * Holds a surcharge amount as a whole number with optional Currency and Exponent attributes, and
 * converts it to and from a sixml:AmountSurcharge element. The XmlNode constructor parses the
 * element, toXmlNode writes it back, and the copy constructor duplicates the three fields.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;
	public class AmountSurcharge  : SixmlContainer
	{
		/// <summary>
		/// Starts at 0 rather than null, so a new instance writes the text "0".
		/// </summary>
		private long? m_value = 0;
		private string m_Currency = null;
		private long? m_Exponent = null;
		
		
		public AmountSurcharge(){
		}
		
		public AmountSurcharge(AmountSurcharge value) :
			base(value)
		{
			this.m_value = value.m_value;
			this.m_Currency = value.m_Currency;
			this.m_Exponent = value.m_Exponent;
		}
		
		public AmountSurcharge(XmlNode node)
		{
			// Empty text gives 0 and "150" gives 150. Text that is not an integer makes
			// Convert.ToInt64 throw a FormatException.
			this.m_value = (node.getTextContent().Length > 0? System.Convert.ToInt64(node.getTextContent()) : 0);
			if (xmlHasAttribute(node, "Currency")) {
				this.m_Currency = xmlGetAttribute(node, "Currency");
			}
			if (xmlHasAttribute(node, "Exponent")) {
				// An empty Exponent attribute is stored as 0, while a missing one leaves the field
				// null.
				this.m_Exponent = (xmlGetAttribute(node, "Exponent").Length > 0? System.Convert.ToInt64(xmlGetAttribute(node, "Exponent")) : 0);
			}
		}
		
		public long? Value {
			get {
				return m_value;
			}
			set {
				m_value = value;
			}
		}
		
		public string Currency {
			get {
				return m_Currency;
			}
			set {
				m_Currency = value;
			}
		}
		
		public long? Exponent {
			get {
				return m_Exponent;
			}
			set {
				m_Exponent = value;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:AmountSurcharge");
			node.setTextContent(this.m_value.Value.ToString());
			if (this.m_Currency != null) {
				xmlSetAttribute(node, "Currency", this.m_Currency);
			}
			if (this.m_Exponent != null) {
				xmlSetAttribute(node, "Exponent", this.m_Exponent.Value.ToString());
			}
			return node;
		}
	}
}
