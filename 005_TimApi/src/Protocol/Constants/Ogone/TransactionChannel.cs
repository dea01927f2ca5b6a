/*
 * Converts the single channel value Ecommerce to the string "ECOMMERCE" and back, through a pair
 * of one-entry dictionaries built by the static constructor. Unknown stands only for strings that
 * convertIfValid does not recognise.
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Ogone
{
    public static class TransactionChannel
    {
        public enum Enum
        {
            Unknown,
            Ecommerce
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static TransactionChannel()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Ecommerce, "ECOMMERCE");

            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("ECOMMERCE", Enum.Ecommerce);
        }
        /// <summary>
        /// Only Ecommerce is mapped, so Enum.Unknown, the enum's default value, throws
        /// KeyNotFoundException.
        /// </summary>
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
            if (!protocol2TimApi.ContainsKey(value)) return TransactionChannel.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
