/*
 * Translates resource parameter types between values of
 * SOLVEFEN.TimApi.Constants.ResourceParameterType and their protocol strings. It uses a forward
 * and a reverse dictionary that the static constructor fills once and nothing changes afterwards.
 * Here each string matches its member name exactly; for example, KeyModeF2 gives "KeyModeF2". The
 * convert overloads throw for anything not listed, while convertIfValid returns
 * ResourceParameterType.Unknown for null or unlisted strings.
 */
using System.Collections.Generic;

using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml 
{
    /// <summary>
    /// Inside this namespace the simple name ResourceParameterType means this static class. The
    /// constants type therefore always has to be written with its full namespace.
    /// </summary>
    public static class ResourceParameterType
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.ResourceParameterType, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.ResourceParameterType> protocol2TimApi;

        /// <summary>
        /// This runs once, before the first use of the class. A duplicate key in either block makes
        /// Add throw, and every later call then fails with TypeInitializationException.
        /// </summary>
        static ResourceParameterType()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ResourceParameterType, string>();

            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.CodeCheckType, "CodeCheckType");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.CodeCheckKeyId, "CodeCheckKeyId");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.CodeCheckData, "CodeCheckData");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.RegularDataQueryType, "RegularDataQueryType");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.RegularData, "RegularData");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.PetrolCardData1, "PetrolCardData1");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.PetrolCardData2, "PetrolCardData2");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.PetrolCardData3, "PetrolCardData3");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.ActiveReaders, "ActiveReaders");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.Exponent, "Exponent");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.KeyModeF1, "KeyModeF1");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.KeyModeF2, "KeyModeF2");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.KeyModeF3, "KeyModeF3");

            // A new parameter type needs a pair here and the mirrored pair in the reverse block.
            // Without both, one conversion direction throws KeyNotFoundException for it.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.PinRetryCounter, "PinRetryCounter");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceParameterType.Aid, "Aid");

            // The reverse table uses the default ordinal, case-sensitive string comparison, so
            // "exponent" does not match "Exponent".
            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.ResourceParameterType>();

            protocol2TimApi.Add("CodeCheckType", SOLVEFEN.TimApi.Constants.ResourceParameterType.CodeCheckType);
            protocol2TimApi.Add("CodeCheckKeyId", SOLVEFEN.TimApi.Constants.ResourceParameterType.CodeCheckKeyId);
            protocol2TimApi.Add("CodeCheckData", SOLVEFEN.TimApi.Constants.ResourceParameterType.CodeCheckData);
            protocol2TimApi.Add("RegularDataQueryType", SOLVEFEN.TimApi.Constants.ResourceParameterType.RegularDataQueryType);
            protocol2TimApi.Add("RegularData", SOLVEFEN.TimApi.Constants.ResourceParameterType.RegularData);
            protocol2TimApi.Add("PetrolCardData1", SOLVEFEN.TimApi.Constants.ResourceParameterType.PetrolCardData1);
            protocol2TimApi.Add("PetrolCardData2", SOLVEFEN.TimApi.Constants.ResourceParameterType.PetrolCardData2);
            protocol2TimApi.Add("PetrolCardData3", SOLVEFEN.TimApi.Constants.ResourceParameterType.PetrolCardData3);
            protocol2TimApi.Add("ActiveReaders", SOLVEFEN.TimApi.Constants.ResourceParameterType.ActiveReaders);
            protocol2TimApi.Add("Exponent", SOLVEFEN.TimApi.Constants.ResourceParameterType.Exponent);
            protocol2TimApi.Add("KeyModeF1", SOLVEFEN.TimApi.Constants.ResourceParameterType.KeyModeF1);
            protocol2TimApi.Add("KeyModeF2", SOLVEFEN.TimApi.Constants.ResourceParameterType.KeyModeF2);
            protocol2TimApi.Add("KeyModeF3", SOLVEFEN.TimApi.Constants.ResourceParameterType.KeyModeF3);

            protocol2TimApi.Add("PinRetryCounter", SOLVEFEN.TimApi.Constants.ResourceParameterType.PinRetryCounter);
            protocol2TimApi.Add("Aid", SOLVEFEN.TimApi.Constants.ResourceParameterType.Aid);
        }

        /// <summary>
        /// This throws KeyNotFoundException for a value without an entry. That includes Unknown,
        /// which is never added to the forward table.
        /// </summary>
        public static string convert(SOLVEFEN.TimApi.Constants.ResourceParameterType value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// This throws KeyNotFoundException for an unlisted string and ArgumentNullException for
        /// null.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ResourceParameterType convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// For example, "Aid" gives Aid, while "AID" or null gives Unknown. The null test must come
        /// first because ContainsKey throws on a null key, and the || skips that call.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ResourceParameterType convertIfValid(string value)
        {
            if ((value == null) || (!protocol2TimApi.ContainsKey(value)))
                return SOLVEFEN.TimApi.Constants.ResourceParameterType.Unknown;
            return protocol2TimApi[value];
        }
    }
}
