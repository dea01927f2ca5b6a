using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	///  Request_CapturePayment
	/// </summary>
	public class Request_CapturePayment : OgoneMessage
	{
		/// <summary>
		/// Amount is the only key this message requires; IsFinal and References stay null unless
		/// the node or a setter supplies them.
		/// </summary>
		private long? m_Amount = null;
		private bool? m_IsFinal = null;
		private References m_References = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Request_CapturePayment()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Request_CapturePayment(Request_CapturePayment value)
		{
			m_Amount = value.m_Amount;
			m_IsFinal = value.m_IsFinal;
			// References is rebuilt through its copy constructor so the copy and the source never
			// share one mutable object; the two nullable value fields copy by value.
			m_References = value.m_References != null ? new References(value.m_References) : null;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Request_CapturePayment(JsonNode node)
		{
			// Read without a presence check, so the node must carry "amount"; unboxing to long?
			// accepts only a boxed long or null.
			m_Amount = (long?)jsonGetChild(node, "amount").getValue();
			if (jsonHasChild(node, "isFinal"))
			{
				m_IsFinal = (bool?)jsonGetChild(node, "isFinal").getValue();
			}
			if (jsonHasChild(node, "references"))
			{
				m_References = new References(jsonGetChild(node, "references"));
			}
		}


		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public long? Amount
		{
			get { return m_Amount; }
			set { m_Amount = value; }
		}

		/// <summary>
		///  IsFinal property getter and setter.
		/// </summary>
		public bool? IsFinal
		{
			get { return m_IsFinal; }
			set { m_IsFinal = value; }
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
			// Amount is written unconditionally, while the optional keys are added only when set,
			// so an unset option stays absent in the output.
			jsonAddChild(node, "amount", m_Amount);
			if (m_IsFinal != null)
			{
				jsonAddChild(node, "isFinal", m_IsFinal);
			}
			if (m_References != null)
			{
				jsonAddChild(node, "references", (OgoneContainer)m_References);
			}
			return node;
		}
	}
}
