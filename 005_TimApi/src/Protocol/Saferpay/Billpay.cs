/*
 * Holds the optional delay value of a Billpay block and converts it to and from a JsonNode through
 * the SaferpayContainer helpers; the node constructor reads it only when present, and toJsonNode
 * writes it back only when set.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Billpay : SaferpayContainer
	{
		// Attributes

		private long? m_DelayInDays = null;



		// Constructors

		public Billpay()
		{
		}

		public Billpay(Billpay value)
		{
			m_DelayInDays = value.m_DelayInDays;
		}

		public Billpay(JsonNode node)
		{
			if (this.jsonHasChild(node, "DelayInDays")) {
				// The cast unboxes, so the stored child value must be a boxed long.
				m_DelayInDays = (long) this.jsonGetChild(node, "DelayInDays").getValue();
			}
		}

		// Properties

		public long? DelayInDays {
			get {
				return m_DelayInDays;
			}
			set {
				m_DelayInDays = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Billpay");
			if ( m_DelayInDays != null) {
				this.jsonAddChild(node,"DelayInDays",m_DelayInDays);
			}
			return node;
		}
	}
}
