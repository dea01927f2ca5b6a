/*
 * Runs Terminal in ConnectionMode NONE against an in-process Saferpay gateway. xunit builds a new
 * instance per test, so each test gets its own gateway on a free port and its own request log.
 * Dispose tears down the terminal first, then the gateway. The gateway is built from the same
 * user, terminal id, customer and alias that Settings hands the terminal, with an amount limit of
 * 100000.
 */
using System;
using System.IO;
using System.Text;
using SOLVEFEN.TimApi;
using Stubs;
using Xunit;
using TransactionType = SOLVEFEN.TimApi.Constants.TransactionType;

namespace Tests
{
    // L11/L13: Terminal with ConnectionMode NONE and the Saferpay settings runs BackendSaferpay against the gateway stand-in.
    public class SaferpayTests : IDisposable
    {
        /// <summary>
        /// Internal so RoutingTests can build a gateway and settings that match. The alias ends in
        /// the four digits that PurchaseWithAlias expects in the masked card number.
        /// </summary>
        internal const string Alias = "ALIAS1234", User = "user:pw", TerminalId = "17757531", Customer = "401860";
        private readonly StringWriter seen = new StringWriter(); // the stand-in's log of requests, written before it answers
        private readonly SaferpayGateway gateway;
        private Terminal terminal;

        public SaferpayTests()
        {
            // Port 0 gives a free port, reached through BaseUrl. 100000 is the limit that
            // ErrorAnswerBecomesTimException exceeds by one.
            gateway = new SaferpayGateway(0, User, TerminalId, Customer, 100000, Alias) { Log = seen };
        }

        /// <summary>
        /// The credentials are the Base64 of the UTF-8 "user:pw", the shape of an HTTP Basic
        /// credential, matching the User the gateway was given.
        /// </summary>
        internal static TerminalSettings Settings(string baseUrl, bool autoCommit)
        {
            return new TerminalSettings
            {
                ConnectionMode = SOLVEFEN.TimApi.Constants.ConnectionMode.NONE, SaferpayTerminalId = TerminalId, SaferpayCustomerId = Customer,
                SaferpayCredentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(User)), SaferpayBaseUrl = baseUrl,
                AutoCommit = autoCommit, LogDir = Path.GetTempPath(),
            };
        }

        /// <summary>
        /// The terminal is stored in the field so Dispose releases it even when an assertion fails.
        /// </summary>
        private Terminal Open(bool autoCommit = false)
        {
            terminal = TestTerminal.New(Settings(gateway.BaseUrl, autoCommit));
            terminal.TransactionData = new TransactionData { SaferpayAlias = Alias };
            return terminal;
        }

        private static TransactionResponse Pay(Terminal t, TransactionType type, long amount = 360)
        {
            return t.Transaction(type, new Amount(amount, "EUR"));
        }

        public void Dispose()
        {
            // The null check covers tests that never call Open, such as the Omnichannel one.
            terminal?.Dispose();
            gateway.Dispose();
        }

        [Fact]
        public void PurchaseWithAliasIsAuthorizedAndCapturedOnCommit()
        {
            Terminal t = Open();
            TransactionResponse response = Pay(t, TransactionType.Purchase);
            Assert.Equal(360, response.Amount.Value);
            Assert.Equal("xxxxxxxxxxxx1234", response.CardData.CardNumberPrintable);
            Assert.Contains("Transaction/AuthorizeDirect", seen.ToString());
            // With AutoCommit off, authorization happens in Transaction and capture waits for
            // Commit.
            Assert.DoesNotContain("Transaction/Capture", seen.ToString());
            t.Commit();
            Assert.Contains("Transaction/Capture {", seen.ToString());
        }

        [Fact]
        public void CreditWithAliasIsADirectRefund()
        {
            TransactionResponse response = Pay(Open(), TransactionType.Credit, 120);
            Assert.Equal(TransactionType.Credit, response.TransactionType);
            Assert.Equal(120, response.Amount.Value);
            Assert.Contains("Transaction/RefundDirect", seen.ToString());
        }

        [Fact]
        public void RollbackCancelsTheAuthorization()
        {
            Terminal t = Open();
            // The fourth colon-separated field of SixTrxRefNum is the id the Cancel request must
            // carry, as the next assertions check.
            string id = Pay(t, TransactionType.Purchase).TransactionInformation.SixTrxRefNum.Split(':')[3];
            t.Rollback();
            Assert.Contains("Transaction/Cancel {", seen.ToString());
            Assert.Contains("\"TransactionId\":\"" + id + "\"", seen.ToString());
            Assert.DoesNotContain("Transaction/Capture", seen.ToString());
        }

        [Fact]
        public void BalanceClosesTheBatchOfAutoCommittedPurchases()
        {
            Terminal t = Open(autoCommit: true);
            Pay(t, TransactionType.Purchase);
            // With AutoCommit on, the capture happens inside Transaction itself.
            Assert.Contains("Transaction/Capture {", seen.ToString()); // captured without Commit
            BalanceResponse balance = t.Balance();
            Assert.Contains("Balance OK", balance.PrintData.MerchantReceipt);
            // One purchase of 360 gives "1 transactions, EUR 360" in the closing line.
            Assert.Contains("terminal " + TerminalId + " closed: 1 transactions, EUR 360", seen.ToString());
        }

        [Fact]
        public void RequestAliasIssuesAnAliasThatPays()
        {
            Terminal t = Open(autoCommit: true);
            // The alias is requested from a captured purchase's reference, and the second payment
            // uses it in place of the configured one.
            string alias = t.RequestAlias(Pay(t, TransactionType.Purchase).TransactionInformation.SixTrxRefNum);
            Assert.False(string.IsNullOrEmpty(alias));
            t.TransactionData = new TransactionData { SaferpayAlias = alias };
            Assert.Equal(200, Pay(t, TransactionType.Purchase, 200).Amount.Value);
        }

        [Fact]
        public void AgeCheckIsRefused()
        {
            Terminal t = Open();
            // Running on a task with a 10 s wait turns a hang into a failure. Assert.Throws inside
            // the task makes the exception the task's result.
            var check = System.Threading.Tasks.Task.Run(() => Assert.Throws<TimException>(() => t.AgeCheck(18)));
            Assert.True(check.Wait(10000), "AgeCheck did not complete");
            Assert.Equal(SOLVEFEN.TimApi.Constants.ResultCode.ApiFunctionDisallowed, check.Result.ResultCode);
        }

        [Fact]
        public void ErrorAnswerBecomesTimException()
        {
            // 100001 is one above the gateway's limit. The gateway's code, message and Behavior
            // field surface in TimException.
            TimException e = Assert.Throws<TimException>(() => Pay(Open(), TransactionType.Purchase, 100001));
            Assert.Equal(SOLVEFEN.TimApi.Constants.ResultCode.DeclinedGeneric, e.ResultCode);
            Assert.Equal("Amount 100001 is over the limit 100000", e.ErrorMessage);
            Assert.Equal("OTHER_MEANS", e.AdditionalErrorInfo["Behavior"]);
        }

        [Fact]
        public void OmnichannelSettingsAreRefusedOnNetFramework()
        {
            TerminalSettings settings = Settings(gateway.BaseUrl, false);
            // Clearing SaferpayTerminalId and setting the Omnichannel keys makes the constructor
            // refuse. Assert.Throws<Exception> demands that exact type, not a subclass.
            settings.SaferpayTerminalId = null;
            settings.OmnichannelAPIKey = "key"; settings.OmnichannelAPISecret = "secret"; settings.OmnichannelHostURL = gateway.BaseUrl;
            Exception e = Assert.Throws<Exception>(() => TestTerminal.New(settings));
            Assert.Equal("Omnichannel Ogone not supported for TIM API .NET Framework. Please use TIM API .NET Standard instead.", e.Message);
        }
    }
}
