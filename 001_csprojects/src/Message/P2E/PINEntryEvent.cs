/*
 * Parses a PIN-entry event: a status mapped onto PINEntryStatusField, followed by an optional echo
 * field. The status parser reports how many bytes it used, and the echo is read from that offset.
 */
using System;
using ECR_API.Exceptions;

namespace ECR_API.Message.P2E
{
    /// <summary>
    ///====================================================================
    /// <para>PINEntryEvent message class. Contains specific message fields parsing methods.</para>
    ///====================================================================
    /// </summary>
    public class PINEntryEvent : P2EMessage
    {
        public PINEntryStatusField PINEntryStatus { get; private set; }
        public String PINEntryEcho { get; private set; }

        public PINEntryEvent(Byte[] body) : base(body) { }

        protected override void FillBody(Byte[] body)
        {
            var currentIndex = 0;

            currentIndex += parsePINEntryStatus(body, currentIndex);
            currentIndex += parsePINEntryEcho(body, currentIndex);
        }

        private int parsePINEntryStatus(Byte[] body, Int32 index)
        {
            UInt16 converted;
            Int32 consumedBytes;

            try
            {
                // Only the number parse sits inside the try. The enum membership check below
                // throws ECRMessageArgumentException directly, with the same message, when the
                // value is not a defined PINEntryStatusField member.
                consumedBytes = parseInt2(body, index, out converted);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of PIN entry status.");
            }

            if (Enum.IsDefined(typeof(PINEntryStatusField), converted))
            {
                PINEntryStatus = (PINEntryStatusField)Enum.ToObject(typeof(PINEntryStatusField), converted);
            }
            else
            {
                throw new ECRMessageArgumentException("Wrong format of PIN entry status.");
            }

            return consumedBytes;
        }

        private int parsePINEntryEcho(Byte[] body, Int32 index)
        {
            String converted;
            Int32 consumedBytes;

            try
            {
                // The echo is optional and has at most 12 extended alphanumeric characters. It is
                // the last field, so its consumed length only closes the parse.
                consumedBytes = parseVariableAlphaNumExtended(body, index, out converted, mandatory: false, length: 12);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of PIN entry echo.");
            }

            PINEntryEcho = converted;
            return consumedBytes;
        }
    }
}
