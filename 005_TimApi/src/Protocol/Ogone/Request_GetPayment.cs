using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	///  Request_GetPayment
	/// </summary>
	public class Request_GetPayment : OgoneMessage
	{
		private string m_MerchantId = null;
		private string m_PaymentId = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Request_GetPayment()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Request_GetPayment(Request_GetPayment value)
		{
			// Strings are immutable, so copying the references already gives an independent
			// object.
			m_MerchantId = value.m_MerchantId;
			m_PaymentId = value.m_PaymentId;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Request_GetPayment(JsonNode node)
		{
			// Both ids are read without a presence check, so the node must carry "merchantId" and
			// "paymentId".
			m_MerchantId = (string)jsonGetChild(node, "merchantId").getValue();
			m_PaymentId = (string)jsonGetChild(node, "paymentId").getValue();
		}


		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public string MerchantId
		{
			get { return m_MerchantId; }
			set { m_MerchantId = value; }
		}

		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public string PaymentId
		{
			get { return m_PaymentId; }
			set { m_PaymentId = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Request");
			// Both ids are written unconditionally, matching the mandatory read in the node
			// constructor.
			jsonAddChild(node, "merchantId", m_MerchantId);
			jsonAddChild(node, "paymentId", m_PaymentId);
			return node;
		}
	}
}
