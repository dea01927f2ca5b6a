/*
 * Holds bank details for an Invoice payee: IBAN is mandatory, while HolderName, BIC and BankName
 * are optional. The JSON keys IBAN and BIC are upper-case while the properties are Iban and Bic,
 * so renaming either side must keep the key strings unchanged.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Payee : SaferpayContainer
	{
		// Attributes

		private string m_Iban = null;

		private string m_HolderName = null;

		private string m_Bic = null;

		private string m_BankName = null;



		// Constructors

		public Payee()
		{
		}

		/// <summary>
		/// All four members are strings, so a field copy gives an independent instance.
		/// </summary>
		public Payee(Payee value)
		{
			m_Iban = value.m_Iban;
			m_HolderName = value.m_HolderName;
			m_Bic = value.m_Bic;
			m_BankName = value.m_BankName;
		}

		public Payee(JsonNode node)
		{
			// IBAN is read without a presence check, unlike the three optional keys below.
			m_Iban = (string) this.jsonGetChild(node,"IBAN").getValue();
			if (this.jsonHasChild(node, "HolderName")) {
				m_HolderName = (string) this.jsonGetChild(node, "HolderName").getValue();
			}
			if (this.jsonHasChild(node, "BIC")) {
				m_Bic = (string) this.jsonGetChild(node, "BIC").getValue();
			}
			if (this.jsonHasChild(node, "BankName")) {
				m_BankName = (string) this.jsonGetChild(node, "BankName").getValue();
			}
		}

		// Properties

		public string Iban {
			get {
				return m_Iban;
			}
			set {
				m_Iban = value;
			}
		}

		public string HolderName {
			get {
				return m_HolderName;
			}
			set {
				m_HolderName = value;
			}
		}

		public string Bic {
			get {
				return m_Bic;
			}
			set {
				m_Bic = value;
			}
		}

		public string BankName {
			get {
				return m_BankName;
			}
			set {
				m_BankName = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Payee");
			// IBAN is always written; the optional members are added only when set, so a Payee
			// with only an IBAN yields a node with just that key.
			this.jsonAddChild(node,"IBAN",m_Iban);
			if (m_HolderName != null) {
				this.jsonAddChild(node,"HolderName",m_HolderName);
			}
			if (m_Bic != null) {
				this.jsonAddChild(node,"BIC",m_Bic);
			}
			if (m_BankName != null) {
				this.jsonAddChild(node,"BankName",m_BankName);
			}
			return node;
		}
	}
}
