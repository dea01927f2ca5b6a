/*
 * Models a Transaction result: mandatory Type, Status, Id, Date and Amount, followed by optional
 * order id, acquirer data, approval code and nested DirectDebit and Invoice blocks. The node
 * constructor reads the mandatory keys without presence checks and the rest only when present;
 * toJsonNode writes keys in that same order and skips null optional members. Nested Amount,
 * DirectDebit and Invoice instances are parsed, cloned and written through their own constructors
 * and toJsonNode.
 */
using System;

using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Transaction : SaferpayContainer
	{
		// Attributes

		private string m_Type = null;

		private string m_Status = null;

		private string m_Id = null;

		/// <summary>
		/// Kept nullable so an instance built with the default constructor has no date until one is
		/// set.
		/// </summary>
		private DateTime? m_Date = null;

		private Amount m_Amount = null;

		private string m_OrderId = null;

		private string m_AcquirerName = null;

		private string m_AcquirerReference = null;

		private string m_ApprovalCode = null;

		private DirectDebit m_DirectDebit = null;

		private Invoice m_Invoice = null;



		// Constructors

		public Transaction()
		{
		}

		public Transaction(Transaction value)
		{
			m_Type = value.m_Type;
			m_Status = value.m_Status;
			m_Id = value.m_Id;
			m_Date = value.m_Date;
			// Nested containers are cloned via copy constructors; strings and the DateTime? value
			// are copied directly.
			m_Amount = (value.m_Amount != null) ? new Amount(value.m_Amount) : null;
			m_OrderId = value.m_OrderId;
			m_AcquirerName = value.m_AcquirerName;
			m_AcquirerReference = value.m_AcquirerReference;
			m_ApprovalCode = value.m_ApprovalCode;
			m_DirectDebit = (value.m_DirectDebit != null) ? new DirectDebit(value.m_DirectDebit) : null;
			m_Invoice = (value.m_Invoice != null) ? new Invoice(value.m_Invoice) : null;
		}

		public Transaction(JsonNode node)
		{
			m_Type = (string) this.jsonGetChild(node,"Type").getValue();
			m_Status = (string) this.jsonGetChild(node,"Status").getValue();
			m_Id = (string) this.jsonGetChild(node,"Id").getValue();
			// The date string is converted by GetDTfromString with the pattern given here;
			// toJsonNode passes the same pattern to SetStringfromDT, so both directions must
			// change together.
			m_Date = this.GetDTfromString("yyyy-MM-dd'T'HH:mm:ss.SSSXXX", (string) this.jsonGetChild(node,"Date").getValue());
			// Amount, like the fields above, is read with no jsonHasChild test.
			m_Amount = new Amount(this.jsonGetChild(node,"Amount"));
			if (this.jsonHasChild(node, "OrderId")) {
				m_OrderId = (string) this.jsonGetChild(node, "OrderId").getValue();
			}
			if (this.jsonHasChild(node, "AcquirerName")) {
				m_AcquirerName = (string) this.jsonGetChild(node, "AcquirerName").getValue();
			}
			if (this.jsonHasChild(node, "AcquirerReference")) {
				m_AcquirerReference = (string) this.jsonGetChild(node, "AcquirerReference").getValue();
			}
			if (this.jsonHasChild(node, "ApprovalCode")) {
				m_ApprovalCode = (string) this.jsonGetChild(node, "ApprovalCode").getValue();
			}
			// Each nested block is built only when its key exists; otherwise it stays null.
			if (this.jsonHasChild(node, "DirectDebit")) {
				m_DirectDebit = new DirectDebit(this.jsonGetChild(node,"DirectDebit"));
			}
			if (this.jsonHasChild(node, "Invoice")) {
				m_Invoice = new Invoice(this.jsonGetChild(node,"Invoice"));
			}
		}

		// Properties

		public string Type {
			get {
				return m_Type;
			}
			set {
				m_Type = value;
			}
		}

		public string Status {
			get {
				return m_Status;
			}
			set {
				m_Status = value;
			}
		}

		public string Id {
			get {
				return m_Id;
			}
			set {
				m_Id = value;
			}
		}

		public DateTime? Date {
			get {
				return m_Date;
			}
			set {
				m_Date = value;
			}
		}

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

		public string AcquirerName {
			get {
				return m_AcquirerName;
			}
			set {
				m_AcquirerName = value;
			}
		}

		public string AcquirerReference {
			get {
				return m_AcquirerReference;
			}
			set {
				m_AcquirerReference = value;
			}
		}

		public string ApprovalCode {
			get {
				return m_ApprovalCode;
			}
			set {
				m_ApprovalCode = value;
			}
		}

		public DirectDebit DirectDebit {
			get {
				return m_DirectDebit;
			}
			set {
				m_DirectDebit = value;
			}
		}

		public Invoice Invoice {
			get {
				return m_Invoice;
			}
			set {
				m_Invoice = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Transaction");
			this.jsonAddChild(node,"Type",m_Type);
			this.jsonAddChild(node,"Status",m_Status);
			this.jsonAddChild(node,"Id",m_Id);
			// Date must be set before serializing: casting a null DateTime? to DateTime throws
			// InvalidOperationException.
			this.jsonAddChild(node,"Date",this.SetStringfromDT("yyyy-MM-dd'T'HH:mm:ss.SSSXXX", (DateTime)m_Date));
			// Amount is written without a null check, as a mandatory member.
			this.jsonAddChild(node,"Amount",m_Amount);
			// Optional members are added only when non-null, so a parsed Transaction written back
			// keeps the same optional keys.
			if (m_OrderId != null) {
				this.jsonAddChild(node,"OrderId",m_OrderId);
			}
			if (m_AcquirerName != null) {
				this.jsonAddChild(node,"AcquirerName",m_AcquirerName);
			}
			if (m_AcquirerReference != null) {
				this.jsonAddChild(node,"AcquirerReference",m_AcquirerReference);
			}
			if (m_ApprovalCode != null) {
				this.jsonAddChild(node,"ApprovalCode",m_ApprovalCode);
			}
			if (m_DirectDebit != null) {
				this.jsonAddChild(node,"DirectDebit",m_DirectDebit);
			}
			if (m_Invoice != null) {
				this.jsonAddChild(node,"Invoice",m_Invoice);
			}
			return node;
		}
	}
}
