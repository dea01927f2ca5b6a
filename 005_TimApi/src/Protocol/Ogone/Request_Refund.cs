using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	///  Request_Refund
	/// </summary>
	public class Request_Refund : OgoneMessage
	{
		private AmountOfMoney m_AmountOfMoney = null;
		private References m_References = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Request_Refund()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Request_Refund(Request_Refund value)
		{
			// Nested containers are duplicated through their copy constructors, so editing the
			// copy never reaches the source request.
			m_AmountOfMoney = value.m_AmountOfMoney != null ? new AmountOfMoney(value.m_AmountOfMoney) : null;
			m_References = value.m_References != null ? new References(value.m_References) : null;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Request_Refund(JsonNode node)
		{
			// Both keys are optional; an absent key leaves its field null, which toJsonNode then
			// omits, so parsing and reserialising keep the same set of keys.
			if (jsonHasChild(node, "amountOfMoney"))
			{
				m_AmountOfMoney = new AmountOfMoney(jsonGetChild(node, "amountOfMoney"));
			}
			if (jsonHasChild(node, "references"))
			{
				m_References = new References(jsonGetChild(node, "references"));
			}
		}


		/// <summary>
		///  AmountOfMoney property getter and setter.
		/// </summary>
		public AmountOfMoney AmountOfMoney
		{
			get { return m_AmountOfMoney; }
			set { m_AmountOfMoney = value; }
		}

		/// <summary>
		///  References property getter and setter.
		/// </summary>
		public References References
		{
			get { return m_References; }
			set { m_References = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Request");
			if (m_AmountOfMoney != null)
			{
				// The cast to OgoneContainer fixes which jsonAddChild overload the compiler picks.
				jsonAddChild(node, "amountOfMoney", (OgoneContainer)m_AmountOfMoney);
			}
			if (m_References != null)
			{
				jsonAddChild(node, "references", (OgoneContainer)m_References);
			}
			return node;
		}
	}
}
