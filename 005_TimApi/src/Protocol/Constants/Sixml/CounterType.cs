namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    using System.Collections.Generic;

    /// <summary>
    /// CounterType
    /// </summary>
    public static class CounterType
    {
        /// <summary>
        /// Only Shift and Balance are mapped. Unknown is absent, so converting it to a protocol
        /// string throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.CounterType, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.CounterType> protocol2TimApi;

        static CounterType()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.CounterType, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CounterType.Shift, "Shift");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CounterType.Balance, "Balance");

            // Must be the exact inverse of timApi2Protocol. Keys are case-sensitive, so "shift" is
            // not found.
            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.CounterType>();
            protocol2TimApi.Add("Shift", SOLVEFEN.TimApi.Constants.CounterType.Shift);
            protocol2TimApi.Add("Balance", SOLVEFEN.TimApi.Constants.CounterType.Balance);
        }

        /// <summary>
        /// Convert from TimApi value to Protocol value
        /// </summary>
        /// <param name="value">TimApi value</param>
        /// <returns>Protocol value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.CounterType value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Convert from Protocol value to TimApi value
        /// </summary>
        /// <param name="value">Protocol value</param>
        /// <returns>TimApi value</returns>
        public static SOLVEFEN.TimApi.Constants.CounterType convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Convert from Protocol value to TimApi value. If the Protocol value is unknown in TimApi the method returns the value Unknown.
        /// </summary>
        /// <param name="value">Protocol value</param>
        /// <returns>TimApi value, or Unknown</returns>
        public static SOLVEFEN.TimApi.Constants.CounterType convertIfValid(string value)
        {
            // Null is tested before ContainsKey, which would throw on a null key. Any other
            // unlisted string yields Unknown.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Constants.CounterType.Unknown;
            }
            else
            {
                return protocol2TimApi[value];
            }
        }
    }
}
