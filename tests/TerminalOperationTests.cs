/*
 * Exercises the library's Terminal across most of its functions against an in-process
 * SixmlTerminal. Each test opens its own Session: a new device on a free port and a Terminal that
 * is connected, logged in and activated, with AutoCommit off. Tests check what the calls return
 * and how TerminalStatus changes after each step. Options on the device let single tests set a
 * card wait, a terminal id, an amount limit or functions the device does not offer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Linq;
using SOLVEFEN.TimApi;
using SOLVEFEN.TimApi.Constants;
using Stubs;
using Xunit;

namespace Tests
{
    // L2-L9: SOLVEFEN.TimApi.Terminal -> BackendSixml -> Sixml state machine -> SocketCommEndpoint -> the SIXml
    // terminal stand-in (in-process, free port), logged in and activated, AutoCommit off.
    public class TerminalOperationTests
    {
        /// <summary>
        /// One session per test keeps counters, reader and dialog states from leaking between
        /// tests. Dispose closes the Terminal before the device, so the device is still listening
        /// while the Terminal shuts down.
        /// </summary>
        sealed class Session : IDisposable
        {
            public readonly SixmlTerminal Device;
            public readonly Terminal T;
            public Session(SixmlTerminal.Options options = null)
            {
                Device = new SixmlTerminal(0, options ?? new SixmlTerminal.Options());
                var settings = new TerminalSettings { ConnectionMode = ConnectionMode.ON_FIX_IP, ConnectionIPString = "127.0.0.1",
                    ConnectionIPPort = Device.Port, AutoCommit = false, LogDir = Path.GetTempPath() };
                // All tests share these settings, so the Guides list has to cover every function
                // group called below.
                settings.Guides.AddRange(new[] { Guides.Unattended, Guides.AdvancedRetail, Guides.Banking, Guides.Dialog, Guides.Remote, Guides.Gastro,
                    Guides.ValueAddedServices });
                T = TestTerminal.New(settings);
                // This order is needed before any transaction. With AutoCommit off, each
                // transaction then stays in WaitForCommit until Commit or Rollback.
                T.Connect(); T.Login(); T.Activate();
            }
            public void Dispose() { T.Dispose(); Device.Dispose(); }
        }

        /// <summary>
        /// Amounts are in cents with two decimals: Eur(1250) is 12.50 EUR.
        /// </summary>
        static Amount Eur(long cents) => new Amount(cents, "EUR", 2);
        /// <summary>
        /// Flattens all receipt item lists and takes the first item of the given type; First throws
        /// if there is none.
        /// </summary>
        static string Item(PrintData p, ReceiptItemType type) =>
            p.ReceiptItems.SelectMany(r => r.ReceiptItem).First(i => i.ReceiptItemType == type).Value;

        [Fact]
        public void L2_TransactionsWithTipAndCashbackAreCommittedRolledBackReversedAndCounted()
        {
            using (var s = new Session())
            {
                Terminal t = s.T;
                TransactionResponse purchase = t.Transaction(TransactionType.Purchase, Eur(1250));
                Assert.Equal(1250, purchase.Amount.Value);
                Assert.Equal(TransactionStatus.WaitForCommit, t.TerminalStatus.TransactionStatus);
                t.Commit();
                Assert.Equal(TransactionStatus.Idle, t.TerminalStatus.TransactionStatus);
                Assert.Equal(300, t.TransactionTip(TransactionType.Purchase, Eur(2000), Eur(300)).AmountTip.Value);
                t.HoldCommit();
                t.Commit();
                Assert.Equal(1000, t.TransactionCashback(TransactionType.PurchaseWithCashback, Eur(3000), Eur(1000)).AmountOther.Value);
                t.Rollback();
                // The reversal names the first purchase by its TransSeq. TransactionData is
                // cleared afterwards so later transactions carry no reference.
                t.TransactionData = new TransactionData { TransSeq = purchase.TransactionInformation.TransSeq };
                TransactionResponse reversal = t.Transaction(TransactionType.Reversal, Eur(1250));
                Assert.Equal(1250, reversal.Amount.Value);
                Assert.Equal(TransactionStatus.Idle, t.TerminalStatus.TransactionStatus);  // a reversal takes no commit
                t.TransactionData = null;
                Assert.Equal("VISA", t.InitTransaction(true, Eur(800)).BrandName);
                t.Transaction(TransactionType.Credit, Eur(800));
                t.Commit();
                Assert.Equal(600, t.Transaction(TransactionType.LoadVoucher, Eur(600)).AmountSaldo.Value);
                t.Commit();
                // Single on Counters and Totals expects one counter with one total for the shift.
                // The purchase of 12.50 and the tip purchase of 20.00 make Purchase 2, while the
                // rolled back cashback is left out.
                var details = t.CounterRequest(CounterType.Shift).Counters.Single().Totals.Single().TrxDetails
                    .ToDictionary(d => d.TransactionType, d => d.Count);
                Assert.Equal(new Dictionary<TransactionType, int> { [TransactionType.Purchase] = 2, [TransactionType.Reversal] = 1,
                    [TransactionType.Credit] = 1, [TransactionType.LoadVoucher] = 1 }, details);  // the rolled back cashback is not there
            }
        }

        [Fact]
        public void L2_RunningTransactionTakesAmtAdjustmentAndCancelAndRefusesOtherRequests()
        {
            // A 2 s card wait keeps each async transaction open long enough for BalanceAsync,
            // AmtAdjustment and Cancel to reach it.
            using (var s = new Session(new SixmlTerminal.Options { CardWait = TimeSpan.FromSeconds(2) }))
            {
                Terminal t = s.T;
                var done = new BlockingCollection<Terminal.TransactionCompletedEventArgs>();
                t.TransactionCompleted += (o, e) => done.Add(e);
                AmountFinal final = null;
                // The handler fires on every status change, and ?? keeps only the first non-null
                // FinalAmount.
                t.TerminalStatusChanged += (o, status) => final = final ?? status.FinalAmount;
                t.TransactionAsync(TransactionType.Purchase, Eur(5000));
                // The second request is refused at once, in the call itself, while the first is
                // pending.
                Assert.Equal(ResultCode.RequestPending, Assert.Throws<TimException>(() => t.BalanceAsync()).ResultCode);
                // Lowers the running purchase from 50.00 to 42.00; the completed event then
                // reports 4200.
                t.AmtAdjustment(Eur(4200));
                Assert.True(done.TryTake(out var adjusted, 10000));
                Assert.Equal(4200, adjusted.TransactionResponse.Amount.Value);
                Assert.True(SpinWait.SpinUntil(() => final != null, 5000));
                Assert.Equal(AdjustmentResult.Ok, final.AdjustmentResult);
                t.Commit();
                t.TransactionAsync(TransactionType.Purchase, Eur(3000));
                // A cancelled transaction completes with a TimError of ApiCancelEcr and no normal
                // response.
                t.Cancel();
                Assert.True(done.TryTake(out var cancelled, 10000));
                Assert.Equal(ResultCode.ApiCancelEcr, cancelled.TimError.ResultCode);
            }
        }

        [Fact]
        public void L3_EndOfDayReportsWhatWasBookedSinceTheLastBalance()
        {
            using (var s = new Session())
            {
                Terminal t = s.T;
                // The three committed purchases total 1000 + 2000 + 4000 = 7000, which Balance
                // reports with a count of 3.
                foreach (long cents in new long[] { 1000, 2000 }) { t.Transaction(TransactionType.Purchase, Eur(cents)); t.Commit(); }
                TransactionResponse last = t.Transaction(TransactionType.Purchase, Eur(4000));
                t.Commit();
                Assert.Equal(last.TransactionInformation.TransSeq,
                    Item(t.ReceiptRequest(ReceiptRequestType.Reprint).PrintData, ReceiptItemType.TrxSeqCnt));
                TransactionInfoRequestResponse info = t.TransactionInfoRequest();
                Assert.Equal(4000, info.TransactionResponse.Amount.Value);
                Counter visa = t.Balance().Counters.Counters.Single();
                Assert.Equal(3, visa.Count);
                Assert.Equal(7000, visa.Totals.Single().AmountSum.Value);
                // Balance starts a new period, so the Balance counter is empty afterwards.
                // Reconciliation still reports the 3 transactions.
                Assert.Empty(t.CounterRequest(CounterType.Balance).Counters);  // a new period
                Assert.Equal(3, t.Reconciliation().Counters.Counters.Single().Count);
                Assert.Contains("DCC rates", t.DccRates().Receipts.Single().Value);
            }
        }

        [Fact]
        public void L4_InformationComesFromTheTerminal()
        {
            // The TerminalId option is expected back as every hardware serial number.
            using (var s = new Session(new SixmlTerminal.Options { TerminalId = "12345678" }))
            {
                Terminal t = s.T;
                Assert.Equal("127.0.0.1", t.SystemInformation().NetworkInformation.TerminalIp);
                // Called before t.Brands is read; the next assertion relies on it having filled
                // the brands.
                t.ApplicationInformation();
                Assert.Equal(new[] { "VISA", "Maestro" }, t.Brands.Select(b => b.BrandName));
                Assert.All(t.HardwareInformation().Hardwares, h => Assert.Equal("12345678", h.SerialNumber));
            }
        }

        [Fact]
        public void L5_MaintenanceChangesWhatTheTerminalReports()
        {
            using (var s = new Session())
            {
                Terminal t = s.T;
                Assert.Contains("Reconfiguration", t.Reconfig().Receipts.Single().Value);
                Assert.Equal(UpdateStatus.UpToDate, t.SoftwareUpdate());
                t.OpenMaintenanceWindow();
                // An open maintenance window puts "Maintenance" as the only display line, and
                // closing it replaces that line.
                Assert.Equal("Maintenance", t.TerminalStatus.DisplayContent.Single());
                t.CloseMaintenanceWindow();
                Assert.NotEqual("Maintenance", t.TerminalStatus.DisplayContent.Single());
                t.ActivateServiceMenu();
                t.DeviceMaintenance(MaintenanceType.CleanReaders);
                t.ChangeSettings(new List<Setting> { new Setting(SettingType.DisplayBrightness, 7) });
                // Settings are read back as strings, so brightness 7 returns as "7".
                Assert.Equal("7", t.HardwareInformation().Settings[SettingType.DisplayBrightness]);
                t.Reboot();
                // After Reboot the connection drops asynchronously, so the status is polled for up
                // to 5 s.
                Assert.True(SpinWait.SpinUntil(() => t.TerminalStatus.ConnectionStatus == ConnectionStatus.Disconnected, 5000));
            }
        }

        [Fact]
        public void L6_CardReaderStatesCommandsLoyaltyAndBalanceInquiry()
        {
            using (var s = new Session())
            {
                Terminal t = s.T;
                // Reader states go from closed, to empty after opening, to ejected.
                t.CloseReader();
                Assert.Equal(CardReaderStatus.CardReaderClosed, t.TerminalStatus.CardReaderStatus);
                t.OpenReader();
                Assert.Equal(CardReaderStatus.CardReaderEmpty, t.TerminalStatus.CardReaderStatus);
                t.EjectCard();
                Assert.Equal(CardReaderStatus.CardEjected, t.TerminalStatus.CardReaderStatus);
                CommandResponse answer = t.SendCardCommand(new List<CommandRequest> {
                    new CommandRequest { Order = 1, CardReader = CardReader.Icc, CardCommand = "00A4040007A0000000031010" } }).Single();
                Assert.Equal("9000", answer.CardResponse);
                Assert.Equal("VISA", t.LoyaltyData(LoyaltyFunctionType.Query, "Points", new byte[] { 1 }, false).BrandName);
                t.Transaction(TransactionType.Purchase, Eur(2345));  // odd amount: the Maestro card
                t.Commit();
                // The test expects the card's balance of 100000 cents minus the 2345 just paid,
                // 97655.
                Assert.Equal(100000 - 2345, t.BalanceInquiry().Amount.Value);
            }
        }

        [Fact]
        public void L7_DialogModeShowsDialogsSignatureAndPrints()
        {
            using (var s = new Session())
            {
                Terminal t = s.T;
                // Dialog mode shows as ManagementStatus Dialog and returns to Open after
                // CloseDialogMode.
                t.OpenDialogMode();
                Assert.Equal(ManagementStatus.Dialog, t.TerminalStatus.ManagementStatus);
                var dialog = new ShowDialogRequest();
                // The CodeCheckData value is expected back as the dialog's UserInput.
                dialog.ResourceParameters[ResourceParameterType.CodeCheckData] = "4711";
                ShowDialogResponse shown = t.ShowDialog(dialog);
                Assert.Equal(Reason.Ok, shown.Reason);
                Assert.Equal("4711", shown.UserInput);
                // The requested image width of 320 comes back as the capture's ImageWidth.
                ShowSignatureCaptureResponse signature = t.ShowSignatureCapture(new ShowSignatureCaptureRequest { ImageFileWidth = 320 });
                Assert.Equal(320, signature.ImageWidth);
                Assert.NotEmpty(signature.ImageData);
                t.PrintOnTerminal("ticket");
                t.CloseDialogMode();
                Assert.Equal(ManagementStatus.Open, t.TerminalStatus.ManagementStatus);
            }
        }

        [Fact]
        public void L8_CheckoutWithLoyaltyBasketAndVasResult()
        {
            using (var s = new Session())
            {
                Terminal t = s.T;
                // Checkout runs Start, then the basket, then Finish. FinishCheckout reports
                // ProvideBasket true after a basket was provided.
                t.StartCheckout();
                var basket = new List<LoyaltyItem> { new LoyaltyItem { ItemId = "A1", ProdDescription = "Milk", Amount = Eur(120) } };
                Assert.Equal("A1", t.ProvideLoyaltyBasket(basket).Single().ItemId);
                Assert.True(t.FinishCheckout().ProvideBasket);
                var result = new VasResult(new List<VasInformationList>());
                Assert.NotNull(t.ProvideVasResult(result));
            }
        }

        [Fact]
        public void L9_MobileTopupAgeCheckAndClientIdentification()
        {
            using (var s = new Session())
            {
                Terminal t = s.T;
                MobileTopupValue issuer = t.MobileTopupIssuerInfo().First();
                // Uses the first issuer and its first offered amount. The top-up needs no Commit,
                // since the status is Idle right after.
                MobileTopupData topup = t.MobileTopup(MobileTopupType.Purchase, issuer.IssuerName, issuer.Amount.First());
                Assert.Equal(issuer.IssuerName, topup.BrandName);
                Assert.NotEmpty(topup.MobileTopupRefillCode);
                Assert.Equal(TransactionStatus.Idle, t.TerminalStatus.TransactionStatus);
                // Age 18 passes and age 40 does not.
                Assert.Equal(AgeCheckResult.Ok, t.AgeCheck(18).AgeCheckResult);
                Assert.NotEqual(AgeCheckResult.Ok, t.AgeCheck(40).AgeCheckResult);
                Assert.Equal("C0011", t.ClientIdentification().TransactionInformation.ClientIdentifier);
            }
        }

        [Fact]
        public void RefusalsBecomeTimExceptions()
        {
            var log = new StringWriter();
            // The Limit is in currency units, so 100 means 100.00 EUR and Eur(20000), 200.00 EUR,
            // is declined. Functions listed in Without are refused by the library with
            // ApiFunctionDisallowed.
            using (var s = new Session(new SixmlTerminal.Options { Limit = 100, Without = new HashSet<string> { "DccRates", "FinishCheckout" },
                Log = TextWriter.Synchronized(log) }))
            {
                Terminal t = s.T;
                Assert.Equal(ResultCode.ApiFunctionDisallowed, Assert.Throws<TimException>(() => t.DccRates()).ResultCode);
                Assert.Equal(ResultCode.ApiFunctionDisallowed, Assert.Throws<TimException>(() => t.FinishCheckout()).ResultCode);
                var declined = Assert.Throws<TimException>(() => t.Transaction(TransactionType.Purchase, Eur(20000)));
                Assert.Equal(ResultCode.TrxLimitExceeded, declined.ResultCode);
                Assert.Contains("over the limit", declined.ErrorMessage);
            }
            // The log is read after the device is disposed, so it holds every request the session
            // sent.
            Assert.DoesNotContain("Function=\"FinishCheckout\"", log.ToString()); // a refused request is not sent
        }
    }
}
