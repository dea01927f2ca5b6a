/*
 * Builds the body of an administrative request sent to the terminal. The body is a two-digit
 * command code followed directly by the optional Info text, both encoded with the shared
 * ECRMessage encoding. Validate adds a command-code check and an Info-length check after the base
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ECR_API.Exceptions;

namespace ECR_API.Message.E2P
{
    /// <summary>
    ///=========================================================================
    /// <para>Administrative request message class.</para>
    ///=========================================================================
    /// </summary>
    public class AdministrativeRequest : E2PMessage
    {
        /// <summary>
        /// Set only through the constructor. Validate rejects any value that is not a defined
        /// AdministrativeCommandTypeField member.
        /// </summary>
        private AdministrativeCommandTypeField commandType;
        public AdministrativeCommandTypeField CommandType { get { return commandType; } }

        private String info;
        public String Info { get { return info; } set { info = value; } }

        public AdministrativeRequest(UInt16 terminalId, UInt16 sourceId, UInt16 sequenceNumber, AdministrativeCommandTypeField commandType)
            : base(terminalId, sourceId, sequenceNumber)
        {
            this.commandType = commandType;
        }


        protected override void Validate()
        {
            base.Validate();
            if (!Enum.IsDefined(typeof(AdministrativeCommandTypeField), CommandType))
            {
                throw new ECRMessageArgumentException("Administrative Command Type value is invalid.");
            }
            // A null Info passes. A 120-character string passes and a 121-character one throws.
            if (Info != null && 120 < Info.Length)
            {
                throw new ECRMessageArgumentException("Info should be less or equal than 120 characters in length.");
            }
        }

        protected override Byte[] CreateBody()
        {
            List<Byte> collectedBytes = new List<Byte>();
            // The {0:00} format pads to at least two digits, so code 5 is written as "05" and 12
            // as "12". Info follows with no separator, so it starts at the third byte of the body.
            collectedBytes.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0:00}", (UInt16)CommandType)));
            if (Info != null)
            {
                collectedBytes.AddRange(ECRMessage.MessageEncoding.GetBytes(Info));
            }
            return collectedBytes.ToArray();
        }
    }
}
