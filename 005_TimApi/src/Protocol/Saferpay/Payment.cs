/*
 * Models a Payment block: a mandatory Amount plus optional order id, description, payer note,
 * mandate id and nested Options, Recurring and Installment blocks. The node constructor reads
 * Amount unconditionally and each other key only when present; toJsonNode mirrors this by always
 * writing Amount and skipping null members. Nested blocks go through their own node, copy and
 * serialization code, so a Payment copy is deep for them and shares only immutable strings.
 */
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Payment : SaferpayContainer
	{
		// Attributes

		private Amount m_Amount = null;

		private string m_OrderId = null;

		private string m_Description = null;

		private string m_PayerNote = null;

		private string m_MandateId = null;

		private Options m_Options = null;

		private Recurring m_Recurring = null;

		private Installment m_Installment = null;



		// Constructors

		public Payment()
		{
		}

		/// <summary>
		/// Each nested container is cloned via its copy constructor when present, so changes to the
		/// copy's Amount, Options, Recurring or Installment do not reach the source.
		/// </summary>
		public Payment(Payment value)
		{
			m_Amount = (value.m_Amount != null) ? new Amount(value.m_Amount) : null;
			m_OrderId = value.m_OrderId;
			m_Description = value.m_Description;
			m_PayerNote = value.m_PayerNote;
			m_MandateId = value.m_MandateId;
			m_Options = (value.m_Options != null) ? new Options(value.m_Options) : null;
			m_Recurring = (value.m_Recurring != null) ? new Recurring(value.m_Recurring) : null;
			m_Installment = (value.m_Installment != null) ? new Installment(value.m_Installment) : null;
		}

		public Payment(JsonNode node)
		{
			// Amount is required: it is read with no jsonHasChild test, before any optional key.
			m_Amount = new Amount(this.jsonGetChild(node,"Amount"));
			if (this.jsonHasChild(node, "OrderId")) {
				m_OrderId = (string) this.jsonGetChild(node, "OrderId").getValue();
			}
			if (this.jsonHasChild(node, "Description")) {
				m_Description = (string) this.jsonGetChild(node, "Description").getValue();
			}
			if (this.jsonHasChild(node, "PayerNote")) {
				m_PayerNote = (string) this.jsonGetChild(node, "PayerNote").getValue();
			}
			if (this.jsonHasChild(node, "MandateId")) {
				m_MandateId = (string) this.jsonGetChild(node, "MandateId").getValue();
			}
			// Optional nested blocks stay null when their key is missing, and toJsonNode then
			// omits them.
			if (this.jsonHasChild(node, "Options")) {
				m_Options = new Options(this.jsonGetChild(node,"Options"));
			}
			if (this.jsonHasChild(node, "Recurring")) {
				m_Recurring = new Recurring(this.jsonGetChild(node,"Recurring"));
			}
			if (this.jsonHasChild(node, "Installment")) {
				m_Installment = new Installment(this.jsonGetChild(node,"Installment"));
			}
		}

		// Properties

		public Amount Amount {
			get {
				return m_Amount;
			}
			set {
				m_Amount = value;
			}
		}

		public string OrderId {
			get {
				return m_OrderId;
			}
			set {
				m_OrderId = value;
			}
		}

		public string Description {
			get {
				return m_Description;
			}
			set {
				m_Description = value;
			}
		}

		public string PayerNote {
			get {
				return m_PayerNote;
			}
			set {
				m_PayerNote = value;
			}
		}

		public string MandateId {
			get {
				return m_MandateId;
			}
			set {
				m_MandateId = value;
			}
		}

		public Options Options {
			get {
				return m_Options;
			}
			set {
				m_Options = value;
			}
		}

		public Recurring Recurring {
			get {
				return m_Recurring;
			}
			set {
				m_Recurring = value;
			}
		}

		public Installment Installment {
			get {
				return m_Installment;
			}
			set {
				m_Installment = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Payment");
			// Amount is written unconditionally, matching its mandatory read in the node
			// constructor.
			this.jsonAddChild(node,"Amount",m_Amount);
			// Each optional member is written only when set, so a Payment parsed from a node and
			// written back keeps the same set of keys.
			if (m_OrderId != null) {
				this.jsonAddChild(node,"OrderId",m_OrderId);
			}
			if (m_Description != null) {
				this.jsonAddChild(node,"Description",m_Description);
			}
			if (m_PayerNote != null) {
				this.jsonAddChild(node,"PayerNote",m_PayerNote);
			}
			if (m_MandateId != null) {
				this.jsonAddChild(node,"MandateId",m_MandateId);
			}
			// Nested containers are passed whole to jsonAddChild, the same helper used for string
			// members.
			if (m_Options != null) {
				this.jsonAddChild(node,"Options",m_Options);
			}
			if (m_Recurring != null) {
				this.jsonAddChild(node,"Recurring",m_Recurring);
			}
			if (m_Installment != null) {
				this.jsonAddChild(node,"Installment",m_Installment);
			}
			return node;
		}
	}
}
