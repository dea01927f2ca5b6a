namespace SOLVEFEN.TimApi.Protocol.Ogone {
	/*!
	 * \brief
	 * Custom output information for processing payments using the SDD Specific payment product 
	 */
	public class Paymentproduct5500specificOutput : OgoneContainer {
		/// <summary>
		/// All three fields are optional strings. Null means not set, and a null field is neither
		/// written nor read back.
		/// </summary>
		private string m_PaymentReference = null;
		/*
		 * \brief
		 * Donation reference.
		 */
		public string PaymentReference {
			get { return m_PaymentReference; }
			set { m_PaymentReference = value; }
		}
		
		/// <summary>
		/// Dates are kept as plain strings with no parsing or format check, so they are written
		/// back exactly as they were read or set.
		/// </summary>
		private string m_PaymentStartDate = null;
		/*
		 * \brief
		 * Start date for the donation. When the recurring donation transaction is approved, this value will be set in the return.
		 */
		public string PaymentStartDate {
			get { return m_PaymentStartDate; }
			set { m_PaymentStartDate = value; }
		}
		
		private string m_PaymentEndDate = null;
		/*
		 * \brief
		 * End date for the donation. When the recurring donation transaction is approved, this value will be set in the return.
		 */
		public string PaymentEndDate {
			get { return m_PaymentEndDate; }
			set { m_PaymentEndDate = value; }
		}


		/*!
		 * \brief
		 * Default constructor.
		 */
		public Paymentproduct5500specificOutput() {}
		/*!
		 * \brief
		 * Duplicates another object.
		 *
		 * \param   value
		 *          The object to be duplicated.
		 */
		public Paymentproduct5500specificOutput(Paymentproduct5500specificOutput value) {
			// All members are immutable strings, so copying the references gives an independent
			// duplicate. A null value throws NullReferenceException.
			m_PaymentReference = value.m_PaymentReference;
			m_PaymentStartDate = value.m_PaymentStartDate;
			m_PaymentEndDate = value.m_PaymentEndDate;
		}
		/*!
		 * \brief
		 * Constructor from JSON
		 *
		 * \param   node
		 *          a JSON node
		 */
		public Paymentproduct5500specificOutput(JsonNode node) {
			// A present key whose value is not a string makes the cast throw InvalidCastException.
			if (jsonHasChild(node, "paymentReference"))
				m_PaymentReference = (string)(jsonGetChild(node, "paymentReference").getValue());
			if (jsonHasChild(node, "paymentStartDate"))
				m_PaymentStartDate = (string)(jsonGetChild(node, "paymentStartDate").getValue());
			if (jsonHasChild(node, "paymentEndDate"))
				m_PaymentEndDate = (string)(jsonGetChild(node, "paymentEndDate").getValue());
		}


		/*!
		 * \brief
		 * Converts this object to a JSON node.
		 *
		 * \return  a JSON node.
		 */
		public override JsonNode toJsonNode() {
			// The node name starts with "paymentproduct" in lower case but spells "Specific" with
			// a capital S. It must be kept exactly as shown.
			JsonNode node = new JsonNode("paymentproduct5500SpecificOutput");
			if (m_PaymentReference != null)
				jsonAddChild(node, "paymentReference", m_PaymentReference);
			if (m_PaymentStartDate != null)
				jsonAddChild(node, "paymentStartDate", m_PaymentStartDate);
			if (m_PaymentEndDate != null)
				jsonAddChild(node, "paymentEndDate", m_PaymentEndDate);
			return node;
		}
	}
} // SIX::TimApi::Protocol::Ogone
