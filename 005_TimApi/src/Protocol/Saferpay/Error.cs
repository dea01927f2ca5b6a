/*
 * Represents the ErrorName and ErrorMessage pair of an Error node; both keys are optional, read
 * only when present and written only when non-null. RegistrationResult holds one of these and
 * clones it with the copy constructor.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Error : SaferpayContainer
	{
		// Attributes

		private string m_ErrorName = null;

		private string m_ErrorMessage = null;



		// Constructors

		public Error()
		{
		}

		/// <summary>
		/// Field-by-field copy; RegistrationResult uses it so each result owns its own Error
		/// instance.
		/// </summary>
		public Error(Error value)
		{
			m_ErrorName = value.m_ErrorName;
			m_ErrorMessage = value.m_ErrorMessage;
		}

		public Error(JsonNode node)
		{
			if (this.jsonHasChild(node, "ErrorName")) {
				m_ErrorName = (string) this.jsonGetChild(node, "ErrorName").getValue();
			}
			if (this.jsonHasChild(node, "ErrorMessage")) {
				m_ErrorMessage = (string) this.jsonGetChild(node, "ErrorMessage").getValue();
			}
		}

		// Properties

		public string ErrorName {
			get {
				return m_ErrorName;
			}
			set {
				m_ErrorName = value;
			}
		}

		public string ErrorMessage {
			get {
				return m_ErrorMessage;
			}
			set {
				m_ErrorMessage = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Error");
			// Skipping nulls keeps unset keys out of the output instead of writing empty values.
			if (m_ErrorName != null) {
				this.jsonAddChild(node,"ErrorName",m_ErrorName);
			}
			if (m_ErrorMessage != null) {
				this.jsonAddChild(node,"ErrorMessage",m_ErrorMessage);
			}
			return node;
		}
	}
}
