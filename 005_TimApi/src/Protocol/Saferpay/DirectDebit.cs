/*
 * Maps a DirectDebit node with two mandatory string members, MandateId and CreditorId, to
 * properties and back; unlike the optional-field classes, both are read without a jsonHasChild
 * test and both are always written.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class DirectDebit : SaferpayContainer
	{
		// Attributes

		private string m_MandateId = null;

		private string m_CreditorId = null;



		// Constructors

		public DirectDebit()
		{
		}

		public DirectDebit(DirectDebit value)
		{
			m_MandateId = value.m_MandateId;
			m_CreditorId = value.m_CreditorId;
		}

		public DirectDebit(JsonNode node)
		{
			// The string casts yield null for a null value but throw InvalidCastException for any
			// other non-string type.
			m_MandateId = (string) this.jsonGetChild(node,"MandateId").getValue();
			m_CreditorId = (string) this.jsonGetChild(node,"CreditorId").getValue();
		}

		// Properties

		public string MandateId {
			get {
				return m_MandateId;
			}
			set {
				m_MandateId = value;
			}
		}

		public string CreditorId {
			get {
				return m_CreditorId;
			}
			set {
				m_CreditorId = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("DirectDebit");
			// Both members are added even when null.
			this.jsonAddChild(node,"MandateId",m_MandateId);
			this.jsonAddChild(node,"CreditorId",m_CreditorId);
			return node;
		}
	}
}
