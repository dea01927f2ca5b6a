using System;

using ECR_API.Exceptions;

using ECR_API.Message.E2P;


using System.Collections.Generic;

using System.Linq;

using System.Text;


namespace ECR_API.Message
{
    /// <summary>
    /// Base class for messages sent from the cash register to the terminal.
    /// </summary>
    public abstract class E2PMessage : ECRMessage
    {
        /// <summary>
        /// Creates an E2P message.
        /// </summary>
        /// <param name="terminalId">Idendentifier for terminal (device) that will recieve the message. Currently value shold be equal to 1.</param>
        /// <param name="sourceId">Identifier for source of the message (vendor identifier). Current value should be 101. For Host-to-Host communication (included in the protocol) value should be 96.</param>
        /// <param name="sequenceNumber">Sequence number of the message. Now should not be used so value 0 is recomended.</param>
        /// <remarks>Message validation takes place in <see cref="Validate()"/> when the body is requested.</remarks>
        public E2PMessage(ushort terminalId, ushort sourceId, ushort sequenceNumber)
            : base(terminalId, sourceId, sequenceNumber)
        {
        }

        /// <summary>
        /// Gets message body in form reqiured by ECR protocol.
        /// </summary>
        /// <returns />
        /// <exception cref="ECRMessageArgumentException">if message does not pass validation.</exception>
        internal byte[] GetBody()
        {
            // Validation runs before any bytes are built, so an out-of-range header throws
            // ECRMessageArgumentException and no partial body is returned.
            Validate();
            List<byte> data = new List<byte>();

            // The header has fixed width: two digits of terminal, two of source, four of sequence.
            // For example, 1, 96, 0 become "01", "96", "0000". Validate keeps each value within
            // its width, since a wider value would shift every later field.
            data.AddRange(MessageEncoding.GetBytes(String.Format("{0:00}", TerminalId)));
            data.AddRange(MessageEncoding.GetBytes(String.Format("{0:00}", SourceId)));
            data.AddRange(MessageEncoding.GetBytes(String.Format("{0:0000}", SequenceNumber)));
            data.AddRange(CreateBody());

            return data.ToArray();
        }

        /// <summary>
        /// Creates the message specific part of the body.
        /// </summary>
        /// <returns>Body bytes.</returns>
        protected abstract byte[] CreateBody();

        /// <summary>
        /// Validates the message header values.
        /// </summary>
        protected virtual void Validate()
        {
            // A ushort cannot be negative, so only the upper bound is checked. Each limit matches
            // the digit count used in GetBody.
            if (TerminalId > 99)
                throw new ECRMessageArgumentException("Terminal Id should be a positive number smaller than 100");

            if (SourceId > 99)
                throw new ECRMessageArgumentException("Source Id should be a positive number smaller than 100");

            if (SequenceNumber > 9999)
                throw new ECRMessageArgumentException("Sequence Number should be a positive number smaller than 10000");
        }
    }
}
