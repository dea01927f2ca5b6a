using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Saferpay
{
	/// <summary>
	///  ResponseHeader
	/// </summary>
	public class ResponseHeader : SaferpayContainer
	{
		private string m_SpecVersion = null;
		private string m_RequestId = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public ResponseHeader()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public ResponseHeader(ResponseHeader value)
		{
			m_SpecVersion = value.m_SpecVersion;
			m_RequestId = value.m_RequestId;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public ResponseHeader(JsonNode node)
		{
			// Both fields are required. jsonGetChild throws InvalidOperationException if either is
			// absent.
			m_SpecVersion = (string)jsonGetChild(node, "SpecVersion").getValue();
			m_RequestId = (string)jsonGetChild(node, "RequestId").getValue();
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
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("ResponseHeader");
			// A null field is left out of the output, since jsonAddChild skips null values.
			jsonAddChild(node, "SpecVersion", m_SpecVersion);
			jsonAddChild(node, "RequestId", m_RequestId);
			return node;
		}
	}
}
