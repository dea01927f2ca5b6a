/*
 * Holds the header fields and the text encoding shared by both message directions, and maps
 * between message types and their two-character ids. Outgoing messages get their id prepended to
 * the body built by `GetBody`. Incoming bytes are read as a two-digit id and the rest is handed to
 * the matching P2E constructor or factory. Both mappings are fixed tables, so a new message type
 * must be added here before it can be sent or received.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using System.Text;


using ECR_API.Exceptions;

using ECR_API.Message.E2P;

using ECR_API.Message.P2E;

namespace ECR_API.Message
{
    public abstract class ECRMessage
    {
        private ushort terminalId;

        public ushort TerminalId
        {
            get { return terminalId; }
            protected set { terminalId = value; }
        }

        private ushort sourceId;

        public ushort SourceId
        {
            get { return sourceId; }
            protected set { sourceId = value; }
        }

        private ushort sequenceNumber;

        public ushort SequenceNumber
        {
            get { return sequenceNumber; }
            protected set { sequenceNumber = value; }
        }

        /// <summary>
        /// Static and settable, so changing it affects every message encoded or decoded afterwards,
        /// in both directions.
        /// </summary>
        public static Encoding MessageEncoding { get; set; }

        /// <summary>
        /// Gets the field separator byte.
        /// </summary>
        protected byte FieldSeparator { get { return 0x1C; } }

        /// <summary>
        /// Runs once before the type is first used, so the encoding is set before any message is
        /// built or parsed.
        /// </summary>
        static ECRMessage()
        {
            MessageEncoding = Encoding.GetEncoding("iso-8859-2");
        }

        /// <summary>
        /// Leaves all three header fields at zero. P2E messages reach this constructor implicitly
        /// and set the header later by parsing it.
        /// </summary>
        protected ECRMessage()
        { }

        /// <summary>
        /// Creates a message with the given header values.
        /// </summary>
        /// <param name="terminalId">Terminal identifier.</param>
        /// <param name="sourceId">Source identifier.</param>
        /// <param name="sequenceNumber">Sequence number.</param>
        protected ECRMessage(ushort terminalId, ushort sourceId, ushort sequenceNumber)
            : this()
        {
            this.terminalId = terminalId;

            this.sourceId = sourceId;

            this.sequenceNumber = sequenceNumber;
        }

        /// <summary>
        /// Prepends the message id to the E2P message body.
        /// </summary>
        /// <param name="message">E2P message.</param>
        /// <returns>Composite E2P message.</returns>
        internal static byte[] EncodeMessageWithId(E2PMessage message)
        {
            // The output is the id bytes followed by the header and body. `GetBody` validates
            // first, so an invalid message throws before anything is composed.
            List<byte> data = new List<byte>();

            data.AddRange(GetIdForMessage(message.GetType()));

            data.AddRange(message.GetBody());

            return data.ToArray();
        }

        /// <summary>
        /// Gets the message id for an E2P message type.
        /// </summary>
        /// <param name="type">E2P message type.</param>
        /// <returns>Encoded message id.</returns>
        private static byte[] GetIdForMessage(Type type)
        {
            // The checks compare exact types, so a subclass of a listed request type is not
            // matched and reaches the exception below.
            if (type.Equals(typeof(AdministrativeRequest)))
                return MessageEncoding.GetBytes("01");

            if (type.Equals(typeof(AuthorisationRequest)))
                return MessageEncoding.GetBytes("00");

            if (type.Equals(typeof(BreakRequest)))
                return MessageEncoding.GetBytes("90");

            else if (type.Equals(typeof(CheckTrack2Response)))
                return MessageEncoding.GetBytes("81");

            else if (type.Equals(typeof(EMVApplicationSelectionResponse)))
                return MessageEncoding.GetBytes("79");

            else if (type.Equals(typeof(TerminalStatusQuery)))
                return MessageEncoding.GetBytes("30");

            throw new ECRException("Unknown message type");
        }

        /// <summary>
        /// Decodes a P2E message from its id and body.
        /// </summary>
        /// <param name="body">Message id followed by the message body.</param>
        /// <returns>Decoded P2E message.</returns>
        internal static P2EMessage DecodeMessageFromId(byte[] body)
        {
            // Fewer than two bytes cannot hold the id.
            if (body.Length < 2)
                throw new P2EMessageException("Not enough space");

            var id = MessageEncoding.GetString(body, 0, 2);

            ushort bodyMasterId;
            try
            {
                // `NumberStyles.None` rejects signs and spaces, so " 7" or "+7" becomes a
                // `P2EMessageException`. Two digits always fit in a ushort, so overflow cannot
                // occur. "07" parses to 7.
                bodyMasterId = UInt16.Parse(id, System.Globalization.NumberStyles.None);
            }
            catch (FormatException)
            {
                throw new P2EMessageException("Invalid message ID format");
            }

            // The two id bytes are dropped. Each P2E constructor then parses the header from the
            // start of what remains.
            return FillMessage(bodyMasterId, body.Skip(2).ToArray());
        }

        private static P2EMessage FillMessage(UInt16 id, byte[] body)
        {
            // Matching is on the parsed number, so "10" and a hypothetical "010" would agree, but
            // only the first two bytes are ever read.
            switch (id)
            {
                /* ********* Main responses and events ***********/

                case 10:

                    return new AuthorisationResponse(body);

                case 20:
                    return new Hold(body);

                case 22:
                    return new Error(body);

                case 32:
                    return new TerminalStatusResponse(body);

                case 74:
                    return new CardInsertEvent(body);

                case 76:
                    return new CardRemovedEvent(body);

                case 75:
                    return new PINEntryEvent(body);

                case 78:
                    return new EMVApplicationEvent(body);

                case 80:
                    return new CheckTrack2Event(body);

                case 92:

                    return new BreakResponse(body);

                case 83:

                    // This case goes through a factory instead of a constructor. `ECRMaster`
                    // dispatches it with `IsAssignableFrom`, so a subclass result still reaches
                    // the record-ready handler.
                    return RecordReadyEvent.ProcessMessage(body);

                /* ************ ****************** ***********/

                /*********** Admin responses and events **********/
                case 11:

                    return new AdministrativeResponse(body);

                default:

                    // Ids that parse as digits but are not listed, for example "07", end here.
                    throw new P2EUnknownMessageException("Unknown message id: '" + id + "'");
            }
        }
    }
}
