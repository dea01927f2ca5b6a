/*
 * Drives a Terminal through a whole session against a SixmlTerminal listening on a port chosen
 * when it starts. The session runs connect, login, activate, deactivate, logout and disconnect,
 * once with blocking calls and once through the Completed events. NewTerminal builds each client
 * with fixed-IP settings aimed at that port. Await turns an event-driven step into a blocking one
 * with a time limit. Other tests check that a busy answer to Login leads to a second Login, that
 * an unopenable serial port makes Connect fail with a connect result code, and that a log
 * directory gets backend lines but no comm lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SOLVEFEN.TimApi;
using Stubs;
using Xunit;
using Constants = SOLVEFEN.TimApi.Constants;

namespace Tests
{
    // L1 and L14: a Terminal session against the SIXml terminal stand-in on a free port.
    public class TerminalSessionTests
    {
        /// <summary>
        /// Points the settings at the given SixmlTerminal's port. LogDir and LogComm are applied
        /// only when logDir is given, so a logComm without logDir is ignored. PosId and UserId are
        /// set after construction and before any Connect.
        /// </summary>
        static Terminal NewTerminal(SixmlTerminal stand, string logDir = null, string logComm = null)
        {
            var cfg = new TerminalSettings { ConnectionMode = Constants.ConnectionMode.ON_FIX_IP, ConnectionIPString = "127.0.0.1", ConnectionIPPort = stand.Port };
            if (logDir != null) { cfg.LogDir = logDir; cfg.LogComm = logComm; }
            Terminal t = TestTerminal.New(cfg);
            t.PosId = "25";
            t.UserId = 6;
            return t;
        }

        /// <summary>
        /// Gives start a callback that stores its argument and releases the wait. start must
        /// subscribe to the event before it starts the operation, or an early Completed would be
        /// missed. The result is whatever the callback received, so a null TimException means the
        /// step succeeded.
        /// </summary>
        static T Await<T>(Action<Action<T>> start)
        {
            T result = default(T);
            var done = new ManualResetEventSlim();
            start(r => { result = r; done.Set(); });
            // Fails the test when no callback arrives within 10000 ms.
            Assert.True(done.Wait(10000), "no Completed event");
            return result;
        }

        [Fact]
        public void SyncSessionFollowsTheTerminalsStatus()
        {
            using (var stand = new SixmlTerminal(0))
            {
                var t = NewTerminal(stand);
                var seen = new List<Constants.ConnectionStatus>();
                // The handler may run on another thread, so seen is locked here and again at the
                // final check.
                t.TerminalStatusChanged += (s, st) => { lock (seen) seen.Add(st.ConnectionStatus); };
                t.Connect();
                t.Login();
                Assert.Equal(Constants.ConnectionStatus.LoggedIn, t.TerminalStatus.ConnectionStatus);
                // The first Activate of a session is expected to report an ActSeqCounter of 1.
                Assert.Equal(1, t.Activate().ActSeqCounter);
                Assert.Equal(Constants.ManagementStatus.Open, t.TerminalStatus.ManagementStatus);
                t.Deactivate();
                Assert.Equal(Constants.ManagementStatus.Closed, t.TerminalStatus.ManagementStatus);
                t.Logout();
                Assert.Equal(Constants.ConnectionStatus.LoggedOut, t.TerminalStatus.ConnectionStatus);
                // Blocks until Disconnected is raised, before the status list is checked and
                // before the using block disposes the SixmlTerminal.
                Await<TimException>(k => { t.Disconnected += (s, e) => k(e); t.Disconnect(); });
                // LoggedIn must also have been raised as an event, not only shown by
                // TerminalStatus.
                lock (seen) Assert.Contains(Constants.ConnectionStatus.LoggedIn, seen);
            }
        }

        [Fact]
        public void AsyncSessionRaisesEachCompletedEvent()
        {
            using (var stand = new SixmlTerminal(0))
            {
                var t = NewTerminal(stand);
                // ConnectCompleted passes the error itself, while the later events carry it in
                // TimError.
                Assert.Null(Await<TimException>(k => { t.ConnectCompleted += (s, e) => k(e); t.ConnectAsync(); }));
                Assert.Null(Await<TimException>(k => { t.LoginCompleted += (s, e) => k(e.TimError); t.LoginAsync(); }));
                // The whole ActivateCompleted argument is returned so that the response's counter
                // can be read.
                Assert.Equal(1, Await<Terminal.ActivateCompletedEventArgs>(k => { t.ActivateCompleted += (s, e) => k(e); t.ActivateAsync(); }).ActivateResponse.ActSeqCounter);
                Assert.Null(Await<TimException>(k => { t.DeactivateCompleted += (s, e) => k(e.TimError); t.DeactivateAsync(); }));
                Assert.Null(Await<TimException>(k => { t.LogoutCompleted += (s, e) => k(e.TimError); t.LogoutAsync(); }));
                Await<TimException>(k => { t.Disconnected += (s, e) => k(e); t.DisconnectAsync(); });
                Assert.Equal(Constants.ConnectionStatus.Disconnected, t.TerminalStatus.ConnectionStatus);
            }
        }

        // A 707 (busy) to Login: the library resends Login once the terminal reports Idle again.
        [Fact]
        public void LoginIsResentWhenABusyTerminalTurnsIdle()
        {
            var log = new WatchedLog();
            // The wrapper lets SixmlTerminal threads write to the log in turn, and each write
            // still reaches WatchedLog.WriteLine and so Seen.
            var options = new SixmlTerminal.Options { Log = TextWriter.Synchronized(log) };
            // busy from the moment the first Login arrives (logged before it is answered), however slow the way there
            log.Seen = line => { if (line.StartsWith("<-") && line.Contains("Function=\"Login\"") && options.BusyUntil == DateTime.MinValue)
                options.BusyUntil = DateTime.Now.AddSeconds(1.5); };
            using (var stand = new SixmlTerminal(0, options))
            {
                var t = NewTerminal(stand);
                t.Connect();
                t.Login();
                Assert.Equal(Constants.ConnectionStatus.LoggedIn, t.TerminalStatus.ConnectionStatus);
                // Exactly two received Login requests are expected: the one answered busy and the
                // resend.
                Assert.Equal(2, log.ToString().Split('\n').Count(l => l.StartsWith("<-") && l.Contains("Function=\"Login\"")));
                t.Disconnect();
            }
        }

        // L15: the serial endpoint reports a port that does not open as a failed connect.
        [Fact]
        public void SerialConnectWithoutAPortFails()
        {
            // No SixmlTerminal is needed, and LogDir points at the temp folder.
            var t = TestTerminal.New(new TerminalSettings { ConnectionMode = Constants.ConnectionMode.SERIAL, SerialPort = "/dev/no-such-port", LogDir = Path.GetTempPath() });
            // Connect runs on a pool task so that a blocking port open is bounded by the 20-second
            // wait, and Assert.Throws returns the exception for the ResultCode check.
            var connect = System.Threading.Tasks.Task.Run(() => Assert.Throws<TimException>(() => t.Connect()));
            Assert.True(connect.Wait(20000), "Connect did not end");
            Assert.Equal(Constants.ResultCode.ApiConnectFailTerminal, connect.Result.ResultCode);
        }

        [Fact]
        public void LogDirReceivesTheSessionAtTheConfiguredLevels()
        {
            // A fresh directory per run means Single below finds exactly one TimApi_*.log.
            string dir = Path.Combine(Path.GetTempPath(), "timapi-log-" + Guid.NewGuid().ToString("N"));
            using (var stand = new SixmlTerminal(0))
            {
                // With LogComm set to OFF, TimApi.Comm lines are expected to stay out of the file
                // while backend messages still appear.
                var t = NewTerminal(stand, dir, "OFF");
                t.Connect();
                t.Login();
                t.Disconnect();
            }
            // The file is read after the using block, once the session and the SixmlTerminal have
            // ended.
            string text = File.ReadAllText(Directory.GetFiles(dir, "TimApi_*.log").Single());
            Assert.Contains("TimApi.Backend: Message:", text);
            Assert.Contains("Function=\"Login\"", text);
            Assert.DoesNotContain("TimApi.Comm", text);
            // Reached only when every assertion passes, so a failed run leaves the directory
            // behind.
            Directory.Delete(dir, true);
        }
    }

    // A stand-in's log that shows each line to Seen as it is written (a request is logged before it is answered).
    sealed class WatchedLog : StringWriter
    {
        /// <summary>
        /// Starts as a no-op so that WriteLine works before a watcher is set.
        /// </summary>
        public Action<string> Seen = line => { };
        /// <summary>
        /// Seen runs on the writing thread before the line enters the buffer, so a watcher can
        /// react to a request before it is answered.
        /// </summary>
        public override void WriteLine(string line) { Seen(line); base.WriteLine(line); }
    }
}
