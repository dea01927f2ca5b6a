using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Saferpay
{
	/// <summary>
	///  Card
	/// </summary>
	public class Card : SaferpayContainer
	{
		/// <summary>
		/// MaskedNumber, ExpYear and ExpMonth are required when parsing. HolderName and
		/// VerificationCode are optional.
		/// </summary>
		private string m_MaskedNumber = null;
		private long? m_ExpYear = null;
		private long? m_ExpMonth = null;
		private string m_HolderName = null;
		private string m_VerificationCode = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Card()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Card(Card value)
		{
			m_MaskedNumber = value.m_MaskedNumber;
			m_ExpYear = value.m_ExpYear;
			m_ExpMonth = value.m_ExpMonth;
			m_HolderName = value.m_HolderName;
			// Every field is copied, VerificationCode included.
			m_VerificationCode = value.m_VerificationCode;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Card(JsonNode node)
		{
			// These three children are required. jsonGetChild throws InvalidOperationException if
			// one is missing, and no instance is returned.
			m_MaskedNumber = (string)jsonGetChild(node, "MaskedNumber").getValue();
			// Unboxing to long? accepts a boxed long or null. Any other boxed numeric type throws
			// InvalidCastException.
			m_ExpYear = (long?)jsonGetChild(node, "ExpYear").getValue();
			m_ExpMonth = (long?)jsonGetChild(node, "ExpMonth").getValue();
			if (jsonHasChild(node, "HolderName"))
			{
				m_HolderName = (string)jsonGetChild(node, "HolderName").getValue();
			}
			if (jsonHasChild(node, "VerificationCode"))
			{
				m_VerificationCode = (string)jsonGetChild(node, "VerificationCode").getValue();
			}
		}


		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public string MaskedNumber
		{
			get { return m_MaskedNumber; }
			set { m_MaskedNumber = value; }
		}

		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public long? ExpYear
		{
			get { return m_ExpYear; }
			set { m_ExpYear = value; }
		}

		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public long? ExpMonth
		{
			get { return m_ExpMonth; }
			set { m_ExpMonth = value; }
		}

		/// <summary>
		///  HolderName property getter and setter.
		/// </summary>
		public string HolderName
		{
			get { return m_HolderName; }
			set { m_HolderName = value; }
		}

		/// <summary>
		///  VerificationCode property getter and setter.
		/// </summary>
		public string VerificationCode
		{
			get { return m_VerificationCode; }
			set { m_VerificationCode = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Card");
			jsonAddChild(node, "MaskedNumber", m_MaskedNumber);
			// A null long? boxes to null, so ExpYear and ExpMonth are left out without error when
			// unset, although reading requires them.
			jsonAddChild(node, "ExpYear", m_ExpYear);
			jsonAddChild(node, "ExpMonth", m_ExpMonth);
			if (m_HolderName != null)
			{
				jsonAddChild(node, "HolderName", m_HolderName);
			}
			if (m_VerificationCode != null)
			{
				jsonAddChild(node, "VerificationCode", m_VerificationCode);
			}
			return node;
		}
	}
}
