using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	///  Response_Refund
	/// </summary>
	public class Response_Refund : OgoneMessage
	{
		/// <summary>
		/// All four fields are optional and start null; the node constructor or setters fill them.
		/// </summary>
		private RefundOutput m_RefundOutput = null;
		private string m_Status = null;
		private StatusOutput m_StatusOutput = null;
		private string m_Id = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Response_Refund()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Response_Refund(Response_Refund value)
		{
			// RefundOutput and StatusOutput are deep-copied; Status and Id are immutable strings
			// and can be shared.
			m_RefundOutput = value.m_RefundOutput != null ? new RefundOutput(value.m_RefundOutput) : null;
			m_Status = value.m_Status;
			m_StatusOutput = value.m_StatusOutput != null ? new StatusOutput(value.m_StatusOutput) : null;
			m_Id = value.m_Id;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Response_Refund(JsonNode node)
		{
			// Each key is parsed only when present, so a response carrying only some of them still
			// builds.
			if (jsonHasChild(node, "refundOutput"))
			{
				m_RefundOutput = new RefundOutput(jsonGetChild(node, "refundOutput"));
			}
			if (jsonHasChild(node, "status"))
			{
				// Status is stored as received; no check against known values is done here.
				m_Status = (string)jsonGetChild(node, "status").getValue();
			}
			if (jsonHasChild(node, "statusOutput"))
			{
				m_StatusOutput = new StatusOutput(jsonGetChild(node, "statusOutput"));
			}
			if (jsonHasChild(node, "id"))
			{
				m_Id = (string)jsonGetChild(node, "id").getValue();
			}
		}


		/// <summary>
		///  RefundOutput property getter and setter.
		/// </summary>
		public RefundOutput RefundOutput
		{
			get { return m_RefundOutput; }
			set { m_RefundOutput = value; }
		}

		/// <summary>
		///  Status property getter and setter.
		/// </summary>
		public string Status
		{
			get { return m_Status; }
			set { m_Status = value; }
		}

		/// <summary>
		///  StatusOutput property getter and setter.
		/// </summary>
		public StatusOutput StatusOutput
		{
			get { return m_StatusOutput; }
			set { m_StatusOutput = value; }
		}

		/// <summary>
		///  Id property getter and setter.
		/// </summary>
		public string Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Response");
			// Only non-null fields are written, mirroring the optional reads, so parsing and
			// reserialising keep the same set of keys.
			if (m_RefundOutput != null)
			{
				jsonAddChild(node, "refundOutput", (OgoneContainer)m_RefundOutput);
			}
			if (m_Status != null)
			{
				jsonAddChild(node, "status", m_Status);
			}
			if (m_StatusOutput != null)
			{
				jsonAddChild(node, "statusOutput", (OgoneContainer)m_StatusOutput);
			}
			if (m_Id != null)
			{
				jsonAddChild(node, "id", m_Id);
			}
			return node;
		}
	}
}
