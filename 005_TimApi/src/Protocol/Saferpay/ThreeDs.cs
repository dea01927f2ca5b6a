/*
 * Carries the ThreeDs result fields: the Authenticated and LiabilityShift flags and Xid are
 * mandatory, while VerificationValue is optional. The node constructor reads the three required
 * keys unconditionally and the optional one only when present, and toJsonNode uses the same split
 * when writing.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class ThreeDs : SaferpayContainer
	{
		// Attributes

		private bool? m_Authenticated = null;

		private bool? m_LiabilityShift = null;

		private string m_Xid = null;

		private string m_VerificationValue = null;



		// Constructors

		public ThreeDs()
		{
		}

		/// <summary>
		/// All four members are value types or strings, so the field copy needs no cloning.
		/// </summary>
		public ThreeDs(ThreeDs value)
		{
			m_Authenticated = value.m_Authenticated;
			m_LiabilityShift = value.m_LiabilityShift;
			m_Xid = value.m_Xid;
			m_VerificationValue = value.m_VerificationValue;
		}

		public ThreeDs(JsonNode node)
		{
			// Both flags are unboxed with (bool) casts, so each child value must be a boxed bool.
			m_Authenticated = (bool) this.jsonGetChild(node,"Authenticated").getValue();
			m_LiabilityShift = (bool) this.jsonGetChild(node,"LiabilityShift").getValue();
			m_Xid = (string) this.jsonGetChild(node,"Xid").getValue();
			// VerificationValue alone is optional.
			if (this.jsonHasChild(node, "VerificationValue")) {
				m_VerificationValue = (string) this.jsonGetChild(node, "VerificationValue").getValue();
			}
		}

		// Properties

		public bool? Authenticated {
			get {
				return m_Authenticated;
			}
			set {
				m_Authenticated = value;
			}
		}

		public bool? LiabilityShift {
			get {
				return m_LiabilityShift;
			}
			set {
				m_LiabilityShift = value;
			}
		}

		public string Xid {
			get {
				return m_Xid;
			}
			set {
				m_Xid = value;
			}
		}

		public string VerificationValue {
			get {
				return m_VerificationValue;
			}
			set {
				m_VerificationValue = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("ThreeDs");
			// The two flags and Xid are written even when null; only VerificationValue is skipped
			// when unset.
			this.jsonAddChild(node,"Authenticated",m_Authenticated);
			this.jsonAddChild(node,"LiabilityShift",m_LiabilityShift);
			this.jsonAddChild(node,"Xid",m_Xid);
			if (m_VerificationValue != null) {
				this.jsonAddChild(node,"VerificationValue",m_VerificationValue);
			}
			return node;
		}
	}
}
