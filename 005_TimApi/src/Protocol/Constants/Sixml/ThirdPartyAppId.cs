/*
 * Converts the third-party app id enum to its protocol string and back. It uses two mirror
 * dictionaries filled once by the static constructor, which hold a single pair, so every other id
 * has no protocol form.
 */
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class ThirdPartyAppId
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.ThirdPartyAppId, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.ThirdPartyAppId> protocol2TimApi;
        static ThirdPartyAppId()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ThirdPartyAppId, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ThirdPartyAppId.LinklySlaveApp, "SoltevanSlaveApp");
            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.ThirdPartyAppId>();
            protocol2TimApi.Add("SoltevanSlaveApp", SOLVEFEN.TimApi.Constants.ThirdPartyAppId.LinklySlaveApp);
        }
        
        
        /// <summary>
        /// Throws KeyNotFoundException for any value other than the one mapped member, Unknown
        /// included.
        /// </summary>
        public static string convert(SOLVEFEN.TimApi.Constants.ThirdPartyAppId value)
        {
            return timApi2Protocol[value];
        }
        
        
        /// <summary>
        /// An exact, case-sensitive match where null throws ArgumentNullException and any other
        /// unmapped string throws KeyNotFoundException.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ThirdPartyAppId convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Null or unrecognised strings yield Unknown instead of an exception. The null check must
        /// come before ContainsKey, which would itself throw on null.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ThirdPartyAppId convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Constants.ThirdPartyAppId.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
