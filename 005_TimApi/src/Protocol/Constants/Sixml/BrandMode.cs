/*
 * Converts between SS.BrandMode and its Sixml text names "All", "Selected" and "Off", using two
 * dictionaries filled once by the static constructor.
 */
using System.Collections.Generic;
using SS = SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class BrandMode
    {
        private static Dictionary<SS.BrandMode, string> timApi2Protocol;
        private static Dictionary<string, SS.BrandMode> protocol2TimApi;

        static BrandMode()
        {
            timApi2Protocol = new Dictionary<SS.BrandMode, string>();
            timApi2Protocol.Add(SS.BrandMode.All, "All");
            timApi2Protocol.Add(SS.BrandMode.Selected, "Selected");
            timApi2Protocol.Add(SS.BrandMode.Off, "Off");

            protocol2TimApi = new Dictionary<string, SS.BrandMode>();
            protocol2TimApi.Add("All", SS.BrandMode.All);
            protocol2TimApi.Add("Selected", SS.BrandMode.Selected);
            protocol2TimApi.Add("Off", SS.BrandMode.Off);
        }

        /// <summary>
        /// Unknown has no name, so passing it throws KeyNotFoundException.
        /// </summary>
        public static string convert(SS.BrandMode value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Null throws ArgumentNullException and any other
        /// unlisted name throws KeyNotFoundException.
        /// </summary>
        public static SS.BrandMode convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Returns BrandMode.Unknown for null or for unlisted names such as "off". The null check
        /// must come before ContainsKey, which throws on null.
        /// </summary>
        public static SS.BrandMode convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SS.BrandMode.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
