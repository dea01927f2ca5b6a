/*
 * Parses an administrative response body into read-only properties. FillBody reads the fields in a
 * fixed order: command type, command response, first optional data field, an optional separator,
 * then the second optional data field. Each parser starts at the running offset and returns how
 * many bytes it used, and that count moves the offset on for the next field. A format failure or
 * an undefined enum value comes out as ECRMessageArgumentException naming the failing field.
 */
namespace ECR_API.Message.P2E
{
    using System;
    using ECR_API.Exceptions;

    public class AdministrativeResponse : P2EMessage
    {
        public AdministrativeCommandTypeField CommandType
        {
            get;
            private set;
        }

        public CommandResponseField CommandResponse
        {
            get;
            private set;
        }

        public string OptionalAdministrativeResponseDataField1
        {
            get;
            private set;
        }

        public string OptionalAdministrativeResponseDataField2
        {
            get;
            private set;
        }

        public AdministrativeResponse(byte[] body) : base(body)
        {
        }

        protected override void FillBody(byte[] body)
        {
            int index = 0;
            // The order must match the wire layout, because each field's start is the sum of the
            // lengths before it; swapping two calls shifts every later field.
            index += this.parseCommandTypeID(body, index);
            index += this.parseCommandResponse(body, index);
            index += this.parseOptionalAdministrativeResponseDataField1(body, index);
            // The separator's length is added too, so the second optional field starts after it
            // and not on it.
            index += this.parseOptionalFieldSeparator(body, index);
            index += this.parseOptionalAdministrativeResponseDataField2(body, index);
        }

        private int parseCommandTypeID(byte[] body, int index)
        {
            ushort tmp;
            int parseLength;
            try
            {
                parseLength = parseInt2(body, index, out tmp);

                // The ushort is checked against the declared enum members, so an unknown code is
                // rejected instead of being cast to an unnamed enum value.
                if (Enum.IsDefined(typeof(AdministrativeCommandTypeField), tmp))
                {
                    this.CommandType = (AdministrativeCommandTypeField)Enum.ToObject(typeof(AdministrativeCommandTypeField), tmp);
                }
                else
                {
                    // This is thrown inside the try so the catch below turns it into the same
                    // exception as a malformed number.
                    throw new FormatException("Nonexisting enum value.");
                }
            }
            catch (FormatException)
            {
                // Only FormatException is translated here; any other exception type from the
                // parser passes through unchanged.
                throw new ECRMessageArgumentException("Wrong format of Command type.");
            }

            return parseLength;
        }

        private int parseCommandResponse(byte[] body, int index)
        {
            uint? tmp;
            int parseLength;

            try
            {
                parseLength = parseInt(body, index, out tmp, true, 3);

                // A null tmp converts to 0 here, and a value above 65535 makes Convert.ToUInt16
                // throw OverflowException, which this catch does not handle.
                if (Enum.IsDefined(typeof(CommandResponseField), Convert.ToUInt16(tmp)))
                {
                    this.CommandResponse = (CommandResponseField)Enum.ToObject(typeof(CommandResponseField), Convert.ToUInt16(tmp));
                }
                else
                {
                    throw new FormatException("Nonexisting enum value.");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Command response.");
            }

            return parseLength;
        }

        private int parseOptionalAdministrativeResponseDataField1(byte[] body, int index)
        {
            string tmp;
            int parseLength;

            try
            {
                parseLength = parseVariableAlphaNumExtended(body, index, out tmp, false, 128);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Optional administrative response data field 1.");
            }

            // This is assigned only after a successful parse, so a failure leaves the property
            // unchanged.
            this.OptionalAdministrativeResponseDataField1 = tmp;

            return parseLength;
        }

        private int parseOptionalAdministrativeResponseDataField2(byte[] body, int index)
        {
            string tmp;
            int parseLength;
            try
            {
                parseLength = parseVariableAlphaNumExtended(body, index, out tmp, false, 128);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Optional administrative response data field 2.");
            }

            this.OptionalAdministrativeResponseDataField2 = tmp;

            return parseLength;
        }
    }
}
