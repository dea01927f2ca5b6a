/*
 * Translates the library's AccessibilityOptionType enum to and from its string form in the
 * protocol, using two dictionaries filled once by the static constructor. convert looks up
 * strictly and throws on a missing key, while convertIfValid falls back to Unknown.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class AccessibilityOptionType
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.AccessibilityOptionType, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.AccessibilityOptionType> protocol2TimApi;

        /// <summary>
        /// Both tables hold a single entry, so any member other than Volume, Unknown included,
        /// makes the enum-to-string convert throw KeyNotFoundException.
        /// </summary>
        static AccessibilityOptionType()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.AccessibilityOptionType, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.AccessibilityOptionType.Volume,"Volume");

            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.AccessibilityOptionType>();
            protocol2TimApi.Add("Volume",SOLVEFEN.TimApi.Constants.AccessibilityOptionType.Volume);
        }

        public static string convert(SOLVEFEN.TimApi.Constants.AccessibilityOptionType value)
        {
            return timApi2Protocol[value];
        }

        public static SOLVEFEN.TimApi.Constants.AccessibilityOptionType convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Null is checked first because Dictionary.ContainsKey throws ArgumentNullException on a
        /// null key. A lower-case "volume" also yields Unknown, since the default string comparer
        /// is case-sensitive.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.AccessibilityOptionType convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.AccessibilityOptionType.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
