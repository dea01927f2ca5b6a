/*
 * Holds the reply to a payment lookup: optional hosted checkout output, payment output, status
 * text, status output and id. The JSON constructor and toJsonNode mirror each other. Each key is
 * read only when present and written only when its field is non-null, so a parsed reply turned
 * back into a node has the same set of keys. Nested parts are built by their own node constructors
 * and are written as OgoneContainer children.
 */
using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	///  Response_GetPayment
	/// </summary>
	public class Response_GetPayment : OgoneMessage
	{
		/// <summary>
		/// All five fields stay null until a setter, the copy constructor or a present JSON key
		/// fills them, and a null field means the key is left out of the output.
		/// </summary>
		private HostedCheckoutSpecificOutput m_HostedCheckoutSpecificOutput = null;
		private PaymentOutput m_PaymentOutput = null;
		private string m_Status = null;
		private StatusOutput m_StatusOutput = null;
		private string m_Id = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Response_GetPayment()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Response_GetPayment(Response_GetPayment value)
		{
			// Nested objects are cloned through their copy constructors so the copy shares no
			// mutable part with the source. Strings are immutable and are assigned directly.
			m_HostedCheckoutSpecificOutput = value.m_HostedCheckoutSpecificOutput != null ? new HostedCheckoutSpecificOutput(value.m_HostedCheckoutSpecificOutput) : null;
			m_PaymentOutput = value.m_PaymentOutput != null ? new PaymentOutput(value.m_PaymentOutput) : null;
			m_Status = value.m_Status;
			m_StatusOutput = value.m_StatusOutput != null ? new StatusOutput(value.m_StatusOutput) : null;
			m_Id = value.m_Id;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Response_GetPayment(JsonNode node)
		{
			// Every key is optional here, and a missing one leaves its field null instead of being
			// looked up with jsonGetChild.
			if (jsonHasChild(node, "hostedCheckoutSpecificOutput"))
			{
				m_HostedCheckoutSpecificOutput = new HostedCheckoutSpecificOutput(jsonGetChild(node, "hostedCheckoutSpecificOutput"));
			}
			if (jsonHasChild(node, "paymentOutput"))
			{
				m_PaymentOutput = new PaymentOutput(jsonGetChild(node, "paymentOutput"));
			}
			if (jsonHasChild(node, "status"))
			{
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
		///  HostedCheckoutSpecificOutput property getter and setter.
		/// </summary>
		public HostedCheckoutSpecificOutput HostedCheckoutSpecificOutput
		{
			get { return m_HostedCheckoutSpecificOutput; }
			set { m_HostedCheckoutSpecificOutput = value; }
		}

		/// <summary>
		///  PaymentOutput property getter and setter.
		/// </summary>
		public PaymentOutput PaymentOutput
		{
			get { return m_PaymentOutput; }
			set { m_PaymentOutput = value; }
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
			JsonNode node = new JsonNode("Request");
			if (m_HostedCheckoutSpecificOutput != null)
			{
				// The cast to OgoneContainer selects the jsonAddChild form for nested objects, as
				// opposed to the one used for the plain strings below.
				jsonAddChild(node, "hostedCheckoutSpecificOutput", (OgoneContainer)m_HostedCheckoutSpecificOutput);
			}
			if (m_PaymentOutput != null)
			{
				jsonAddChild(node, "paymentOutput", (OgoneContainer)m_PaymentOutput);
			}
			// Keys are added in the same fixed order in which the node constructor reads them.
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
