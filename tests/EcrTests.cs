/*
 * Drives the ECR master end to end and checks what it delivers. TCP tests run against a PedStandIn
 * on loopback or against a raw TcpListener, and serial tests run against LineDouble, an in-process
 * CommunicationInterface. Each handler the tests subscribe adds to one blocking queue, so a test
 * reads P2E messages and error strings back in arrival order through Next<T>. A typical test sends
 * a request, takes the events it expects, and answers those that need an answer (application
 * selection, track 2 check) before taking the final response. The serial tests also check the
 * bytes the master writes: framing, ACK/NAK replies, retransmission and refusal.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ECR_API;
using ECR_API.Communication;
using ECR_API.Exceptions;
using ECR_API.Master;
using ECR_API.Message;
using ECR_API.Message.Composer;
using ECR_API.Message.Decomposer;
using ECR_API.Message.E2P;
using ECR_API.Message.P2E;
using ECR_API.Message.P2E.RecordReady;
using Stubs;
using Xunit;

namespace Tests
{
    public class EcrTests
    {
        // What the master delivered, in order: P2E messages, receive and connection errors (strings).
        private readonly BlockingCollection<object> got = new BlockingCollection<object>();

        private T Next<T>()
        {
            // Waits at most 5000 ms, so a missing message fails the test instead of hanging it.
            Assert.True(got.TryTake(out object message, 5000), "nothing received");
            // xUnit's IsType needs the exact runtime type, so a subclass or an error string in the
            // queue fails here rather than being skipped.
            return Assert.IsType<T>(message);
        }

        private void Listen(ECRMaster m)
        {
            // Because every handler feeds the same queue, an event raised out of order breaks the
            // test's next Next<T> call.
            m.AuthorisationResponseMessageHandler += got.Add; m.AdministrativeResponseMessageHandler += got.Add;
            m.BreakResponseMessageHandler += got.Add; m.TerminalStatusResponseMessageHandler += got.Add;
            m.CardInsertMessageHandler += got.Add; m.EMVApplicationEventMessageHandler += got.Add;
            m.PINEntryEventMessageHandler += got.Add; m.CheckTrack2EventMessageHandler += got.Add;
            m.RecordReadyEventMessageHandler += got.Add; m.HoldMessageHandler += got.Add;
            m.ErrorMessageHandler += got.Add; m.ReceiveErrorHandler += got.Add;
        }

        private TCPECRMaster Connect(int port)
        {
            TCPECRMaster m = new TCPECRMaster(new TCPMessageComposer(), new TCPMessageDecomposer(), new TCPCommunicationInterface(IPAddress.Loopback, port));
            Listen(m);
            // Only the TCP master gets ConnectionErrorHandler, which is how a dropped socket
            // reaches the queue as a string.
            m.ConnectionErrorHandler += got.Add;
            m.Connect();
            return m;
        }

        /// <summary>
        /// Creates a fresh PedStandIn per test and disconnects the master in finally, before the
        /// using block disposes the PED, even when an assertion throws.
        /// </summary>
        private void WithPed(System.Action<TCPECRMaster> test)
        {
            using (PedStandIn ped = new PedStandIn())
            {
                TCPECRMaster m = Connect(ped.Port);
                try { test(m); } finally { m.Disconnect(); }
            }
        }

        private static AuthorisationRequest Sale(ulong amount, TransactionTypeField type = TransactionTypeField.Sale)
        {
            // Every test reuses these three leading arguments; only the amount and the transaction
            // type vary between calls.
            return new AuthorisationRequest(1, 1, 7, type, PrinterFlagField.NoRecipientPrinted) { TransactionAmount1 = amount, AmountCurrency = 978 };
        }

        [Fact]
        public void E1_AuthorisationRunsThroughCardEmvAndPinEventsToAnAcceptedResponse()
        {
            WithPed(m =>
            {
                // The test expects this order: card insert, then the application list, then
                // nothing more until the application is selected.
                m.Send(Sale(360));
                Assert.Equal(CardStatusField.ICCardInserted, Next<CardInsertEvent>().CardStatus);
                Assert.Equal(new[] { "DEBIT", "CREDIT" }, Next<EMVApplicationEvent>().EMVApplications);
                // Index 1 selects the second listed application, so the response's
                // ApplicationLabel is expected to be "CREDIT".
                m.Send(new EMVApplicationSelectionResponse(1, 1, 7, 1));
                Assert.Equal(PINEntryStatusField.Successful, Next<PINEntryEvent>().PINEntryStatus);
                AuthorisationResponse r = Next<AuthorisationResponse>();
                Assert.Equal(TransactionTypeField.Sale, r.TransactionType);
                Assert.Equal(TransactionFlagField.TransactionAcceptedWithAuthorisation, r.TransactionFlag);
                Assert.Equal(CardDataSourceResponseFiled.SmartCard_C, r.CardDataSource);
                Assert.Equal(360UL, r.Amount1);
                Assert.Equal((ushort)978, r.AmountCurrency);
                Assert.Equal("CREDIT", r.ApplicationLabel);
            });
        }

        [Fact]
        public void E1_CheckTrack2AnswerDecidesTheAuthorisation()
        {
            WithPed(m =>
            {
                AuthorisationRequest request = Sale(500);
                // Switching the source to magnetic stripe makes the PED ask for a track 2 check
                // instead of raising EMV and PIN events.
                request.CardDataSource = CardDataSourceField.MagneticStripe;
                request.ISOTrack2 = "4000000000000002=2512101";
                m.Send(request);
                Assert.Equal(CardStatusField.MagneticCardRead, Next<CardInsertEvent>().CardStatus);
                Assert.Equal(request.ISOTrack2, Next<CheckTrack2Event>().ISOTrack2);
                // Answering false is what turns the outcome into TransactionRefused.
                m.Send(new CheckTrack2Response(1, 1, 7, false));
                AuthorisationResponse r = Next<AuthorisationResponse>();
                Assert.Equal(TransactionFlagField.TransactionRefused, r.TransactionFlag);
                Assert.Equal(CardDataSourceResponseFiled.MagneticStripe, r.CardDataSource);
            });
        }

        [Fact]
        public void E2_CloseDayReportsTheBatchAsReconciliationRecords()
        {
            WithPed(m =>
            {
                // Builds a batch of one sale and one refund, each completed with selection index
                // 0, so both are expected under the "DEBIT" card name.
                foreach (AuthorisationRequest request in new[] { Sale(360), Sale(40, TransactionTypeField.Refund) })
                {
                    m.Send(request);
                    // These events are taken without checking them; they are only consumed so that
                    // the queue order holds.
                    Next<CardInsertEvent>(); Next<EMVApplicationEvent>();
                    m.Send(new EMVApplicationSelectionResponse(1, 1, 7, 0));
                    Next<PINEntryEvent>(); Next<AuthorisationResponse>();
                }
                m.Send(new AdministrativeRequest(1, 1, 8, AdministrativeCommandTypeField.CloseDay));
                Assert.Equal(RecordReadyEventRecordField.SalesTotalReportStartIndicator, Next<RecordDataSentinel>().RecordReadyEventType);
                SalesTotalsCardTotals t = Next<SalesTotalsCardTotals>();
                // Trace: the sale counts as 1 debit of 360 and the refund as 1 credit of 40,
                // reported as -40.
                Assert.Equal(("DEBIT", 1u, 360L, 1u, -40L), (t.CardName, t.NumberOfDebits, t.DebitAmount, t.NumberOfCredits, t.CreditAmount));
                Assert.Equal(RecordReadyEventRecordField.SalesTotalReportEndIndicator, Next<RecordDataSentinel>().RecordReadyEventType);
                AdministrativeResponse done = Next<AdministrativeResponse>();
                Assert.Equal((AdministrativeCommandTypeField.CloseDay, CommandResponseField.SuccessfullyExecuted), (done.CommandType, done.CommandResponse));
                // Closing the day again right away finds the totals already cleared.
                m.Send(new AdministrativeRequest(1, 1, 9, AdministrativeCommandTypeField.CloseDay));
                Assert.Equal(CommandResponseField.NoStoredTotals, Next<AdministrativeResponse>().CommandResponse);
            });
        }

        [Fact]
        public void E3_StatusQueryAndBreakOfAPendingAuthorisation()
        {
            WithPed(m =>
            {
                m.Send(new TerminalStatusQuery(1, 1, 3) { DisplayMessage = "Ready" });
                TerminalStatusResponse status = Next<TerminalStatusResponse>();
                Assert.Equal((ApplicationStatusField.Operational, 0UL, "Ready"), (status.ApplicationStatus, status.LastError, status.DisplayMessage));
                m.Send(Sale(360));
                Next<CardInsertEvent>(); Next<EMVApplicationEvent>();
                // The break arrives while the sale is waiting for application selection, so it
                // cancels that pending authorisation.
                m.Send(new BreakRequest(1, 1, 4));
                Assert.Equal(TransactionStatusField.SuccessfulyCanceled, Next<BreakResponse>().TransactionStatus);
                // With nothing left pending, a second break is expected to report AlreadyExecuted.
                m.Send(new BreakRequest(1, 1, 5));
                Assert.Equal(TransactionStatusField.AlreadyExecuted, Next<BreakResponse>().TransactionStatus);
            });
        }

        [Fact]
        public void E3_ReconnectRightAfterDisconnectStillAnswers()
        {
            using (PedStandIn ped = new PedStandIn())
            {
                TCPECRMaster m = Connect(ped.Port);
                m.Disconnect();
                // Connecting again straight after Disconnect checks that the restarted master
                // still delivers the response.
                m.Connect(); // the event executor may still be stopping
                try
                {
                    m.Send(new TerminalStatusQuery(1, 1, 3) { DisplayMessage = "Ready" });
                    Assert.Equal(ApplicationStatusField.Operational, Next<TerminalStatusResponse>().ApplicationStatus);
                }
                finally { m.Disconnect(); }
            }
        }

        [Fact]
        public void E5_BadFieldAndClosedConnectionAreReported()
        {
            using (PedStandIn ped = new PedStandIn())
            {
                TCPECRMaster m = Connect(ped.Port);
                try
                {
                    // The space in "Insert card" breaks the display-field format, and the error
                    // arrives as a string through the queue.
                    m.Send(new TerminalStatusQuery(1, 1, 0) { DisplayMessage = "Insert card" }); // shown back; display fields take letters and digits only
                    Assert.Equal("Wrong format of Display message.", Next<string>());
                    // Closing the PED side while connected must surface as a "Connection closed"
                    // string.
                    ped.Dispose();
                    Assert.Equal("Connection closed", Next<string>());
                }
                finally { m.Disconnect(); }
            }
        }

        [Fact]
        public void UnknownMessageIdIsReportedAndTheNextMessageStillArrives()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint.
            TcpListener ped = new TcpListener(IPAddress.Loopback, 0);
            ped.Start();
            TCPECRMaster m = Connect(((IPEndPoint)ped.LocalEndpoint).Port);
            try
            {
                using (TcpClient c = ped.AcceptTcpClient())
                {
                    // Each frame gets a two-byte length prefix, high byte 0: "9901010000" has 10
                    // characters, so it is sent as 0, 10 and then its ASCII bytes.
                    byte[] frames = new[] { "9901010000", "2001010000Wait" }
                        .SelectMany(s => new byte[] { 0, (byte)s.Length }.Concat(Encoding.ASCII.GetBytes(s))).ToArray();
                    c.GetStream().Write(frames, 0, frames.Length);
                    // The first two characters are read as the message id; the test expects the
                    // unknown one to be reported and the second frame to still be decoded as a
                    // Hold.
                    Assert.Equal("Unknown message id: '99'", Next<string>());
                    Assert.Equal("Wait", Next<Hold>().DisplayMessage);
                }
            }
            finally { m.Disconnect(); ped.Stop(); }
        }

        [Fact]
        public void RequestsFailingFieldValidationAreNotSent()
        {
            LineDouble line = new LineDouble();
            SerialECRMaster m = new SerialECRMaster(new SerialMessageComposer(), new SerialMessageDecomposer(), line);
            // No Connect is needed: each invalid value must throw during validation, before any
            // byte reaches the line.
            Assert.Throws<ECRMessageArgumentException>(() => m.Send(new TerminalStatusQuery(100, 1, 0)));
            Assert.Throws<ECRMessageArgumentException>(() => m.Send(new AdministrativeRequest(1, 1, 0, (AdministrativeCommandTypeField)3)));
            Assert.Throws<ECRMessageArgumentException>(() => m.Send(new AuthorisationRequest(1, 1, 0, TransactionTypeField.Sale, PrinterFlagField.NoRecipientPrinted) { AmountCurrency = 97 }));
            Assert.Empty(line.Sent);
        }

        // Serial line double (Mono can't open a serial port here): records what the master writes, answers each
        // outgoing frame with the next byte of Replies, and delivers OnConnect while the line opens.
        private class LineDouble : CommunicationInterface
        {
            /// <summary>
            /// Every byte array the master writes is kept in order, ACK and NAK bytes included.
            /// </summary>
            public readonly List<byte[]> Sent = new List<byte[]>();
            /// <summary>
            /// Only consumed by frames that start with STX, so the master's own ACK/NAK writes
            /// leave the queue untouched.
            /// </summary>
            public readonly Queue<byte> Replies = new Queue<byte>();
            public byte[] OnConnect;
            /// <summary>
            /// Raising data from inside Connect makes a PED message arrive before the test's first
            /// Send.
            /// </summary>
            protected override void Connect() { if (OnConnect != null) RaiseDataReceived(OnConnect); }
            protected override void Disconnect() { }
            protected override void Send(byte[] data)
            {
                Sent.Add(data);
                // With Replies empty, the frame gets no answer at all.
                if (data[0] == 0x02 && Replies.Count > 0) RaiseDataReceived(new[] { Replies.Dequeue() });
            }
            public void Feed(byte[] data) { RaiseDataReceived(data); }
        }

        // STX message ETX LRC, the LRC being the XOR of message and ETX.
        private static byte[] Frame(string message)
        {
            // The ETX is appended before the XOR so that it is included in the LRC.
            byte[] body = Encoding.ASCII.GetBytes(message + "\x03");
            // Example for "AB": 0x41 ^ 0x42 = 0x03, then ^ 0x03 (ETX) = 0x00, so the frame ends
            // 0x03 0x00.
            return new byte[] { 0x02 }.Concat(body).Concat(new[] { body.Aggregate((a, b) => (byte)(a ^ b)) }).ToArray();
        }

        private SerialECRMaster SerialMaster(LineDouble line)
        {
            SerialECRMaster m = new SerialECRMaster(new SerialMessageComposer(), new SerialMessageDecomposer(), line);
            Listen(m);
            m.Connect();
            return m;
        }

        [Fact]
        public void E4_SerialFramesCarryStxEtxLrcAndAreAcknowledged()
        {
            // The sent list opens with the master's ACK for this status frame.
            LineDouble line = new LineDouble { OnConnect = Frame("32010100000000000:000:0000") }; // the PED's status arrives while the line opens
            line.Replies.Enqueue(0x15); line.Replies.Enqueue(0x06);                                 // NAK, then ACK to the retransmission
            SerialECRMaster m = SerialMaster(line);
            try
            {
                Assert.Equal(ApplicationStatusField.Operational, Next<TerminalStatusResponse>().ApplicationStatus);
                m.Send(new TerminalStatusQuery(1, 1, 0));
                // The same frame is sent twice: the NAK triggers a retransmission and the ACK ends
                // it.
                Assert.Equal(new[] { new byte[] { 0x06 }, Frame("300101000001"), Frame("300101000001") }, line.Sent);
            }
            finally { m.Disconnect(); }
        }

        [Fact]
        public void SerialRefusalAfterThreeNaksAndNakForABadChecksum()
        {
            LineDouble line = new LineDouble();
            for (int i = 0; i < 3; i++) line.Replies.Enqueue(0x15);
            SerialECRMaster m = SerialMaster(line);
            try
            {
                // Three NAKs in a row end in E2PMessageRefusedException rather than a fourth
                // attempt.
                Assert.Throws<E2PMessageRefusedException>(() => m.Send(new TerminalStatusQuery(1, 1, 0)));
                // Three writes, all of them attempts at the same frame; the master writes no other
                // bytes here.
                Assert.Equal(3, line.Sent.Count);
                byte[] bad = Frame("740101000003");
                // Flipping bits in the LRC byte alone leaves a well-formed frame whose checksum is
                // wrong.
                bad[bad.Length - 1] ^= 0x7F;
                line.Feed(bad);
                // The bad frame is answered with NAK and nothing reaches the queue.
                Assert.Equal(new byte[] { 0x15 }, line.Sent.Last());
                line.Feed(Frame("740101000003")); // the PED's retransmission is taken
                // The correct frame is acknowledged, and only then is its CardInsertEvent
                // delivered.
                Assert.Equal(new byte[] { 0x06 }, line.Sent.Last());
                Assert.Equal(CardStatusField.ICCardInserted, Next<CardInsertEvent>().CardStatus);
            }
            finally { m.Disconnect(); }
        }
    }
}
