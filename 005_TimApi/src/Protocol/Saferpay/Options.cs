using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Saferpay
{
	/// <summary>
	///  Options
	/// </summary>
	public class Options : SaferpayContainer
	{
		/// <summary>
		/// PreAuth has three states. Null means not sent, so toJsonNode leaves it out and an absent
		/// child leaves it null.
		/// </summary>
		private bool? m_PreAuth = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Options()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Options(Options value)
		{
			m_PreAuth = value.m_PreAuth;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Options(JsonNode node)
		{
			if (jsonHasChild(node, "PreAuth"))
			{
				// Unboxing to bool? needs a boxed bool or null. Any other type throws
				// InvalidCastException.
				m_PreAuth = (bool?)jsonGetChild(node, "PreAuth").getValue();
			}
		}


		/// <summary>
		///  PreAuth property getter and setter.
		/// </summary>
		public bool? PreAuth
		{
			get { return m_PreAuth; }
			set { m_PreAuth = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Options");
			if (m_PreAuth != null)
			{
				jsonAddChild(node, "PreAuth", m_PreAuth);
			}
			return node;
		}
	}
}
