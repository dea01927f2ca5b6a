using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	///  Request_SubsequentPayment
	/// </summary>
	public class Request_SubsequentPayment : OgoneMessage
	{
		private SubsequentCardPaymentMethodSpecificInput m_SubsequentCardPaymentMethodSpecificInput = null;
		private Order m_Order = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Request_SubsequentPayment()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Request_SubsequentPayment(Request_SubsequentPayment value)
		{
			// Both nested objects are deep-copied; a null source field stays null instead of being
			// turned into an empty object.
			m_SubsequentCardPaymentMethodSpecificInput = value.m_SubsequentCardPaymentMethodSpecificInput != null ? new SubsequentCardPaymentMethodSpecificInput(value.m_SubsequentCardPaymentMethodSpecificInput) : null;
			m_Order = value.m_Order != null ? new Order(value.m_Order) : null;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Request_SubsequentPayment(JsonNode node)
		{
			// The card input is optional here, but "order" below is read unconditionally.
			if (jsonHasChild(node, "subsequentCardPaymentMethodSpecificInput"))
			{
				m_SubsequentCardPaymentMethodSpecificInput = new SubsequentCardPaymentMethodSpecificInput(jsonGetChild(node, "subsequentCardPaymentMethodSpecificInput"));
			}
			// Order is mandatory: the node must carry "order", and it is parsed without a presence
			// check.
			m_Order = new Order(jsonGetChild(node, "order"));
		}


		/// <summary>
		///  SubsequentCardPaymentMethodSpecificInput property getter and setter.
		/// </summary>
		public SubsequentCardPaymentMethodSpecificInput SubsequentCardPaymentMethodSpecificInput
		{
			get { return m_SubsequentCardPaymentMethodSpecificInput; }
			set { m_SubsequentCardPaymentMethodSpecificInput = value; }
		}

		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public Order Order
		{
			get { return m_Order; }
			set { m_Order = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Request");
			if (m_SubsequentCardPaymentMethodSpecificInput != null)
			{
				jsonAddChild(node, "subsequentCardPaymentMethodSpecificInput", (OgoneContainer)m_SubsequentCardPaymentMethodSpecificInput);
			}
			// Order is written without a null check, so it is expected to be set before
			// serialising; only the card input is left out when unset.
			jsonAddChild(node, "order", (OgoneContainer)m_Order);
			return node;
		}
	}
}
