/*
 * Maps a group of request and response messages to and from JsonNode trees: authorize-referenced,
 * capture, refund, direct refund, cancel, inquire, insert-alias and batch-close. Each class has a
 * default constructor that leaves all fields null, a copy constructor, and a constructor that
 * parses a JsonNode. Each also has get/set properties and a toJsonNode override that rebuilds a
 * node named "Request" or "Response". Required children are read and written without a presence
 * check. Optional children are read only when jsonHasChild reports them and written only when
 * non-null, so a parse followed by toJsonNode keeps the same set of children. Nested message parts
 * are rebuilt through their own node or copy constructors, while strings, dates and terminal ids
 * are assigned directly.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay
{
    /// <summary>
    /// Response to an authorize-referenced call; the JSON constructor needs ResponseHeader,
    /// Transaction and PaymentMeans children, while Payer and Dcc may be absent.
    /// </summary>
    public class Response_AuthorizeReferenced : SaferpayMessage
    {
        private ResponseHeader m_ResponseHeader = null;

        private Transaction m_Transaction = null;

        private PaymentMeans m_PaymentMeans = null;

        /// <summary>
        /// Stays null unless the parsed node had a Payer child or a caller set one; toJsonNode
        /// leaves the Payer element out while it is null.
        /// </summary>
        private Payer m_Payer = null;

        private Dcc m_Dcc = null;

        public Response_AuthorizeReferenced() {}

        /// <summary>
        /// Builds a deep copy: each non-null nested object is rebuilt with its own copy
        /// constructor, so changes to the copy do not reach the source. A null member stays null.
        /// Passing a null value throws NullReferenceException on the first field access.
        /// </summary>
        public Response_AuthorizeReferenced(Response_AuthorizeReferenced value)
        {
            m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
            m_Transaction = value.m_Transaction != null ? new Transaction(value.m_Transaction) : null;
            m_PaymentMeans = value.m_PaymentMeans != null ? new PaymentMeans(value.m_PaymentMeans) : null;
            m_Payer = value.m_Payer != null ? new Payer(value.m_Payer) : null;
            m_Dcc = value.m_Dcc != null ? new Dcc(value.m_Dcc) : null;
        }

		/// <summary>
		/// The first three children are parsed with no jsonHasChild check, so whatever jsonGetChild
		/// does for a missing child applies to them. Payer and Dcc are checked first, so a response
		/// without them leaves both fields null instead of building empty parts.
		/// </summary>
		public Response_AuthorizeReferenced(JsonNode node)
        {
            m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
            m_Transaction = new Transaction(jsonGetChild(node, "Transaction"));
            m_PaymentMeans = new PaymentMeans(jsonGetChild(node, "PaymentMeans"));
            if (jsonHasChild(node, "Payer") == true) m_Payer = new Payer(jsonGetChild(node, "Payer"));
            if (jsonHasChild(node, "Dcc") == true) m_Dcc = new Dcc(jsonGetChild(node, "Dcc"));

        }

        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }

        public Transaction Transaction
        {
            get { return m_Transaction; }
            set { m_Transaction = value; }
        }

        public PaymentMeans PaymentMeans
        {
            get { return m_PaymentMeans; }
            set { m_PaymentMeans = value; }
        }

        public Payer Payer
        {
            get { return m_Payer; }
            set { m_Payer = value; }
        }

        public Dcc Dcc
        {
            get { return m_Dcc; }
            set { m_Dcc = value; }
        }

        /// <summary>
        /// Children are added in field order, and the two optional parts are skipped when null. For
        /// example, a message parsed from a node holding only the three required children yields a
        /// "Response" node with the same three children.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", m_ResponseHeader);
            jsonAddChild(node, "Transaction", m_Transaction);
            jsonAddChild(node, "PaymentMeans", m_PaymentMeans);
            if (m_Payer != null) jsonAddChild(node, "Payer", m_Payer);
            if (m_Dcc != null) jsonAddChild(node, "Dcc", m_Dcc);

            return node;
        }
    }

    /// <summary>
    /// Capture response. CaptureId and Status are plain strings read straight from node values, and
    /// Date is kept as a nullable DateTime so that a missing Date element can be told apart from
    /// any real time.
    /// </summary>
    public class Response_Capture : SaferpayMessage
    {
        private ResponseHeader m_ResponseHeader = null;

        private string m_CaptureId = null;

        private string m_Status = null;

        /// <summary>
        /// Null means no Date was present when parsing, or none was set; toJsonNode then writes no
        /// Date element.
        /// </summary>
        private DateTime? m_Date = null;

        private Invoice m_Invoice = null;

        public Response_Capture() {}

        /// <summary>
        /// Strings and the nullable date are assigned directly, since strings are immutable and
        /// DateTime? is a value type. ResponseHeader and Invoice are rebuilt, so only those nested
        /// objects need an actual copy.
        /// </summary>
        public Response_Capture(Response_Capture value)
        {
            m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
            m_CaptureId = value.m_CaptureId;
            m_Status = value.m_Status;
            m_Date = value.m_Date;
            m_Invoice = value.m_Invoice != null ? new Invoice(value.m_Invoice) : null;
        }

        public Response_Capture(JsonNode node)
        {
            m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
            // The cast needs getValue to yield a string; any other runtime type throws
            // InvalidCastException here.
            m_CaptureId = (string)(jsonGetChild(node, "CaptureId").getValue());
            m_Status = (string)(jsonGetChild(node, "Status").getValue());
            // Date is parsed with the same pattern string that toJsonNode uses to write it, so a
            // parsed date is written back in the same form. Changing the pattern on only one side
            // would break that round trip.
            if (jsonHasChild(node, "Date") == true) m_Date = GetDTfromString("yyyy-MM-dd'T'HH:mm:ss.SSSXXX", (string)(jsonGetChild(node, "Date").getValue()));
            if (jsonHasChild(node, "Invoice") == true) m_Invoice = new Invoice(jsonGetChild(node, "Invoice"));
        }

        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }

        public string CaptureId
        {
            get { return m_CaptureId; }
            set { m_CaptureId = value; }
        }

        public string Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        public DateTime? Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }

        public Invoice Invoice
        {
            get { return m_Invoice; }
            set { m_Invoice = value; }
        }

        /// <summary>
        /// ResponseHeader, CaptureId and Status are written unconditionally, even when still null
        /// after the default constructor. Date and Invoice are written only when set.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", m_ResponseHeader);
            jsonAddChild(node, "CaptureId", m_CaptureId);
            jsonAddChild(node, "Status", m_Status);
            // The cast is safe here because the null check on the same line runs first; it turns
            // DateTime? into the DateTime that SetStringfromDT takes.
            if (m_Date != null) jsonAddChild(node, "Date", SetStringfromDT("yyyy-MM-dd'T'HH:mm:ss.SSSXXX", (DateTime)m_Date));
            if (m_Invoice != null) jsonAddChild(node, "Invoice", m_Invoice);

            return node;
        }
    }

    /// <summary>
    /// Capture request. Only RequestHeader and TransactionReference are required when parsing, and
    /// the other four parts are optional on both parse and output.
    /// </summary>
    public class Request_Capture : SaferpayMessage
    {
        private RequestHeader m_RequestHeader = null;

        private TransactionReference m_TransactionReference = null;

        private Amount m_Amount = null;

        private Billpay m_Billpay = null;

        private Partial m_Partial = null;

        private PendingNotification m_PendingNotification = null;

        public Request_Capture() {}

        public Request_Capture(Request_Capture value)
        {
            m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
            m_TransactionReference = value.m_TransactionReference != null ? new TransactionReference(value.m_TransactionReference) : null;
            m_Amount = value.m_Amount != null ? new Amount(value.m_Amount) : null;
            m_Billpay = value.m_Billpay != null ? new Billpay(value.m_Billpay) : null;
            m_Partial = value.m_Partial != null ? new Partial(value.m_Partial) : null;
            m_PendingNotification = value.m_PendingNotification != null ? new PendingNotification(value.m_PendingNotification) : null;
        }

        /// <summary>
        /// For example, a node holding RequestHeader, TransactionReference and Amount leaves
        /// Billpay, Partial and PendingNotification null. toJsonNode then emits exactly those three
        /// children again.
        /// </summary>
        public Request_Capture(JsonNode node)
        {
            m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
            m_TransactionReference = new TransactionReference(jsonGetChild(node, "TransactionReference"));
            if (jsonHasChild(node, "Amount") == true) m_Amount = new Amount(jsonGetChild(node, "Amount"));
            if (jsonHasChild(node, "Billpay") == true) m_Billpay = new Billpay(jsonGetChild(node, "Billpay"));
            if (jsonHasChild(node, "Partial") == true) m_Partial = new Partial(jsonGetChild(node, "Partial"));
            if (jsonHasChild(node, "PendingNotification") == true) m_PendingNotification = new PendingNotification(jsonGetChild(node, "PendingNotification"));
        }

        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }

        public TransactionReference TransactionReference
        {
            get { return m_TransactionReference; }
            set { m_TransactionReference = value; }
        }

        public Amount Amount
        {
            get { return m_Amount; }
            set { m_Amount = value; }
        }

        public Billpay Billpay
        {
            get { return m_Billpay; }
            set { m_Billpay = value; }
        }

        public Partial Partial
        {
            get { return m_Partial; }
            set { m_Partial = value; }
        }

        public PendingNotification PendingNotification
        {
            get { return m_PendingNotification; }
            set { m_PendingNotification = value; }
        }

        /// <summary>
        /// Required parts come first and optional ones follow in declaration order, and each
        /// optional one appears only when non-null. A caller building a request by hand must set
        /// RequestHeader and TransactionReference, because they are added without a null check.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Request");
            jsonAddChild(node, "RequestHeader", m_RequestHeader);
            jsonAddChild(node, "TransactionReference", m_TransactionReference);
            if (m_Amount != null) jsonAddChild(node, "Amount", m_Amount);
            if (m_Billpay != null) jsonAddChild(node, "Billpay", m_Billpay);
            if (m_Partial != null) jsonAddChild(node, "Partial", m_Partial);
            if (m_PendingNotification != null) jsonAddChild(node, "PendingNotification", m_PendingNotification);

            return node;
        }
    }

    /// <summary>
    /// Refund request against an earlier capture. RequestHeader, Refund and CaptureReference are
    /// required, and only PendingNotification is optional.
    /// </summary>
    public class Request_Refund : SaferpayMessage
    {
        private RequestHeader m_RequestHeader = null;

        private Refund m_Refund = null;

        private CaptureReference m_CaptureReference = null;

        private PendingNotification m_PendingNotification = null;

        public Request_Refund() {}

        public Request_Refund(Request_Refund value)
        {
            m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
            m_Refund = value.m_Refund != null ? new Refund(value.m_Refund) : null;
            m_CaptureReference = value.m_CaptureReference != null ? new CaptureReference(value.m_CaptureReference) : null;
            m_PendingNotification = value.m_PendingNotification != null ? new PendingNotification(value.m_PendingNotification) : null;
        }

        /// <summary>
        /// The three required children are read unconditionally; PendingNotification is parsed only
        /// when jsonHasChild confirms it is there.
        /// </summary>
        public Request_Refund(JsonNode node)
        {
            m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
            m_Refund = new Refund(jsonGetChild(node, "Refund"));
            m_CaptureReference = new CaptureReference(jsonGetChild(node, "CaptureReference"));
            if (jsonHasChild(node, "PendingNotification") == true) m_PendingNotification = new PendingNotification(jsonGetChild(node, "PendingNotification"));
        }

        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }

        public Refund Refund
        {
            get { return m_Refund; }
            set { m_Refund = value; }
        }

        public CaptureReference CaptureReference
        {
            get { return m_CaptureReference; }
            set { m_CaptureReference = value; }
        }

        public PendingNotification PendingNotification
        {
            get { return m_PendingNotification; }
            set { m_PendingNotification = value; }
        }

        /// <summary>
        /// Mirrors the JSON constructor: the three required children are always added, and
        /// PendingNotification only when set.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Request");
            jsonAddChild(node, "RequestHeader", m_RequestHeader);
            jsonAddChild(node, "Refund", m_Refund);
            jsonAddChild(node, "CaptureReference", m_CaptureReference);
            if (m_PendingNotification != null) jsonAddChild(node, "PendingNotification", m_PendingNotification);

            return node;
        }
    }

    /// <summary>
    /// Refund response, with the same field set and optional Dcc handling as the direct-refund and
    /// inquire responses below.
    /// </summary>
    public class Response_Refund : SaferpayMessage
    {
        private ResponseHeader m_ResponseHeader = null;

        private Transaction m_Transaction = null;

        private PaymentMeans m_PaymentMeans = null;

        private Dcc m_Dcc = null;

        public Response_Refund() {}

        public Response_Refund(Response_Refund value)
        {
            m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
            m_Transaction = value.m_Transaction != null ? new Transaction(value.m_Transaction) : null;
            m_PaymentMeans = value.m_PaymentMeans != null ? new PaymentMeans(value.m_PaymentMeans) : null;
            m_Dcc = value.m_Dcc != null ? new Dcc(value.m_Dcc) : null;
        }

        /// <summary>
        /// ResponseHeader, Transaction and PaymentMeans are required; Dcc stays null when the node
        /// has no Dcc child.
        /// </summary>
        public Response_Refund(JsonNode node)
        {
            m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
            m_Transaction = new Transaction(jsonGetChild(node, "Transaction"));
            m_PaymentMeans = new PaymentMeans(jsonGetChild(node, "PaymentMeans"));
            if (jsonHasChild(node, "Dcc") == true) m_Dcc = new Dcc(jsonGetChild(node, "Dcc"));
        }

        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }

        public Transaction Transaction
        {
            get { return m_Transaction; }
            set { m_Transaction = value; }
        }

        public PaymentMeans PaymentMeans
        {
            get { return m_PaymentMeans; }
            set { m_PaymentMeans = value; }
        }

        public Dcc Dcc
        {
            get { return m_Dcc; }
            set { m_Dcc = value; }
        }

        /// <summary>
        /// Dcc is skipped when null, so a response parsed without Dcc is written back without it.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", m_ResponseHeader);
            jsonAddChild(node, "Transaction", m_Transaction);
            jsonAddChild(node, "PaymentMeans", m_PaymentMeans);
            if (m_Dcc != null) jsonAddChild(node, "Dcc", m_Dcc);

            return node;
        }
    }

    /// <summary>
    /// Refund request that carries a terminal id and its own PaymentMeans instead of a capture
    /// reference; every member is required on both parse and output.
    /// </summary>
    public class Request_RefundDirect : SaferpayMessage
    {
        private RequestHeader m_RequestHeader = null;

        /// <summary>
        /// Nullable so that a default-constructed request can show "not set". Parsing always fills
        /// it, because TerminalId has no presence check.
        /// </summary>
        private long? m_TerminalId = null;

        private Refund m_Refund = null;

        private PaymentMeans m_PaymentMeans = null;

        public Request_RefundDirect() {}

        public Request_RefundDirect(Request_RefundDirect value)
        {
            m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
            m_TerminalId = value.m_TerminalId;
            m_Refund = value.m_Refund != null ? new Refund(value.m_Refund) : null;
            m_PaymentMeans = value.m_PaymentMeans != null ? new PaymentMeans(value.m_PaymentMeans) : null;
        }

        /// <summary>
        /// All four children are read without jsonHasChild checks, so the node must contain every
        /// one of them.
        /// </summary>
        public Request_RefundDirect(JsonNode node)
        {
            m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
            // The explicit (long) cast needs getValue to yield a long; any other runtime type,
            // such as another integer type, throws InvalidCastException. The long result is then
            // widened to long?.
            m_TerminalId = (long)(jsonGetChild(node, "TerminalId").getValue());
            m_Refund = new Refund(jsonGetChild(node, "Refund"));
            m_PaymentMeans = new PaymentMeans(jsonGetChild(node, "PaymentMeans"));
        }

        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }

        public long? TerminalId
        {
            get { return m_TerminalId; }
            set { m_TerminalId = value; }
        }

        public Refund Refund
        {
            get { return m_Refund; }
            set { m_Refund = value; }
        }

        public PaymentMeans PaymentMeans
        {
            get { return m_PaymentMeans; }
            set { m_PaymentMeans = value; }
        }

        /// <summary>
        /// TerminalId is passed as the nullable field itself, with no null check, unlike the
        /// optional members of other messages; a caller must set it before building the node.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Request");
            jsonAddChild(node, "RequestHeader", m_RequestHeader);
            jsonAddChild(node, "TerminalId", m_TerminalId);
            jsonAddChild(node, "Refund", m_Refund);
            jsonAddChild(node, "PaymentMeans", m_PaymentMeans);

            return node;
        }
    }

    /// <summary>
    /// Cancel request, made up only of the request header and the reference of the transaction to
    /// cancel.
    /// </summary>
    public class Request_Cancel : SaferpayMessage
    {
        private RequestHeader m_RequestHeader = null;

        private TransactionReference m_TransactionReference = null;

        public Request_Cancel() {}

        public Request_Cancel(Request_Cancel value)
        {
            m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
            m_TransactionReference = value.m_TransactionReference != null ? new TransactionReference(value.m_TransactionReference) : null;
        }

        /// <summary>
        /// Both children are required and read without presence checks.
        /// </summary>
        public Request_Cancel(JsonNode node)
        {
            m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
            m_TransactionReference = new TransactionReference(jsonGetChild(node, "TransactionReference"));
        }

        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }

        public TransactionReference TransactionReference
        {
            get { return m_TransactionReference; }
            set { m_TransactionReference = value; }
        }

        /// <summary>
        /// Writes both members in the same order the constructor reads them.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Request");
            jsonAddChild(node, "RequestHeader", m_RequestHeader);
            jsonAddChild(node, "TransactionReference", m_TransactionReference);

            return node;
        }
    }

    /// <summary>
    /// Cancel response. OrderId is the only optional member; TransactionId and Date are required
    /// when parsing.
    /// </summary>
    public class Response_Cancel : SaferpayMessage
    {
        private ResponseHeader m_ResponseHeader = null;

        private string m_TransactionId = null;

        private string m_OrderId = null;

        /// <summary>
        /// Set whenever the object came from the JSON constructor, since Date is parsed there
        /// without a presence check. It can still be null after the default constructor.
        /// </summary>
        private DateTime? m_Date = null;

        public Response_Cancel() {}

        /// <summary>
        /// TransactionId, OrderId and Date are copied by assignment, which is enough for strings
        /// and a nullable value type; only the header is rebuilt.
        /// </summary>
        public Response_Cancel(Response_Cancel value)
        {
            m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
            m_TransactionId = value.m_TransactionId;
            m_OrderId = value.m_OrderId;
            m_Date = value.m_Date;
        }

        /// <summary>
        /// OrderId is the only child guarded by jsonHasChild; the other three are read
        /// unconditionally.
        /// </summary>
        public Response_Cancel(JsonNode node)
        {
            m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
            m_TransactionId = (string)(jsonGetChild(node, "TransactionId").getValue());
            if (jsonHasChild(node, "OrderId") == true) m_OrderId = (string)(jsonGetChild(node, "OrderId").getValue());
            // Unlike Response_Capture, Date has no presence check here, so a cancel response is
            // parsed as always carrying a date. It is converted with the same pattern that
            // toJsonNode writes.
            m_Date = GetDTfromString("yyyy-MM-dd'T'HH:mm:ss.SSSXXX", (string)(jsonGetChild(node, "Date").getValue()));
        }

        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }

        public string TransactionId
        {
            get { return m_TransactionId; }
            set { m_TransactionId = value; }
        }

        public string OrderId
        {
            get { return m_OrderId; }
            set { m_OrderId = value; }
        }

        public DateTime? Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }

        /// <summary>
        /// Date is written without a null check. If it was never set, the (DateTime) cast on a null
        /// DateTime? throws InvalidOperationException, so callers must set Date before calling
        /// this.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", m_ResponseHeader);
            jsonAddChild(node, "TransactionId", m_TransactionId);
            if (m_OrderId != null) jsonAddChild(node, "OrderId", m_OrderId);
            // Uses the same pattern as the JSON constructor, so a parsed Date is written back in
            // the same form.
            jsonAddChild(node, "Date", SetStringfromDT("yyyy-MM-dd'T'HH:mm:ss.SSSXXX", (DateTime)m_Date));

            return node;
        }
    }

    /// <summary>
    /// Direct-refund response, structured like Response_Refund: three required parts and an
    /// optional Dcc.
    /// </summary>
    public class Response_RefundDirect : SaferpayMessage
    {
        private ResponseHeader m_ResponseHeader = null;

        private Transaction m_Transaction = null;

        private PaymentMeans m_PaymentMeans = null;

        private Dcc m_Dcc = null;

        public Response_RefundDirect() {}

        public Response_RefundDirect(Response_RefundDirect value)
        {
            m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
            m_Transaction = value.m_Transaction != null ? new Transaction(value.m_Transaction) : null;
            m_PaymentMeans = value.m_PaymentMeans != null ? new PaymentMeans(value.m_PaymentMeans) : null;
            m_Dcc = value.m_Dcc != null ? new Dcc(value.m_Dcc) : null;
        }

        /// <summary>
        /// Dcc is parsed only when present; the other three children must exist.
        /// </summary>
        public Response_RefundDirect(JsonNode node)
        {
            m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
            m_Transaction = new Transaction(jsonGetChild(node, "Transaction"));
            m_PaymentMeans = new PaymentMeans(jsonGetChild(node, "PaymentMeans"));
            if (jsonHasChild(node, "Dcc") == true) m_Dcc = new Dcc(jsonGetChild(node, "Dcc"));
        }

        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }

        public Transaction Transaction
        {
            get { return m_Transaction; }
            set { m_Transaction = value; }
        }

        public PaymentMeans PaymentMeans
        {
            get { return m_PaymentMeans; }
            set { m_PaymentMeans = value; }
        }

        public Dcc Dcc
        {
            get { return m_Dcc; }
            set { m_Dcc = value; }
        }

        /// <summary>
        /// Adds the required children in order and appends Dcc only when set.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", m_ResponseHeader);
            jsonAddChild(node, "Transaction", m_Transaction);
            jsonAddChild(node, "PaymentMeans", m_PaymentMeans);
            if (m_Dcc != null) jsonAddChild(node, "Dcc", m_Dcc);

            return node;
        }
    }

    /// <summary>
    /// Inquire request, identifying a transaction by terminal id and transaction reference; all
    /// three members are required.
    /// </summary>
    public class Request_Inquire : SaferpayMessage
    {
        private RequestHeader m_RequestHeader = null;

        private long? m_TerminalId = null;

        private TransactionReference m_TransactionReference = null;

        public Request_Inquire() {}

        public Request_Inquire(Request_Inquire value)
        {
            m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
            m_TerminalId = value.m_TerminalId;
            m_TransactionReference = value.m_TransactionReference != null ? new TransactionReference(value.m_TransactionReference) : null;
        }

        public Request_Inquire(JsonNode node)
        {
            m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
            // Same unboxing rule as in Request_RefundDirect: getValue must yield a long, or the
            // cast throws InvalidCastException.
            m_TerminalId = (long)(jsonGetChild(node, "TerminalId").getValue());
            m_TransactionReference = new TransactionReference(jsonGetChild(node, "TransactionReference"));
        }

        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }

        public long? TerminalId
        {
            get { return m_TerminalId; }
            set { m_TerminalId = value; }
        }

        public TransactionReference TransactionReference
        {
            get { return m_TransactionReference; }
            set { m_TransactionReference = value; }
        }

        /// <summary>
        /// TerminalId is added as a nullable value without a null check, so it has to be set on
        /// hand-built requests.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Request");
            jsonAddChild(node, "RequestHeader", m_RequestHeader);
            jsonAddChild(node, "TerminalId", m_TerminalId);
            jsonAddChild(node, "TransactionReference", m_TransactionReference);

            return node;
        }
    }

    /// <summary>
    /// Inquire response, with the same required parts and optional Dcc as the refund responses.
    /// </summary>
    public class Response_Inquire : SaferpayMessage
    {
        private ResponseHeader m_ResponseHeader = null;

        private Transaction m_Transaction = null;

        private PaymentMeans m_PaymentMeans = null;

        private Dcc m_Dcc = null;

        public Response_Inquire() {}

        public Response_Inquire(Response_Inquire value)
        {
            m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
            m_Transaction = value.m_Transaction != null ? new Transaction(value.m_Transaction) : null;
            m_PaymentMeans = value.m_PaymentMeans != null ? new PaymentMeans(value.m_PaymentMeans) : null;
            m_Dcc = value.m_Dcc != null ? new Dcc(value.m_Dcc) : null;
        }

        /// <summary>
        /// Only Dcc is guarded by jsonHasChild.
        /// </summary>
        public Response_Inquire(JsonNode node)
        {
            m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
            m_Transaction = new Transaction(jsonGetChild(node, "Transaction"));
            m_PaymentMeans = new PaymentMeans(jsonGetChild(node, "PaymentMeans"));
            if (jsonHasChild(node, "Dcc") == true) m_Dcc = new Dcc(jsonGetChild(node, "Dcc"));
        }

        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }

        public Transaction Transaction
        {
            get { return m_Transaction; }
            set { m_Transaction = value; }
        }

        public PaymentMeans PaymentMeans
        {
            get { return m_PaymentMeans; }
            set { m_PaymentMeans = value; }
        }

        public Dcc Dcc
        {
            get { return m_Dcc; }
            set { m_Dcc = value; }
        }

        /// <summary>
        /// Writes the same children the constructor reads, with Dcc only when non-null.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", m_ResponseHeader);
            jsonAddChild(node, "Transaction", m_Transaction);
            jsonAddChild(node, "PaymentMeans", m_PaymentMeans);
            if (m_Dcc != null) jsonAddChild(node, "Dcc", m_Dcc);

            return node;
        }
    }

    /// <summary>
    /// Insert-alias request: a header, the alias registration part and a transaction reference
    /// string, all required.
    /// </summary>
    public class Request_InsertAlias : SaferpayMessage
    {
        private RequestHeader m_RequestHeader = null;

        private RegisterAlias m_RegisterAlias = null;

        /// <summary>
        /// Kept as a plain string, so the copy constructor shares it by assignment rather than
        /// rebuilding it.
        /// </summary>
        private string m_SixTransactionReference = null;

        public Request_InsertAlias() {}

        public Request_InsertAlias(Request_InsertAlias value)
        {
            m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
            m_RegisterAlias = value.m_RegisterAlias != null ? new RegisterAlias(value.m_RegisterAlias) : null;
            m_SixTransactionReference = value.m_SixTransactionReference;
        }

        /// <summary>
        /// All three children are read without presence checks, and the reference string is cast
        /// straight from its node value.
        /// </summary>
        public Request_InsertAlias(JsonNode node)
        {
            m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
            m_RegisterAlias = new RegisterAlias(jsonGetChild(node, "RegisterAlias"));
            // Requires getValue to yield a string, or the cast throws InvalidCastException.
            m_SixTransactionReference = (string)(jsonGetChild(node, "SixTransactionReference").getValue());
        }

        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }

        public RegisterAlias RegisterAlias
        {
            get { return m_RegisterAlias; }
            set { m_RegisterAlias = value; }
        }

        public string SixTransactionReference
        {
            get { return m_SixTransactionReference; }
            set { m_SixTransactionReference = value; }
        }

        /// <summary>
        /// All members are written unconditionally, so each must be set on a hand-built request.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Request");
            jsonAddChild(node, "RequestHeader", m_RequestHeader);
            jsonAddChild(node, "RegisterAlias", m_RegisterAlias);
            jsonAddChild(node, "SixTransactionReference", m_SixTransactionReference);

            return node;
        }
    }

    /// <summary>
    /// Insert-alias response, holding the header, the created alias and the payment means it refers
    /// to.
    /// </summary>
    public class Response_InsertAlias : SaferpayMessage
    {
        private ResponseHeader m_ResponseHeader = null;

        private Alias m_Alias = null;

        private PaymentMeans m_PaymentMeans = null;

        public Response_InsertAlias() {}

        public Response_InsertAlias(Response_InsertAlias value)
        {
            m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
            m_Alias = value.m_Alias != null ? new Alias(value.m_Alias) : null;
            m_PaymentMeans = value.m_PaymentMeans != null ? new PaymentMeans(value.m_PaymentMeans) : null;
        }

        /// <summary>
        /// All three children are required; none is checked with jsonHasChild.
        /// </summary>
        public Response_InsertAlias(JsonNode node)
        {
            m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
            m_Alias = new Alias(jsonGetChild(node, "Alias"));
            m_PaymentMeans = new PaymentMeans(jsonGetChild(node, "PaymentMeans"));
        }

        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }

        public Alias Alias
        {
            get { return m_Alias; }
            set { m_Alias = value; }
        }

        public PaymentMeans PaymentMeans
        {
            get { return m_PaymentMeans; }
            set { m_PaymentMeans = value; }
        }

        /// <summary>
        /// Writes the three parts in the same order they are parsed.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", m_ResponseHeader);
            jsonAddChild(node, "Alias", m_Alias);
            jsonAddChild(node, "PaymentMeans", m_PaymentMeans);

            return node;
        }
    }

    /// <summary>
    /// Batch-close request, carrying only the header and the terminal id.
    /// </summary>
    public class Request_BatchClose : SaferpayMessage
    {
        private RequestHeader m_RequestHeader = null;

        private long? m_TerminalId = null;

        public Request_BatchClose() {}

        public Request_BatchClose(Request_BatchClose value)
        {
            m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
            m_TerminalId = value.m_TerminalId;
        }

        /// <summary>
        /// Both children are required; the terminal id must come out of getValue as a long for the
        /// cast to succeed.
        /// </summary>
        public Request_BatchClose(JsonNode node)
        {
            m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
            m_TerminalId = (long)(jsonGetChild(node, "TerminalId").getValue());
        }

        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }

        public long? TerminalId
        {
            get { return m_TerminalId; }
            set { m_TerminalId = value; }
        }

        /// <summary>
        /// TerminalId is added without a null check, so it must be set on hand-built requests.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Request");
            jsonAddChild(node, "RequestHeader", m_RequestHeader);
            jsonAddChild(node, "TerminalId", m_TerminalId);

            return node;
        }
    }

    /// <summary>
    /// Batch-close response, whose only content is the response header.
    /// </summary>
    public class Response_BatchClose : SaferpayMessage
    {
        private ResponseHeader m_ResponseHeader = null;

        public Response_BatchClose() {}

        public Response_BatchClose(Response_BatchClose value)
        {
            m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
        }

        /// <summary>
        /// Parses only ResponseHeader; any other children in the node are ignored.
        /// </summary>
        public Response_BatchClose(JsonNode node)
        {
            m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
        }

        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }

        /// <summary>
        /// Produces a "Response" node with just the header child.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node;

            node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", m_ResponseHeader);

            return node;
        }
    }
}
