/*
 * Runs the WordLinePosTerminal program end to end. The ProgramCollection fixture starts it under
 * mono once and waits until it accepts connections on 9801. Each test then opens an in-process
 * SixmlTerminal, sends the program one comma-separated request line naming that terminal's port,
 * and reads the reply up to "DepositAmount=". It checks the reply and the SIXml Functions the
 * terminal logged, in order. Only P5 starts a second copy of the program, with /test, and reads
 * its console output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Stubs;
using Xunit;

namespace Tests
{
    // WordLinePosTerminal.exe runs under mono, serving 127.0.0.1:9801 (fixed); P5's /test dials the stand-in on 7784 (fixed).
    [CollectionDefinition("WordLinePosTerminal", DisableParallelization = true)]
    public class ProgramCollection : ICollectionFixture<ProgramTests.Service> { }

    /// <summary>
    /// The Collection attribute puts these tests into ProgramCollection, so the single Service
    /// instance exists before the first of them runs and is disposed after the last.
    /// </summary>
    [Collection("WordLinePosTerminal")]
    public class ProgramTests
    {
        /// <summary>
        /// The path is built from the test assembly's base directory, so WordLinePosTerminal.exe
        /// has to sit in the test output folder.
        /// </summary>
        static string Exe => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WordLinePosTerminal.exe");

        /// <summary>
        /// The child's stdout lines are appended under a lock because OutputDataReceived is raised
        /// on pool threads. Stderr is redirected and read only to be dropped, so a full stderr pipe
        /// cannot stall the child. The caller owns the returned Process and must kill or await it.
        /// </summary>
        static Process Start(string args, StringBuilder output)
        {
            var p = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + Exe + "\" " + args)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            p.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            p.ErrorDataReceived += (s, e) => { };
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        // The program serving the cash register, started once for the collection and killed at its end.
        public class Service : IDisposable
        {
            /// <summary>
            /// A field initializer runs before the constructor body, so the program is already
            /// started when the polling loop begins; its output goes to a builder nobody reads.
            /// </summary>
            readonly Process process = Start("", new StringBuilder());

            public Service()
            {
                // Polls at most 100 times with 200 ms pauses, roughly 20 s plus connect time. The
                // first successful TCP connect proves the listener is up, and that probe
                // connection is closed at once.
                for (int i = 0; i < 100; i++)
                {
                    // Checking HasExited on every round ends the wait early when the program has
                    // already quit, for example because it could not bind its port.
                    Assert.False(process.HasExited, "WordLinePosTerminal ended (port 9801 in use?)");
                    try { new TcpClient("127.0.0.1", 9801).Close(); return; }
                    catch (SocketException) { Thread.Sleep(200); }
                }
                // The process is killed before throwing, since a constructor that throws hands
                // back no object whose Dispose could be called later.
                Dispose();
                throw new TimeoutException("WordLinePosTerminal does not listen on 9801");
            }

            public void Dispose()
            {
                // Kill on an exited process throws InvalidOperationException. Swallowing it lets
                // Dispose run both from the failed constructor and at collection end.
                try { process.Kill(); process.WaitForExit(5000); } catch (InvalidOperationException) { }
            }
        }

        // One line to the program as the cash register sends it; its reply after "Connected!".
        static string Send(string line)
        {
            // Every call uses a fresh connection. The 90 s read timeout has to cover the program's
            // own retries, such as the busy test, where one 30 s busy wait is followed by a second
            // session.
            using (var client = new TcpClient("127.0.0.1", 9801))
            {
                var stream = client.GetStream();
                stream.ReadTimeout = 90000;
                var text = new StringBuilder();
                var buffer = new byte[4096];
                byte[] data = Encoding.ASCII.GetBytes(line);
                stream.Write(data, 0, data.Length);
                // The condition is tested before each read, and the increment appends what was
                // read, so the loop stops only once "DepositAmount=" has arrived. A zero-byte read
                // means the program closed first; the exception text then carries everything
                // received, which the malformed-line test compares exactly.
                for (int n; !text.ToString().Contains("DepositAmount="); text.Append(Encoding.ASCII.GetString(buffer, 0, n)))
                    if ((n = stream.Read(buffer, 0, buffer.Length)) == 0) throw new IOException("closed after: " + text);
                // Drops the ten characters of the "Connected!" greeting that precede the reply
                // proper.
                return text.ToString().Substring("Connected!".Length);
            }
        }

        /// <summary>
        /// Defaults describe a payment of 360 cents. Storno lines pass type "S" with a negative
        /// amount, and extra is appended after UserId, as in ", Deposit=10" or ", StornoRef=1".
        /// </summary>
        static string Line(int port, string extra = "", string type = "P", int amount = 360) =>
            $"Key=2532600000059, Type={type}, IP=127.0.0.1, Port={port}, Amount={amount}, Currency=EUR, UserId=6{extra}";

        /// <summary>
        /// Port 0 lets the OS pick a free port, read back through Port. The log is wrapped with
        /// TextWriter.Synchronized so writes from other threads do not interleave with the test's
        /// reads.
        /// </summary>
        static SixmlTerminal Stand(StringWriter log, int port = 0, decimal? limit = null, DateTime busyUntil = default(DateTime)) =>
            new SixmlTerminal(port, new SixmlTerminal.Options { Log = TextWriter.Synchronized(log), Limit = limit, BusyUntil = busyUntil });

        // The Functions of the requests the stand-in received, in order.
        static string Requests(StringWriter log) => string.Join(" ", log.ToString().Split('\n').Where(l => l.StartsWith("<-"))
            .Select(l => l.Substring(l.IndexOf("Function=\"") + 10).Split('"')[0]));

        [Fact]
        public void P1PaymentRunsTheWholeSession()
        {
            var log = new StringWriter();
            using (var stand = Stand(log))
            {
                string reply = Send(Line(stand.Port));
                Assert.StartsWith("Success=True, ErrorMessage=OK, CardName=Visa Credit, TransResponse=SIXmlTransactionInformation(", reply);
                Assert.Contains("AuthCode=", reply);
                // Equal rather than Contains: one payment line must produce exactly these eight
                // requests, in this order, from FeatureRequest to Logout.
                Assert.Equal("FeatureRequest Login SystemInformation Activate Purchase Commit Deactivate Logout", Requests(log));
            }
        }

        [Fact]
        public void P2StornoIsACreditOfTheAmount()
        {
            var log = new StringWriter();
            using (var stand = Stand(log))
            {
                // A storno of -360 is expected to reach the terminal as a Credit. The regex on the
                // log checks that the Credit's Amount element holds 360 without the sign.
                Assert.StartsWith("Success=True, ErrorMessage=OK, CardName=Visa Credit", Send(Line(stand.Port, ", StornoRef=1", "S", -360)));
                Assert.Contains("Activate Credit Commit Deactivate", Requests(log));
                Assert.Matches("Function=\"Credit\".*>360</sixml:Amount>", log.ToString());
            }
        }

        [Fact]
        public void P3DepositFollowsThePayment()
        {
            var log = new StringWriter();
            using (var stand = Stand(log))
            {
                string reply = Send(Line(stand.Port, ", Deposit=10"));
                Assert.StartsWith("Success=True, ErrorMessage=OK, CardName=Visa Credit", reply);
                // The deposit is a second transaction in the same session, so its transaction
                // information shows transSeq=2, and the reply ends with the deposit amount.
                Assert.Matches(@"AcqTransRefDeposit=\d+, TransResponseDeposit=SIXmlTransactionInformation\(.*transSeq=2 .*\), DepositAmount=10$", reply);
                Assert.Contains("Purchase Commit AuthorizeDeposit Commit Deactivate", Requests(log));
            }
        }

        [Fact]
        public void P4RefusalsAnswerSuccessFalseWithTheError()
        {
            var log = new StringWriter();
            // A limit of 2.00 against 360 cents, that is 3.60 EUR, makes the Purchase fail. The
            // using covers only the next statement, so the terminal is disposed before its log is
            // read.
            using (var stand = Stand(log, limit: 2.00m))
                Assert.StartsWith("Success=False, ErrorMessage=Declined: 3.60 EUR is over the limit of 2.00, CardName=,", Send(Line(stand.Port)));
            Assert.EndsWith("Purchase Deactivate Logout", Requests(log)); // the session is ended after the error too
            // Binding port 0 and stopping at once yields a port with no listener, unless it is
            // reused in between, so the program's connect fails with ApiConnectFailTerminal.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Assert.StartsWith("Success=False, ErrorMessage=ApiConnectFailTerminal, CardName=,", Send(Line(port)));
        }

        [Fact]
        public void MalformedLineClosesItsConnectionAndTheServiceGoesOn()
        {
            // "hello" is no request line: the program sends only its greeting and closes, so the
            // message is exactly "closed after: Connected!". The payment that follows shows the
            // listener still accepts.
            Assert.Equal("closed after: Connected!", Assert.Throws<IOException>(() => Send("hello")).Message);
            using (var stand = Stand(new StringWriter()))
                Assert.StartsWith("Success=True, ErrorMessage=OK", Send(Line(stand.Port)));
        }

        // Busy (707) for the whole first session: TimApi gives up after its 30 s busy wait with BusyMaintenance,
        // and WordLine tries once more; the terminal is free from its first refusal on.
        [Fact]
        public void P4BusyTerminalIsTriedOnceMore()
        {
            var log = new WatchedLog();
            var options = new SixmlTerminal.Options { Log = TextWriter.Synchronized(log), BusyUntil = DateTime.Now.AddHours(1) };
            // Lines starting "->" are the terminal's answers. The first answer carrying 707 moves
            // BusyUntil to now, so every later request finds the terminal free.
            log.Seen = line => { if (line.StartsWith("->") && line.Contains("ResultCode=\"707\"")) options.BusyUntil = DateTime.Now; };
            using (var stand = new SixmlTerminal(0, options))
            {
                Assert.StartsWith("Success=True, ErrorMessage=OK", Send(Line(stand.Port)));
                // Two FeatureRequest/Login pairs show the first session gave up on the busy answer
                // and the program's second attempt went through.
                Assert.StartsWith("FeatureRequest Login FeatureRequest Login SystemInformation Activate Purchase", Requests(log));
            }
        }

        [Fact]
        public void P5TestLineGoesToTheAddressGiven()
        {
            var log = new StringWriter();
            string dir = Path.Combine(Path.GetTempPath(), "wordline-log-" + Guid.NewGuid().ToString("N"));
            var output = new StringBuilder();
            // /test names only an IP, so the terminal has to listen on SixmlTerminal.DefaultPort.
            using (Stand(log, SixmlTerminal.DefaultPort))
            using (var p = Start("/test /ip=127.0.0.1 /debug /log=" + dir, output))
            {
                // The timed wait bounds the run at 60 s. The second, untimed WaitForExit also
                // waits for the redirected output to be fully read, so output is complete before
                // it is checked.
                if (!p.WaitForExit(60000)) { p.Kill(); Assert.Fail("/test did not end"); }
                p.WaitForExit();
            }
            Assert.Contains("Activate Credit Commit Deactivate Logout", Requests(log));
            Assert.Contains("Status: LoggedIn", output.ToString());
            Assert.Contains("Deactivate completed", output.ToString());
            // /debug with /log must leave exactly one TimApi_*.log in the fresh directory; Single
            // fails on none or several.
            Assert.Contains("Function=\"Credit\"", File.ReadAllText(Directory.GetFiles(dir, "TimApi_*.log").Single()));
            Directory.Delete(dir, true);
        }
    }
}
