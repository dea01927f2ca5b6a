namespace SOLVEFEN.TimApi.Protocol.Ogone {
	/*!
	 * \brief
	 * Contains the data and/or result of a requested complex type in the mobile payment
	 */
	public class MobilePaymentMethodSpecificOutput : OgoneContainer {
		/// <summary>
		/// The id is nullable so that an absent key stays distinguishable from 0.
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
		
		private FraudResults m_FraudResults = null;
		/*
		 * \brief
		 * Fraud Investigation Results
		 */
		public FraudResults FraudResults {
			get { return m_FraudResults; }
			set { m_FraudResults = value; }
		}
		
		private PaymentData m_PaymentData = null;
		/*
		 * \brief
		 * Contains the data and/or result of requested complex type in the mobile payment
		 */
		public PaymentData PaymentData {
			get { return m_PaymentData; }
			set { m_PaymentData = value; }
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


		/*!
		 * \brief
		 * Default constructor.
		 */
		public MobilePaymentMethodSpecificOutput() {}
		/*!
		 * \brief
		 * Duplicates another object.
		 *
		 * \param   value
		 *          The object to be duplicated.
		 */
		public MobilePaymentMethodSpecificOutput(MobilePaymentMethodSpecificOutput value) {
			// FraudResults, PaymentData and ThreeDsecureResults are deep-copied through their copy
			// constructors, so the copy can be changed without affecting value. A null value
			// throws NullReferenceException.
			m_PaymentProductId = value.m_PaymentProductId;
			m_AuthorisationCode = value.m_AuthorisationCode;
			m_FraudResults = value.m_FraudResults != null ? new FraudResults(value.m_FraudResults) : null;
			m_PaymentData = value.m_PaymentData != null ? new PaymentData(value.m_PaymentData) : null;
			m_ThreeDsecureResults = value.m_ThreeDsecureResults != null ? new ThreeDsecureResults(value.m_ThreeDsecureResults) : null;
		}
		/*!
		 * \brief
		 * Constructor from JSON
		 *
		 * \param   node
		 *          a JSON node
		 */
		public MobilePaymentMethodSpecificOutput(JsonNode node) {
			// The (long) cast requires the node value to be a boxed long. Any other boxed type, or
			// null, makes it throw.
			if (jsonHasChild(node, "paymentProductId"))
				m_PaymentProductId = (long)(jsonGetChild(node, "paymentProductId").getValue());
			if (jsonHasChild(node, "authorisationCode"))
				m_AuthorisationCode = (string)(jsonGetChild(node, "authorisationCode").getValue());
			if (jsonHasChild(node, "fraudResults"))
				m_FraudResults = new FraudResults(jsonGetChild(node, "fraudResults"));
			m_PaymentData = new PaymentData(jsonGetChild(node, "paymentData")); // Error! No JSON content type check possible
			// The key is "threeDSecureResults" with a capital S, unlike the type name. It must
			// match the key written in toJsonNode.
			if (jsonHasChild(node, "threeDSecureResults"))
				m_ThreeDsecureResults = new ThreeDsecureResults(jsonGetChild(node, "threeDSecureResults"));
		}


		/*!
		 * \brief
		 * Converts this object to a JSON node.
		 *
		 * \return  a JSON node.
		 */
		public override JsonNode toJsonNode() {
			// The node is named "mobilePaymentMethodSpecificOutput". A null id, authorisation
			// code, fraud result or 3-D Secure result is left out.
			JsonNode node = new JsonNode("mobilePaymentMethodSpecificOutput");
			// .Value is read only after the null check, so an unset id is not written as 0.
			if (m_PaymentProductId != null)
				jsonAddChild(node, "paymentProductId", m_PaymentProductId.Value);
			if (m_AuthorisationCode != null)
				jsonAddChild(node, "authorisationCode", m_AuthorisationCode);
			if (m_FraudResults != null)
				jsonAddChild(node, "fraudResults", m_FraudResults);
			jsonAddChild(node, "paymentData", m_PaymentData); // Error! No JSON content type check possible
			if (m_ThreeDsecureResults != null)
				jsonAddChild(node, "threeDSecureResults", m_ThreeDsecureResults);
			return node;
		}
	}
} // SIX::TimApi::Protocol::Ogone
