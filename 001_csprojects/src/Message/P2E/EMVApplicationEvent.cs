/*
 * Parses an EMV application event: an EMV status code, a mandatory field separator, then one or
 * more application names with field separators between them. Names are added to EMVApplications in
 * the order they appear in the body.
 */
using System;
using System.Collections.Generic;
using ECR_API.Exceptions;

namespace ECR_API.Message.P2E
{
    /// <summary>
    ///====================================================================
    /// <para>EMVApplicationEvent message class. Contains specific message fields parsing methods.</para>
    ///====================================================================
    /// </summary>
    public class EMVApplicationEvent : P2EMessage
    {
        public EMVStatusField EMVStatus { get; private set; }

        /// <summary>
        /// The list is created by its field initializer, which in C# runs before the base
        /// constructor. So the list exists before any application name is added to it.
        /// </summary>
        private List<String> emvApplications = new List<String>();
        public List<String> EMVApplications { get { return emvApplications; } }

        public EMVApplicationEvent(Byte[] body) : base(body) { }

        protected override void FillBody(Byte[] body)
        {
            var currentIndex = 0;

            currentIndex += parseEMVStatus(body, currentIndex);
            currentIndex += parseFieldSeparator(body, currentIndex);
            // At least one application is always read. The loop goes on while another separator
            // follows and stops when the optional separator parser consumes nothing. For example,
            // two names with one separator between them take two passes, and the second pass finds
            // no separator and breaks.
            while (true)
            {
                currentIndex += parseEMVApplication(body, currentIndex);
                var separatorLength = parseOptionalFieldSeparator(body, currentIndex);
                if (separatorLength == 0)
                    break;
                currentIndex += separatorLength;
            }
        }

        private int parseEMVStatus(Byte[] body, Int32 index)
        {
            UInt64? converted;
            Int32 consumedBytes;

            try
            {
                consumedBytes = parseVariableInt(body, index, out converted, mandatory: true, length: 2);
                // A status that is present must use both digits. A single-digit field is rejected
                // instead of being read as a one-digit number.
                if (converted != null && consumedBytes < 2)
                {
                    throw new FormatException("Field too short.");
                }
                // Convert.ToUInt16 turns a null value into 0. An absent status is therefore
                // accepted only if 0 is a defined EMVStatusField member.
                if (Enum.IsDefined(typeof(EMVStatusField), Convert.ToUInt16(converted)))
                {
                    EMVStatus = (EMVStatusField)Enum.ToObject(typeof(EMVStatusField), Convert.ToUInt16(converted));
                }
                else
                {
                    throw new FormatException("Invalid enum value.");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of EMV status.");
            }

            return consumedBytes;
        }

        private int parseEMVApplication(Byte[] body, Int32 index)
        {
            String converted;
            Int32 consumedBytes;

            try
            {
                // Each application name is mandatory and at most 16 characters long. It is added
                // to the list only after it parses successfully.
                consumedBytes = parseVariableAlphaNum(body, index, out converted, mandatory: true, length: 16);
                EMVApplications.Add(converted);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of EMV application.");
            }

            return consumedBytes;
        }
    }
}
