using System;

using ECR_API.Exceptions;


using System.Linq;

using System.Text;

using System.Text.RegularExpressions;


namespace ECR_API.Message
{
    /// <summary>
    /// Base class for messages sent from the terminal to the cash register.
    /// </summary>
    public abstract class P2EMessage : ECRMessage
    {
        /// <summary>
        /// Fills the message specific fields from the body following the header.
        /// </summary>
        /// <param name="body">Body bytes after the header.</param>
        protected abstract void FillBody(byte[] body);

        /// <summary>
        /// Creates P2E message from raw data according to ECR protocol.
        /// </summary>
        /// <param name="body">Body bytes of the P2E message.</param>
        /// <exception cref="ECRMessageArgumentException">if message parsing failed.</exception>
        internal P2EMessage(byte[] body)
        {
            // FillBody is a virtual call made from the base constructor. It runs after derived
            // field initializers but before derived constructor bodies, so those bodies must not
            // overwrite what it filled.
            Fill(body);
        }

        /// <summary>
        /// Parses the header and fills the rest of the message.
        /// </summary>
        /// <param name="body"></param>
        private void Fill(byte[] body)
        {
            // The header is always eight bytes: terminal 2, source 2, sequence 4.
            int index = parseHeader(body, 0);

            byte[] rest = body.Skip(index).ToArray();

            try
            {
                // Only the bytes after the header are passed, so offsets inside FillBody start at
                // 0.
                FillBody(rest);
            }
            catch (FieldSeparatorException)
            {
                // A missing optional separator at the end of the body stops parsing. Fields filled
                // so far are kept and the message is still constructed. Other exceptions propagate
                // to the caller.
                Console.WriteLine("FieldSeparatorException");
            }
        }

        /// <summary>
        /// Parses the message header.
        /// </summary>
        /// <remarks>
        /// Header is made by three parameters:
        /// - Terminal identifier  (TID), 2 bytes, positive number, smaller than 100.
        /// - Vendor identifier (MID), 2 bytes, positive number, smaller than 100.
        /// - Sequence number (SEQ), 4 bytes, positive number smaller than 10000. 
        /// </remarks>
        /// <returns>Index after the header.</returns>
        private int parseHeader(byte[] body, int index)
        {
            // Each parser returns the bytes it consumed. This order fixes the offsets at 0, 2 and
            // 4, and the method returns 8 for a header starting at 0.
            index += parseTerminalID(body, index);

            index += parseSourceID(body, index);

            index += parseSequenceNumber(body, index);

            return index;
        }

        private int parseTerminalID(byte[] body, int index)
        {
            ushort ui2;

            int r;
            try
            {
                // FormatException from a short buffer or non-digit text is rethrown as
                // ECRMessageArgumentException naming the field.
                r = parseInt2(body, index, out ui2);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Terminal ID.");
            }
            TerminalId = ui2;
            return r;
        }

        private int parseSourceID(byte[] body, int index)
        {
            ushort ui2;

            int r;
            try
            {
                r = parseInt2(body, index, out ui2);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Source ID.");
            }
            SourceId = ui2;
            return r;
        }

        private int parseSequenceNumber(byte[] body, int index)
        {
            UInt16 ui4;

            int r;
            try
            {
                r = parseInt4(body, index, out ui4);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Sequence number.");
            }
            SequenceNumber = ui4;
            return r;
        }

        /// <summary>
        /// Parses a fixed length number field.
        /// </summary>
        /// <param name="body">The buffer.</param>
        /// <param name="index">Start index in the buffer.</param>
        /// <param name="value">Parsed value or <c>null</c> if an optional field is empty.</param>
        /// <param name="mandatory">Whether the field is mandatory.</param>
        /// <param name="length">Field length.</param>
        /// <returns>Length of the parsed fragment.</returns>
        /// <exception cref="FormatException">any parsing error.</exception>
        protected int parseInt(byte[] body, int index, out uint? value, bool mandatory, int length)
        {
            // A mandatory field needs all length bytes to be present. An optional field counts as
            // empty at the end of the buffer or at a separator; it then yields null, consumes
            // nothing and leaves the separator in place.
            if (mandatory && body.Length - index < length)
                throw new FormatException("Not enough space in buffer.");
            else if (!mandatory && (body.Length - index < 1 || body[index].Equals(FieldSeparator)))
            {
                value = null;
                return 0;
            }
            string s = MessageEncoding.GetString(body, index, length);
            // Only digits are accepted and leading zeros are fine, for example "07" gives 7.
            value = UInt32.Parse(s, System.Globalization.NumberStyles.None);
            return length;
        }

        /// <summary>
        /// Parses a mandatory 2 digit number.
        /// </summary>
        /// <returns>Length of the parsed fragment.</returns>
        protected int parseInt2(byte[] body, int index, out ushort number)
        {
            uint? ui;
            int r = parseInt(body, index, out ui, true, 2);

            // For a mandatory field the value is never null here, because parseInt either fills it
            // or throws. Two digits fit a ushort with at most 99.
            number = Convert.ToUInt16(ui);
            return r;
        }

        /// <summary>
        /// Parses a mandatory 4 digit number.
        /// </summary>
        /// <returns>Length of the parsed fragment.</returns>
        protected int parseInt4(byte[] body, int index, out ushort number)
        {
            uint? ui;
            int r = parseInt(body, index, out ui, true, 4);

            // At most 9999 from four digits, which fits a ushort.
            number = Convert.ToUInt16(ui);
            return r;
        }

        /// <summary>
        /// Parses a mandatory 6 digit number.
        /// </summary>
        /// <returns>Length of the parsed fragment.</returns>
        protected int parseInt6(byte[] body, int index, out uint number)
        {
            uint? ui;
            int r = parseInt(body, index, out ui, true, 6);

            number = Convert.ToUInt32(ui);
            return r;
        }

        /// <summary>
        /// Parses a mandatory 8 digit number.
        /// </summary>
        /// <returns>Length of the parsed fragment.</returns>
        protected int parseInt8(byte[] body, int index, out uint number)
        {
            uint? ui;
            int r = parseInt(body, index, out ui, true, 8);

            // At most 99999999 from eight digits, which fits a uint.
            number = Convert.ToUInt32(ui);
            return r;
        }

        /// <summary>
        /// Parses a date in DDMMYY format.
        /// </summary>
        /// <param name="body">The buffer.</param>
        /// <param name="index">Start index in the buffer.</param>
        /// <param name="date">Parsed date or <c>null</c> if all parts are zero.</param>
        /// <returns>Length of the parsed fragment.</returns>
        protected int parseDate(byte[] body, int index, out DateTime? date)
        {
            // The format is DDMMYY and the year is taken as 2000 plus YY, so "150324" gives 15
            // March 2024. "000000" yields null. A non-existent day or month throws
            // ArgumentOutOfRangeException from DateTime, not FormatException.
            if (body.Length - index < 6)
                throw new FormatException("Not enough space in buffer.");

            string day = MessageEncoding.GetString(body, index, 2);
            string month = MessageEncoding.GetString(body, index + 2, 2);
            string year = MessageEncoding.GetString(body, index + 4, 2);

            int i1 = int.Parse(day, System.Globalization.NumberStyles.None);
            int i2 = int.Parse(month, System.Globalization.NumberStyles.None);
            int i3 = int.Parse(year, System.Globalization.NumberStyles.None);

            if (i1 == 0 && i2 == 0 && i3 == 0)
            {
                date = null;
            }
            else
            {
                DateTime dateTime = new DateTime(i3 + 2000, i2, i1);

                date = dateTime;
            }
            return 6;
        }

        /// <summary>
        /// Parses a time in HHMMSS format.
        /// </summary>
        /// <param name="body">The buffer.</param>
        /// <param name="index">Start index in the buffer.</param>
        /// <param name="date">Parsed time.</param>
        /// <returns>Length of the parsed fragment.</returns>
        protected int parseTime(byte[] body, int index, out DateTime date)
        {
            if (body.Length - index < 6)
                throw new FormatException("Not enough space in buffer.");

            string hour = MessageEncoding.GetString(body, index, 2);
            string min = MessageEncoding.GetString(body, index + 2, 2);
            string sec = MessageEncoding.GetString(body, index + 4, 2);

            int i1 = int.Parse(hour, System.Globalization.NumberStyles.None);
            int i2 = int.Parse(min, System.Globalization.NumberStyles.None);
            int i3 = int.Parse(sec, System.Globalization.NumberStyles.None);

            // Only the time of day is meaningful; the date part is 1 January of year 1. "235959"
            // gives 23:59:59, while an hour above 23 throws ArgumentOutOfRangeException.
            DateTime dateTime = new DateTime(1, 1, 1, i1, i2, i3);

            date = dateTime;
            return 6;
        }

        /// <summary>
        /// Parses a mandatory field separator.
        /// </summary>
        /// <param name="body">The buffer.</param>
        /// <param name="index">Start index in the buffer.</param>
        /// <returns>Lentgh of the parsed fragment.</returns>
        /// <exception cref="ECRMessageArgumentException">If there is no field separator.</exception>
        protected int parseFieldSeparator(byte[] body, int index)
        {
            if (body.Length - index < 1)
                throw new ECRMessageArgumentException("Wrong format of Field separator.");
            if (!body[index].Equals(FieldSeparator))
                throw new ECRMessageArgumentException("Wrong format of Field separator.");
            return 1;
        }

        /// <summary>
        /// Parses an optional field separator.
        /// </summary>
        /// <param name="body">The buffer.</param>
        /// <param name="index">Start index in the buffer.</param>
        /// <returns>Lentgh of the parsed fragment.</returns>
        /// <exception cref="ECRMessageArgumentException">If wrong field separator encountered.</exception>
        /// <exception cref="FieldSeparatorException">If there is no next byte.</exception>
        protected int parseOptionalFieldSeparator(byte[] body, int index)
        {
            // Unlike parseFieldSeparator, end of buffer throws FieldSeparatorException, which Fill
            // catches to end parsing without failing. A wrong byte still throws
            // ECRMessageArgumentException.
            if (body.Length - index < 1)
                throw new FieldSeparatorException("Field separator missing.");
            if (!body[index].Equals(FieldSeparator))
                throw new ECRMessageArgumentException("Wrong format of Field separator.");
            return 1;
        }

        /// <summary>
        /// Parses a fixed length hexadecimal field.
        /// </summary>
        /// <param name="body">The buffer.</param>
        /// <param name="index">Start index in the buffer.</param>
        /// <param name="value">Parsed value or <c>null</c> if an optional field is empty.</param>
        /// <param name="mandatory">Whether the field is mandatory.</param>
        /// <param name="length">Field length.</param>
        /// <returns>Length of the parsed fragment.</returns>
        /// <exception cref="FormatException">any other parsing error.</exception>
        protected int parseHex(byte[] body, int index, out string value, bool mandatory, int length)
        {
            string s;
            int ret = parseVariableHex(body, index, out s, mandatory, length);
            // A non-null value shorter than length means the field ended early at a separator or
            // at the end of the buffer.
            if (s != null && ret != length)
                throw new FormatException("Not enough space in buffer.");
            value = s;
            return ret;
        }

        /// <summary>
        /// Parses a variable length hexadecimal field.
        /// </summary>
        /// <param name="body">The buffer.</param>
        /// <param name="index">Start index in the buffer.</param>
        /// <param name="value">Parsed value or <c>null</c> if an optional field is empty.</param>
        /// <param name="mandatory">Whether the field is mandatory.</param>
        /// <param name="length">Maximum field length.</param>
        /// <returns>Length of the parsed fragment.</returns>
        /// <remarks>Field does not have to end with field separator.</remarks>
        /// <exception cref="FormatException">any other parsing error.</exception>
        protected int parseVariableHex(byte[] body, int index, out string value, bool mandatory, int length)
        {
            // A field is empty at the end of the buffer or when a separator sits at index. Nothing
            // is consumed, so the caller still parses that separator.
            if (body.Length - index < 1 || body[index].Equals(FieldSeparator))
            {
                if (mandatory)
                    throw new FormatException("Not enough space in buffer.");

                value = null;
                return 0;
            }

            // The field runs up to the next separator or the end of the buffer, and anything
            // longer than the maximum throws. With a maximum of 4, "AB12" followed by the
            // separator consumes 4 bytes.
            int endindex = Array.FindIndex(body, index, (x) => { return x == FieldSeparator; });
            if (endindex == -1) endindex = body.Length;
            if (endindex - index > length) throw new FormatException("Field too big");

            // After the check above this is the actual field length.
            length = Math.Min(endindex - index, length);
            string s = MessageEncoding.GetString(body, index, length);
            // The whole field must be one or more hex digits, with no spaces or other characters.
            if (!Regex.IsMatch(s, "\\A\\b[0-9a-fA-F]+\\b\\Z")) throw new FormatException("Not hexa format");

            value = s;
            return length;
        }

        /// <summary>
        /// Parses a variable length number field.
        /// </summary>
        /// <param name="body">The buffer.</param>
        /// <param name="index">Start index in the buffer.</param>
        /// <param name="value">Parsed value or <c>null</c> if an optional field is empty.</param>
        /// <param name="mandatory">Whether the field is mandatory.</param>
        /// <param name="length">Maximum field length.</param>
        /// <returns>Length of the parsed fragment.</returns>
        /// <exception cref="FormatException">any other parsing error.</exception>
        protected int parseVariableInt(byte[] body, int index, out ulong? value, bool mandatory, int length)
        {
            if (body.Length - index < 1 || body[index].Equals(FieldSeparator))
            {
                if (mandatory)
                    throw new FormatException("Not enough space in buffer.");

                value = null;
                return 0;
            }

            string s;

            int endindex = Array.FindIndex(body, index, (x) => { return x == FieldSeparator; });
            if (endindex == -1) endindex = body.Length;
            if (endindex - index > length) throw new FormatException("Field too big");

            length = Math.Min(endindex - index, length);
            s = MessageEncoding.GetString(body, index, length);
            // Digits only. A value above ulong.MaxValue throws OverflowException rather than
            // FormatException.
            value = UInt64.Parse(s, System.Globalization.NumberStyles.None);

            return length;
        }

        /// <summary>
        /// Parses a variable length alphanumeric field.
        /// </summary>
        /// <param name="body">The buffer.</param>
        /// <param name="index">Start index in the buffer.</param>
        /// <param name="value">Parsed value or <c>null</c> if an optional field is empty.</param>
        /// <param name="mandatory">Whether the field is mandatory.</param>
        /// <param name="length">Maximum field length.</param>
        /// <returns>The field length.</returns>
        /// <exception cref="FormatException">any other parsing error.</exception>
        protected int parseVariableAlphaNum(byte[] body, int index, out string value, bool mandatory, int length)
        {
            if (body.Length - index < 1 || body[index].Equals(FieldSeparator))
            {
                if (mandatory)
                    throw new FormatException("Not enough space in buffer.");

                value = null;
                return 0;
            }

            int endindex = Array.FindIndex(body, index, (x) => { return x == FieldSeparator; });
            if (endindex == -1) endindex = body.Length;
            if (endindex - index > length) throw new FormatException("Field too big");

            length = Math.Min(endindex - index, length);
            string s = MessageEncoding.GetString(body, index, length);
            // Char.IsLetterOrDigit also accepts accented letters, while spaces and punctuation are
            // rejected.
            if (!s.ToCharArray().All(x => Char.IsLetterOrDigit(x))) throw new FormatException("Not alphanumeric format");

            value = s;
            return length;
        }

        /// <summary>
        /// Parses a one digit boolean field.
        /// Value <c>0</c> is returned as <c>false</c>, value <c>1</c> as <c>true</c>.
        /// An empty optional field is returned as <c>null</c>.
        /// </summary>
        /// <returns>The field length.</returns>
        /// <exception cref="FormatException">any other value or parsing error.</exception>
        protected int parseBoolean(byte[] body, int index, out bool? value, bool mandatory)
        {
            ulong? ul;
            // The maximum length of 1 means "2" fails as a wrong boolean value and "12" fails as
            // field too big.
            int r = parseVariableInt(body, index, out ul, mandatory, 1);
            if (ul == null)
            {
                value = null;
                return r;
            }
            if (ul == 0)
            {
                value = false;
                return r;
            }
            if (ul == 1)
            {
                value = true;
                return r;
            }
            throw new FormatException("Wrong boolean value");
        }

        /// <summary>
        /// Parses a fixed length extended alphanumeric field.
        /// </summary>
        /// <returns>The field length.</returns>
        /// <remarks>Note: This methods does always parse the whole field, <c>length</c> is mandatory.</remarks>
        /// <exception cref="FormatException">any other parsing error.</exception>
        protected int parseAlphaNumExtended(byte[] body, int index, out string value, bool mandatory, int length)
        {
            // A mandatory field always consumes exactly length bytes. The separator byte 0x1C is
            // below 0x20, so a separator inside the field fails the pattern.
            if (mandatory && body.Length - index < length)
                throw new FormatException("Not enough space in buffer.");
            else if (!mandatory && (body.Length - index < 1 || body[index].Equals(FieldSeparator)))
            {
                value = null;
                return 0;
            }
            string s = MessageEncoding.GetString(body, index, length);
            // The range applies to decoded characters. An iso-8859-2 letter that decodes above
            // U+00FF fails this check, though it passes the variable-length variant below.
            if (!Regex.IsMatch(s, @"\A[\x20-\xFF]+\Z")) throw new FormatException("Not aplhanumeric extended format");
            value = s;
            return length;
        }

        /// <summary>
        /// Parses a variable length extended alphanumeric field.
        /// </summary>
        /// <returns>The field length</returns>
        /// <exception cref="FormatException">any other parsing error.</exception>
        protected int parseVariableAlphaNumExtended(byte[] body, int index, out string value, bool mandatory, int length)
        {
            if (body.Length - index < 1 || body[index].Equals(FieldSeparator))
            {
                if (mandatory)
                    throw new FormatException("Not enough space in buffer.");

                value = null;
                return 0;
            }

            int endindex = Array.FindIndex(body, index, (x) => { return x == FieldSeparator; });
            if (endindex == -1) endindex = body.Length;
            if (endindex - index > length) throw new FormatException("Field too big");

            length = Math.Min(endindex - index, length);
            string s = MessageEncoding.GetString(body, index, length);
            // Any character from U+0020 upward is accepted, so the separator and other control
            // characters are rejected.
            if (!Regex.IsMatch(s, @"\A[\u0020-\uFFFF]+\Z")) throw new FormatException("Not aplhanumeric extended format");
            value = s;
            return length;
        }
    }
}
