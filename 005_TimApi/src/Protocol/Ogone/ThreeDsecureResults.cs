using System;

namespace SOLVEFEN.TimApi.Protocol.Ogone {
	/*!
	 * \brief
	 * Information concerning the 3-D Secure verification
	 */
	public class ThreeDsecureResults : OgoneContainer {
		/// <summary>
		/// All twelve fields are strings, even numeric-looking ones such as the ECI. A value like
		/// "05" therefore keeps its leading zero when read and written.
		/// </summary>
		private string m_Version = null;
		/*
		 * \brief
		 * 3-D Secure Version used
		 */
		public string Version {
			get { return m_Version; }
			set { m_Version = value; }
		}
		
		private string m_Flow = null;
		/*
		 * \brief
		 * 3-D Secure flow used
		 */
		public string Flow {
			get { return m_Flow; }
			set { m_Flow = value; }
		}
		
		private string m_Cavv = null;
		/*
		 * \brief
		 * CAVV of payer
		 */
		public string Cavv {
			get { return m_Cavv; }
			set { m_Cavv = value; }
		}
		
		private string m_Eci = null;
		/*
		 * \brief
		 * ECI of payer
		 */
		public string Eci {
			get { return m_Eci; }
			set { m_Eci = value; }
		}
		
		private string m_SchemeEci = null;
		/*
		 * \brief
		 * ECI of payer passed by Scheme, if applicable
		 */
		public string SchemeEci {
			get { return m_SchemeEci; }
			set { m_SchemeEci = value; }
		}
		
		private string m_AuthenticationStatus = null;
		/*
		 * \brief
		 * Status code of 3-D Secure result
		 */
		public string AuthenticationStatus {
			get { return m_AuthenticationStatus; }
			set { m_AuthenticationStatus = value; }
		}
		
		/// <summary>
		/// Nothing here ties the v2-only fields to Version. They are read and written whatever
		/// Version holds.
		/// </summary>
		private string m_AcsTransactionId = null;
		/*
		 * \brief
		 * 3-D Secure v2.
			Transaction ID between the ACS and the 3-D Secure Server
		 */
		public string AcsTransactionId {
			get { return m_AcsTransactionId; }
			set { m_AcsTransactionId = value; }
		}
		
		private string m_DsTransactionId = null;
		/*
		 * \brief
		 * 3-D Secure v2.
			Transaction ID between the card schemes and the 3-D Secure Server
		 */
		public string DsTransactionId {
			get { return m_DsTransactionId; }
			set { m_DsTransactionId = value; }
		}
		
		private string m_Xid = null;
		/*
		 * \brief
		 * XID returned by the ACS
		 */
		public string Xid {
			get { return m_Xid; }
			set { m_Xid = value; }
		}
		
		private string m_ChallengeIndicator = null;
		/*
		 * \brief
		 * Challenge indicator, passed for 3-D Secure v2 challenge flows
		 */
		public string ChallengeIndicator {
			get { return m_ChallengeIndicator; }
			set { m_ChallengeIndicator = value; }
		}
		
		/// <summary>
		/// The value is stored as given, with no check that it names Issuer or Merchant.
		/// </summary>
		private string m_Liability = null;
		/*
		 * \brief
		 * Source of 3-D Secure liability, either of Issuer, Merchant
		 */
		public string Liability {
			get { return m_Liability; }
			set { m_Liability = value; }
		}
		
		private string m_AppliedExemption = null;
		/*
		 * \brief
		 * Indicates which exemptions were applied, set for Visa Secure flows
		 */
		public string AppliedExemption {
			get { return m_AppliedExemption; }
			set { m_AppliedExemption = value; }
		}


		/*!
		 * \brief
		 * Default constructor.
		 */
		public ThreeDsecureResults() {}
		/*!
		 * \brief
		 * Duplicates another object.
		 *
		 * \param   value
		 *          The object to be duplicated.
		 */
		public ThreeDsecureResults(ThreeDsecureResults value) {
			// This is a field-by-field copy of immutable strings, so the duplicate is independent
			// of value. A null value throws NullReferenceException.
			m_Version = value.m_Version;
			m_Flow = value.m_Flow;
			m_Cavv = value.m_Cavv;
			m_Eci = value.m_Eci;
			m_SchemeEci = value.m_SchemeEci;
			m_AuthenticationStatus = value.m_AuthenticationStatus;
			m_AcsTransactionId = value.m_AcsTransactionId;
			m_DsTransactionId = value.m_DsTransactionId;
			m_Xid = value.m_Xid;
			m_ChallengeIndicator = value.m_ChallengeIndicator;
			m_Liability = value.m_Liability;
			m_AppliedExemption = value.m_AppliedExemption;
		}
		/*!
		 * \brief
		 * Constructor from JSON
		 *
		 * \param   node
		 *          a JSON node
		 */
		public ThreeDsecureResults(JsonNode node) {
			// Every key is optional, and a missing one leaves its field null. A present non-string
			// value makes the cast throw InvalidCastException.
			if (jsonHasChild(node, "version"))
				m_Version = (string)(jsonGetChild(node, "version").getValue());
			if (jsonHasChild(node, "flow"))
				m_Flow = (string)(jsonGetChild(node, "flow").getValue());
			if (jsonHasChild(node, "cavv"))
				m_Cavv = (string)(jsonGetChild(node, "cavv").getValue());
			if (jsonHasChild(node, "eci"))
				m_Eci = (string)(jsonGetChild(node, "eci").getValue());
			if (jsonHasChild(node, "schemeEci"))
				m_SchemeEci = (string)(jsonGetChild(node, "schemeEci").getValue());
			if (jsonHasChild(node, "authenticationStatus"))
				m_AuthenticationStatus = (string)(jsonGetChild(node, "authenticationStatus").getValue());
			if (jsonHasChild(node, "acsTransactionId"))
				m_AcsTransactionId = (string)(jsonGetChild(node, "acsTransactionId").getValue());
			if (jsonHasChild(node, "dsTransactionId"))
				m_DsTransactionId = (string)(jsonGetChild(node, "dsTransactionId").getValue());
			if (jsonHasChild(node, "xid"))
				m_Xid = (string)(jsonGetChild(node, "xid").getValue());
			if (jsonHasChild(node, "challengeIndicator"))
				m_ChallengeIndicator = (string)(jsonGetChild(node, "challengeIndicator").getValue());
			if (jsonHasChild(node, "liability"))
				m_Liability = (string)(jsonGetChild(node, "liability").getValue());
			if (jsonHasChild(node, "appliedExemption"))
				m_AppliedExemption = (string)(jsonGetChild(node, "appliedExemption").getValue());
		}


		/*!
		 * \brief
		 * Converts this object to a JSON node.
		 *
		 * \return  a JSON node.
		 */
		public override JsonNode toJsonNode() {
			// The node name uses a capital S, the same spelling the output types use as the key
			// for this child. Null fields are omitted, and empty strings are still written.
			JsonNode node = new JsonNode("threeDSecureResults");
			if (m_Version != null)
				jsonAddChild(node, "version", m_Version);
			if (m_Flow != null)
				jsonAddChild(node, "flow", m_Flow);
			if (m_Cavv != null)
				jsonAddChild(node, "cavv", m_Cavv);
			if (m_Eci != null)
				jsonAddChild(node, "eci", m_Eci);
			if (m_SchemeEci != null)
				jsonAddChild(node, "schemeEci", m_SchemeEci);
			if (m_AuthenticationStatus != null)
				jsonAddChild(node, "authenticationStatus", m_AuthenticationStatus);
			if (m_AcsTransactionId != null)
				jsonAddChild(node, "acsTransactionId", m_AcsTransactionId);
			if (m_DsTransactionId != null)
				jsonAddChild(node, "dsTransactionId", m_DsTransactionId);
			if (m_Xid != null)
				jsonAddChild(node, "xid", m_Xid);
			if (m_ChallengeIndicator != null)
				jsonAddChild(node, "challengeIndicator", m_ChallengeIndicator);
			if (m_Liability != null)
				jsonAddChild(node, "liability", m_Liability);
			if (m_AppliedExemption != null)
				jsonAddChild(node, "appliedExemption", m_AppliedExemption);
			return node;
		}
	}
} // SIX::TimApi::Protocol::Ogone
