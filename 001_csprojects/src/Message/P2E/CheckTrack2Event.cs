/*
 * Parses a check-track-2 event: a mandatory ISO track 2 string, then an optional field separator,
 * then an optional ISO track 1 string. If the separator is absent, its parser's zero result leaves
 * the index unchanged. Track 1 parsing then starts right after track 2.
 */
using System;
using ECR_API.Exceptions;

namespace ECR_API.Message.P2E
{
    /// <summary>
    ///====================================================================
    /// <para>CheckTrack2Event message class. Contains specific message fields parsing methods.</para>
    ///====================================================================
    /// </summary>
    public class CheckTrack2Event : P2EMessage
    {
        public String ISOTrack2 { get; private set; }
        public String ISOTrack1 { get; private set; }

        public CheckTrack2Event(Byte[] body) : base(body) { }

        protected override void FillBody(Byte[] body)
        {
            var currentIndex = 0;

            currentIndex += parseISOTrack2(body, currentIndex);
            currentIndex += parseOptionalFieldSeparator(body, currentIndex);
            currentIndex += parseISOTrack1(body, currentIndex);
        }

        private int parseISOTrack2(Byte[] body, Int32 index)
        {
            String converted;
            Int32 consumedBytes;

            try
            {
                // This is a mandatory variable-length field of at most 37 extended alphanumeric
                // characters. Any FormatException from it becomes ECRMessageArgumentException.
                consumedBytes = parseVariableAlphaNumExtended(body, index, out converted, mandatory: true, length: 37);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of ISO track 2.");
            }

            ISOTrack2 = converted;

            return consumedBytes;
        }

        private int parseISOTrack1(Byte[] body, Int32 index)
        {
            String converted;
            Int32 consumedBytes;

            try
            {
                // This field is optional, with up to 80 extended alphanumeric characters, and is
                // the last field in the body.
                consumedBytes = parseVariableAlphaNumExtended(body, index, out converted, mandatory: false, length: 80);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of ISO track 1.");
            }

            ISOTrack1 = converted;

            return consumedBytes;
        }
    }
}
