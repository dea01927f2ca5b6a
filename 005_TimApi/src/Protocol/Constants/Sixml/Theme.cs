/*
 * Maps the library's theme enum to the protocol's theme name string and back. The static
 * constructor fills two mirror dictionaries once, and only two themes have entries.
 */
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class Theme
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.Theme, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.Theme> protocol2TimApi;
        static Theme()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.Theme, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Theme.Solvefen, "Solvefen");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Theme.SelleVex, "SelleVex");
            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.Theme>();
            protocol2TimApi.Add("Solvefen", SOLVEFEN.TimApi.Constants.Theme.Solvefen);
            protocol2TimApi.Add("SelleVex", SOLVEFEN.TimApi.Constants.Theme.SelleVex);
        }
        
        
        /// <summary>
        /// Throws KeyNotFoundException for any enum value without an entry, Unknown included.
        /// </summary>
        public static string convert(SOLVEFEN.TimApi.Constants.Theme value)
        {
            return timApi2Protocol[value];
        }
        
        
        /// <summary>
        /// A strict lookup where the match is case-sensitive. A null string throws
        /// ArgumentNullException, and any other unmapped name throws KeyNotFoundException.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.Theme convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// A lenient variant that returns Unknown for null or unrecognised names instead of
        /// throwing, such as a known name written in different letter case.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.Theme convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Constants.Theme.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
