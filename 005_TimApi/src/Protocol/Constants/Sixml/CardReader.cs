/*
 * Converts between SS.CardReader and the reader codes "ICC", "CL" and "MS" of the Sixml protocol,
 * using two dictionaries filled once by the static constructor.
 */
using System.Collections.Generic;
using SS = SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class CardReader
    {
        private static Dictionary<SS.CardReader, string> timApi2Protocol;
        private static Dictionary<string, SS.CardReader> protocol2TimApi;

        static CardReader()
        {
            // The protocol names are upper case while the enum members are not; for example, Icc
            // maps to "ICC". A new reader must be added both here and in protocol2TimApi.
            timApi2Protocol = new Dictionary<SS.CardReader, string>();
            timApi2Protocol.Add(SS.CardReader.Icc, "ICC");
            timApi2Protocol.Add(SS.CardReader.Cl, "CL");
            timApi2Protocol.Add(SS.CardReader.Ms, "MS");

            protocol2TimApi = new Dictionary<string, SS.CardReader>();
            protocol2TimApi.Add("ICC", SS.CardReader.Icc);
            protocol2TimApi.Add("CL", SS.CardReader.Cl);
            protocol2TimApi.Add("MS", SS.CardReader.Ms);
        }

        public static string convert(SS.CardReader value)
        {
            return timApi2Protocol[value];
        }

        public static SS.CardReader convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Matching is case-sensitive, so "Icc" or null yields CardReader.Unknown.
        /// </summary>
        public static SS.CardReader convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SS.CardReader.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
