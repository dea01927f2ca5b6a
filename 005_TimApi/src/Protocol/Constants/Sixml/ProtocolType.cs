/*
 * Converts the ProtocolType enum to its integer code in the protocol and back, using a pair of
 * one-entry dictionaries initialised once by the static constructor.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class ProtocolType
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.ProtocolType, int> timApi2Protocol;
        private static Dictionary<int, SOLVEFEN.TimApi.Constants.ProtocolType> protocol2TimApi;

        static ProtocolType()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ProtocolType, int>();
            // Sixml maps to code 1 and is the only entry, so convert(enum) throws
            // KeyNotFoundException for every other member.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ProtocolType.Sixml,1);

            protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Constants.ProtocolType>();
            protocol2TimApi.Add(1,SOLVEFEN.TimApi.Constants.ProtocolType.Sixml);
        }

        public static int convert(SOLVEFEN.TimApi.Constants.ProtocolType value)
        {
            return timApi2Protocol[value];
        }

        public static SOLVEFEN.TimApi.Constants.ProtocolType convert(int value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// convertIfValid(1) returns Sixml, and any other code, for example 0, returns Unknown
        /// instead of throwing as convert(int) does.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ProtocolType convertIfValid(int value)
        {
            if (!protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.ProtocolType.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
