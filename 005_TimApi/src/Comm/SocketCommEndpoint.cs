/*
 * Keeps one TCP link to the terminal, either by dialing out or by listening for the terminal, and
 * exchanges length-framed messages over it. Connect raises a generation counter under a lock and
 * starts a background thread. That thread opens the link, publishes client and stream, raises
 * OnConnected and then reads frames into MessageReceived until the link ends. Each thread keeps
 * the generation it started with. Once Disconnect or a newer Connect has moved the counter on, the
 * thread drops its socket silently, so only the current attempt raises OnConnectFailed or
 * OnDisconnected. Senders copy the stream reference and are serialized by a second lock.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using SOLVEFEN.TimApi.Utility.Logger;

namespace SOLVEFEN.TimApi.Comm
{
    /// <summary>
    /// TCP connection to the terminal (ConnectionIPString:ConnectionIPPort), or accepting the terminal's
    /// connection on ConnectionListenIPString:ConnectionListenIPPort when ConnectionListen is set.
    /// Each message is framed as: 2 bytes big-endian length (message bytes + 1), protocol byte, message bytes.
    /// </summary>
    public class SocketCommEndpoint : CommEndpoint
    {
        public static string LOGGER_NAME = "TimApi.Comm";
        public static string CLASS_NAME = "SIX.TimApi.Comm.SocketCommEndpoint";

        public override event DisconnectedHandler OnDisconnected;
        public override event ConnectedHandler OnConnected;
        public override event ConnectFailedHandler OnConnectFailed;
        public override event MessageReceivedHandler MessageReceived;

        private Logger logger;
        private ImmutableTerminalSettings settings;

        /// <summary>
        /// Guards generation, client, listener and stream; every read or change of these four takes
        /// this lock.
        /// </summary>
        private readonly object sync = new object();
        /// <summary>
        /// Serializes writes so frames from concurrent senders do not interleave, and a blocking
        /// write never holds the connection lock.
        /// </summary>
        private readonly object sendSync = new object();
        /// <summary>
        /// Raised by Connect and Disconnect; a background thread whose captured value no longer
        /// matches is stale and raises no events.
        /// </summary>
        private int generation = 0;
        private TcpClient client = null;
        private TcpListener listener = null;
        /// <summary>
        /// Non-null only while a link is up; isConnected and SendMessage test this field.
        /// </summary>
        private NetworkStream stream = null;

        internal SocketCommEndpoint(Backends.Backend backend, ImmutableTerminalSettings settings)
        {
            this.logger = new Logger(LOGGER_NAME, backend.Terminal.logger);
            this.settings = settings;
        }

        /// <summary>
        /// Opens the connection in the background; raises OnConnected or OnConnectFailed.
        /// </summary>
        public override void Connect()
        {
            logger.LogMethod(CLASS_NAME, "Connect", Level.WARNING, delegate
            {
                int gen;
                lock (sync)
                {
                    // Drops any previous link first; the generation bump keeps that old thread's
                    // ending silent.
                    Close();
                    gen = ++generation;
                }
                // gen is captured by value, so the thread identifies this attempt even after
                // generation moves on.
                Thread thread = new Thread(() => Run(gen));
                thread.IsBackground = true;
                thread.Name = "TimApi.Comm.Socket";
                thread.Start();
            });
        }

        /// <summary>
        /// Closes the connection; no OnDisconnected is raised for a connection closed here.
        /// </summary>
        public override void Disconnect()
        {
            logger.LogMethod(CLASS_NAME, "Disconnect", Level.WARNING, delegate
            {
                lock (sync)
                {
                    // Bumping before Close makes the receive thread, which fails once its stream
                    // is closed, see itself as stale, so no OnDisconnected is raised.
                    generation++;
                    Close();
                }
            });
        }

        public override void Dispose()
        {
            // Same as Disconnect, so disposing raises no OnDisconnected.
            Disconnect();
        }

        public override bool isConnected()
        {
            lock (sync)
            {
                return stream != null;
            }
        }

        public bool SendMessage(SIXmlMsgData msg)
        {
            NetworkStream s;
            lock (sync)
            {
                s = stream;
            }
            // Without a stream nothing is sent and false is returned; the write itself runs
            // outside sync, and a write exception reaches the caller.
            if (s == null)
            {
                return false;
            }
            // The length counts the protocol byte: a 300-byte message gives 301 = 0x012D, so the
            // frame is 01 2D, the protocol byte, then the 300 bytes, 303 in all.
            int length = msg.message.Length + 1;
            byte[] frame = new byte[length + 2];
            frame[0] = (byte)(length >> 8);
            frame[1] = (byte)length;
            frame[2] = (byte)msg.prot;
            Array.Copy(msg.message, 0, frame, 3, msg.message.Length);
            logger.log(Level.FINEST, "socket <-", frame, frame.Length);
            lock (sendSync)
            {
                s.Write(frame, 0, frame.Length);
            }
            return true;
        }

        public override void SendMessage(int channel, byte[] message)
        {
            // The bool result is discarded, so a send while disconnected does nothing here.
            SendMessage(new SIXmlMsgData(channel, message));
        }

        /// <summary>
        /// Callers hold sync. Each resource is closed and nulled, so a second call does nothing
        /// more and isConnected reports false afterwards.
        /// </summary>
        private void Close()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
            if (client != null)
            {
                client.Close();
                client = null;
            }
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
        }

        private void Run(int gen)
        {
            TcpClient c;
            try
            {
                if (settings.ConnectionListen)
                {
                    // A null or empty listen address binds to all local interfaces.
                    IPAddress address = string.IsNullOrEmpty(settings.ConnectionListenIPString) ? IPAddress.Any : IPAddress.Parse(settings.ConnectionListenIPString);
                    TcpListener l = new TcpListener(address, settings.ConnectionListenIPPort);
                    lock (sync)
                    {
                        // The generation is checked before Start, so a cancelled attempt never
                        // binds. Registering the listener lets Disconnect stop it, which ends the
                        // blocking accept with an exception.
                        if (gen != generation)
                        {
                            return;
                        }
                        listener = l;
                        l.Start();
                    }
                    logger.info("Waiting for terminal connection on " + l.LocalEndpoint);
                    c = l.AcceptTcpClient();
                }
                else
                {
                    c = new TcpClient();
                    lock (sync)
                    {
                        if (gen != generation)
                        {
                            return;
                        }
                        // The client is published before the blocking Connect so Disconnect can
                        // close it and abort the attempt.
                        client = c;
                    }
                    logger.info("Connecting to " + settings.ConnectionIPString + ":" + settings.ConnectionIPPort);
                    c.Connect(settings.ConnectionIPString, settings.ConnectionIPPort);
                }
            }
            catch (Exception e)
            {
                bool current;
                lock (sync)
                {
                    // Only the current attempt cleans up and reports; a stale one returns quietly,
                    // because whoever moved the generation already called Close.
                    current = gen == generation;
                    if (current)
                    {
                        Close();
                    }
                }
                if (current)
                {
                    logger.log(Level.WARNING, "Connect failed", e);
                    if (OnConnectFailed != null)
                    {
                        // Socket errors report their error code; any other exception, such as a
                        // FormatException from parsing the listen address, reports 1.
                        OnConnectFailed(e is SocketException ? ((SocketException)e).ErrorCode : 1);
                    }
                }
                return;
            }

            NetworkStream s;
            lock (sync)
            {
                if (gen != generation)
                {
                    // The link came up after this attempt was cancelled, so it is closed here.
                    c.Close();
                    return;
                }
                // In listen mode only one terminal connection is accepted, and the listener is
                // stopped once it has one.
                if (listener != null)
                {
                    listener.Stop();
                    listener = null;
                }
                client = c;
                stream = c.GetStream();
                s = stream;
            }
            logger.info("Connected to " + c.Client.RemoteEndPoint);
            if (OnConnected != null)
            {
                // Raised outside the lock, so a handler may call Connect or Disconnect without
                // blocking on sync.
                OnConnected();
            }
            // The connect thread becomes the receive thread and stays there until the link ends.
            Receive(gen, s);
        }

        private void Receive(int gen, NetworkStream s)
        {
            try
            {
                byte[] header = new byte[2];
                while (ReadFully(s, header))
                {
                    // The length is big-endian: header bytes 01 2D give 301, one protocol byte and
                    // 300 message bytes.
                    int length = (header[0] << 8) + header[1];
                    if (length < 1)
                    {
                        // A zero length has no protocol byte, so that frame is skipped.
                        continue;
                    }
                    byte[] body = new byte[length];
                    if (!ReadFully(s, body))
                    {
                        // A stream that ends inside a frame body drops the partial frame and ends
                        // the loop.
                        break;
                    }
                    logger.log(Level.FINEST, "socket ->", body, body.Length);
                    byte[] message = new byte[length - 1];
                    Array.Copy(body, 1, message, 0, message.Length);
                    if (MessageReceived != null)
                    {
                        // Handlers run on this receive thread; the next frame is not read until
                        // they return.
                        MessageReceived(new SIXmlMsgData(body[0], message));
                    }
                }
            }
            catch (Exception e)
            {
                // An exception, for example from a stream closed by Close, ends receiving the same
                // way as end of stream.
                logger.log(Level.FINE, "Receive ended", e);
            }

            bool lost;
            lock (sync)
            {
                // Only a link that ended without Disconnect or a newer Connect counts as lost and
                // raises OnDisconnected.
                lost = gen == generation;
                if (lost)
                {
                    Close();
                }
            }
            if (lost)
            {
                logger.info("Connection closed by terminal");
                if (OnDisconnected != null)
                {
                    OnDisconnected();
                }
            }
        }

        /// <summary>
        /// Read may return fewer bytes than asked, so it is repeated. The method returns false if
        /// the stream ends before the buffer is full.
        /// </summary>
        private static bool ReadFully(Stream s, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = s.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }
    }
}
