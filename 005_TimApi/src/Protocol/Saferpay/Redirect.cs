/*
 * Carries a redirect URL and a PaymentMeansRequired flag, both mandatory when reading from a node
 * and both always written back.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Redirect : SaferpayContainer
	{
		// Attributes

		private string m_RedirectUrl = null;

		private bool? m_PaymentMeansRequired = null;



		// Constructors

		public Redirect()
		{
		}

		public Redirect(Redirect value)
		{
			// One member is an immutable string and the other a value type, so a field copy is
			// independent.
			m_RedirectUrl = value.m_RedirectUrl;
			m_PaymentMeansRequired = value.m_PaymentMeansRequired;
		}

		public Redirect(JsonNode node)
		{
			m_RedirectUrl = (string) this.jsonGetChild(node,"RedirectUrl").getValue();
			// The (bool) cast unboxes the child value, so it must be a boxed bool; the result then
			// widens into the nullable field.
			m_PaymentMeansRequired = (bool) this.jsonGetChild(node,"PaymentMeansRequired").getValue();
		}

		// Properties

		public string RedirectUrl {
			get {
				return m_RedirectUrl;
			}
			set {
				m_RedirectUrl = value;
			}
		}

		public bool? PaymentMeansRequired {
			get {
				return m_PaymentMeansRequired;
			}
			set {
				m_PaymentMeansRequired = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Redirect");
			this.jsonAddChild(node,"RedirectUrl",m_RedirectUrl);
			// The nullable flag is passed even when unset.
			this.jsonAddChild(node,"PaymentMeansRequired",m_PaymentMeansRequired);
			return node;
		}
	}
}
