using System;

namespace SOLVEFEN.TimApi.Protocol.Ogone {
	/*!
	 * \brief
	 * Object containing customer’s address
	 */
	public class CustomerAddress : OgoneContainer {
		/// <summary>
		/// This class has the same fields and JSON keys as BillingAddress; only the node name
		/// "customerAddress" differs. Null means not set, and the setters do not check the length
		/// limits noted below.
		/// </summary>
		private string m_AdditionalInfo = null;
		/*
		 * \brief
		 * Second line of address as shown on card statement.
			<br/>
			<aside class="notice">
				For Elavon only.<br/>
				Maximum Length: 20.
			</aside>
		 */
		public string AdditionalInfo {
			get { return m_AdditionalInfo; }
			set { m_AdditionalInfo = value; }
		}
		
		private string m_City = null;
		/*
		 * \brief
		 * Name of the city as shown on card statement.
			<br/>
			<aside class="notice">
				Note that the first 13 characters are the City part of the address. <br/>
				Maximum Length: 28
			</aside>
		 */
		public string City {
			get { return m_City; }
			set { m_City = value; }
		}
		
		/// <summary>
		/// Expected to be a two-letter ISO 3166 alpha-2 code such as "CH". The setter stores it
		/// without any case or length check.
		/// </summary>
		private string m_CountryCode = null;
		/*
		 * \brief
		 * Code of the country 
			<br/>
			<aside class="notice">
				ISO 3166 alpha-2 
			</aside>
		 */
		public string CountryCode {
			get { return m_CountryCode; }
			set { m_CountryCode = value; }
		}
		
		private string m_HouseNumber = null;
		/*
		 * \brief
		 * House number
			<br/>
			<aside class="notice">
				Required only for certain countries and advised as a best practice in others.
			</aside>
		 */
		public string HouseNumber {
			get { return m_HouseNumber; }
			set { m_HouseNumber = value; }
		}
		
		private string m_State = null;
		/*
		 * \brief
		 * Name of the state of the customer
		 */
		public string State {
			get { return m_State; }
			set { m_State = value; }
		}
		
		private string m_Street = null;
		/*
		 * \brief
		 * Name of the street of the customer
		 */
		public string Street {
			get { return m_Street; }
			set { m_Street = value; }
		}
		
		private string m_Zip = null;
		/*
		 * \brief
		 * Zip code
			<br/> 
			<aside class="notice">
				Required for USA and Canada only and advised as a best practice in other countries. 
			</aside>
		 */
		public string Zip {
			get { return m_Zip; }
			set { m_Zip = value; }
		}


		/*!
		 * \brief
		 * Default constructor.
		 */
		public CustomerAddress() {}
		/*!
		 * \brief
		 * Duplicates another object.
		 *
		 * \param   value
		 *          The object to be duplicated.
		 */
		public CustomerAddress(CustomerAddress value) {
			// All members are immutable strings, so copying the references yields an independent
			// duplicate. A null value throws NullReferenceException.
			m_AdditionalInfo = value.m_AdditionalInfo;
			m_City = value.m_City;
			m_CountryCode = value.m_CountryCode;
			m_HouseNumber = value.m_HouseNumber;
			m_State = value.m_State;
			m_Street = value.m_Street;
			m_Zip = value.m_Zip;
		}
		/*!
		 * \brief
		 * Constructor from JSON
		 *
		 * \param   node
		 *          a JSON node
		 */
		public CustomerAddress(JsonNode node) {
			// Every key is optional. A present key holding a non-string value makes the cast throw
			// InvalidCastException.
			if (jsonHasChild(node, "additionalInfo"))
				m_AdditionalInfo = (string)(jsonGetChild(node, "additionalInfo").getValue());
			if (jsonHasChild(node, "city"))
				m_City = (string)(jsonGetChild(node, "city").getValue());
			if (jsonHasChild(node, "countryCode"))
				m_CountryCode = (string)(jsonGetChild(node, "countryCode").getValue());
			if (jsonHasChild(node, "houseNumber"))
				m_HouseNumber = (string)(jsonGetChild(node, "houseNumber").getValue());
			if (jsonHasChild(node, "state"))
				m_State = (string)(jsonGetChild(node, "state").getValue());
			if (jsonHasChild(node, "street"))
				m_Street = (string)(jsonGetChild(node, "street").getValue());
			if (jsonHasChild(node, "zip"))
				m_Zip = (string)(jsonGetChild(node, "zip").getValue());
		}


		/*!
		 * \brief
		 * Converts this object to a JSON node.
		 *
		 * \return  a JSON node.
		 */
		public override JsonNode toJsonNode() {
			// Null fields are left out. An empty string is not null, so it is still written.
			JsonNode node = new JsonNode("customerAddress");
			if (m_AdditionalInfo != null)
				jsonAddChild(node, "additionalInfo", m_AdditionalInfo);
			if (m_City != null)
				jsonAddChild(node, "city", m_City);
			if (m_CountryCode != null)
				jsonAddChild(node, "countryCode", m_CountryCode);
			if (m_HouseNumber != null)
				jsonAddChild(node, "houseNumber", m_HouseNumber);
			if (m_State != null)
				jsonAddChild(node, "state", m_State);
			if (m_Street != null)
				jsonAddChild(node, "street", m_Street);
			if (m_Zip != null)
				jsonAddChild(node, "zip", m_Zip);
			return node;
		}
	}
} // SIX::TimApi::Protocol::Ogone
