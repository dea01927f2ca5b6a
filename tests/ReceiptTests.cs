/*
 * Runs a purchase and a balance inquiry through the library's Terminal against an in-process
 * SixmlTerminal and checks the text of the formatted receipts. The theory runs twice: once with
 * the default formatter and once with CompactReceiptFormatter set on the terminal. authLine is a
 * format string filled with the AuthCode as {0} and the TransRef as {1}.
 */
using System.Linq;
using SOLVEFEN.TimApi;
using SOLVEFEN.TimApi.Receipts;
using Stubs;
using Xunit;
using Constants = SOLVEFEN.TimApi.Constants;

namespace Tests
{
    // L10: the stand-in's ReceiptItems formatted by Terminal.ReceiptFormatter with the labels of Translations.csv.
    public class ReceiptTests
    {
        /// <summary>
        /// In the default layout, {0,29} right-aligns the auth code in a 29-character field after
        /// the label.
        /// </summary>
        [Theory]
        [InlineData(false, "Auth. code:{0,29}")]  // default NormalReceiptFormatter
        [InlineData(true, "*{1}/{0}/11")]         // CompactReceiptFormatter: ...*Ref/Auth/AcqId
        public void PurchaseAndBalanceInquiryReceiptsCarryLabelsAndTheTerminalsValues(bool compact, string authLine)
        {
            using (var stand = new SixmlTerminal(0))
            {
                var t = TestTerminal.New(new TerminalSettings { ConnectionMode = Constants.ConnectionMode.ON_FIX_IP,
                    ConnectionIPString = "127.0.0.1", ConnectionIPPort = stand.Port,
                    Guides = { Constants.Guides.AdvancedRetail } });
                t.PosId = "25";
                t.UserId = 6;
                if (compact) t.ReceiptFormatter = new CompactReceiptFormatter();
                t.Connect(); t.Login(); t.Activate();
                // Amount(360, "EUR", 2) is 360 minor units with two decimals, which the Total line
                // prints as 3.60.
                TransactionResponse r = t.Transaction(Constants.TransactionType.Purchase, new Amount(360, "EUR", 2));
                t.Commit();
                var saldo = t.BalanceInquiry();
                t.Deactivate(); t.Logout(); t.Disconnect(); t.Dispose();

                // ToDictionary throws on a repeated Recipient, and the indexers below throw on a
                // missing one. Together with the count of 2, this means exactly one merchant copy
                // and one cardholder copy.
                var receipts = r.PrintData.Receipts.ToDictionary(x => x.Recipient, x => x.Value);
                Assert.Equal(2, receipts.Count);
                // Both copies must carry the shared lines, and the auth line in the layout the
                // formatter chose, filled with this transaction's own values.
                foreach (string text in receipts.Values)
                {
                    Assert.DoesNotContain("??", text);
                    Assert.DoesNotContain("faulty message", text);
                    Assert.Contains("Purchase                     Visa Credit", text);
                    Assert.Contains("Total EUR:                          3.60", text);
                    Assert.Contains(string.Format(authLine, r.TransactionInformation.AuthCode, r.TransactionInformation.TransRef), text);
                }
                // The Product line is expected on the merchant copy only.
                Assert.Contains("Product: Credit", receipts[Constants.Recipient.Merchant]);
                Assert.DoesNotContain("Product:", receipts[Constants.Recipient.Cardholder]);
                Assert.Equal(2, saldo.PrintData.Receipts.Count);  // BalanceInquiry's ReceiptItems formatted too
                Assert.All(saldo.PrintData.Receipts, x => Assert.Contains("Balance EUR                      1000.00", x.Value));
            }
        }
    }
}
