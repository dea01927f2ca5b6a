/*
 * Checks routing when one Terminal has both a fixed-IP terminal connection and Saferpay settings.
 * A purchase with an alias and a credit carrying that purchase's SixTrxRefNum must reach the
 * gateway. A plain purchase of 500 must reach the device and never show up in the gateway's log.
 */
using System.IO;
using SOLVEFEN.TimApi;
using Stubs;
using Xunit;
using TransactionType = SOLVEFEN.TimApi.Constants.TransactionType;

namespace Tests
{
    // L12: a terminal connection mode plus the Saferpay settings: BackendRouting sends transactions with a Saferpay
    // alias or reference to Saferpay and the rest to the terminal.
    public class RoutingTests
    {
        [Fact]
        public void AliasAndSaferpayReferenceGoToSaferpayPlainTransactionToTheTerminal()
        {
            StringWriter seen = new StringWriter();
            // long.MaxValue takes the place of the amount limit that SaferpayTests sets to 100000,
            // so the gateway never declines on amount here.
            using (SixmlTerminal device = new SixmlTerminal(0))
            using (SaferpayGateway gateway = new SaferpayGateway(0, SaferpayTests.User, SaferpayTests.TerminalId, SaferpayTests.Customer, long.MaxValue, SaferpayTests.Alias) { Log = seen })
            {
                // AutoCommit is on, so the three transactions follow one another with no Commit in
                // between.
                TerminalSettings settings = SaferpayTests.Settings(gateway.BaseUrl, true);
                settings.ConnectionMode = SOLVEFEN.TimApi.Constants.ConnectionMode.ON_FIX_IP;
                settings.ConnectionIPString = "127.0.0.1";
                settings.ConnectionIPPort = device.Port;
                Terminal t = TestTerminal.New(settings);
                try
                {
                    t.Connect(); t.Login(); t.Activate();
                    t.TransactionData = new TransactionData { SaferpayAlias = SaferpayTests.Alias };
                    string reference = t.Transaction(TransactionType.Purchase, new Amount(360, "EUR")).TransactionInformation.SixTrxRefNum;
                    // TransactionData is replaced each time, so neither the alias nor the
                    // reference carries over to the next transaction.
                    t.TransactionData = new TransactionData();
                    Assert.Equal(500, t.Transaction(TransactionType.Purchase, new Amount(500, "EUR")).Amount.Value);
                    t.TransactionData = new TransactionData { SixTrxRefNum = reference };
                    t.Transaction(TransactionType.Credit, new Amount(100, "EUR"));
                    string log = seen.ToString();
                    Assert.Contains("Transaction/AuthorizeDirect", log);
                    Assert.Contains("Transaction/Refund {", log);
                    // The plain purchase's amount never reaching the gateway log shows it was sent
                    // to the device instead.
                    Assert.DoesNotContain("\"500\"", log);
                }
                finally { t.Dispose(); }
            }
        }
    }
}
