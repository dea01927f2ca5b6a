/*
 * Translates SS.CardProductType to the product-type names Debit, Credit, Commercial, Prepaid and
 * Other used by Sixml, and back, through two dictionaries built once in the static constructor.
 */
using System.Collections.Generic;
using SS = SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class CardProductType
    {
        private static Dictionary<SS.CardProductType, string> timApi2Protocol;
        /// <summary>
        /// Keys use the default ordinal, case-sensitive string comparison, so "debit" finds no
        /// entry.
        /// </summary>
        private static Dictionary<string, SS.CardProductType> protocol2TimApi;

        static CardProductType()
        {
            timApi2Protocol = new Dictionary<SS.CardProductType, string>();
            timApi2Protocol.Add(SS.CardProductType.Debit, "Debit");
            timApi2Protocol.Add(SS.CardProductType.Credit, "Credit");
            timApi2Protocol.Add(SS.CardProductType.Commercial, "Commercial");
            timApi2Protocol.Add(SS.CardProductType.Prepaid, "Prepaid");
            timApi2Protocol.Add(SS.CardProductType.Other, "Other");

            protocol2TimApi = new Dictionary<string, SS.CardProductType>();
            protocol2TimApi.Add("Debit", SS.CardProductType.Debit);
            protocol2TimApi.Add("Credit", SS.CardProductType.Credit);
            protocol2TimApi.Add("Commercial", SS.CardProductType.Commercial);
            protocol2TimApi.Add("Prepaid", SS.CardProductType.Prepaid);
            protocol2TimApi.Add("Other", SS.CardProductType.Other);
        }

        /// <summary>
        /// Throws KeyNotFoundException for Unknown, which has no name in timApi2Protocol.
        /// </summary>
        public static string convert(SS.CardProductType value)
        {
            return timApi2Protocol[value];
        }

        public static SS.CardProductType convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Converts received text without throwing: null or any unlisted name yields Unknown.
        /// "Other" is a listed name, so it maps to CardProductType.Other, not to Unknown.
        /// </summary>
        public static SS.CardProductType convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SS.CardProductType.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
