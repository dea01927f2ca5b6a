using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Saferpay
{
	/// <summary>
	///  Amount
	/// </summary>
	public class Amount : SaferpayContainer
	{
		/// <summary>
		/// Both fields are required by the JsonNode constructor. A missing Value or CurrencyCode
		/// child throws InvalidOperationException.
		/// </summary>
		private string m_Value = null;
		private string m_CurrencyCode = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Amount()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Amount(Amount value)
		{
			m_Value = value.m_Value;
			m_CurrencyCode = value.m_CurrencyCode;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Amount(JsonNode node)
		{
			// Value is kept as the string received. No numeric conversion happens here.
			m_Value = (string)jsonGetChild(node, "Value").getValue();
			m_CurrencyCode = (string)jsonGetChild(node, "CurrencyCode").getValue();
		}


		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public string CurrencyCode
		{
			get { return m_CurrencyCode; }
			set { m_CurrencyCode = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Amount");
			// A null field is left out of the node instead of being written as null.
			jsonAddChild(node, "Value", m_Value);
			jsonAddChild(node, "CurrencyCode", m_CurrencyCode);
			return node;
		}
	}
}
