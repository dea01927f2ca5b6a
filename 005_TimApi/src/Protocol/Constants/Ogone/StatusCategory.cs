/*
 * Translates status names written in upper snake case, such as PENDING_PAYMENT, to and from the
 * Enum, with one dictionary for each direction, both filled by the static constructor. Any status
 * text outside the eight listed ones is either rejected with an exception by convert(string) or
 * reported as Unknown by convertIfValid. A caller parsing incoming data therefore chooses between
 * failing and carrying on with Unknown.
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Ogone
{
    public static class StatusCategory
    {
        /// <summary>
        /// Unknown is declared first, so it has the value 0 and is what an unset field of this type
        /// holds. It has no string form.
        /// </summary>
        public enum Enum
        {
            Unknown,
            Created,
            Unsuccessful,
            PendingPayment,
            PendingMerchant,
            PendingConnectOr3rdParty,
            Completed,
            Reversed,
            Refunded
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static StatusCategory()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Created, "CREATED");
            timApi2Protocol.Add(Enum.Unsuccessful, "UNSUCCESSFUL");
            timApi2Protocol.Add(Enum.PendingPayment, "PENDING_PAYMENT");
            timApi2Protocol.Add(Enum.PendingMerchant, "PENDING_MERCHANT");
            timApi2Protocol.Add(Enum.PendingConnectOr3rdParty, "PENDING_CONNECT_OR_3RD_PARTY");
            timApi2Protocol.Add(Enum.Completed, "COMPLETED");
            timApi2Protocol.Add(Enum.Reversed, "REVERSED");
            timApi2Protocol.Add(Enum.Refunded, "REFUNDED");

            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("CREATED", Enum.Created);
            protocol2TimApi.Add("UNSUCCESSFUL", Enum.Unsuccessful);
            protocol2TimApi.Add("PENDING_PAYMENT", Enum.PendingPayment);
            protocol2TimApi.Add("PENDING_MERCHANT", Enum.PendingMerchant);
            protocol2TimApi.Add("PENDING_CONNECT_OR_3RD_PARTY", Enum.PendingConnectOr3rdParty);
            protocol2TimApi.Add("COMPLETED", Enum.Completed);
            protocol2TimApi.Add("REVERSED", Enum.Reversed);
            protocol2TimApi.Add("REFUNDED", Enum.Refunded);
        }
        public static string convert(Enum value)
        {
            return timApi2Protocol[value];
        }
        public static Enum convert(string value)
        {
            return protocol2TimApi[value];
        }
        public static Enum convertIfValid(string value)
        {
            // Text is compared exactly: "COMPLETED" gives Completed, while "Completed", or
            // "COMPLETED " with a trailing space, gives Unknown.
            if (!protocol2TimApi.ContainsKey(value)) return StatusCategory.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
