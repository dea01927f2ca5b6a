/*
 * Holds the outcome of a registration: a mandatory Success flag plus an optional
 * RegistrationResultAlias and Error, each parsed from and written to its own child node.
 * RegistrationResultAlias names its node Alias in toJsonNode, matching the key read here, so the
 * key agrees on both sides.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class RegistrationResult : SaferpayContainer
	{
		// Attributes

		private bool? m_Success = null;

		private RegistrationResultAlias m_Alias = null;

		private Error m_Error = null;



		// Constructors

		public RegistrationResult()
		{
		}

		public RegistrationResult(RegistrationResult value)
		{
			m_Success = value.m_Success;
			// Nested alias and error are cloned only when present; a null stays null.
			m_Alias = (value.m_Alias != null) ? new RegistrationResultAlias(value.m_Alias) : null;
			m_Error = (value.m_Error != null) ? new Error(value.m_Error) : null;
		}

		public RegistrationResult(JsonNode node)
		{
			// Success is unboxed with a (bool) cast, so the child value must be a boxed bool.
			m_Success = (bool) this.jsonGetChild(node,"Success").getValue();
			if (this.jsonHasChild(node, "Alias")) {
				m_Alias = new RegistrationResultAlias(this.jsonGetChild(node,"Alias"));
			}
			if (this.jsonHasChild(node, "Error")) {
				m_Error = new Error(this.jsonGetChild(node,"Error"));
			}
		}

		// Properties

		public bool? Success {
			get {
				return m_Success;
			}
			set {
				m_Success = value;
			}
		}

		public RegistrationResultAlias Alias {
			get {
				return m_Alias;
			}
			set {
				m_Alias = value;
			}
		}

		public Error Error {
			get {
				return m_Error;
			}
			set {
				m_Error = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("RegistrationResult");
			// Success is always written; the nested blocks only when set.
			this.jsonAddChild(node,"Success",m_Success);
			if (m_Alias != null) {
				this.jsonAddChild(node,"Alias",m_Alias);
			}
			if (m_Error != null) {
				this.jsonAddChild(node,"Error",m_Error);
			}
			return node;
		}
	}
}
