/*
 * Bundles the receive buffer, network stream and TCP client of one connection, so an asynchronous
 * read callback can recover all three from its single state object.
 */
using System.Net.Sockets;

namespace ECR_API.Communication
{
    /// <summary>
    /// All three values are set once in the constructor and are exposed read-only.
    /// </summary>
    class ReadParameters
    {
        public byte[] Buffer
        {
            get
            {
                return buffer;
            }
        }
        private byte[] buffer;

        public NetworkStream Stream
        {
            get
            {
                return stream;
            }
        }
        private NetworkStream stream;

        public TcpClient Client
        {
            get
            {
                return client;
            }
        }
        private TcpClient client;

        public ReadParameters(byte[] buffer, NetworkStream stream, TcpClient client)
        {
            this.buffer = buffer;
            this.stream = stream;
            this.client = client;
        }

    }
}
