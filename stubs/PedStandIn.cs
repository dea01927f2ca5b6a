// Stand-in for the payment PED (the card terminal) that ECR_API's TCPECRMaster drives over TCP, on 127.0.0.1:PORT.
// Framing as ECR_API's TCPMessageComposer/TCPMessageDecomposer: 2-byte big-endian length, then the message
// ID(2) TerminalId(2) SourceId(2) SequenceNumber(4) body; fields separated by FS (0x1C); ISO-8859-2.
// Every answer carries the request's header and is computed from the request:
//   00 authorisation -> 74 card inserted, then 80 check track 2 when the request carries track data (the ECR
//      answers 81 accepted or not), else 78 EMV application list (the ECR answers 79 with the index it chose)
//      and 75 PIN entry; then 10 authorisation response echoing type, amounts, exponent and currency, with a
//      running transaction number (accepted, unless the amount is missing, track 2 refused or the choice unknown);
//   01 administrative -> 11; close day (10) and terminal totals (80) first send the reconciliation records (83)
//      of the batch's accepted transactions per card (none stored: 011); close day then opens the next batch;
//   30 status query -> 32 showing the query's display message; 90 break -> 92 (000 when it cancels a pending
//      authorisation, else 001); anything else -> 22 error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
    public class PedStandIn : IDisposable
    {
        private const char FS = '\x1C';
        private static readonly Encoding Latin2 = Encoding.GetEncoding("iso-8859-2");
        private static readonly string[] Applications = { "DEBIT", "CREDIT" };
        private readonly TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly List<Tuple<string, long, bool>> batch = new List<Tuple<string, long, bool>>(); // card, amount, refund
        private int transactionNumber;
        private int batchNumber = 1;

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
        public TextWriter Log { get; set; } = TextWriter.Null;

        private class Authorisation
        {
            public string Header, Await, Application;
            public string[] Fields; // [0] type printer cashier [number], amount 1, amount 2, exponent, currency, card data source, track 2, track 1, code, TID, info
        }

        public PedStandIn(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public static void Run(string[] args)
        {
            using (PedStandIn ped = new PedStandIn(args.Length > 0 ? int.Parse(args[0]) : 0) { Log = Console.Out })
            {
                Console.WriteLine("PED stand-in on 127.0.0.1:" + ped.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient client)
        {
            Authorisation pending = null;
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] length, message;
                while ((length = Read(stream, 2)) != null && (message = Read(stream, length[0] << 8 | length[1])) != null)
                {
                    string request = Latin2.GetString(message);
                    Log.WriteLine("<- " + request.Replace(FS, '|'));
                    List<string> answers;
                    try { answers = Answer(request, ref pending); }
                    catch (Exception) { answers = new List<string> { "22" + (request.Length >= 10 ? request.Substring(2, 8) : "00000000") + "Bad request" }; }
                    foreach (string answer in answers)
                    {
                        byte[] body = Latin2.GetBytes(answer);
                        stream.Write(new[] { (byte)(body.Length >> 8), (byte)body.Length }.Concat(body).ToArray(), 0, body.Length + 2);
                        Log.WriteLine("-> " + answer.Replace(FS, '|'));
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
            finally { client.Close(); }
        }

        private static byte[] Read(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0) return null;
            return buffer;
        }

        private List<string> Answer(string request, ref Authorisation pending)
        {
            string id = request.Substring(0, 2), header = request.Substring(2, 8), body = request.Substring(10);
            List<string> answers = new List<string>();
            if (id == "00")
            {
                pending = new Authorisation { Header = header, Fields = body.Split(FS) };
                if (pending.Fields.Length < 11 || pending.Fields[0].Length < 5) throw new FormatException();
                // Approval in this stub depends only on the request and the ECR's own answers: the
                // amount, the track-2 reply and the application index. A real PED reads the card
                // and gets its answer from the card and the host.
                bool track = pending.Fields[6] != "";
                pending.Await = track ? "81" : "79";
                answers.Add("74" + header + (track ? "01" : "03"));
                answers.Add(track ? "80" + header + pending.Fields[6] + FS + pending.Fields[7]
                                  : "78" + header + "00" + FS + string.Join(FS.ToString(), Applications));
            }
            else if (pending != null && id == pending.Await)
            {
                string flag = "02";
                if (id == "79")
                {
                    int choice = int.Parse(body.Substring(0, 2));
                    // No PIN is taken here. The PIN-entry message carries a fixed masked entry
                    // right after the application choice, whereas a real PED waits for the
                    // cardholder to type the PIN.
                    if (choice < Applications.Length) answers.Add("75" + header + "00****");
                    else flag = "08";
                    pending.Application = choice < Applications.Length ? Applications[choice] : "";
                }
                else if (body != "1") flag = "04";
                answers.Add(AuthorisationResponse(pending, flag));
                pending = null;
            }
            else if (id == "01")
            {
                string command = body.Substring(0, 2), result = "000";
                if (command == "10" || command == "80")
                    lock (batch)
                    {
                        if (batch.Count == 0) result = "011";
                        else
                        {
                            string sentinel = Tid(header) + ";" + batchNumber.ToString("0000") + ";";
                            answers.Add("83" + header + "00;" + sentinel);
                            foreach (var card in batch.GroupBy(t => t.Item1))
                                answers.Add("83" + header + "02;" + card.Key + ";" + card.Count(t => !t.Item3) + ";" + card.Where(t => !t.Item3).Sum(t => t.Item2)
                                            + ";" + card.Count(t => t.Item3) + ";" + -card.Where(t => t.Item3).Sum(t => t.Item2) + ";0;0;");
                            answers.Add("83" + header + "01;" + sentinel);
                            if (command == "10") { batch.Clear(); batchNumber++; }
                        }
                    }
                answers.Add("11" + header + command + result + FS);
            }
            else if (id == "30")
                answers.Add("32" + header + "000" + "0" + "000:000:0000" + body.Substring(2));
            else if (id == "90")
            {
                answers.Add("92" + header + (pending != null ? "000" : "001") + "000:000:0000" + body.Substring(6));
                pending = null;
            }
            else
                answers.Add("22" + header + "Unexpected " + id);
            return answers;
        }

        private string AuthorisationResponse(Authorisation a, string flag)
        {
            string[] q = a.Fields, f = new string[44];
            string type = q[0].Substring(0, 2), track2 = q[6].TrimStart(';'), pan = track2.Split('=')[0];
            long amount = q[1] == "" ? 0 : long.Parse(q[1]);
            if (amount == 0) flag = "17";
            bool accepted = flag == "02";
            int number = Interlocked.Increment(ref transactionNumber);
            if (track2 == "") pan = "400000000000000" + (Array.IndexOf(Applications, a.Application) + 1);
            lock (batch)
            {
                if (accepted) batch.Add(Tuple.Create(a.Application ?? "MAGSTRIPE", amount, type == "05"));
                f[0] = type + flag + number.ToString("000000") + batchNumber.ToString("0000") + DateTime.Now.ToString("ddMMyyHHmmss");
            }
            f[1] = a.Application != null && a.Application != "" ? "1" : "0";           // PIN entered
            f[2] = q[1]; f[3] = q[2]; f[4] = q[3]; f[5] = q[4];                         // amounts, exponent, currency
            f[6] = q[5] != "" ? q[5] : track2 != "" ? "M" : "C";                         // card data source
            f[7] = new string('*', Math.Max(0, pan.Length - 4)) + pan.Substring(Math.Max(0, pan.Length - 4));
            string expiry = track2.Contains("=") ? new string(track2.Split('=')[1].Take(4).ToArray()) : "";
            f[8] = expiry.Length == 4 && expiry.All(char.IsDigit) ? expiry : "****";
            f[11] = accepted ? "01" : "00";                                              // authorisation source code
            f[12] = accepted ? "A" + (number % 100000).ToString("00000") : "";           // authorisation code
            f[14] = q[9] != "" ? q[9] : Tid(a.Header);
            f[23] = accepted ? "APPROVED" : "DECLINED";                                  // display message
            f[30] = accepted ? "0" : "1";                                                // auth status
            f[32] = a.Application;                                                       // application label
            f[33] = "0";                                                                 // signature required
            return "10" + a.Header + string.Join(FS.ToString(), f);
        }

        private static string Tid(string header)
        {
            return "PED000" + header.Substring(0, 2);
        }

        public void Dispose()
        {
            listener.Stop();
            lock (clients) foreach (TcpClient client in clients) client.Close();
        }
    }
}
