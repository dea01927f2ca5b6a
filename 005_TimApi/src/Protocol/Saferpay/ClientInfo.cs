using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Saferpay
{
	/// <summary>
	///  ClientInfo
	/// </summary>
	public class ClientInfo : SaferpayContainer
	{
		/// <summary>
		/// Both fields are optional in both directions.
		/// </summary>
		private string m_ShopInfo = null;
		private string m_OsInfo = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public ClientInfo()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public ClientInfo(ClientInfo value)
		{
			m_ShopInfo = value.m_ShopInfo;
			m_OsInfo = value.m_OsInfo;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public ClientInfo(JsonNode node)
		{
			// Read only when present, so an absent child leaves the field null instead of
			// throwing.
			if (jsonHasChild(node, "ShopInfo"))
			{
				m_ShopInfo = (string)jsonGetChild(node, "ShopInfo").getValue();
			}
			if (jsonHasChild(node, "OsInfo"))
			{
				m_OsInfo = (string)jsonGetChild(node, "OsInfo").getValue();
			}
		}


		/// <summary>
		///  ShopInfo property getter and setter.
		/// </summary>
		public string ShopInfo
		{
			get { return m_ShopInfo; }
			set { m_ShopInfo = value; }
		}

		/// <summary>
		///  OsInfo property getter and setter.
		/// </summary>
		public string OsInfo
		{
			get { return m_OsInfo; }
			set { m_OsInfo = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("ClientInfo");
			// Null fields are skipped. An instance with nothing set writes an empty ClientInfo
			// node.
			if (m_ShopInfo != null)
			{
				jsonAddChild(node, "ShopInfo", m_ShopInfo);
			}
			if (m_OsInfo != null)
			{
				jsonAddChild(node, "OsInfo", m_OsInfo);
			}
			return node;
		}
	}
}
