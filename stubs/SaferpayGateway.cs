// Stand-in for the Saferpay payment gateway (the JSON payment service) that TimApi's BackendSaferpay posts to:
// plain HTTP on 127.0.0.1:PORT. BackendSaferpay appends '/' to SaferpayBaseUrl and resolves the paths of
// Protocol/Constants/Saferpay/HttpPostCode.cs against it, so any prefix before "Payment/v1/" is taken (BaseUrl gives ".../api").
// It checks "Authorization: Basic <base64 of USER:PASSWORD>" (BackendSaferpay sends "Basic " + SaferpayCredentials
// as set, so that setting holds the base64) against the credentials given at start, or takes any non-empty one;
// RequestHeader.CustomerId and TerminalId (where sent) against those given at start, or takes any.
// Field names, nesting and formats follow the library's Saferpay classes (SaferpayContainer readers):
//   ResponseHeader {SpecVersion, RequestId} echoes the RequestHeader   Protocol/Saferpay/ResponseHeader.cs
//   Transaction {Type, Status, Id, Date, Amount {Value, CurrencyCode}, OrderId}  Protocol/Saferpay/Transaction.cs, Amount.cs
//     Status AUTHORIZED|CAPTURED|CANCELED (Protocol/Constants/Saferpay/Status.cs), Type PAYMENT (TransactionType.cs; refunds: REFUND),
//     Date "yyyy-MM-ddTHH:mm:ss.fff+hh:mm" (read by SaferpayContainer.GetDTfromString, format "yyyy-MM-dd'T'HH:mm:ss.SSSXXX")
//   PaymentMeans {Brand {PaymentMethod, Name}, DisplayText, Card {MaskedNumber, ExpYear, ExpMonth}}  Protocol/Saferpay/PaymentMeans.cs,
//     Brand.cs, Card.cs (ExpYear/ExpMonth numbers: read as long?)
//   error: ResponseHeader, Behavior, ErrorName, ErrorMessage[, ErrorDetail[]] with a 4xx status  Protocol/Saferpay/AuthorizationMessages.cs
//     Response_Error; names from Protocol/Constants/Saferpay/ErrorName.cs, behaviours from Behavior.cs
// Rules: authorizations (AuthorizeDirect on an alias it knows, AuthorizeReferenced on a transaction it issued) get a new id,
// status AUTHORIZED and the amount sent, declined over the limit given at start; Capture/Cancel need AUTHORIZED; refunds
// need a CAPTURED payment and at most its unrefunded amount, and are booked CAPTURED (the library never captures them);
// Batch/Close closes the terminal's captured transactions; InsertAlias issues an alias for a SixTransactionReference.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using Json = System.Collections.Generic.Dictionary<string, object>;

namespace Stubs
{
    public class SaferpayGateway : IDisposable
    {
        private class Card { public string Masked; public int ExpYear, ExpMonth; }
        private class Txn
        {
            public string Id, Type, Status, OrderId, Currency, TerminalId; public long Amount, Refunded;
            public DateTime Date; public Card Card; public bool Closed;
        }
        private class Refusal : Exception
        {
            public readonly int Status; public readonly string Name, Behavior; public readonly string[] Detail;
            public Refusal(int status, string name, string message, string behavior = "ABORT", params string[] detail)
                : base(message) { Status = status; Name = name; Behavior = behavior; Detail = detail; }
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly JavaScriptSerializer json = new JavaScriptSerializer();
        private readonly string credentials, terminalId, customerId;
        private readonly long declineAbove;
        /// <summary>
        /// Transactions and aliases exist only in this instance's memory and start empty each time
        /// it is created. The Saferpay service keeps them across connections and restarts.
        /// </summary>
        private readonly Dictionary<string, Txn> transactions = new Dictionary<string, Txn>();
        private readonly Dictionary<string, Card> aliases = new Dictionary<string, Card>();
        private int lastId, batch = 1;

        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/api"; } }
        public TextWriter Log { get; set; } = TextWriter.Null;

        /// <param name="credentials">"USER:PASSWORD" to require, or null to take any non-empty Basic credentials</param>
        /// <param name="declineAbove">authorizations over this amount (minor units) are declined</param>
        /// <param name="aliases">aliases known from the start (besides those InsertAlias issues)</param>
        public SaferpayGateway(int port = 0, string credentials = null, string terminalId = null, string customerId = null,
            long declineAbove = long.MaxValue, params string[] aliases)
        {
            this.credentials = credentials; this.terminalId = terminalId; this.customerId = customerId;
            this.declineAbove = declineAbove;
            foreach (string alias in aliases) this.aliases[alias] = CardFrom(alias);
            for (int attempt = 0; ; attempt++)
            {
                Port = port != 0 ? port : FreePort();
                listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
                try { listener.Start(); break; }
                catch (HttpListenerException) when (port == 0 && attempt < 10) { listener.Prefixes.Clear(); }
            }
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static void Run(string[] args)
        {
            int port = 0; string credentials = null, terminal = null, customer = null; long limit = long.MaxValue;
            List<string> aliases = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--credentials": credentials = args[++i]; break;
                    case "--terminal": terminal = args[++i]; break;
                    case "--customer": customer = args[++i]; break;
                    case "--decline-above": limit = long.Parse(args[++i]); break;
                    case "--alias": aliases.Add(args[++i]); break;
                    default: port = int.Parse(args[i]); break;
                }
            }
            using (SaferpayGateway gateway = new SaferpayGateway(port, credentials, terminal, customer, limit, aliases.ToArray()) { Log = Console.Out })
            {
                Console.WriteLine("Saferpay gateway stand-in on 127.0.0.1:" + gateway.Port + " (SaferpayBaseUrl=" + gateway.BaseUrl + ")");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    try { Handle(context); }
                    catch (HttpListenerException) { }
                    catch (IOException) { }
                }
            }
            catch (HttpListenerException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        private void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath, body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            Json request = null, header = null;
            try { request = json.DeserializeObject(body) as Json; } catch (ArgumentException) { }
            if (request != null) header = request.TryGetValue("RequestHeader", out object h) ? h as Json : null;
            // ResponseHeader: SpecVersion and RequestId of the request (Response_* read both as strings)
            Json answer = new Json { { "ResponseHeader", new Json { { "SpecVersion", Get(header, "SpecVersion") }, { "RequestId", Get(header, "RequestId") } } } };
            int status = 200;
            try
            {
                CheckAuthorization(context.Request.Headers["Authorization"]);
                int at = path.IndexOf("Payment/v1/", StringComparison.Ordinal);
                string operation = at < 0 || context.Request.HttpMethod != "POST" ? "" : path.Substring(at + "Payment/v1/".Length);
                if (!Operations.Contains(operation)) throw new Refusal(404, "ACTION_NOT_SUPPORTED", "No such action: " + context.Request.HttpMethod + " " + path);
                if (request == null) throw new Refusal(400, "VALIDATION_FAILED", "Request is not a JSON object");
                CheckRequestHeader(header);
                lock (transactions) Answer(operation, request, answer);
            }
            catch (Refusal refusal)
            {
                status = refusal.Status;
                answer["Behavior"] = refusal.Behavior;
                answer["ErrorName"] = refusal.Name;
                answer["ErrorMessage"] = refusal.Message;
                if (refusal.Detail.Length > 0) answer["ErrorDetail"] = refusal.Detail;
            }
            string text = json.Serialize(answer);
            Log.WriteLine("<- " + context.Request.HttpMethod + " " + path + " " + body);
            Log.WriteLine("-> " + status + " " + text);
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static readonly string[] Operations =
        {
            "Transaction/AuthorizeDirect", "Transaction/AuthorizeReferenced", "Transaction/Capture", "Transaction/Refund",
            "Transaction/RefundDirect", "Transaction/Cancel", "Transaction/Inquire", "Batch/Close",
            "OmniChannel/InsertAlias", "OmniChannel/AcquireTransaction",
        };

        private void Answer(string operation, Json request, Json answer)
        {
            Txn txn;
            switch (operation)
            {
                case "Transaction/AuthorizeDirect": // Request_AuthorizeDirect: TerminalId, Payment {Amount, OrderId}, PaymentMeans {Alias {Id}}
                    CheckTerminal(request);
                    txn = Authorize(Obj(request, "Payment"), AliasCard(request), Str(request, "TerminalId"));
                    AddTransaction(answer, txn);
                    break;
                case "Transaction/AuthorizeReferenced": // Request_AuthorizeReferenced: TerminalId, Payment, TransactionReference {TransactionId}
                    CheckTerminal(request);
                    txn = Authorize(Obj(request, "Payment"), Find(Obj(request, "TransactionReference")).Card, Str(request, "TerminalId"));
                    AddTransaction(answer, txn);
                    break;
                case "Transaction/Capture": // Request_Capture: TransactionReference {TransactionId}, [Amount]; Response_Capture: CaptureId, Status, Date
                    txn = Find(Obj(request, "TransactionReference"));
                    RequireAuthorized(txn);
                    if (request.ContainsKey("Amount"))
                    {
                        long amount = Amount(Obj(request, "Amount"), txn.Currency);
                        if (amount > txn.Amount) throw new Refusal(400, "AMOUNT_INVALID", "Capture amount " + amount + " is over the authorized " + txn.Amount);
                        txn.Amount = amount;
                    }
                    txn.Status = "CAPTURED";
                    answer["CaptureId"] = txn.Id + "c";
                    answer["Status"] = txn.Status;
                    answer["Date"] = Date(DateTime.Now);
                    break;
                case "Transaction/Cancel": // Request_Cancel: TransactionReference {TransactionId}; Response_Cancel (Protocol/Saferpay/TransactionAliasBatchMessages.cs): TransactionId, [OrderId], Date
                    txn = Find(Obj(request, "TransactionReference"));
                    RequireAuthorized(txn);
                    txn.Status = "CANCELED";
                    answer["TransactionId"] = txn.Id;
                    if (txn.OrderId != null) answer["OrderId"] = txn.OrderId;
                    answer["Date"] = Date(DateTime.Now);
                    break;
                case "Transaction/Refund": // Request_Refund: Refund {Amount, OrderId}, CaptureReference {TransactionId}
                    Txn payment = Find(Obj(request, "CaptureReference"));
                    if (payment.Type != "PAYMENT" || payment.Status != "CAPTURED")
                        throw new Refusal(400, "TRANSACTION_IN_WRONG_STATE", "Transaction " + payment.Id + " is " + payment.Type + " " + payment.Status + ", not a captured payment");
                    Json refund = Obj(request, "Refund");
                    long refunded = Amount(Obj(refund, "Amount"), payment.Currency);
                    if (refunded > payment.Amount - payment.Refunded)
                        throw new Refusal(400, "AMOUNT_INVALID", "Refund " + refunded + " is over the unrefunded " + (payment.Amount - payment.Refunded));
                    payment.Refunded += refunded;
                    AddTransaction(answer, NewTxn("REFUND", "CAPTURED", refunded, payment.Currency, Get(refund, "OrderId"), payment.Card, payment.TerminalId));
                    break;
                case "Transaction/RefundDirect": // Request_RefundDirect: TerminalId, Refund {Amount, OrderId}, PaymentMeans {Alias {Id}}
                    CheckTerminal(request);
                    Json direct = Obj(request, "Refund"), amountNode = Obj(direct, "Amount");
                    AddTransaction(answer, NewTxn("REFUND", "CAPTURED", Amount(amountNode, null), Get(amountNode, "CurrencyCode"),
                        Get(direct, "OrderId"), AliasCard(request), Str(request, "TerminalId")));
                    break;
                case "Transaction/Inquire": // Request_Inquire: TerminalId, TransactionReference {TransactionId}; Response_Inquire: Transaction, PaymentMeans
                    CheckTerminal(request);
                    AddTransaction(answer, Find(Obj(request, "TransactionReference")));
                    break;
                case "OmniChannel/AcquireTransaction": // Request_AcquireTransaction (Portable/...): TerminalId, SixTransactionReference
                    CheckTerminal(request);
                    string reference = Reference(request);
                    if (!transactions.TryGetValue(reference.Split(':')[3], out txn))
                        throw new Refusal(404, "LOOKUP_FAILED", "No transaction for reference " + reference);
                    AddTransaction(answer, txn);
                    break;
                case "OmniChannel/InsertAlias": // Request_InsertAlias: RegisterAlias {IdGenerator, [Id]}, SixTransactionReference; Response_InsertAlias: Alias {Id}, PaymentMeans
                    Json register = Obj(request, "RegisterAlias");
                    string source = Reference(request);
                    string alias = Get(register, "IdGenerator") == "MANUAL" ? Str(register, "Id") : Guid.NewGuid().ToString("N").ToUpperInvariant();
                    Card card = transactions.TryGetValue(source.Split(':')[3], out txn) ? txn.Card : CardFrom(source);
                    aliases[alias] = card;
                    answer["Alias"] = new Json { { "Id", alias } };
                    answer["PaymentMeans"] = PaymentMeans(card);
                    break;
                case "Batch/Close": // Request_BatchClose: TerminalId; Response_BatchClose: ResponseHeader only
                    CheckTerminal(request);
                    string terminal = Str(request, "TerminalId");
                    List<Txn> closed = transactions.Values.Where(t => t.Status == "CAPTURED" && !t.Closed && t.TerminalId == terminal).ToList();
                    // Closing a batch here only marks the transactions and writes a log line. No
                    // settlement takes place, as it would when Saferpay's Batch/Close submits a
                    // terminal's transactions.
                    closed.ForEach(t => t.Closed = true);
                    Log.WriteLine("batch " + batch++ + " of terminal " + terminal + " closed: " + closed.Count + " transactions, "
                        + string.Join(", ", closed.GroupBy(t => t.Currency).Select(g => g.Key + " " + g.Sum(t => t.Type == "REFUND" ? -t.Amount : t.Amount))));
                    break;
            }
        }

        private Txn Authorize(Json payment, Card card, string terminal)
        {
            Json amountNode = Obj(payment, "Amount");
            long amount = Amount(amountNode, null);
            // The fixed limit is the only reason for a decline here. With Saferpay the acquirer's
            // answer on the card decides whether an authorization is declined.
            if (amount > declineAbove)
                throw new Refusal(402, "TRANSACTION_DECLINED", "Amount " + amount + " is over the limit " + declineAbove, "OTHER_MEANS");
            return NewTxn("PAYMENT", "AUTHORIZED", amount, Get(amountNode, "CurrencyCode"), Get(payment, "OrderId"), card, terminal);
        }

        private Txn NewTxn(string type, string status, long amount, string currency, string orderId, Card card, string terminal)
        {
            Txn txn = new Txn { Id = "T" + (++lastId).ToString("D8"), Type = type, Status = status, Amount = amount, Currency = currency,
                                OrderId = orderId, Card = card, TerminalId = terminal, Date = DateTime.Now };
            transactions[txn.Id] = txn;
            return txn;
        }

        private void AddTransaction(Json answer, Txn txn)
        {
            Json transaction = new Json
            {
                { "Type", txn.Type }, { "Status", txn.Status }, { "Id", txn.Id }, { "Date", Date(txn.Date) },
                { "Amount", new Json { { "Value", txn.Amount.ToString(CultureInfo.InvariantCulture) }, { "CurrencyCode", txn.Currency } } },
            };
            if (txn.OrderId != null) transaction["OrderId"] = txn.OrderId;
            answer["Transaction"] = transaction;
            answer["PaymentMeans"] = PaymentMeans(txn.Card);
        }

        private static Json PaymentMeans(Card card)
        {
            // Every card is reported with the brand VISA, whatever the alias or reference it came
            // from. Saferpay reports the brand of the actual means of payment.
            return new Json
            {
                { "Brand", new Json { { "PaymentMethod", "VISA" }, { "Name", "VISA" } } }, // a PaymentMethod constant (Protocol/Constants/Saferpay/PaymentMethod.cs)
                { "DisplayText", card.Masked },
                { "Card", new Json { { "MaskedNumber", card.Masked }, { "ExpYear", card.ExpYear }, { "ExpMonth", card.ExpMonth } } },
            };
        }

        // A card for an alias or terminal reference the gateway has no card for: the last four digits found in it.
        private static Card CardFrom(string source)
        {
            string digits = new string(source.Where(char.IsDigit).ToArray()).PadLeft(4, '0');
            // The expiry is made up as December of the year three after the current one. Saferpay
            // returns the card's own expiry.
            return new Card { Masked = "xxxxxxxxxxxx" + digits.Substring(digits.Length - 4), ExpYear = DateTime.Now.Year + 3, ExpMonth = 12 };
        }

        private static string Date(DateTime date)
        {
            return date.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz", CultureInfo.InvariantCulture);
        }

        private void CheckAuthorization(string authorization)
        {
            string given = authorization != null && authorization.StartsWith("Basic ") ? authorization.Substring(6).Trim() : "";
            if (given == "") throw new Refusal(401, "AUTHENTICATION_FAILED", "No Basic authorization");
            if (credentials == null) return;
            string decoded;
            try { decoded = Encoding.UTF8.GetString(Convert.FromBase64String(given)); }
            catch (FormatException) { decoded = null; }
            if (decoded != credentials) throw new Refusal(401, "AUTHENTICATION_FAILED", "Wrong credentials");
        }

        // RequestHeader {SpecVersion, RequestId, CustomerId, RetryIndicator} (Protocol/Saferpay/RequestHeader.cs)
        private void CheckRequestHeader(Json header)
        {
            if (header == null) throw new Refusal(400, "VALIDATION_FAILED", "RequestHeader missing", "ABORT", "RequestHeader");
            Str(header, "SpecVersion"); Str(header, "RequestId");
            string customer = Str(header, "CustomerId");
            if (customerId != null && customer != customerId) throw new Refusal(403, "PERMISSION_DENIED", "Unknown CustomerId " + customer);
        }

        private void CheckTerminal(Json request) // TerminalId: a number in the library's requests, compared as text
        {
            string terminal = Str(request, "TerminalId");
            if (terminalId != null && terminal != terminalId) throw new Refusal(403, "PERMISSION_DENIED", "Unknown TerminalId " + terminal);
        }

        private Card AliasCard(Json request)
        {
            string alias = Str(Obj(Obj(request, "PaymentMeans"), "Alias"), "Id");
            if (!aliases.TryGetValue(alias, out Card card)) throw new Refusal(400, "ALIAS_INVALID", "Unknown alias " + alias);
            return card;
        }

        private Txn Find(Json reference)
        {
            string id = Str(reference, "TransactionId");
            if (!transactions.TryGetValue(id, out Txn txn)) throw new Refusal(404, "TRANSACTION_NOT_FOUND", "Unknown transaction " + id);
            return txn;
        }

        private static void RequireAuthorized(Txn txn)
        {
            if (txn.Status == "CAPTURED") throw new Refusal(400, "TRANSACTION_ALREADY_CAPTURED", "Transaction " + txn.Id + " is captured");
            if (txn.Status != "AUTHORIZED") throw new Refusal(400, "TRANSACTION_IN_WRONG_STATE", "Transaction " + txn.Id + " is " + txn.Status);
        }

        // SixTransactionReference "SRC:ACQ:TYPE:REFERENCE" (TimApi's SixTransactionReference); its last part is looked up as a transaction id.
        private static string Reference(Json request)
        {
            string reference = Str(request, "SixTransactionReference");
            if (reference.Split(':').Length != 4) throw new Refusal(400, "VALIDATION_FAILED", "Invalid SixTransactionReference " + reference, "ABORT", "SixTransactionReference");
            return reference;
        }

        // Amount {Value: minor units as a string, CurrencyCode} (ConvertTimApi2Saferpay.convertAmount)
        private static long Amount(Json amount, string currency)
        {
            string value = Str(amount, "Value"), code = Str(amount, "CurrencyCode");
            if (!long.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out long minor) || minor <= 0)
                throw new Refusal(400, "AMOUNT_INVALID", "Invalid amount " + value);
            if (code.Length != 3 || (currency != null && code != currency))
                throw new Refusal(400, "CURRENCY_INVALID", "Invalid currency " + code + (currency != null ? ", transaction is in " + currency : ""));
            return minor;
        }

        private static Json Obj(Json node, string name)
        {
            if (node.TryGetValue(name, out object value) && value is Json child) return child;
            throw new Refusal(400, "VALIDATION_FAILED", name + " missing", "ABORT", name);
        }

        private static string Str(Json node, string name)
        {
            string value = Get(node, name);
            if (string.IsNullOrEmpty(value)) throw new Refusal(400, "VALIDATION_FAILED", name + " missing", "ABORT", name);
            return value;
        }

        private static string Get(Json node, string name)
        {
            return node != null && node.TryGetValue(name, out object value) && value != null && !(value is Json) && !(value is object[])
                ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
