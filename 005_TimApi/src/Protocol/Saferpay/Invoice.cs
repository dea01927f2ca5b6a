/*
 * Holds the payee, transfer reason and due date of an Invoice node, all three optional and each
 * read only when its key is present. Parsing and writing pass the same yyyy-MM-dd pattern to
 * GetDTfromString and SetStringfromDT from the base container, so both directions must change
 * together; the nested Payee is parsed, cloned and written through its own code.
 */
using System;

using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Invoice : SaferpayContainer
	{
		// Attributes

		private Payee m_Payee = null;

		private string m_ReasonForTransfer = null;

		private DateTime? m_DueDate = null;



		// Constructors

		public Invoice()
		{
		}

		public Invoice(Invoice value)
		{
			// Payee is cloned rather than shared, so editing the copy's payee leaves the source
			// untouched.
			m_Payee = (value.m_Payee != null) ? new Payee(value.m_Payee) : null;
			m_ReasonForTransfer = value.m_ReasonForTransfer;
			m_DueDate = value.m_DueDate;
		}

		public Invoice(JsonNode node)
		{
			if (this.jsonHasChild(node, "Payee")) {
				m_Payee = new Payee(this.jsonGetChild(node,"Payee"));
			}
			if (this.jsonHasChild(node, "ReasonForTransfer")) {
				m_ReasonForTransfer = (string) this.jsonGetChild(node, "ReasonForTransfer").getValue();
			}
			if (this.jsonHasChild(node, "DueDate")) {
				// The child value is cast to string before conversion, so DueDate must arrive as
				// text in the given pattern.
				m_DueDate = this.GetDTfromString("yyyy-MM-dd", (string) this.jsonGetChild(node, "DueDate").getValue());
			}
		}

		// Properties

		public Payee Payee {
			get {
				return m_Payee;
			}
			set {
				m_Payee = value;
			}
		}

		public string ReasonForTransfer {
			get {
				return m_ReasonForTransfer;
			}
			set {
				m_ReasonForTransfer = value;
			}
		}

		public DateTime? DueDate {
			get {
				return m_DueDate;
			}
			set {
				m_DueDate = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Invoice");
			if (m_Payee != null) {
				this.jsonAddChild(node,"Payee",m_Payee);
			}
			if (m_ReasonForTransfer != null) {
				this.jsonAddChild(node,"ReasonForTransfer",m_ReasonForTransfer);
			}
			if ( m_DueDate != null) {
				// The null check above guarantees the cast from DateTime? has a value.
				this.jsonAddChild(node,"DueDate",this.SetStringfromDT("yyyy-MM-dd", (DateTime)m_DueDate));
			}
			return node;
		}
	}
}
