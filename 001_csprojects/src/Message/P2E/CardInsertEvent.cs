/*
 * Parses a card-insert event whose body holds a single card-status field. The field is read by
 * parseInt2 as a UInt16 and mapped onto CardStatusField.
 */
using System;
using ECR_API.Exceptions;

namespace ECR_API.Message.P2E
{
    /// <summary>
    ///====================================================================
    /// <para>CardInsertEvent message class. Contains specific message fields parsing methods. </para>
    ///====================================================================
    /// </summary>
    public class CardInsertEvent : P2EMessage
    {
        public CardStatusField CardStatus { get; private set; }

        public CardInsertEvent(Byte[] body) : base(body) { }

        protected override void FillBody(Byte[] body)
        {
            var currentIndex = 0;

            currentIndex += parseCardStatus(body, currentIndex);
        }

        private int parseCardStatus(Byte[] body, Int32 index)
        {
            UInt16 converted;
            Int32 consumedBytes;

            try
            {
                // parseInt2 returns the consumed length and outputs the number. A number that is
                // not a defined CardStatusField member throws FormatException inside the try, so
                // it ends as the same ECRMessageArgumentException as a malformed field.
                consumedBytes = parseInt2(body, index, out converted);
                if (Enum.IsDefined(typeof(CardStatusField), converted))
                {
                    CardStatus = (CardStatusField)Enum.ToObject(typeof(CardStatusField), converted);
                }
                else
                {
                    throw new FormatException("Invalid enum value.");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Card status.");
            }

            return consumedBytes;
        }
    }
}
