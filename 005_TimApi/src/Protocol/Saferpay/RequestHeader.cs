using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Saferpay
{
	/// <summary>
	///  RequestHeader
	/// </summary>
	public class RequestHeader : SaferpayContainer
	{
		private string m_SpecVersion = null;
		private string m_RequestId = null;
		private long? m_CustomerId = null;
		private long? m_RetryIndicator = null;
		private ClientInfo m_ClientInfo = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public RequestHeader()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public RequestHeader(RequestHeader value)
		{
			m_SpecVersion = value.m_SpecVersion;
			m_RequestId = value.m_RequestId;
			m_CustomerId = value.m_CustomerId;
			m_RetryIndicator = value.m_RetryIndicator;
			// ClientInfo is copied deeply. The other fields are strings or nullable values and are
			// copied as they are.
			m_ClientInfo = value.m_ClientInfo != null ? new ClientInfo(value.m_ClientInfo) : null;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public RequestHeader(JsonNode node)
		{
			// SpecVersion and RequestId are required and throw InvalidOperationException when
			// missing. The remaining fields stay null when absent.
			m_SpecVersion = (string)jsonGetChild(node, "SpecVersion").getValue();
			m_RequestId = (string)jsonGetChild(node, "RequestId").getValue();
			// The (long?) unbox accepts only a boxed long or null.
			m_CustomerId = jsonHasChild(node, "CustomerId") ? (long?)jsonGetChild(node, "CustomerId").getValue() : null;
			m_RetryIndicator = jsonHasChild(node, "RetryIndicator") ? (long?)jsonGetChild(node, "RetryIndicator").getValue() : null;
			if (jsonHasChild(node, "ClientInfo"))
			{
				m_ClientInfo = new ClientInfo(jsonGetChild(node, "ClientInfo"));
			}
		}


		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public string SpecVersion
		{
			get { return m_SpecVersion; }
			set { m_SpecVersion = value; }
		}

		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public string RequestId
		{
			get { return m_RequestId; }
			set { m_RequestId = value; }
		}

		/// <summary>
		///  CustomerId property getter and setter.
		/// </summary>
		public long? CustomerId
		{
			get { return m_CustomerId; }
			set { m_CustomerId = value; }
		}

		/// <summary>
		///  RetryIndicator property getter and setter.
		/// </summary>
		public long? RetryIndicator
		{
			get { return m_RetryIndicator; }
			set { m_RetryIndicator = value; }
		}

		/// <summary>
		///  ClientInfo property getter and setter.
		/// </summary>
		public ClientInfo ClientInfo
		{
			get { return m_ClientInfo; }
			set { m_ClientInfo = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("RequestHeader");
			jsonAddChild(node, "SpecVersion", m_SpecVersion);
			jsonAddChild(node, "RequestId", m_RequestId);
			// jsonAddChild skips null values, so an unset CustomerId or RetryIndicator never
			// appears in the output.
			jsonAddChild(node, "CustomerId", m_CustomerId);
			jsonAddChild(node, "RetryIndicator", m_RetryIndicator);
			if (m_ClientInfo != null)
			{
				// The cast selects the container overload, which serializes ClientInfo and renames
				// its node to "ClientInfo".
				jsonAddChild(node, "ClientInfo", (SaferpayContainer)m_ClientInfo);
			}
			return node;
		}
	}
}
