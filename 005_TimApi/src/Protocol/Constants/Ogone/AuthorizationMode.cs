/*
 * Translates between the Enum values and the strings used in protocol messages, using two
 * dictionaries that the static constructor fills once and that are only read afterwards. Unknown
 * has no entry, so it only appears as the fallback that convertIfValid returns for text it does
 * not recognise.
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Ogone
{
    public static class AuthorizationMode
    {
        public enum Enum
        {
            Unknown,
            Sale
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static AuthorizationMode()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Sale, "SALE");

            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("SALE", Enum.Sale);
        }
        /// <summary>
        /// Only Sale is mapped, so passing Enum.Unknown throws KeyNotFoundException.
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
            // Matching is case-sensitive: "SALE" gives Sale, "Sale" gives Unknown, and a null
            // value throws ArgumentNullException from ContainsKey.
            if (!protocol2TimApi.ContainsKey(value)) return AuthorizationMode.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
