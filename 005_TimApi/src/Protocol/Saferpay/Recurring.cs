using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Saferpay
{
	/// <summary>
	///  Recurring
	/// </summary>
	public class Recurring : SaferpayContainer
	{
		/// <summary>
		/// Same shape as Installment. Initial is required when reading and unboxed as bool?. A null
		/// value is left out when writing, which leaves an empty Recurring node.
		/// </summary>
		private bool? m_Initial = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Recurring()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Recurring(Recurring value)
		{
			m_Initial = value.m_Initial;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Recurring(JsonNode node)
		{
			m_Initial = (bool?)jsonGetChild(node, "Initial").getValue();
		}


		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public bool? Initial
		{
			get { return m_Initial; }
			set { m_Initial = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Recurring");
			jsonAddChild(node, "Initial", m_Initial);
			return node;
		}
	}
}
