/*
 * Represents the alias part of a registration result: an Id string and a Lifetime number, both
 * mandatory when parsed and always written.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class RegistrationResultAlias : SaferpayContainer
	{
		// Attributes

		private string m_Id = null;

		private long? m_Lifetime = null;



		// Constructors

		public RegistrationResultAlias()
		{
		}

		public RegistrationResultAlias(RegistrationResultAlias value)
		{
			m_Id = value.m_Id;
			m_Lifetime = value.m_Lifetime;
		}

		public RegistrationResultAlias(JsonNode node)
		{
			m_Id = (string) this.jsonGetChild(node,"Id").getValue();
			// The (long) cast unboxes, so Lifetime must be stored as a boxed long, not as another
			// numeric type.
			m_Lifetime = (long) this.jsonGetChild(node,"Lifetime").getValue();
		}

		// Properties

		public string Id {
			get {
				return m_Id;
			}
			set {
				m_Id = value;
			}
		}

		public long? Lifetime {
			get {
				return m_Lifetime;
			}
			set {
				m_Lifetime = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			// The node is named Alias, matching the key under which RegistrationResult reads and
			// writes it.
			JsonNode node = new JsonNode("Alias");
			this.jsonAddChild(node,"Id",m_Id);
			this.jsonAddChild(node,"Lifetime",m_Lifetime);
			return node;
		}
	}
}
