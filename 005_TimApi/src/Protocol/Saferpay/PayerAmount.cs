/*
 * Represents a Value and CurrencyCode pair, both kept as strings and both mandatory in parsing and
 * output; Dcc holds one and clones it through the copy constructor.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class PayerAmount : SaferpayContainer
	{
		// Attributes

		private string m_Value = null;

		private string m_CurrencyCode = null;



		// Constructors

		public PayerAmount()
		{
		}

		public PayerAmount(PayerAmount value)
		{
			m_Value = value.m_Value;
			m_CurrencyCode = value.m_CurrencyCode;
		}

		public PayerAmount(JsonNode node)
		{
			// Value stays a string, so no numeric parsing or rounding happens here; neither key is
			// checked for presence.
			m_Value = (string) this.jsonGetChild(node,"Value").getValue();
			m_CurrencyCode = (string) this.jsonGetChild(node,"CurrencyCode").getValue();
		}

		// Properties

		public string Value {
			get {
				return m_Value;
			}
			set {
				m_Value = value;
			}
		}

		public string CurrencyCode {
			get {
				return m_CurrencyCode;
			}
			set {
				m_CurrencyCode = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("PayerAmount");
			// Both keys are always written, null or not.
			this.jsonAddChild(node,"Value",m_Value);
			this.jsonAddChild(node,"CurrencyCode",m_CurrencyCode);
			return node;
		}
	}
}
