using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Maps ECR info types to and from protocol strings. Both tables must list the same pairs.
    /// </summary>
    public static class EcrInfoType
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.EcrInfoType, String> timApi2Protocol =
            new Dictionary<SOLVEFEN.TimApi.Constants.EcrInfoType, String>();

        private static Dictionary<String, SOLVEFEN.TimApi.Constants.EcrInfoType> protocol2TimApi =
            new Dictionary<String, SOLVEFEN.TimApi.Constants.EcrInfoType>();

        static EcrInfoType()
        {
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.EcrInfoType.Os, "Os");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.EcrInfoType.EcrApplication, "EcrApplication");
            // The protocol string is "EftAPI", not the constant's spelling. Lookups are
            // case-sensitive, so "EftApi" from the wire maps to Unknown.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.EcrInfoType.EftApi, "EftAPI");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.EcrInfoType.EftModule, "EftModule");
            protocol2TimApi.Add("Os", SOLVEFEN.TimApi.Constants.EcrInfoType.Os);
            protocol2TimApi.Add("EcrApplication", SOLVEFEN.TimApi.Constants.EcrInfoType.EcrApplication);
            protocol2TimApi.Add("EftAPI", SOLVEFEN.TimApi.Constants.EcrInfoType.EftApi);
            protocol2TimApi.Add("EftModule", SOLVEFEN.TimApi.Constants.EcrInfoType.EftModule);
        }

        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The value does not exist</exception>
        public static String convert(SOLVEFEN.TimApi.Constants.EcrInfoType value)
        {
            // Unknown has no entry here, so it cannot be sent and throws KeyNotFoundException.
            return timApi2Protocol[value];
        }

        /// <exception cref="T:System.ArgumentNullException">value is null</exception>
        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The value does not exist</exception>
        public static SOLVEFEN.TimApi.Constants.EcrInfoType convert(String value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// If the given string value is convertable to a TimApi constant, the converted value is returned, otherwise the unknown
        /// value is returned.
        /// <param name="value">value to convert (can be null)</param>
        /// <returns>converted TimApi constant</returns>
        /// <since>3.22.0</since>
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.EcrInfoType convertIfValid(String value)
        {
            // Null is tested first because ContainsKey throws on a null key.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Constants.EcrInfoType.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
