namespace SOLVEFEN.TimApi.Protocol.Ogone {
	/*!
	 * \brief
	 * Contains the data and/or result of a requested complex type in the card payment
	 */
	public class CardPaymentMethodSpecificOutput : OgoneContainer {
		/// <summary>
		/// Ids and amounts are nullable longs so that an absent key can be told apart from zero:
		/// null is omitted from the output, while 0 is written.
		/// </summary>
		private long? m_PaymentProductId = null;
		/*
		 * \brief
		 * Payment product identifier
		 */
		public long? PaymentProductId {
			get { return m_PaymentProductId; }
			set { m_PaymentProductId = value; }
		}
		
		private string m_AuthorisationCode = null;
		/*
		 * \brief
		 * Authorization code as returned by the acquirer
		 */
		public string AuthorisationCode {
			get { return m_AuthorisationCode; }
			set { m_AuthorisationCode = value; }
		}
		
		private Card m_Card = null;
		/*
		 * \brief
		 * Unique reference of the card
		 */
		public Card Card {
			get { return m_Card; }
			set { m_Card = value; }
		}
		
		private FraudResults m_FraudResults = null;
		/*
		 * \brief
		 * Fraud Investigation Results
		 */
		public FraudResults FraudResults {
			get { return m_FraudResults; }
			set { m_FraudResults = value; }
		}
		
		private string m_InitialSchemeTransactionId = null;
		/*
		 * \brief
		 * Contains the unique reference assigned by the card networks for the initial purchase. The value is required for use in scheduled, unscheduled and/or stored card transactions.
		 */
		public string InitialSchemeTransactionId {
			get { return m_InitialSchemeTransactionId; }
			set { m_InitialSchemeTransactionId = value; }
		}
		
		private ThreeDsecureResults m_ThreeDsecureResults = null;
		/*
		 * \brief
		 * 3-D Secure verification results
		 */
		public ThreeDsecureResults ThreeDsecureResults {
			get { return m_ThreeDsecureResults; }
			set { m_ThreeDsecureResults = value; }
		}
		
		private string m_Token = null;
		/*
		 * \brief
		 * Token in alias manager that has been used / created
		 */
		public string Token {
			get { return m_Token; }
			set { m_Token = value; }
		}
		
		private string m_PaymentOption = null;
		/*
		 * \brief
		 * Please check the section Recurrence processing model to see the possible payment options
		 */
		public string PaymentOption {
			get { return m_PaymentOption; }
			set { m_PaymentOption = value; }
		}
		
		private ExternalTokenLinked m_ExternalTokenLinked = null;
		/*
		 * \brief
		 * Not Available (See Magento AVP use cases)
		 */
		public ExternalTokenLinked ExternalTokenLinked {
			get { return m_ExternalTokenLinked; }
			set { m_ExternalTokenLinked = value; }
		}
		
		/// <summary>
		/// The amount is in the currency's smallest unit. For example, 12.50 in a currency with two
		/// decimals is 1250.
		/// </summary>
		private long? m_AuthenticatedAmount = null;
		/*
		 * \brief
		 * Authenticated Amount in the currency's smallest denomination
		 */
		public long? AuthenticatedAmount {
			get { return m_AuthenticatedAmount; }
			set { m_AuthenticatedAmount = value; }
		}


		/*!
		 * \brief
		 * Default constructor.
		 */
		public CardPaymentMethodSpecificOutput() {}
		/*!
		 * \brief
		 * Duplicates another object.
		 *
		 * \param   value
		 *          The object to be duplicated.
		 */
		public CardPaymentMethodSpecificOutput(CardPaymentMethodSpecificOutput value) {
			// Nullable longs are copied by value, and strings are shared as immutable references.
			// A null value throws NullReferenceException.
			m_PaymentProductId = value.m_PaymentProductId;
			m_AuthorisationCode = value.m_AuthorisationCode;
			// Nested containers are deep-copied through their own copy constructors. Changing the
			// copy's Card, FraudResults, ThreeDsecureResults or ExternalTokenLinked leaves value
			// untouched, and a null member stays null.
			m_Card = value.m_Card != null ? new Card(value.m_Card) : null;
			m_FraudResults = value.m_FraudResults != null ? new FraudResults(value.m_FraudResults) : null;
			m_InitialSchemeTransactionId = value.m_InitialSchemeTransactionId;
			m_ThreeDsecureResults = value.m_ThreeDsecureResults != null ? new ThreeDsecureResults(value.m_ThreeDsecureResults) : null;
			m_Token = value.m_Token;
			m_PaymentOption = value.m_PaymentOption;
			m_ExternalTokenLinked = value.m_ExternalTokenLinked != null ? new ExternalTokenLinked(value.m_ExternalTokenLinked) : null;
			m_AuthenticatedAmount = value.m_AuthenticatedAmount;
		}
		/*!
		 * \brief
		 * Constructor from JSON
		 *
		 * \param   node
		 *          a JSON node
		 */
		public CardPaymentMethodSpecificOutput(JsonNode node) {
			// The (long) cast unboxes the node value, which must be a boxed long. A boxed int or
			// double throws InvalidCastException, and a null value throws NullReferenceException.
			if (jsonHasChild(node, "paymentProductId"))
				m_PaymentProductId = (long)(jsonGetChild(node, "paymentProductId").getValue());
			if (jsonHasChild(node, "authorisationCode"))
				m_AuthorisationCode = (string)(jsonGetChild(node, "authorisationCode").getValue());
			// Each nested object is built from its own child node by that type's JSON constructor,
			// so parsing recurses one level per container.
			if (jsonHasChild(node, "card"))
				m_Card = new Card(jsonGetChild(node, "card"));
			if (jsonHasChild(node, "fraudResults"))
				m_FraudResults = new FraudResults(jsonGetChild(node, "fraudResults"));
			if (jsonHasChild(node, "initialSchemeTransactionId"))
				m_InitialSchemeTransactionId = (string)(jsonGetChild(node, "initialSchemeTransactionId").getValue());
			// The key is "threeDSecureResults" with a capital S, unlike the type name. It must be
			// spelled identically here and in toJsonNode.
			if (jsonHasChild(node, "threeDSecureResults"))
				m_ThreeDsecureResults = new ThreeDsecureResults(jsonGetChild(node, "threeDSecureResults"));
			if (jsonHasChild(node, "token"))
				m_Token = (string)(jsonGetChild(node, "token").getValue());
			if (jsonHasChild(node, "paymentOption"))
				m_PaymentOption = (string)(jsonGetChild(node, "paymentOption").getValue());
			if (jsonHasChild(node, "externalTokenLinked"))
				m_ExternalTokenLinked = new ExternalTokenLinked(jsonGetChild(node, "externalTokenLinked"));
			if (jsonHasChild(node, "authenticatedAmount"))
				m_AuthenticatedAmount = (long)(jsonGetChild(node, "authenticatedAmount").getValue());
		}


		/*!
		 * \brief
		 * Converts this object to a JSON node.
		 *
		 * \return  a JSON node.
		 */
		public override JsonNode toJsonNode() {
			JsonNode node = new JsonNode("cardPaymentMethodSpecificOutput");
			// .Value is read only after the null check, so an unset id is omitted rather than
			// written as 0.
			if (m_PaymentProductId != null)
				jsonAddChild(node, "paymentProductId", m_PaymentProductId.Value);
			if (m_AuthorisationCode != null)
				jsonAddChild(node, "authorisationCode", m_AuthorisationCode);
			// Nested containers are passed as objects. A null one is skipped, so its key is
			// missing from the output.
			if (m_Card != null)
				jsonAddChild(node, "card", m_Card);
			if (m_FraudResults != null)
				jsonAddChild(node, "fraudResults", m_FraudResults);
			if (m_InitialSchemeTransactionId != null)
				jsonAddChild(node, "initialSchemeTransactionId", m_InitialSchemeTransactionId);
			if (m_ThreeDsecureResults != null)
				jsonAddChild(node, "threeDSecureResults", m_ThreeDsecureResults);
			if (m_Token != null)
				jsonAddChild(node, "token", m_Token);
			if (m_PaymentOption != null)
				jsonAddChild(node, "paymentOption", m_PaymentOption);
			if (m_ExternalTokenLinked != null)
				jsonAddChild(node, "externalTokenLinked", m_ExternalTokenLinked);
			if (m_AuthenticatedAmount != null)
				jsonAddChild(node, "authenticatedAmount", m_AuthenticatedAmount.Value);
			return node;
		}
	}
} // SIX::TimApi::Protocol::Ogone
