/*
 * Wraps a single PayerAmount under a Dcc node; copying clones the nested PayerAmount, and parsing
 * and writing always go through it.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Dcc : SaferpayContainer
	{
		// Attributes

		private PayerAmount m_PayerAmount = null;



		// Constructors

		public Dcc()
		{
		}

		public Dcc(Dcc value)
		{
			m_PayerAmount = (value.m_PayerAmount != null) ? new PayerAmount(value.m_PayerAmount) : null;
		}

		public Dcc(JsonNode node)
		{
			// No presence check here: the PayerAmount child is read as mandatory.
			m_PayerAmount = new PayerAmount(this.jsonGetChild(node,"PayerAmount"));
		}

		// Properties

		public PayerAmount PayerAmount {
			get {
				return m_PayerAmount;
			}
			set {
				m_PayerAmount = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Dcc");
			// Written without a null check, so PayerAmount is treated as required output.
			this.jsonAddChild(node,"PayerAmount",m_PayerAmount);
			return node;
		}
	}
}
