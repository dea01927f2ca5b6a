using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Saferpay
{
	/// <summary>
	///  Installment
	/// </summary>
	public class Installment : SaferpayContainer
	{
		/// <summary>
		/// Initial is required when parsing but is null after default construction. In that case
		/// toJsonNode writes an empty Installment node.
		/// </summary>
		private bool? m_Initial = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Installment()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Installment(Installment value)
		{
			m_Initial = value.m_Initial;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Installment(JsonNode node)
		{
			// Unboxing to bool? accepts a boxed bool or null. Other types throw
			// InvalidCastException.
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
			JsonNode node = new JsonNode("Installment");
			jsonAddChild(node, "Initial", m_Initial);
			return node;
		}
	}
}
