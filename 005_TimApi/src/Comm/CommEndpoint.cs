using SOLVEFEN.TimApi.Utility.Logger;

namespace SOLVEFEN.TimApi.Comm
{
    /// <summary>
    /// Transport base class. Subclasses decide when each event is raised and on which thread.
    /// </summary>
    public abstract class CommEndpoint
    {
        #region Protocol events
        /// <summary>
        /// Protocol Disconnected event
        /// </summary>
        public abstract event DisconnectedHandler OnDisconnected;
        public delegate void DisconnectedHandler();

        /// <summary>
        /// Protocol Connected event
        /// </summary>
        public abstract event ConnectedHandler OnConnected;
        public delegate void ConnectedHandler();

        /// <summary>
        /// Protocol ConnectFailed event
        /// </summary>
        public abstract event ConnectFailedHandler OnConnectFailed;
        /// <summary>
        /// The meaning of the error value is defined by the implementing endpoint.
        /// </summary>
        public delegate void ConnectFailedHandler(int error);

        /// <summary>
        /// Protocol MessageReceived event
        /// </summary>
        public abstract event MessageReceivedHandler MessageReceived;
        /// <summary>
        /// Carries the channel and the raw received bytes; parsing is left to subscribers.
        /// </summary>
        public delegate void MessageReceivedHandler(SIXmlMsgData data);
        #endregion

        /**
         * Constructor of the abstract calls
         */
        protected CommEndpoint()
        {
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public abstract void Dispose();

        /// <summary>
        /// Establish connection
        /// </summary>
        public abstract void Connect();

        /// <summary>
        /// Close connection
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// Check if connection is established
        /// </summary>
        /// <returns>Returns true if connection is established, false otherwise</returns>
        public abstract bool isConnected();

        /// <summary>
        /// Send a message
        /// </summary>
        /// <param name="channel">Channel to use [0/1/2]</param>
        /// <param name="message">Message byte array to send</param>
        public abstract void SendMessage(int channel, byte[] message);
    }
}
