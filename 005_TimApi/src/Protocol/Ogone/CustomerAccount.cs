using System;

namespace SOLVEFEN.TimApi.Protocol.Ogone {
	/*!
	 * \brief
	 * Object containing information on the customer Account
	 */
	public class CustomerAccount : OgoneContainer {
		/// <summary>
		/// Every field is an optional string. Null means not set: such a field is not written by
		/// toJsonNode, and it stays null when its key is missing from the JSON.
		/// </summary>
		private string m_AccountId = null;
		/*
		 * \brief
		 * This is the unique ID that the merchant uses to identify the customer. It can be a number assigned by your system, or the customers e-mail address. 
		 */
		public string AccountId {
			get { return m_AccountId; }
			set { m_AccountId = value; }
		}
		
		/// <summary>
		/// Nothing here requires CompanyName, FirstName or Surname, so any of them may still be
		/// null when the node is built.
		/// </summary>
		private string m_CompanyName = null;
		/*
		 * \brief
		 * Fully Qualified Name of the company. Required by Paymill as a minimum.
		 */
		public string CompanyName {
			get { return m_CompanyName; }
			set { m_CompanyName = value; }
		}
		
		/// <summary>
		/// No format check is made on the country code. It is stored and written exactly as given.
		/// </summary>
		private string m_CountryCode = null;
		/*
		 * \brief
		 * Code of the country
		 */
		public string CountryCode {
			get { return m_CountryCode; }
			set { m_CountryCode = value; }
		}
		
		private string m_CustomerAccountStatus = null;
		/*
		 * \brief
		 * Status of Customer’s PayPal account.
		 */
		public string CustomerAccountStatus {
			get { return m_CustomerAccountStatus; }
			set { m_CustomerAccountStatus = value; }
		}
		
		private string m_CustomerAddressStatus = null;
		/*
		 * \brief
		 * Status of Customer’s PayPal address.
		 */
		public string CustomerAddressStatus {
			get { return m_CustomerAddressStatus; }
			set { m_CustomerAddressStatus = value; }
		}
		
		private string m_FirstName = null;
		/*
		 * \brief
		 * Person's first name. Required by Paymill as a minimum.
		 */
		public string FirstName {
			get { return m_FirstName; }
			set { m_FirstName = value; }
		}
		
		private string m_PayerId = null;
		/*
		 * \brief
		 * Payer ID returned from PayPal. Used by PayPal for identification purposes.
		 */
		public string PayerId {
			get { return m_PayerId; }
			set { m_PayerId = value; }
		}
		
		private string m_Surname = null;
		/*
		 * \brief
		 * Person's surname, i.e own name. Required by Paymill as a minimum.
		 */
		public string Surname {
			get { return m_Surname; }
			set { m_Surname = value; }
		}


		/*!
		 * \brief
		 * Default constructor.
		 */
		public CustomerAccount() {}
		/*!
		 * \brief
		 * Duplicates another object.
		 *
		 * \param   value
		 *          The object to be duplicated.
		 */
		public CustomerAccount(CustomerAccount value) {
			// This is a plain field copy. All members are strings, so the duplicate shares no
			// mutable state with value. A null value throws NullReferenceException.
			m_AccountId = value.m_AccountId;
			m_CompanyName = value.m_CompanyName;
			m_CountryCode = value.m_CountryCode;
			m_CustomerAccountStatus = value.m_CustomerAccountStatus;
			m_CustomerAddressStatus = value.m_CustomerAddressStatus;
			m_FirstName = value.m_FirstName;
			m_PayerId = value.m_PayerId;
			m_Surname = value.m_Surname;
		}
		/*!
		 * \brief
		 * Constructor from JSON
		 *
		 * \param   node
		 *          a JSON node
		 */
		public CustomerAccount(JsonNode node) {
			// Keys are optional. A present key whose value is not a string makes the cast throw
			// InvalidCastException.
			if (jsonHasChild(node, "accountId"))
				m_AccountId = (string)(jsonGetChild(node, "accountId").getValue());
			if (jsonHasChild(node, "companyName"))
				m_CompanyName = (string)(jsonGetChild(node, "companyName").getValue());
			if (jsonHasChild(node, "countryCode"))
				m_CountryCode = (string)(jsonGetChild(node, "countryCode").getValue());
			if (jsonHasChild(node, "customerAccountStatus"))
				m_CustomerAccountStatus = (string)(jsonGetChild(node, "customerAccountStatus").getValue());
			if (jsonHasChild(node, "customerAddressStatus"))
				m_CustomerAddressStatus = (string)(jsonGetChild(node, "customerAddressStatus").getValue());
			if (jsonHasChild(node, "firstName"))
				m_FirstName = (string)(jsonGetChild(node, "firstName").getValue());
			if (jsonHasChild(node, "payerId"))
				m_PayerId = (string)(jsonGetChild(node, "payerId").getValue());
			if (jsonHasChild(node, "surname"))
				m_Surname = (string)(jsonGetChild(node, "surname").getValue());
		}


		/*!
		 * \brief
		 * Converts this object to a JSON node.
		 *
		 * \return  a JSON node.
		 */
		public override JsonNode toJsonNode() {
			// The key names used here must match the keys the JSON constructor reads, or values
			// are lost on a round trip.
			JsonNode node = new JsonNode("customerAccount");
			if (m_AccountId != null)
				jsonAddChild(node, "accountId", m_AccountId);
			if (m_CompanyName != null)
				jsonAddChild(node, "companyName", m_CompanyName);
			if (m_CountryCode != null)
				jsonAddChild(node, "countryCode", m_CountryCode);
			if (m_CustomerAccountStatus != null)
				jsonAddChild(node, "customerAccountStatus", m_CustomerAccountStatus);
			if (m_CustomerAddressStatus != null)
				jsonAddChild(node, "customerAddressStatus", m_CustomerAddressStatus);
			if (m_FirstName != null)
				jsonAddChild(node, "firstName", m_FirstName);
			if (m_PayerId != null)
				jsonAddChild(node, "payerId", m_PayerId);
			if (m_Surname != null)
				jsonAddChild(node, "surname", m_Surname);
			return node;
		}
	}
} // SIX::TimApi::Protocol::Ogone
