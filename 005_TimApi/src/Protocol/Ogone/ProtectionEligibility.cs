using System;

namespace SOLVEFEN.TimApi.Protocol.Ogone {
	/*!
	 * \brief
	 * Details of the information used for the fraud transactions
	 */
	public class ProtectionEligibility : OgoneContainer {
		/// <summary>
		/// Eligibility is kept as a string, not a bool. Any value is accepted and written back
		/// unchanged, not only Yes or No.
		/// </summary>
		private string m_Eligibility = null;
		/*
		 * \brief
		 * Yes or No
		 */
		public string Eligibility {
			get { return m_Eligibility; }
			set { m_Eligibility = value; }
		}
		
		private string m_Type = null;
		/*
		 * \brief
		 * Type of eligibility
		 */
		public string Type {
			get { return m_Type; }
			set { m_Type = value; }
		}


		/*!
		 * \brief
		 * Default constructor.
		 */
		public ProtectionEligibility() {}
		/*!
		 * \brief
		 * Duplicates another object.
		 *
		 * \param   value
		 *          The object to be duplicated.
		 */
		public ProtectionEligibility(ProtectionEligibility value) {
			m_Eligibility = value.m_Eligibility;
			m_Type = value.m_Type;
		}
		/*!
		 * \brief
		 * Constructor from JSON
		 *
		 * \param   node
		 *          a JSON node
		 */
		public ProtectionEligibility(JsonNode node) {
			// Both keys are optional. A missing key leaves its field null, and toJsonNode then
			// leaves that field out.
			if (jsonHasChild(node, "eligibility"))
				m_Eligibility = (string)(jsonGetChild(node, "eligibility").getValue());
			if (jsonHasChild(node, "type"))
				m_Type = (string)(jsonGetChild(node, "type").getValue());
		}


		/*!
		 * \brief
		 * Converts this object to a JSON node.
		 *
		 * \return  a JSON node.
		 */
		public override JsonNode toJsonNode() {
			JsonNode node = new JsonNode("protectionEligibility");
			if (m_Eligibility != null)
				jsonAddChild(node, "eligibility", m_Eligibility);
			if (m_Type != null)
				jsonAddChild(node, "type", m_Type);
			return node;
		}
	}
} // SIX::TimApi::Protocol::Ogone
