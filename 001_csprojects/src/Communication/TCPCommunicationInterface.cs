/*
 * Connects to a TCP endpoint and keeps one asynchronous read pending: Connect opens the socket and
 * starts the read, and each completed read passes its bytes to RaiseDataReceived and starts the
 * next read into the same buffer. The isConnected flag is shared between caller and read
 * callbacks; Disconnect clears it so the loop stops, and a remote close, seen as a zero-byte read
 * or an I/O error on a dropped client, clears it too. In both remote-close cases an empty array
 * goes to RaiseDataReceived.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using ECR_API.Exceptions;

namespace ECR_API.Communication
{
    public class TCPCommunicationInterface : CommunicationInterface
    {
        /// <summary>
        /// 10 × 1024 = 10240 bytes, the most a single read can deliver.
        /// </summary>
        private const int MaximumBufferSize = 10 * 1024;

        public IPAddress Address
        {
            get { return address; }
        }
        private IPAddress address;

        public int Port { get { return port; } }
        private int port;

        private TcpClient connection;
        private bool isConnected;

        public TCPCommunicationInterface(IPAddress address, int port)
        {
            this.address = address;
            this.port = port;
        }

        /// <summary>
        /// Each call builds a new TcpClient; a null address, bad port, socket failure or disposed
        /// client each becomes an ECRException.
        /// </summary>
        protected internal override void Connect()
        {
            try
            {
                connection = new TcpClient();
                connection.Connect(address, port);
                isConnected = true;
                ActivateDateReadHandler();
            }
            catch (ArgumentNullException)
            {
                throw new ECRException("Invalid address: null");
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new ECRException($"Invalid port: {port}");
            }
            catch (SocketException e)
            {
                throw new ECRException("Socket exception: " + e.Message);
            }
            catch (ObjectDisposedException)
            {
                throw new ECRException("Client closed");
            }
        }

        private void ActivateDateReadHandler()
        {
            try
            {
                NetworkStream stream = connection.GetStream();
                ReadParameters rp = new ReadParameters(new byte[MaximumBufferSize], stream, connection);
                // The ReadParameters object travels as the async state, giving DataReadHandler the
                // buffer, stream and client back.
                stream.BeginRead(rp.Buffer, 0, MaximumBufferSize, DataReadHandler, rp);
            }
            catch (System.IO.IOException e)
            {
                throw new ECRException("Error in connection", e);
            }
            catch (ObjectDisposedException)
            {
                throw new ECRException("Client closed");
            }
            catch (InvalidOperationException)
            {
                throw new ECRException("Connection not established");
            }
        }

        /// <summary>
        /// Clearing the flag makes any still-pending read callback skip its data and not start
        /// another read.
        /// </summary>
        protected internal override void Disconnect()
        {
            if (connection != null && connection.Connected)
            {
                connection.Close();
            }
            isConnected = false;
            connection = null;
        }

        protected internal override void Send(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return;
            }

            try
            {
                if (connection == null || !connection.Connected)
                {
                    throw new ECRException("Not connected");
                }

                NetworkStream stream = connection.GetStream();
                stream.WriteTimeout = 30;
                stream.Write(data, 0, data.Length);
                stream.Flush();
            }
            catch (System.IO.IOException ew)
            {
                throw new ECRException("Sending error", ew);
            }
            catch (ObjectDisposedException)
            {
                throw new ECRException("Connection closed");
            }
        }

        private void DataReadHandler(IAsyncResult ar)
        {
            ReadParameters rp = (ReadParameters)ar.AsyncState;
            NetworkStream stream = rp.Stream;

            try
            {
                if (isConnected)
                {
                    // EndRead runs only while the flag is set; after Disconnect the callback just
                    // lets the loop end.
                    int bytesRead = stream.EndRead(ar);
                    byte[] readBytes = new byte[bytesRead];
                    // The data is copied out because the shared buffer is refilled by the read
                    // restarted in finally.
                    Array.Copy(rp.Buffer, 0, readBytes, 0, bytesRead);

                    // Zero bytes means the remote side closed; the empty array is still passed on.
                    if (readBytes.Count() == 0)
                    {
                        isConnected = false;
                    }

                    RaiseDataReceived(readBytes);
                }
            }
            catch (ArgumentException)
            {
                return;
            }
            catch (System.IO.IOException)
            {
                // An I/O error counts as a disconnect only if the client reports not connected;
                // otherwise finally retries the read.
                if (!rp.Client.Connected)
                {
                    isConnected = false;
                    RaiseDataReceived(new byte[] { });
                }
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            finally
            {
                try
                {
                    // Runs on every path, including the early returns; a failure to restart the
                    // read is swallowed, which ends the loop.
                    if (isConnected && rp.Client.Connected)
                    {
                        stream.BeginRead(rp.Buffer, 0, MaximumBufferSize, DataReadHandler, rp);
                    }
                }
                catch (System.IO.IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }
    }
}
