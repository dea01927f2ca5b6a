namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    using System.Collections.Generic;

    /// <summary>
    /// CustomerDataType
    /// </summary>
    public static class CustomerDataType
    {
        /// <summary>
        /// Only the three types added in the constructor are mapped. Unknown has no protocol
        /// string, and converting it throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.CustomerDataType, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.CustomerDataType> protocol2TimApi;

        static CustomerDataType()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.CustomerDataType, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CustomerDataType.CustomerId, "CustomerId");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CustomerDataType.LoyaltyBrandId, "LoyaltyBrandId");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CustomerDataType.FurtherInfo, "FurtherInfo");

            // Must stay the exact inverse of timApi2Protocol, or a value sent out will not convert
            // back to the same type.
            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.CustomerDataType>();
            protocol2TimApi.Add("CustomerId", SOLVEFEN.TimApi.Constants.CustomerDataType.CustomerId);
            protocol2TimApi.Add("LoyaltyBrandId", SOLVEFEN.TimApi.Constants.CustomerDataType.LoyaltyBrandId);
            protocol2TimApi.Add("FurtherInfo", SOLVEFEN.TimApi.Constants.CustomerDataType.FurtherInfo);
        }

        /// <summary>
        /// Convert from TimApi value to Protocol value
        /// </summary>
        /// <param name="value">TimApi value</param>
        /// <returns>Protocol value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.CustomerDataType value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Convert from Protocol value to TimApi value
        /// </summary>
        /// <param name="value">Protocol value</param>
        /// <returns>TimApi value</returns>
        public static SOLVEFEN.TimApi.Constants.CustomerDataType convert(string value)
        {
            // Throws ArgumentNullException for null and KeyNotFoundException for any string not
            // listed above.
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Convert from Protocol value to TimApi value. If the Protocol value is unknown in TimApi the method returns the value Unknown.
        /// </summary>
        /// <param name="value">Protocol value</param>
        /// <returns>TimApi value, or Unknown</returns>
        public static SOLVEFEN.TimApi.Constants.CustomerDataType convertIfValid(string value)
        {
            // Null is checked first because ContainsKey throws on a null key. Empty or unlisted
            // strings return Unknown instead of throwing.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Constants.CustomerDataType.Unknown;
            }
            else
            {
                return protocol2TimApi[value];
            }
        }
    }
}
