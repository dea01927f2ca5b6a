/*
 * Runs as a console bridge between a cash register and a payment terminal. After reading the
 * switches, it does one of two things. With /test it sends one fixed storno request. Otherwise it
 * listens on local TCP port 9801 and hands each received chunk to WordLine.SendToTerminal. The
 * response is then flattened into comma-separated key=value text and sent back over the same
 * connection. Connections are served one at a time, and the accept loop only ends when an
 * exception escapes it.
 */
#define DEBUG

using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using SOLVEFEN.TimApi;

namespace WordLinePosTerminal {
    class Program {
        static void Main(string[] args) {
            Console.Title = "WordLine pos terminal APP" ;

            // Must run first, because the Args values choose the mode here and are read later
            // inside WordLine.
            ParseArgs();

            if (Args.Test)
                TestTerminal();
            else
                PrepareComunication();
        }

        static void ParseArgs() {
            var vaArgs = Environment.GetCommandLineArgs().Skip(1).ToArray();

            // Returns the text after the prefix from the first argument that starts with it, or
            // null if none does; for example "/log=C:\logs" gives "C:\logs". The match is
            // case-sensitive, unlike /debug and /test.
            Func<string, string> vaGetOption = (option) => vaArgs.Where(s => s.StartsWith(option)).Select(s => s.Substring(option.Length)).FirstOrDefault();

            var vcLDir = vaGetOption("/log=");
            // A missing /log= gives null, and a bare "/log=" gives "", which this check skips;
            // either way ConnectWL then leaves cfg.LogDir unset.
            if (vcLDir != "")
                Args.LogDirectory = vcLDir;
            // Matches the whole argument ignoring case, so "/DEBUG" works but "/debug=1" does not.
            Args.Debug = vaArgs.Contains("/debug", StringComparer.OrdinalIgnoreCase);
            Args.Test = vaArgs.Contains("/test", StringComparer.OrdinalIgnoreCase);
            Args.TestIP = vaGetOption("/ip=");
        }

        private static void TestTerminal()
        {
            Console.WriteLine("Testing phase!");
            // Sample request in the same key=value format the cash register sends; Type=S makes
            // WordLine issue a credit against StornoRef, and the negative amount is made positive
            // there.
            var lData = "Key=2532600000059, Type=S, IP=192.168.86.22, Port=7784, Amount=-360, Currency=EUR, UserId=6, StornoRef=3081";
            // /ip= replaces only the terminal address; every other field of the sample stays
            // fixed.
            if (!string.IsNullOrEmpty(Args.TestIP))
                lData = lData.Replace("192.168.86.22", Args.TestIP);
            var wlResponse = WordLine.SendToTerminal(lData);
            Console.WriteLine(wlResponse.ToString());
        }

        static void PrepareComunication()
        {
            TcpListener server = null;
            try
            {
                // Port number
                Int32 port = 9801;

                // IP address
                IPAddress localAddr = IPAddress.Parse("127.0.0.1");

                // TcpListener
                server = new TcpListener(localAddr, port);

                // Start the TCP listener
                server.Start();

                // Message receiving buffer
                Byte[] bytes = new Byte[256];
                // Each Read fills at most 256 bytes of the buffer, and each read is processed as
                // one whole request.
                String data = null;

                // Loop to receive all the incoming data over the opened connection.
                while (true)
                {
                    Console.Write("Waiting for a connection... ");

                    // Accept TCP connection
                    // If there are no incoming connection requests, execution stops here and waits
                    TcpClient client = server.AcceptTcpClient();
                    // Only one client is handled at a time; further connections wait in the
                    // listener queue until this one closes.
                    Console.WriteLine("Connected!");

                    try
                    {
                        data = null;

                        // Stream object for reading and writing
                        NetworkStream stream = client.GetStream();

                        // confirmation of connection to cashier register
                        byte[] msg = System.Text.Encoding.ASCII.GetBytes("Connected!");
                        // The greeting goes out before any read, so the client has to consume
                        // "Connected!" before it reads the first reply.
                        stream.Write(msg, 0, msg.Length);

                        int i;
                        // Read returns 0 once the client closes its side, which ends this
                        // connection; several requests can be sent on one connection and are
                        // answered in turn.
                        while ((i = stream.Read(bytes, 0, bytes.Length)) != 0)
                        {
                            // Convert incoming bytes to an ASCII string.
                            data = System.Text.Encoding.ASCII.GetString(bytes, 0, i);
                            Console.WriteLine("Received: {0}", data);

                            // Blocks for the whole terminal dialogue, so nothing else is accepted
                            // or read meanwhile.
                            WLResponse wlResponse = WordLine.SendToTerminal(data);

                            // Builds a reply such as "Success=True, ErrorMessage=OK, CardName=...,
                            // ..., DepositAmount=0". CardData is not included, and DepositAmount
                            // is 0 when no deposit ran.
                            data = "";
                            data = data + "Success=" + wlResponse.Success.ToString();
                            data = data + ", ErrorMessage=" + wlResponse.ErrorMessage;
                            data = data + ", CardName=" + wlResponse.CardName;
                            data = data + ", TransResponse=" + wlResponse.TransResponse;
                            data = data + ", AcqTransRefDeposit=" + wlResponse.AcqTransRefDeposit;
                            data = data + ", TransResponseDeposit=" + wlResponse.TransResponseDeposit;
                            data = data + ", DepositAmount=" + wlResponse.AmountDeposit.ToString();

                            byte[] reply = System.Text.Encoding.ASCII.GetBytes(data);

                            // Send back a response.
                            stream.Write(reply, 0, reply.Length);
                            // Only the console log is shortened to 77 characters plus "..."; the
                            // full reply has already been sent.
                            if (data.Length < 77) Console.WriteLine("Sent: {0}", data);
                            else Console.WriteLine("Sent: {0}", data.Substring(0, 77) + "...");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one connection is logged, the client is closed, and the
                        // loop goes back to accepting.
                        Console.WriteLine("Connection error: {0}", ex);
                    }
                    finally
                    {
                        // close the cashier connection and its stream
                        client.Close();
                    }
                }
            }
            catch (SocketException e)
            {
                // Raised from Start or AcceptTcpClient, for example when port 9801 is already
                // taken, and it ends the server.
                Console.WriteLine("SocketException: {0}", e);
            }
            finally
            {
                // shut down TcpListener
                server.Stop();
            }
        }            
    }
}
