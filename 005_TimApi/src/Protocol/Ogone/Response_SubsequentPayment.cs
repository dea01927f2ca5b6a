using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	///  Response_SubsequentPayment
	/// </summary>
	public class Response_SubsequentPayment : OgoneMessage
	{
		/// <summary>
		/// The single field is optional; it stays null when "payment" is absent.
		/// </summary>
		private Payment m_Payment = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Response_SubsequentPayment()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Response_SubsequentPayment(Response_SubsequentPayment value)
		{
			// Payment is deep-copied so the copy does not share it with the source.
			m_Payment = value.m_Payment != null ? new Payment(value.m_Payment) : null;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Response_SubsequentPayment(JsonNode node)
		{
			if (jsonHasChild(node, "payment"))
			{
				m_Payment = new Payment(jsonGetChild(node, "payment"));
			}
		}


		/// <summary>
		///  Payment property getter and setter.
		/// </summary>
		public Payment Payment
		{
			get { return m_Payment; }
			set { m_Payment = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Response");
			// Without a Payment the output is an empty Response node.
			if (m_Payment != null)
			{
				jsonAddChild(node, "payment", (OgoneContainer)m_Payment);
			}
			return node;
		}
	}
}
