// Stand-in for the SIXml payment terminal (a device) that SOLVEFEN.TimApi's Terminal drives through
// BackendSixml, the Sixml state machine and SocketCommEndpoint. It listens on 127.0.0.1:7784 (TimApi's
// default ConnectionIPPort) or the port given (0 = a free one, see Port) and speaks SIXml over TCP in the
// frame fixed for this project: 2 bytes big-endian length (= XML bytes + 1), 1 protocol byte (1 = SIXml
// XML), then the XML bytes (UTF-8), no HDLC.
//
// Each sixml:Request gets one sixml:Response echoing FunctionGroup, Function and SequenceNumber, with
// ResultCode 0 and the content the library's Response_* classes read, computed from the request and from
// what this terminal has done (running TransSeq/ActSeqCounter, a journal of transactions, counters since
// the last Balance/Reconciliation, receipts). It echoes KeepAlive notifications, sends a TerminalStatus
// notification (before the answer) whenever a request changes its state, and never sends a Response
// nobody asked for.
//   mono Stubs.exe terminal [PORT] [--limit=AMOUNT] [--busy=SECONDS | --busy-until=TIME]
//                           [--terminal-id=ID] [--without=Function,...] [--card-wait=SECONDS]
//   --limit      transactions over AMOUNT (currency units, e.g. 100.00) are declined: ResultCode 801
//                (TrxLimitExceeded) with a sixml:ErrorMessage
//   --busy...    until then every request but the Status group gets ResultCode 707 (BusyMaintenance) after
//                a TerminalStatus "Busy"; when the time is reached it reports "Idle" again
//   --without    leaves these Functions out of the features it reports and refuses them (709)
//   --card-wait  a transaction waits this long for the card before it is answered; meanwhile a Cancel
//                notification ends it with ResultCode 50 (ApiCancelEcr) and an AmtAdjustment sets its amount
// Other refusals: unknown Function 709 (SixmlUnsupportedRequest); not logged in, not activated, Commit or
// Rollback with nothing pending, a transaction while one waits for commit 705 (SixmlWrongState); a
// Reversal of an unknown reference 704 (SixmlUnknownReferenceNumber).
//
// Where the wire shapes come from (paths under 005_TimApi/src):
//  roots, attributes, error text: Protocol/Sixml/Request.cs, Protocol/Sixml/Response.cs (TimeStamp
//    "yyyyMMdd'T'HHmmssZ" as Protocol/SixmlContainer.cs SetStringfromDT), Protocol/Sixml/Notification.cs,
//    Protocol/Sixml/Response_Error.cs; dispatch of answers: Backends/BackendSixml.cs
//    (commEndpoint_MessageReceived2: 0 = ok, 705, 707, else error); result codes:
//    Protocol/Constants/Sixml/ResultCode.cs
//  Function/FunctionGroup pairs: the constructors of the Request_*.cs classes; KeepAlive and TerminalStatus:
//    Protocol/Sixml/Notification_KeepAlive.cs, Protocol/Sixml/Notification_TerminalStatus.cs
//  Features: shape from Backends/SixmlMessageHacks.cs, values as read by actionProcessResponseFeatureRequest
//    (StateMachine/Sixml/StateMachine.AdminResponseActions.cs: bitmasks hex, level decimal, AutoCommit 0/1/2);
//    bits from Protocol/Constants/Sixml/AdminFunctions.cs, Protocol/Constants/Sixml/StatusFunctions.cs,
//    Protocol/Constants/Sixml/{FinancialTransactions,Guides,DialogFunctions}.generated.cs,
//    Protocol/Constants/Sixml/{NonFinancialTransactions,RemoteFunctions}.cs, protocol level 3
//    from Protocol/Constants/Sixml/ProtocolLevel.cs. The FeatureType strings are not in the code
//    yet (Constants.Sixml.FeatureType is missing): they follow OptionType.cs ("SixmlAutoCommit" ->
//    "sixml:AutoCommit"); see FeatureTypes below.
//  Login options: StateMachine/Sixml/ConvertTimApi2SIXml.cs createLoginRequest (sixml:AutoCommit, PrintOptions)
//  Activate -> ActSeqCounter (Protocol/Sixml/SixmlMessages.cs, required by
//    StateMachine/Sixml/StateMachine.Requests.cs actionProcessResponseActivate)
//  SystemInformation -> ConfigData/ReceiptHeader/Language (needed by receipts: InternalTranslations.cs)
//  Transactions: Response_Purchase.cs & co, StateMachine/Sixml/StateMachine.TransactionResponse.cs actionProcessResponseTransaction;
//    TransactionInformation (Protocol/Sixml/SixmlTypes.cs), CardData (Protocol/Sixml/CardData.cs),
//    which Functions wait for Commit: StateMachine/Sixml/StateMachine.cs conditionTransactionNoCommit
//    (not MobileTopupPurchase: Terminal.MobileTopup has no commit, its state ends without one)
//  PrintData/ReceiptItems/Receipt: Protocol/Sixml/PrintData.cs, Protocol/Sixml/Receipt*.cs,
//    types in Protocol/Constants/Sixml/ReceiptItemType.cs and Protocol/Constants/Sixml/ReceiptType.cs
//    (ReceiptType.convert throws on other names - ApiInvalidAnswer - and Activate/Deactivate/Balance are
//    converted without the Terminal's ReceiptFormatter, so these and other non-ReceiptTypes get text receipts);
//    item formats from Receipts/CustomReceiptFormatter.cs (date yyyyMMdd, time HHmmss, minor units)
//  Counters/Counter/Total/TrxDetail: Protocol/Sixml/{Counter*,Total,SixmlTypes}.cs,
//    read by StateMachine/Sixml/ConvertSIXml2TimApi.cs convertCounters (Exponent, Act/PeriodSeqCounter required)
//  L3-L9 answers: the Response_* class of each Function and its actionProcessResponse* in the Sixml
//    StateMachine partials (StateMachine/Sixml/StateMachine*.cs)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Stubs
{
    public class SixmlTerminal : IDisposable
    {
        public const int DefaultPort = 7784;

        public class Options
        {
            public decimal? Limit;                        // decline transactions above (currency units)
            public DateTime BusyUntil = DateTime.MinValue; // 707 until then
            public string TerminalId = "10007784";
            public HashSet<string> Without = new HashSet<string>();
            public TimeSpan CardWait;                     // transactions wait this long for the card
            public TextWriter Log;
        }

        // Feature bitmasks: request FunctionGroup, FeatureType, Function per bit (bit i = 1 << i);
        // null = bit unused or a notification this terminal never sends.
        static readonly (string Group, string Feature, string[] Bits)[] Masks =
        {
            ("Admin", "sixml:AdminFunctions", new[] { "Login", "Logout", "Reconfig", "Reboot", "SoftwareUpdate", "Activate",
                "Deactivate", "CounterRequest", "Reconciliation", "Balance", "OpenDialogMode", "CloseDialogMode", null /*TransmitLog*/,
                null /*StartReaderCleaning*/, "DccRates", "ChangeSettings", "ReceiptRequest", "CloseReader", "OpenReader", "EjectCard",
                "OpenMaintenanceWindow", "CloseMaintenanceWindow", "ActivateServiceMenu", "MobileTopupIssuerInfo" }),
            ("Status", "sixml:StatusFunctions", new[] { "FeatureRequest", "KeepAlive", "TerminalStatus", "SystemInformation",
                "ApplicationInformation", "HardwareInformation", null, null, null, null, null, null, null, "TransactionInfoRequest" }),
            ("FinTransaction", "sixml:FinancialTransactions", new[] { "Purchase", "Credit", "Reversal", "PreAuthorization",
                "CashAdvance", "Commit", "Rollback", "Giro", "Combined", "AuthorizeCredit", "AuthorizeDeposit", "FinalizePurchase", null,
                "PurchaseForcedAcceptance", "PurchaseWithCashback", "PurchasePhoneAuthorized", "LoadVoucher", "CollectPoints",
                "PurchaseReservation", "PurchaseReservationPhoneAuthorized", "AmtAdjustment", "PurchasePhoneOrdered",
                "PurchaseMailOrdered", "ActivateCard", "Load", "Unload", "Funding", "Refunding", "DebtRecovery",
                "MobileTopupPurchase", "MobileTopupReversal" }),
            ("NonFinTransaction", "sixml:NonFinancialTransactions", new[] { "Cancel", "BalanceInquiry", "ClientIdentification",
                "InitTransaction", "HoldCommit", "Reservation", "AdjustReservation", "CancelReservation", null, "LoyaltyData",
                "StartCheckout", "FinishCheckout", "ProvideLoyaltyBasket", "ProvideVasResult", "AccountVerification",
                null /*ThirdPartyAppData*/, "AgeCheck" }),
            ("Dialog", "sixml:DialogFunctions", new[] { "ShowSignatureCapture", "ShowDialog", "SendCardCommand", "PrintOnTerminal" }),
            ("Remote", "sixml:RemoteFunctions", new[] { null /*Screenshot*/, "DeviceMaintenance" }),
        };
        static readonly string[] Guides = { "Retail", "Unattended", "AdvancedRetail", "Banking", "Petrol", "Dialog", "Remote",
            "Gastro", "Hospitality", "ValueAddedServices" }; // bits 0..9 of Guides.generated.cs
        // FeatureType strings (see top): protocol level, guides and a few flags; the masks carry their own.
        static readonly (string Type, string Value)[] FeatureTypes =
        {
            ("sixml:ProtocolLevel", "3"), ("sixml:AutoCommit", "1"), ("ep2:Available", "1"), ("ep2:AgeCheck", "1"),
            ("hardware:DisplayCardholderInstalled", "1"), ("hardware:PrinterInstalled", "1"),
        };
        static readonly HashSet<string> NotificationsIn = new HashSet<string> { "KeepAlive", "Cancel", "HoldCommit", "AmtAdjustment" };
        static readonly HashSet<string> WaitForCommit = new HashSet<string> { "Purchase", "Credit", "FinalizePurchase", "DebtRecovery",
            "CashAdvance", "PurchaseForcedAcceptance", "PurchaseWithCashback", "PurchasePhoneAuthorized", "PurchasePhoneOrdered",
            "PurchaseMailOrdered", "Giro", "Combined", "AuthorizeCredit", "AuthorizeDeposit", "ActivateCard", "Load", "Unload",
            "Funding", "Refunding", "PurchaseReservation", "PurchaseReservationPhoneAuthorized",
            "LoadVoucher", "CollectPoints" };
        static readonly HashSet<string> Banking = new HashSet<string> { "Giro", "Combined", "AuthorizeCredit", "AuthorizeDeposit" };
        static readonly HashSet<string> ReceiptTypes = new HashSet<string> { "ActivateCard", "AdjustReservation", "BalanceInquiry",
            "CashAdvance", "CancelReservation", "Credit", "FinalizePurchase", "Load", "PreAuthorization", "Purchase",
            "PurchaseForcedAcceptance", "PurchaseMailOrdered", "PurchasePhoneAuthorized", "PurchasePhoneOrdered", "PurchaseReservation",
            "PurchaseWithCashback", "Reservation", "Reversal", "Giro", "Combined", "AuthorizeCredit", "AuthorizeDeposit",
            "AccountVerification", "Funding", "Refunding", "Unload" };
        static readonly HashSet<string> TrxDetailTypes = new HashSet<string>(ReceiptTypes.Where(t => t != "BalanceInquiry"))
            { "DebtRecovery", "LoadVoucher", "CollectPoints", "PurchaseReservationPhoneAuthorized" }; // TransactionType.cs
        static readonly HashSet<string> TrxFunctions = new HashSet<string>(Masks[2].Bits.Where(f => f != null && f != "Commit"
            && f != "Rollback" && f != "AmtAdjustment")) { "Reservation", "AdjustReservation", "CancelReservation", "AccountVerification" };

        class Card { public string Brand, Tender, Aid, Pan, Expiry, ProductType; public long AcqId; public int HolderAge; }
        /// <summary>
        /// No card is ever read here: every transaction reports one of these two fixed test cards,
        /// unlike a real terminal, where the card is the one the cardholder presents. The holder
        /// age, expiry, AID and acquirer id are all fixed values.
        /// </summary>
        static readonly Card Visa = new Card { Brand = "VISA", Tender = "Visa Credit", Aid = "A0000000031010",
            Pan = "4999990000000011", Expiry = "1229", ProductType = "Credit", AcqId = 11, HolderAge = 34 };
        static readonly Card Maestro = new Card { Brand = "Maestro", Tender = "Maestro Debit", Aid = "A0000000043060",
            Pan = "6799990000000023", Expiry = "0630", ProductType = "Debit", AcqId = 12, HolderAge = 17 };

        class Trx
        {
            public int Seq, ActSeq, Exponent = 2; public long Ref, Value, Tip, Other; public bool HasAmount, Booked, Reversed;
            public string Function, Currency = "EUR", AuthCode, EcrSeq, Result = "Successful", Error; public int Code;
            public Card Card; public DateTime Time; public Trx Original;
            /// <summary>
            /// Entry mode and CVM come only from the amount, not from how a card was presented.
            /// With an amount of at most 5000 minor units the mode is 97 with NoCvm; otherwise it
            /// is 5 with Pin. For example, 4999 gives 97 and NoCvm, and 5001 gives 5 and Pin. The
            /// limit is compared in minor units whatever the exponent, and a request without an
            /// amount always gets 5.
            /// </summary>
            public int PosEntryMode => Value <= 5000 && HasAmount ? 97 : 5;     // contactless up to 50.00, else chip
            public string Cvm => PosEntryMode == 97 ? "NoCvm" : "Pin";
            public string Masked => "XXXX XXXX XXXX " + Card.Pan.Substring(Card.Pan.Length - 4);
        }

        class Session
        {
            public TcpClient Client; public Stream Stream; public XNamespace Ns = "http://www.melrator.com/";
            public bool LoggedIn, AutoCommit = true, PrintMerchant = true, PrintCardholder = true, Maintenance, Closed;
            public string Management = "Closed", BeforeDialog = "Closed", Reader = "CardReaderEmpty", TrxStatus = "Idle", LastStatus;
            public Trx Pending; public Timer BusyEnd, CardWait; public XElement Running; public readonly object WriteLock = new object();
        }

        class Refusal : Exception { public readonly int Code; public Refusal(int code, string text) : base(text) { Code = code; } }

        readonly TcpListener listener;
        readonly Options opts;
        readonly object gate = new object();
        readonly List<Session> sessions = new List<Session>();
        /// <summary>
        /// The journal, sequence counters and period marks are kept only in memory for the life of
        /// this object. A new instance starts again with TransSeq 1, ActSeqCounter 1 and empty
        /// counters.
        /// </summary>
        readonly List<Trx> journal = new List<Trx>();
        readonly DateTime started = DateTime.Now;
        int transSeq, actSeq, balanceSeq, reconSeq, balanceMark, reconMark, shiftMark, tickets;
        Trx lastAttempt;
        XElement settings;

        public int Port { get; }

        public SixmlTerminal(int port = DefaultPort, Options options = null)
        {
            opts = options ?? new Options();
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public static void Run(string[] args)
        {
            int port = DefaultPort;
            var o = new Options { Log = Console.Out };
            foreach (string a in args)
            {
                string v = a.Contains("=") ? a.Substring(a.IndexOf('=') + 1) : a;
                if (a.StartsWith("--limit=")) o.Limit = decimal.Parse(v, CultureInfo.InvariantCulture);
                else if (a.StartsWith("--busy=")) o.BusyUntil = DateTime.Now.AddSeconds(double.Parse(v, CultureInfo.InvariantCulture));
                else if (a.StartsWith("--busy-until=")) o.BusyUntil = DateTime.Parse(v, CultureInfo.InvariantCulture);
                else if (a.StartsWith("--terminal-id=")) o.TerminalId = v;
                else if (a.StartsWith("--without=")) o.Without.UnionWith(v.Split(','));
                else if (a.StartsWith("--card-wait=")) o.CardWait = TimeSpan.FromSeconds(double.Parse(v, CultureInfo.InvariantCulture));
                else port = int.Parse(a);
            }
            using (var t = new SixmlTerminal(port, o))
            {
                Console.WriteLine("SIXml terminal stand-in on 127.0.0.1:" + t.Port + ", terminal " + o.TerminalId
                    + (o.Limit != null ? ", limit " + o.Limit?.ToString(CultureInfo.InvariantCulture) : "") + (o.BusyUntil > DateTime.Now ? ", busy until " + o.BusyUntil.ToString("T") : ""));
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            listener.Stop();
            lock (gate) foreach (Session s in sessions.ToList()) Close(s);
        }

        // ------------------------------------------------------------------ connection and framing

        void Accept()
        {
            try
            {
                while (true)
                {
                    var s = new Session { Client = listener.AcceptTcpClient() };
                    s.Stream = s.Client.GetStream();
                    s.LastStatus = StatusKey(s);
                    lock (gate) sessions.Add(s);
                    new Thread(() => Serve(s)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(Session s)
        {
            try
            {
                byte[] head;
                while ((head = ReadFully(s.Stream, 2)) != null)
                {
                    byte[] body = ReadFully(s.Stream, (head[0] << 8) | head[1]);
                    if (body == null) break;
                    if (body.Length < 1 || body[0] != 1) continue; // only protocol 1 (SIXml XML)
                    string xml = Encoding.UTF8.GetString(body, 1, body.Length - 1);
                    opts.Log?.WriteLine("<- " + xml);
                    XElement root;
                    try { root = XDocument.Parse(xml).Root; }
                    catch (XmlException e) { opts.Log?.WriteLine("unreadable message: " + e.Message); continue; }
                    lock (gate)
                    {
                        if (root.Name.Namespace != XNamespace.None) s.Ns = root.Name.Namespace;
                        if (root.Name.LocalName == "Request" && opts.CardWait > TimeSpan.Zero && s.Running == null
                            && TrxFunctions.Contains((string)root.Attribute("Function")) && s.LoggedIn)
                        {
                            s.Running = root;  // answered when the card wait ends, or on Cancel
                            // The card wait is only a timer, because no card can be presented.
                            // When the timer fires, the held request is answered as if the card
                            // had been read. A Cancel notification before then answers it with
                            // code 50 instead.
                            s.CardWait = new Timer(_ => { lock (gate) if (!s.Closed && s.Running == root) Finish(s, 0); }, null, opts.CardWait, Timeout.InfiniteTimeSpan);
                        }
                        else if (root.Name.LocalName == "Request") Send(s, Answer(s, root));
                        else if (root.Name.LocalName == "Notification") OnNotification(s, root);
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            lock (gate) Close(s);
        }

        static byte[] ReadFully(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) <= 0) return null;
            return buffer;
        }

        void Send(Session s, XElement message)
        {
            var ms = new MemoryStream();
            using (var w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                new XDocument(message).WriteTo(w);
            byte[] xml = ms.ToArray();
            var frame = new byte[xml.Length + 3];
            frame[0] = (byte)((xml.Length + 1) >> 8); frame[1] = (byte)(xml.Length + 1); frame[2] = 1;
            Buffer.BlockCopy(xml, 0, frame, 3, xml.Length);
            opts.Log?.WriteLine("-> " + Encoding.UTF8.GetString(xml));
            try { lock (s.WriteLock) s.Stream.Write(frame, 0, frame.Length); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }

        void Close(Session s)
        {
            if (s.Closed) return;
            s.Closed = true;
            RollBack(s);
            s.BusyEnd?.Dispose(); s.CardWait?.Dispose();
            s.Client.Close();
            sessions.Remove(s);
        }

        // ------------------------------------------------------------------ messages

        XElement E(Session s, string name, params object[] content) => new XElement(s.Ns + name, content);
        static XAttribute A(string name, object value) => value == null ? null : new XAttribute(name, value);
        static XElement Child(XElement e, string name) => e?.Elements().FirstOrDefault(x => x.Name.LocalName == name);
        static IEnumerable<XElement> Children(XElement e, string name) =>
            e?.Elements().Where(x => x.Name.LocalName == name) ?? Enumerable.Empty<XElement>();
        static string Stamp(DateTime d)
        {
            TimeSpan tz = TimeZone.CurrentTimeZone.GetUtcOffset(d);
            return d.ToString("yyyyMMdd'T'HHmmss") + (tz < TimeSpan.Zero ? "-" : "+") + tz.ToString("hhmm");
        }

        XElement Root(Session s, string root, string group, string function, params object[] content) =>
            E(s, root, new XAttribute(XNamespace.Xmlns + "sixml", s.Ns.NamespaceName),
                A("FunctionGroup", group), A("Function", function), content);

        void Finish(Session s, int refuse)
        {
            XElement req = s.Running;
            s.Running = null;
            s.CardWait.Dispose();
            if (req != null) Send(s, Answer(s, req, refuse));
        }

        XElement Answer(Session s, XElement req, int refuse = 0)
        {
            string group = (string)req.Attribute("FunctionGroup"), function = (string)req.Attribute("Function");
            object[] content;
            int code = 0;
            try { content = refuse != 0 ? throw new Refusal(refuse, "Cancelled by the ECR") : Dispatch(s, group, function, req); }
            catch (Refusal r) { code = r.Code; content = new object[] { E(s, "ErrorMessage", r.Message) }; }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
            { code = 701; content = new object[] { E(s, "ErrorMessage", "Invalid request: " + e.Message) }; } // SixmlInvalidRequest
            NotifyStatus(s, null); // a state change goes out before the answer that caused it
            return Root(s, "Response", group, function, A("SequenceNumber", (string)req.Attribute("SequenceNumber")),
                A("ResultCode", code), A("TimeStamp", Stamp(DateTime.Now)), content);
        }

        void OnNotification(Session s, XElement n)
        {
            switch ((string)n.Attribute("Function"))
            {
                case "KeepAlive": Send(s, Root(s, "Notification", "Status", "KeepAlive")); break;
                case "Cancel": if (s.Running != null) Finish(s, 50); break;
                case "AmtAdjustment": // the running or pending transaction takes the new amount; the result comes as FinalAmount
                    XElement amount = Child(n, "Amount"), running = Child(s.Running, "Amount");
                    int result = s.Pending == null && running == null ? 1 : Over(Value(amount), Exp(amount)) ? 2 : 0; // AdjustmentResult.cs
                    if (result == 0 && running != null) running.Value = amount.Value;
                    else if (result == 0) s.Pending.Value = Value(amount);
                    NotifyStatus(s, E(s, "FinalAmount", A("Currency", (string)amount?.Attribute("Currency") ?? "EUR"),
                        A("Exponent", Exp(amount)), A("AdjustmentResult", result), result == 0 ? Value(amount) : s.Pending?.Value ?? Value(running)));
                    break;
                default: break; // HoldCommit: no commit times out here
            }
        }

        // TerminalStatus content (Notification_TerminalStatus.cs / Response_TerminalStatus.cs, strings from
        // Protocol/Constants/Sixml/ConnectionStatus.cs, CardReaderStatus.cs, ManagementStatus.cs,
        // Protocol/Constants/Sixml/TransactionStatus.cs)
        object[] Status(Session s) => new object[]
        {
            E(s, "DisplayContent", E(s, "DisplayLine", A("LineNum", 1), s.TrxStatus == "Busy" ? "Busy" : s.Maintenance
                ? "Maintenance" : s.Management == "Dialog" ? "Dialog" : s.Pending != null ? "Waiting for commit"
                : s.Management == "Open" ? "Welcome" : "Closed")),
            E(s, "CardReaderStatus", s.Reader), E(s, "TransactionStatus", s.TrxStatus),
            E(s, "ConnectionStatus", s.LoggedIn ? "LoggedIn" : "LoggedOut"), E(s, "ManagementStatus", s.Management),
            E(s, "TerminalId", opts.TerminalId),
        };

        static string StatusKey(Session s) => string.Join("|", s.TrxStatus, s.Reader, s.LoggedIn, s.Management, s.Maintenance, s.Pending != null);

        void NotifyStatus(Session s, XElement extra)
        {
            string now = StatusKey(s);
            if (now == s.LastStatus && extra == null) return;
            s.LastStatus = now;
            Send(s, Root(s, "Notification", "Status", "TerminalStatus", Status(s), extra));
        }

        // ------------------------------------------------------------------ requests

        static readonly Dictionary<string, string> Groups = Masks.SelectMany(m => m.Bits.Where(f => f != null)
            .Select(f => (f, m.Group))).ToDictionary(p => p.f, p => p.Group);

        object[] Dispatch(Session s, string group, string function, XElement req)
        {
            if (function == null || !Groups.TryGetValue(function, out string g) || g != group
                || NotificationsIn.Contains(function) || opts.Without.Contains(function))
                throw new Refusal(709, "Unsupported request " + group + "/" + function);
            if (group != "Status" && DateTime.Now < opts.BusyUntil)
            {
                s.TrxStatus = "Busy";
                if (s.BusyEnd == null)
                    s.BusyEnd = new Timer(_ => { lock (gate) { s.TrxStatus = s.Pending != null ? "WaitForCommit" : "Idle";
                        if (!s.Closed) NotifyStatus(s, null); } }, null, Max(opts.BusyUntil - DateTime.Now, TimeSpan.Zero), Timeout.InfiniteTimeSpan);
                throw new Refusal(707, "Busy (maintenance) until " + opts.BusyUntil.ToString("T", CultureInfo.InvariantCulture));
            }
            if (group != "Status" && function != "Login" && function != "Logout" && !s.LoggedIn)
                throw new Refusal(705, "Not logged in");
            if (TrxFunctions.Contains(function)) return Transaction(s, function, req);
            switch (function)
            {
                case "FeatureRequest": return new object[] { Features(s), E(s, "TerminalId", opts.TerminalId) };
                case "TerminalStatus": return Status(s);
                case "SystemInformation":
                    return new object[] { E(s, "ConfigData", Header().Select((line, i) => E(s, "ReceiptHeader", A("LineNum", i + 1), line)),
                        E(s, "Language", "en")), E(s, "NetworkInformation", A("TerminalIp", "127.0.0.1"), A("TerminalIpMask", "255.0.0.0"),
                        A("TerminalIpGw", "0.0.0.0"), A("TerminalIpDns", "0.0.0.0")) };
                case "ApplicationInformation":
                    var currencies = new[] { "EUR" }.Concat(journal.Select(t => t.Currency)).Distinct();
                    return new object[] { E(s, "BrandList", new[] { Visa, Maestro }.Select(c => E(s, "Brand", A("BrandName", c.Brand),
                        A("DccAvailable", 0), A("PaymentProtocol", "ep2"), A("AcqId", c.AcqId), A("LastInitDate", Stamp(started)),
                        E(s, "Application", A("Aid", c.Aid), A("ApplicationLabel", c.Tender)),
                        E(s, "CurrencyList", currencies.Select(cur => E(s, "CurrencyItem", A("CurrencyType", "Local"), cur)))))) };
                case "HardwareInformation":
                    return new object[] { E(s, "HardwareList", E(s, "Hardware", A("HardwareType", "Terminal"), A("SerialNumber", opts.TerminalId),
                        A("ProductVersion", "stand-in"), A("FirmwareVersion", "1.0")), E(s, "Hardware", A("HardwareType", "EftApplication"),
                        A("SerialNumber", opts.TerminalId), A("ProductVersion", "ep2"), A("FirmwareVersion", "1.0"))), settings };
                case "TransactionInfoRequest":
                    Trx l = lastAttempt;
                    return l == null ? new object[0] : new object[] { E(s, "OriginalTransactionResponse", A("Function", l.Function),
                        A("ResultCode", l.Code), A("Outcome", l.Result), l.Code == 0 ? TrxContent(s, l) : new object[] { E(s, "ErrorMessage", l.Error) }) };

                case "Login":
                    foreach (XElement po in Children(Child(req, "PrintOptionList"), "PrintOptions"))
                    {
                        string format = (string)po.Attribute("PrintFormat");
                        bool print = format != "NoPrint" && format != "OnDevice";  // PrintFormat.cs
                        if ((string)po.Attribute("Recipient") == "Merchant") s.PrintMerchant = print; else s.PrintCardholder = print;
                    }
                    s.AutoCommit = Children(Child(req, "ProtocolOptionList"), "ProtocolOption")
                        .Where(o => (string)o.Attribute("OptionType") == "sixml:AutoCommit").Select(o => o.Value).LastOrDefault() != "0";
                    s.LoggedIn = true;
                    return new object[] { E(s, "ManagementStatus", s.Management) };
                case "Logout": RollBack(s); s.LoggedIn = false; s.Management = "Closed"; return new object[0];
                case "Activate":
                    s.Management = "Open"; actSeq++; shiftMark = journal.Count;
                    return new object[] { Text(s, "Merchant", "Activation", "Shift " + actSeq, Child(req, "UsrId") == null ? null : "User " + Child(req, "UsrId").Value),
                        E(s, "ActSeqCounter", actSeq) };
                case "Deactivate":
                    RollBack(s); s.Management = "Closed";
                    return new object[] { Text(s, "Merchant", new[] { "Deactivation", "Shift " + actSeq }.Concat(Totals(Since(shiftMark))).ToArray()),
                        Counters(s, "Shift", "ActSeqCounter", actSeq, Since(shiftMark)) };
                case "Balance":
                    var balanced = Since(balanceMark); balanceMark = journal.Count; balanceSeq++;
                    return new object[] { Text(s, "Merchant", new[] { "Balance", "Period " + balanceSeq }.Concat(Totals(balanced)).ToArray()),
                        Counters(s, "Balance", "PeriodSeqCounter", balanceSeq, balanced) };
                case "Reconciliation":
                    var reconciled = Since(reconMark); reconMark = journal.Count; reconSeq++;
                    return new object[] { Counters(s, "Balance", "PeriodSeqCounter", reconSeq, reconciled),
                        Text(s, "Merchant", new[] { "Reconciliation", "Period " + reconSeq }.Concat(Totals(reconciled)).ToArray()) };
                case "CounterRequest":
                    bool shift = (string)Child(req, "CounterType") == "Shift";  // CounterType.cs: Shift, Balance
                    var counted = Since(shift ? shiftMark : balanceMark);
                    return new object[] { Counters(s, shift ? "Shift" : "Balance", shift ? "ActSeqCounter" : "PeriodSeqCounter",
                        shift ? actSeq : balanceSeq + 1, counted), Text(s, "Merchant", new[] { "Counters" }.Concat(Totals(counted)).ToArray()) };
                case "ReceiptRequest":  // ReceiptRequestType.cs: Reprint (the last one), List (this balance period)
                    var booked = journal.Where(t => t.Booked).ToList();
                    var chosen = (string)Child(req, "ReceiptRequestType") == "List" ? Since(balanceMark) : booked.Skip(booked.Count - 1).ToList();
                    return new object[] { chosen.Count == 0 ? null : E(s, "PrintData", chosen.Select(t => Receipt(s, t)?.Elements())),
                        E(s, "HasMoreReceipts", 0) };
                case "DccRates":
                    return new object[] { Text(s, "Merchant", new[] { "DCC rates" }.Concat(journal.Select(t => t.Currency).Distinct()
                        .Select(c => c + ": no DCC")).ToArray()) ?? E(s, "PrintData") };
                case "Reconfig": return new object[] { Text(s, "Merchant", "Reconfiguration", "Terminal " + opts.TerminalId) };
                // These Functions are answered with ResultCode 0 and no content, and nothing else
                // happens. The terminal does not restart, the session stays connected, and no
                // service menu or maintenance runs.
                case "Reboot": case "ActivateServiceMenu": case "DeviceMaintenance": return new object[0];
                case "SoftwareUpdate": return new object[] { E(s, "UpdateStatus", "UpToDate") };  // UpdateStatus.cs
                case "ChangeSettings": settings = Child(req, "SettingsList"); return new object[0];
                case "OpenDialogMode":
                    if (s.Management != "Dialog") s.BeforeDialog = s.Management;
                    s.Management = "Dialog"; return new object[0];
                case "CloseDialogMode": if (s.Management == "Dialog") s.Management = s.BeforeDialog; return new object[0];
                case "OpenReader": s.Reader = "CardReaderEmpty"; return new object[0];
                case "CloseReader": s.Reader = "CardReaderClosed"; return new object[0];
                case "EjectCard": s.Reader = "CardEjected"; return new object[0];
                case "OpenMaintenanceWindow": s.Maintenance = true; return new object[0];
                case "CloseMaintenanceWindow": s.Maintenance = false; return new object[0];
                case "MobileTopupIssuerInfo":
                    return new object[] { E(s, "MobileTopupValueList", new[] { "Mobile A", "Mobile B" }.Select((issuer, i) =>
                        E(s, "MobileTopupValue", A("IssuerName", issuer), A("CardRef", "TOPUP" + (i + 1)),
                            A("AppExpirationDate", DateTime.Now.AddYears(2).ToString("MMyy")),
                            new[] { 1000, 2000 }.Select(v => E(s, "Amount", A("Currency", "EUR"), A("Exponent", 2), v * (i + 1)))))) };

                case "Commit":
                    if (s.Pending == null) throw new Refusal(705, "No transaction waiting for commit");
                    XElement commitAmount = Child(req, "Amount");
                    if (commitAmount != null) s.Pending.Value = Value(commitAmount);
                    s.Pending.Booked = true; s.Pending = null; s.TrxStatus = "Idle";
                    return new object[0];
                case "Rollback":
                    if (s.Pending == null) throw new Refusal(705, "No transaction to roll back");
                    RollBack(s);
                    return new object[0];

                case "BalanceInquiry":
                    var inquiry = NewTrx(s, function, req, Maestro);
                    // The saldo is a fixed 1000.00 EUR (100000 minor units) minus the signed sum
                    // of booked Maestro EUR transactions in this run. It is not asked of any card
                    // or host. For example, a booked Maestro Purchase of 2500 followed by a Credit
                    // of 500 gives 100000 - 2500 + 500 = 98000.
                    long saldo = 100000 - journal.Where(t => t.Booked && t.Card == Maestro && t.Currency == "EUR").Sum(t => Signed(t));
                    return new object[] { E(s, "AmountSaldo", A("Currency", "EUR"), A("Exponent", 2), saldo), Info(s, inquiry), CardData(s, inquiry),
                        Receipt(s, inquiry, ("AmountSaldo", saldo), ("Amount", 0), ("Currency", "EUR"), ("Exponent", 2)) };
                case "ClientIdentification":
                    var client = NewTrx(s, function, req, Visa);
                    return new object[] { Info(s, client, A("ClientIdentifier", "C" + client.Card.Pan.Substring(12))), CardData(s, client) };
                case "AgeCheck":
                    var check = NewTrx(s, function, req, Visa);
                    // The age compared is the fixed HolderAge of the Visa test card, which is 34.
                    // Any AgeToCheck up to 34 gives AgeCheckResult 0, a higher one gives 1, and a
                    // missing value is taken as 18.
                    long age = (long?)Child(Child(req, "TransactionData"), "AgeToCheck") ?? 18;
                    return new object[] { Info(s, check, E(s, "AgeCheckResult", check.Card.HolderAge >= age ? 0 : 1)), CardData(s, check) };
                case "InitTransaction":
                    return new object[] { CardData(s, NewTrx(s, function, req, null)), E(s, "Reason", "Ok") };  // Reason.cs
                case "LoyaltyData": return new object[] { CardData(s, NewTrx(s, function, req, Visa)) };
                case "StartCheckout": case "ProvideVasResult": return new object[0];
                case "FinishCheckout": return new object[] { E(s, "VasCheckoutInformation", E(s, "ProvideBasketFlag", 1)) };
                case "ProvideLoyaltyBasket":  // the basket comes back as the terminal took it
                    return new object[] { E(s, "LoyaltyBasket", Children(Child(req, "LoyaltyBasket"), "LoyaltyItem")) };

                case "ShowDialog":  // Reason.cs; the input is the first parameter the dialog was given
                    // Nobody enters anything here. The InputValue is the text of the first
                    // ResourceParameter in the request, or empty if there is none.
                    return new object[] { E(s, "ResourceInformation", A("Reason", "Ok"),
                        E(s, "InputValue", Children(Child(req, "ResourceParameterList"), "ResourceParameter").Select(p => p.Value).FirstOrDefault() ?? "")) };
                case "ShowSignatureCapture":
                    XElement sd = Child(req, "SignatureData");
                    string fileFormat = (string)sd?.Attribute("ImageFileFormat");
                    if (fileFormat != "Jpeg" && fileFormat != "Bmp") fileFormat = "Png";  // ImageFileFormat.generated.cs
                    long width = (long?)sd?.Attribute("ImageWidth") ?? 320, height = (long?)sd?.Attribute("ImageHeight") ?? 160;
                    // The signature is not a captured image in the named format. It is the Base64
                    // of the ASCII text "signature WIDTHxHEIGHT"; with the defaults this text is
                    // "signature 320x160".
                    return new object[] { E(s, "SignatureInformation", A("ImageFileFormat", fileFormat), A("ImageWidth", width),
                        A("ImageHeight", height), A("Reason", "Ok"), Convert.ToBase64String(Encoding.ASCII.GetBytes("signature " + width + "x" + height))) };
                case "PrintOnTerminal": tickets++; return new object[0];
                case "SendCardCommand":  // ResponseType.cs; every command answered positively (ISO 7816 status 9000)
                    return new object[] { E(s, "CommandResponseList", Children(Child(req, "CommandRequestList"), "CommandRequest").Select(c =>
                        E(s, "CommandResponse", A("OrderNumber", (string)c.Attribute("OrderNumber") ?? "0"), A("ResponseType", "Positive"),
                            E(s, "CardResponse", "9000"), E(s, "Uid", Visa.Pan.Substring(8))))) };
            }
            throw new Refusal(709, "Unsupported request " + group + "/" + function);
        }

        XElement Features(Session s)
        {
            var f = E(s, "Features");
            foreach (var (type, value) in FeatureTypes) f.Add(E(s, "Feature", A("FeatureType", type), value));
            f.Add(E(s, "Feature", A("FeatureType", "sixml:Guides"), ((1 << Guides.Length) - 1).ToString("X")));
            foreach (var m in Masks)
            {
                long mask = 0;
                for (int i = 0; i < m.Bits.Length; i++)
                    if (m.Bits[i] != null && !opts.Without.Contains(m.Bits[i])) mask |= 1L << i;
                f.Add(E(s, "Feature", A("FeatureType", m.Feature), mask.ToString("X")));
            }
            return f;
        }

        string[] Header() => new[] { "SIXml terminal stand-in", "Terminal " + opts.TerminalId, "127.0.0.1:" + Port };

        // ------------------------------------------------------------------ transactions

        static long Value(XElement amount) => amount == null || amount.Value == "" ? 0 : long.Parse(amount.Value);
        static int Exp(XElement amount) => (int?)amount?.Attribute("Exponent") ?? 2;
        static string Units(long value, int exponent) =>
            (value / (decimal)Math.Pow(10, exponent)).ToString("F" + exponent, CultureInfo.InvariantCulture);
        static TimeSpan Max(TimeSpan a, TimeSpan b) => a > b ? a : b;
        bool Over(long value, int exponent) => opts.Limit != null && value / (decimal)Math.Pow(10, exponent) > opts.Limit;
        static long Signed(Trx t) => t.Function == "Credit" || t.Function == "Reversal" || t.Function == "Refunding"
            || t.Function == "AuthorizeDeposit" || t.Function == "Load" ? -t.Value : t.Value;
        List<Trx> Since(int mark) => journal.Skip(mark).Where(t => t.Booked && t.HasAmount).ToList();

        // The transaction a request refers to (TransactionData TransSeq/TransRef, or TrmTransRef "00"+TID+seq /
        // AcqTransRef "01"+AcqId(11)+ref as ConvertSIXml2TimApi.createSolvefenRefNum builds them).
        Trx Referenced(XElement req)
        {
            XElement td = Child(req, "TransactionData");
            if (td == null) return null;
            string seq = (string)td.Attribute("TransSeq"), reference = (string)td.Attribute("TransRef");
            string trm = (string)td.Attribute("TrmTransRef"), acq = (string)td.Attribute("AcqTransRef");
            if (seq == null && trm != null && trm.StartsWith("00") && trm.Length > 10) seq = trm.Substring(10);
            if (reference == null && acq != null && acq.StartsWith("01") && acq.Length > 13) reference = acq.Substring(13);
            return journal.LastOrDefault(t => t.Booked && (seq != null && t.Seq.ToString() == seq.TrimStart('0')
                || reference != null && t.Ref.ToString() == reference.TrimStart('0')));
        }

        Trx NewTrx(Session s, string function, XElement req, Card card)
        {
            XElement amount = Child(req, "Amount") ?? Child(Child(req, "MobileTopupValue"), "Amount");
            var t = new Trx { Function = function, Time = DateTime.Now, ActSeq = actSeq, HasAmount = amount != null, Value = Value(amount),
                Exponent = Exp(amount), Currency = (string)amount?.Attribute("Currency") ?? "EUR", Tip = Value(Child(req, "AmountTip")),
                Other = Value(Child(req, "AmountOther")), EcrSeq = (string)Child(req, "TransactionData")?.Attribute("EcrSeqCounter") };
            t.Original = Referenced(req);
            // The card is chosen without reading one. A request that references a booked
            // transaction reuses that transaction's card. The Banking Functions take Maestro. Any
            // other request takes Visa for an even value and Maestro for an odd one, so 1000 gives
            // Visa and 1001 gives Maestro.
            t.Card = card ?? t.Original?.Card ?? (Banking.Contains(function) ? Maestro : t.Value % 2 == 0 ? Visa : Maestro);
            return t;
        }

        object[] Transaction(Session s, string function, XElement req)
        {
            if (s.Management != "Open" && s.Management != "Dialog") throw new Refusal(705, "Terminal not activated");
            if (s.Pending != null) throw new Refusal(705, "Transaction " + s.Pending.Seq + " waits for commit");
            Trx t = NewTrx(s, function, req, null);
            bool reverses = function == "Reversal" || function == "MobileTopupReversal" || function == "CancelReservation";
            if (reverses)
            {
                t.Original = t.Original ?? (function == "MobileTopupReversal" ? journal.LastOrDefault(o => o.Booked && o.Function == "MobileTopupPurchase") : null);
                if (t.Original == null || t.Original.Reversed) throw new Refusal(704, "Unknown or already reversed transaction reference");
                t.HasAmount = true; t.Value = t.Original.Value; t.Exponent = t.Original.Exponent; t.Currency = t.Original.Currency;
            }
            lastAttempt = t;
            if (t.HasAmount && Over(t.Value + t.Tip + t.Other, t.Exponent))
            {
                t.Code = 801; t.Result = "Failed";
                t.Error = "Declined: " + Units(t.Value + t.Tip + t.Other, t.Exponent) + " " + t.Currency + " is over the limit of " + opts.Limit?.ToString(CultureInfo.InvariantCulture);
                throw new Refusal(t.Code, t.Error);
            }
            // No host is contacted. The sequence number counts up from 1 in this process, and the
            // reference is 700000 plus that number, so the first transaction gets TransSeq 1 and
            // TransRef 700001.
            t.Seq = ++transSeq; t.Ref = 700000 + t.Seq;
            // The authorization code is computed locally rather than issued by an acquirer: (Seq ×
            // 7919 + Value) mod 1000000, padded to six digits. For example, Seq 1 with Value 1000
            // gives 8919, which is sent as "008919".
            t.AuthCode = ((t.Seq * 7919L + t.Value) % 1000000).ToString("D6");
            journal.Add(t);
            if (reverses) t.Original.Reversed = true;
            if (WaitForCommit.Contains(function) && !s.AutoCommit) { s.Pending = t; s.TrxStatus = "WaitForCommit"; }
            else t.Booked = true;
            if (function == "MobileTopupPurchase")  // MobileTopupData (Protocol/Sixml/MobileTopupData.cs)
                return new object[] { E(s, "MobileTopupData", A("BrandName", (string)Child(req, "MobileTopupValue")?.Attribute("IssuerName") ?? "Mobile"),
                    A("CardExpiryDate", t.Time.AddYears(1).ToString("MMyy")), A("MobileTopupSerialNumber", "SN" + t.Ref),
                    A("MobileTopupRefillCode", t.AuthCode + t.Seq.ToString("D4"))), Receipt(s, t) };
            if (function == "LoadVoucher" || function == "CollectPoints")  // Response_LoadVoucher/_CollectPoints: the card's saldo
                return TrxContent(s, t).Append(E(s, "AmountSaldo", A("Currency", t.Currency), A("Exponent", t.Exponent), journal.Where(o =>
                    o.Function == function && o.Card == t.Card && o.Currency == t.Currency && (o.Booked || o == t)).Sum(o => o.Value))).ToArray();
            return TrxContent(s, t);
        }

        void RollBack(Session s)
        {
            if (s.Pending == null) return;
            s.Pending.Result = "Failed";
            s.Pending = null;
            s.TrxStatus = "Idle";
        }

        object[] TrxContent(Session s, Trx t) => new object[]
        {
            t.HasAmount || t.Function == "ActivateCard" ? Amount(s, "Amount", t, t.Value) : null,  // Response_ActivateCard reads one
            t.Tip != 0 ? Amount(s, "AmountTip", t, t.Tip) : null, t.Other != 0 ? Amount(s, "AmountOther", t, t.Other) : null,
            Info(s, t), CardData(s, t), Receipt(s, t),
        };

        XElement Amount(Session s, string name, Trx t, long value) =>
            E(s, name, A("Currency", t.Currency), A("Exponent", t.Exponent), value);

        XElement Info(Session s, Trx t, params object[] more) => E(s, "TransactionInformation", A("PosEntryMode", t.PosEntryMode),
            A("Cvm", t.Cvm), A("MerchantAction", "None"), A("AuthCode", t.AuthCode), A("TimeStamp", Stamp(t.Time)),
            A("TransRef", t.Seq == 0 ? (long?)null : t.Ref), A("TransSeq", t.Seq == 0 ? (int?)null : t.Seq), A("AcqId", t.Card.AcqId),
            A("EcrSeqCounter", t.EcrSeq), more);

        XElement CardData(Session s, Trx t) => E(s, "CardData", A("PosEntryMode", t.PosEntryMode), A("Aid", t.Card.Aid),
            A("CardNumberPrintable", t.Masked), A("CardNumberPrintableCardholder", t.Masked), A("CardExpiryDate", t.Card.Expiry),
            A("BrandName", t.Card.Brand), A("TenderName", t.Card.Tender), A("CardProductType", t.Card.ProductType));

        // PrintData with ReceiptItems (formatted by the library's ReceiptFormatter) for Functions that are a
        // ReceiptType, else a text receipt; recipients as the Login's PrintOptions asked.
        XElement Receipt(Session s, Trx t, params (string Type, object Value)[] more)
        {
            if (!ReceiptTypes.Contains(t.Function))
                return Text(s, "Both", t.Function, t.Card.Brand + " " + t.Masked, Units(t.Value, t.Exponent) + " " + t.Currency,
                    "Seq " + t.Seq + " Auth " + t.AuthCode);
            var items = new List<(string Type, string Recipient, object Value)>
            {
                ("TimeStampDate", "Both", t.Time.ToString("yyyyMMdd")), ("TimeStampTime", "Both", t.Time.ToString("HHmmss")),
                ("TrmId", "Both", opts.TerminalId), ("ActId", "Both", t.ActSeq), ("Aid", "Both", t.Card.Aid),
                ("BrandName", "Both", t.Card.Brand), ("TenderName", "Both", t.Card.Tender), ("CardProductType", "Both", t.Card.ProductType),
                ("CardNumberPrintableMerchant", "Merchant", t.Masked), ("CardNumberPrintableCardholder", "Cardholder", t.Masked),
                ("CardExpiryDate", "Both", t.Card.Expiry), ("PosEntryMode", "Both", t.PosEntryMode), ("AcqId", "Both", t.Card.AcqId),
            };
            if (t.Seq != 0) items.AddRange(new[] { ("TrxSeqCnt", "Both", (object)t.Seq), ("TrxRefNum", "Both", t.Ref), ("AuthCode", "Both", t.AuthCode) });
            if (t.HasAmount) items.AddRange(new[] { ("Amount", "Both", (object)(t.Value + t.Tip + t.Other)), ("Currency", "Both", t.Currency),
                ("Exponent", "Both", t.Exponent) });
            if (t.Tip != 0 || t.Other != 0) items.Add(("AmountOfGoods", "Both", t.Value));
            if (t.Tip != 0) items.Add(("AmountTip", "Both", t.Tip));
            if (t.Other != 0) items.Add(("AmountOther", "Both", t.Other));
            if (t.Original != null && t.Function == "Reversal") items.Add(("OriginalTransSeq", "Both", t.Original.Seq));
            if (t.EcrSeq != null) items.Add(("EcrSeqCounter", "Both", t.EcrSeq));
            items.AddRange(more.Select(m => (m.Type, "Both", m.Value)));
            var ri = E(s, "ReceiptItems", A("ReceiptType", t.Function));
            foreach (var i in items)
            {
                string to = For(s, i.Recipient);
                if (to != null) ri.Add(E(s, "ReceiptItem", A("ReceiptItemType", i.Type), A("Recipient", to), i.Value));
            }
            return ri.HasElements ? E(s, "PrintData", ri) : null;
        }

        XElement Text(Session s, string recipient, params string[] lines)
        {
            string to = For(s, recipient);
            return to == null ? null : E(s, "PrintData", E(s, "Receipt", A("Recipient", to),
                string.Join("\n", Header().Concat(new[] { DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") }).Concat(lines.Where(l => l != null)))));
        }

        string For(Session s, string recipient)  // Recipient.cs: Merchant, Cardholder, Both
        {
            bool m = s.PrintMerchant && recipient != "Cardholder", c = s.PrintCardholder && recipient != "Merchant";
            return m && c ? "Both" : m ? "Merchant" : c ? "Cardholder" : null;
        }

        // Counters per brand and currency with a TrxDetail per TransactionType (TransactionType.cs names only)
        XElement Counters(Session s, string type, string seqAttribute, int seq, List<Trx> trxs) =>
            E(s, "Counters", A("CounterType", type), A(seqAttribute, seq), trxs.GroupBy(t => t.Card).Select(byCard =>
                E(s, "Counter", A("BrandName", byCard.Key.Brand), A("PaymentProtocol", "ep2"), A("AcqId", byCard.Key.AcqId),
                    A("CardProductType", byCard.Key.ProductType), A("Count", byCard.Count()), A("CountDcc", 0), A("CountForeign", 0),
                    byCard.GroupBy(t => (t.Currency, t.Exponent)).Select(cur => E(s, "Total", A("Currency", cur.Key.Currency),
                        A("Exponent", cur.Key.Exponent), A("Count", cur.Count()), A("AmountSum", cur.Sum(t => t.Value)),
                        cur.Any(t => t.Tip != 0) ? A("AmountSumTip", cur.Sum(t => t.Tip)) : null,
                        cur.Any(t => t.Other != 0) ? A("AmountSumOther", cur.Sum(t => t.Other)) : null,
                        cur.Where(t => TrxDetailTypes.Contains(t.Function)).GroupBy(t => t.Function).Select(d => E(s, "TrxDetail",
                            A("TransactionType", d.Key), A("Count", d.Count()), A("AmountSum", d.Sum(t => t.Value)))))))));

        static IEnumerable<string> Totals(List<Trx> trxs) => trxs.Count == 0 ? new[] { "No transactions" } :
            trxs.GroupBy(t => (t.Card.Brand, t.Function, t.Currency, t.Exponent)).Select(g => g.Key.Brand + " " + g.Key.Function
                + " " + g.Count() + " x " + Units(g.Sum(t => t.Value), g.Key.Exponent) + " " + g.Key.Currency);
    }
}
