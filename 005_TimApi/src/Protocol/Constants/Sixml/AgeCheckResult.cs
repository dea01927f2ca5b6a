/*
 * Translates SS.AgeCheckResult to the numeric age-check result codes 0 to 3 of the Sixml protocol
 * and back, through two dictionaries built once in the static constructor. A missing key throws in
 * convert but becomes Unknown in convertIfValid.
 */
using SS = SOLVEFEN.TimApi.Constants;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class AgeCheckResult
    {
        /// <summary>
        /// Unknown has no code here, so convert(SS.AgeCheckResult.Unknown) throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<SS.AgeCheckResult, int> timApi2Protocol;
        /// <summary>
        /// Entries must stay the exact inverse of timApi2Protocol. Add throws on a repeated code,
        /// which makes the static constructor fail.
        /// </summary>
        private static Dictionary<int, SS.AgeCheckResult> protocol2TimApi;

        static AgeCheckResult()
        {
            timApi2Protocol = new Dictionary<SS.AgeCheckResult, int>();
            timApi2Protocol.Add(SS.AgeCheckResult.Ok, 0);
            timApi2Protocol.Add(SS.AgeCheckResult.Nok, 1);
            timApi2Protocol.Add(SS.AgeCheckResult.NoAgeCheckPerformed, 2);
            timApi2Protocol.Add(SS.AgeCheckResult.NotSupportedByBank, 3);

            protocol2TimApi = new Dictionary<int, SS.AgeCheckResult>();
            protocol2TimApi.Add(0, SS.AgeCheckResult.Ok);
            protocol2TimApi.Add(1, SS.AgeCheckResult.Nok);
            protocol2TimApi.Add(2, SS.AgeCheckResult.NoAgeCheckPerformed);
            protocol2TimApi.Add(3, SS.AgeCheckResult.NotSupportedByBank);
        }

        public static int convert(SS.AgeCheckResult value)
        {
            return timApi2Protocol[value];
        }

        public static SS.AgeCheckResult convert(int value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// For example, 2 gives NoAgeCheckPerformed and 4 gives Unknown.
        /// </summary>
        public static SS.AgeCheckResult convertIfValid(int value)
        {
            if (!protocol2TimApi.ContainsKey(value))
            {
                return SS.AgeCheckResult.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
