/*
 * Parses an error message from the terminal. Its body holds only an optional display text, which
 * is exposed through DisplayMessage.
 */
using System;
using ECR_API.Exceptions;

namespace ECR_API.Message.P2E
{
    /// <summary>
    ///====================================================================
    /// <para>Error message class. Contains specific message fields parsing methods.</para>
    ///====================================================================
    /// </summary>
    public class Error : P2EMessage, MessageDisplayable
    {
        public String DisplayMessage { get; set; }

        public Error(Byte[] body) : base(body) { }

        protected override void FillBody(Byte[] body)
        {
            var currentIndex = 0;
            
            currentIndex += parseDisplayMessage(body, currentIndex);
        }

        private int parseDisplayMessage(Byte[] body, Int32 index)
        {
            String converted;
            Int32 consumedBytes;

            try
            {
                // The text is read as a variable-length extended alphanumeric field of at most 25
                // characters. A FormatException from the parser is reported as
                // ECRMessageArgumentException.
                consumedBytes = parseVariableAlphaNumExtended(body, index, out converted, mandatory: false, length: 25);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Display message.");
            }

            DisplayMessage = converted;

            return consumedBytes;
        }
    }
}
