namespace ECR_API
{
    /// <summary>
    /// Base class for the communication channel to the external device.
    /// </summary>
    public abstract class CommunicationInterface
    {
        /// <summary>
        /// Opens the connection to the hardware.
        /// </summary>
        protected internal abstract void Connect();

        /// <summary>
        /// Closes the connection to the hardware.
        /// </summary>
        protected internal abstract void Disconnect();

        /// <summary>
        /// Sends data to the hardware.
        /// </summary>
        /// <param name="data">Data to send.</param>
        protected internal abstract void Send(byte[] data);

        private volatile object dataReceivedLock = new object();

        protected internal event CommDataReceivedEventHandler DataReceived;

        /// <summary>
        /// Raises the <see cref="DataReceived"/> event.
        /// </summary>
        /// <param name="data">Data received from the hardware.</param>
        protected internal void RaiseDataReceived(byte[] data)
        {
            // The event field is read once for the check and again for the call. With no
            // subscriber nothing happens. Handlers receive the same array instance that was passed
            // in.
            if (DataReceived != null)
                DataReceived(data);
        }
    }
}
