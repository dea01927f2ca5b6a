// Stand-in for the NFC listener terminal application (the program that drives the NFC reader),
// which NFCDll's GaltevexNFCPayment.pay() talks to on 127.0.0.1:31337.
// It reads the 4-byte amount (BitConverter) and answers one ASCII line computed from it:
// "OK <amount> <authorisation number>" for a positive amount, "DECLINED <amount>" otherwise.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
    public class NfcListener : IDisposable
    {
        public const int DefaultPort = 31337;
        private readonly TcpListener listener;
        private int authorisations;

        public NfcListener(int port = DefaultPort)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static void Run(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            using (new NfcListener(port))
            {
                Console.WriteLine("NFC listener stand-in on 127.0.0.1:" + port);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        byte[] amountBytes = new byte[4];
                        int read = 0;
                        while (read < 4)
                        {
                            int n = stream.Read(amountBytes, read, 4 - read);
                            if (n == 0) break;
                            read += n;
                        }
                        if (read < 4) continue;
                        int amount = BitConverter.ToInt32(amountBytes, 0);
                        // Any positive amount is approved here with an authorisation number from a
                        // counter, and no card is read. The real listener drives the NFC reader,
                        // so its answer depends on a card being presented.
                        string reply = amount > 0
                            ? "OK " + amount + " " + (100000 + Interlocked.Increment(ref authorisations))
                            : "DECLINED " + amount;
                        byte[] replyBytes = Encoding.ASCII.GetBytes(reply + "\n");
                        stream.Write(replyBytes, 0, replyBytes.Length);
                    }
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
