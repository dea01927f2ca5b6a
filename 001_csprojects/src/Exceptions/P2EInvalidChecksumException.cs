/*
 * Checksum failure while decomposing a message, keeping both the received checksum and the locally
 * calculated one so callers can compare them.
 */
using System;

namespace ECR_API.Exceptions
{
    public class P2EInvalidChecksumException : P2EDecompositionException
    {
        public byte[] ReceivedChecksum { get; private set; }
        public byte[] CalculatedChecksum { get; private set; }

        /// <summary>
        /// Uses the message "Invalid checksum received" and no inner exception.
        /// </summary>
        public P2EInvalidChecksumException(byte[] receivedChecksum, byte[] calculatedChecksum) : this(receivedChecksum, calculatedChecksum, "Invalid checksum received") { }

        public P2EInvalidChecksumException(byte[] receivedChecksum, byte[] calculatedChecksum, string message) : this(receivedChecksum, calculatedChecksum, message, null) { }

        public P2EInvalidChecksumException(byte[] receivedChecksum, byte[] calculatedChecksum, string message, Exception innerException) : base(message, innerException)
        {
            ReceivedChecksum = receivedChecksum;
            CalculatedChecksum = calculatedChecksum;
        }
    }
}
