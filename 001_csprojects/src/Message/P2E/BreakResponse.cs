/*
 * Parses a break response from the terminal into a transaction status, a last-error number and an
 * optional display message. FillBody runs the three field parsers in a fixed order. Each parser
 * starts at the running index and returns how many bytes it consumed, so each field's position
 * depends on the lengths before it. Every format problem is reported as
 * ECRMessageArgumentException.
 */
using System;
using System.Text.RegularExpressions;
using ECR_API.Exceptions;

namespace ECR_API.Message.P2E
{
    /// <summary>
    ///=========================================================================================
    /// <para>Break response message class. Contains specific message fields parsing methods.</para>
    ///=========================================================================================
    /// </summary>
    public class BreakResponse : P2EMessage, MessageDisplayable
    {
        public TransactionStatusField TransactionStatus { get; private set; }
        public UInt64 LastError { get; private set; }
        public String DisplayMessage { get; set; }

        public BreakResponse(Byte[] body) : base(body) { }

        protected override void FillBody(Byte[] body)
        {
            // Each parser's consumed length moves the index on to the next field. Reordering these
            // calls would shift every later field.
            var currentIndex = 0;
            currentIndex += parseTransactionStatus(body, currentIndex);
            currentIndex += parseLastError(body, currentIndex);
            currentIndex += parseDisplayMessage(body, currentIndex);
        }

        private int parseTransactionStatus(Byte[] body, Int32 index)
        {
            UInt32? converted;
            Int32 consumedBytes;

            try
            {
                // This is a three-digit mandatory field. The parsed number must be a defined
                // TransactionStatusField value. Otherwise the FormatException thrown below is
                // converted like any other parse failure.
                consumedBytes = parseInt(body, index, out converted, mandatory: true, length: 3);
                if (Enum.IsDefined(typeof(TransactionStatusField), Convert.ToUInt16(converted)))
                {
                    TransactionStatus = (TransactionStatusField)Enum.ToObject(typeof(TransactionStatusField), Convert.ToUInt16(converted));
                }
                else
                {
                    throw new FormatException("Nonexisting enum value.");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Transaction status.");
            }

            return consumedBytes;
        }

        private int parseLastError(Byte[] body, Int32 index)
        {
            String converted;
            Int32 consumedBytes;

            try
            {
                consumedBytes = parseAlphaNumExtended(body, index, out converted, mandatory: true, length: 12);
                // Only exactly twelve characters in the form ddd:ddd:dddd are accepted.
                if (!Regex.IsMatch(converted, @"\A\d{3}:\d{3}:\d{4}\Z"))
                {
                    throw new FormatException("Invalid format");
                }
                // The colons are removed and the ten digits are read as one number. For example,
                // "001:002:0003" becomes "0010020003", which gives 10020003.
                LastError = UInt64.Parse(converted.Replace(":", ""), System.Globalization.NumberStyles.None);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Last error.");
            }

            return consumedBytes;
        }

        private int parseDisplayMessage(Byte[] body, Int32 index)
        {
            String converted;
            Int32 consumedBytes;

            try
            {
                // This is an optional variable-length field of up to 25 characters and is the last
                // field in the body.
                consumedBytes = parseVariableAlphaNum(body, index, out converted, mandatory: false, length: 25);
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
