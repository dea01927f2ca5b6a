namespace ECR_API.Message
{
    /// <summary>
    /// Base class for composing E2P messages for transmission.
    /// </summary>
    public abstract class E2PMessageComposer
    {
        /// <summary>
        /// Composes the message with a checksum in a raw form before encoding.
        /// </summary>
        /// <param name="message">Bytes to compose.</param>
        /// <returns>Composed message.</returns>
        internal abstract byte[] Compose(byte[] message);
    }
}
