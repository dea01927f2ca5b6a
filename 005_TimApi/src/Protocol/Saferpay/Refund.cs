/*
 * Describes a refund: a mandatory Amount with optional order id and description, read from and
 * written to a Refund node. Its shape matches the first three members of Payment, with the same
 * mandatory-Amount and skip-null rules.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Refund : SaferpayContainer
	{
		// Attributes

		private Amount m_Amount = null;

		private string m_OrderId = null;

		private string m_Description = null;



		// Constructors

		public Refund()
		{
		}

		public Refund(Refund value)
		{
			// Amount is cloned so the copy and the source do not share a mutable instance.
			m_Amount = (value.m_Amount != null) ? new Amount(value.m_Amount) : null;
			m_OrderId = value.m_OrderId;
			m_Description = value.m_Description;
		}

		public Refund(JsonNode node)
		{
			// Read without a presence check, so a Refund node is expected to carry Amount.
			m_Amount = new Amount(this.jsonGetChild(node,"Amount"));
			if (this.jsonHasChild(node, "OrderId")) {
				m_OrderId = (string) this.jsonGetChild(node, "OrderId").getValue();
			}
			if (this.jsonHasChild(node, "Description")) {
				m_Description = (string) this.jsonGetChild(node, "Description").getValue();
			}
		}

		// Properties

		public Amount Amount {
			get {
				return m_Amount;
			}
			set {
				m_Amount = value;
			}
		}

		public string OrderId {
			get {
				return m_OrderId;
			}
			set {
				m_OrderId = value;
			}
		}

		public string Description {
			get {
				return m_Description;
			}
			set {
				m_Description = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Refund");
			// Always written, mirroring the mandatory read.
			this.jsonAddChild(node,"Amount",m_Amount);
			// Optional strings are written only when non-null.
			if (m_OrderId != null) {
				this.jsonAddChild(node,"OrderId",m_OrderId);
			}
			if (m_Description != null) {
				this.jsonAddChild(node,"Description",m_Description);
			}
			return node;
		}
	}
}
