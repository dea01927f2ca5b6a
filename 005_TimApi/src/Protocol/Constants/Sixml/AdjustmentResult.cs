/*
 * Maps SS.AdjustmentResult to the integer result codes 0 to 2 of the Sixml protocol and back,
 * using two dictionaries filled once by the static constructor.
 */
using SS = SOLVEFEN.TimApi.Constants;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class AdjustmentResult
    {
        /// <summary>
        /// Unknown has no code, so convert(SS.AdjustmentResult.Unknown) throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<SS.AdjustmentResult, int> timApi2Protocol;
        private static Dictionary<int, SS.AdjustmentResult> protocol2TimApi;

        static AdjustmentResult()
        {
            timApi2Protocol = new Dictionary<SS.AdjustmentResult, int>();
            timApi2Protocol.Add(SS.AdjustmentResult.Ok, 0);
            timApi2Protocol.Add(SS.AdjustmentResult.FailRequestToLate, 1);
            timApi2Protocol.Add(SS.AdjustmentResult.FailAmountToHigh, 2);

            protocol2TimApi = new Dictionary<int, SS.AdjustmentResult>();
            protocol2TimApi.Add(0, SS.AdjustmentResult.Ok);
            protocol2TimApi.Add(1, SS.AdjustmentResult.FailRequestToLate);
            protocol2TimApi.Add(2, SS.AdjustmentResult.FailAmountToHigh);
        }

        public static int convert(SS.AdjustmentResult value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Throws KeyNotFoundException for any code other than 0, 1 or 2.
        /// </summary>
        public static SS.AdjustmentResult convert(int value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Does the same lookup as convert(int), but a code such as 3 or -1 yields Unknown instead
        /// of throwing.
        /// </summary>
        public static SS.AdjustmentResult convertIfValid(int value)
        {
            if (!protocol2TimApi.ContainsKey(value))
            {
                return SS.AdjustmentResult.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
