/*
 * Converts the ProtocolLevel enum to its integer code in the protocol and back, through two
 * single-entry dictionaries filled once in the static constructor.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class ProtocolLevel
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.ProtocolLevel, int> timApi2Protocol;
        private static Dictionary<int, SOLVEFEN.TimApi.Constants.ProtocolLevel> protocol2TimApi;

        static ProtocolLevel()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ProtocolLevel, int>();
            // Sixml2_2 is the only mapped level and is sent as code 3, so any other member,
            // Unknown included, makes convert(enum) throw.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ProtocolLevel.Sixml2_2,3);

            protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Constants.ProtocolLevel>();
            protocol2TimApi.Add(3,SOLVEFEN.TimApi.Constants.ProtocolLevel.Sixml2_2);
        }

        public static int convert(SOLVEFEN.TimApi.Constants.ProtocolLevel value)
        {
            return timApi2Protocol[value];
        }

        public static SOLVEFEN.TimApi.Constants.ProtocolLevel convert(int value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Any code other than 3, such as 1 or 2, returns Unknown here, whereas convert(int) would
        /// throw KeyNotFoundException.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ProtocolLevel convertIfValid(int value)
        {
            if (!protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.ProtocolLevel.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
