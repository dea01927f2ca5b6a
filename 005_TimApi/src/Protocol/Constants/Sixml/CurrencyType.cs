namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    using System.Collections.Generic;

    /// <summary>
    /// CurrencyType
    /// </summary>
    public static class CurrencyType
    {
        /// <summary>
        /// Three values are mapped. Unknown is not, so converting Unknown to a protocol string
        /// throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.CurrencyType, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.CurrencyType> protocol2TimApi;

        static CurrencyType()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.CurrencyType, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CurrencyType.Local, "Local");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CurrencyType.Foreign, "Foreign");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CurrencyType.Dcc, "Dcc");

            // Keys are case-sensitive: "Dcc" matches but "DCC" does not, and the strict
            // convert(string) throws on it.
            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.CurrencyType>();
            protocol2TimApi.Add("Local", SOLVEFEN.TimApi.Constants.CurrencyType.Local);
            protocol2TimApi.Add("Foreign", SOLVEFEN.TimApi.Constants.CurrencyType.Foreign);
            protocol2TimApi.Add("Dcc", SOLVEFEN.TimApi.Constants.CurrencyType.Dcc);
        }

        /// <summary>
        /// Convert from TimApi value to Protocol value
        /// </summary>
        /// <param name="value">TimApi value</param>
        /// <returns>Protocol value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.CurrencyType value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Convert from Protocol value to TimApi value
        /// </summary>
        /// <param name="value">Protocol value</param>
        /// <returns>TimApi value</returns>
        public static SOLVEFEN.TimApi.Constants.CurrencyType convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Convert from Protocol value to TimApi value. If the Protocol value is unknown in TimApi the method returns the value Unknown.
        /// </summary>
        /// <param name="value">Protocol value</param>
        /// <returns>TimApi value, or Unknown</returns>
        public static SOLVEFEN.TimApi.Constants.CurrencyType convertIfValid(string value)
        {
            // The null test guards ContainsKey, which throws on a null key. Any other unlisted or
            // differently cased string gives Unknown.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Constants.CurrencyType.Unknown;
            }
            else
            {
                return protocol2TimApi[value];
            }
        }
    }
}
