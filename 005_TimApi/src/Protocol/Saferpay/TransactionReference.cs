/*
 * Carries an optional transaction id and order id under a TransactionReference node, with the same
 * read-when-present and write-when-set rules as CaptureReference; only the node name differs.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class TransactionReference : SaferpayContainer
	{
		// Attributes

		private string m_TransactionId = null;

		private string m_OrderId = null;



		// Constructors

		public TransactionReference()
		{
		}

		/// <summary>
		/// Both members are strings, so a field copy gives an independent instance.
		/// </summary>
		public TransactionReference(TransactionReference value)
		{
			m_TransactionId = value.m_TransactionId;
			m_OrderId = value.m_OrderId;
		}

		public TransactionReference(JsonNode node)
		{
			// Either key may be missing; the matching field then stays null.
			if (this.jsonHasChild(node, "TransactionId")) {
				m_TransactionId = (string) this.jsonGetChild(node, "TransactionId").getValue();
			}
			if (this.jsonHasChild(node, "OrderId")) {
				m_OrderId = (string) this.jsonGetChild(node, "OrderId").getValue();
			}
		}

		// Properties

		public string TransactionId {
			get {
				return m_TransactionId;
			}
			set {
				m_TransactionId = value;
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

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("TransactionReference");
			// Unset ids are left out, so a default instance produces an empty node.
			if (m_TransactionId != null) {
				this.jsonAddChild(node,"TransactionId",m_TransactionId);
			}
			if (m_OrderId != null) {
				this.jsonAddChild(node,"OrderId",m_OrderId);
			}
			return node;
		}
	}
}
