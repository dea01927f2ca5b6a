/*
 * Maps the ProcessingDisposition enum to protocol strings and back with two dictionaries built
 * once when the class is first used. The strict convert methods throw on unmapped input, and
 * convertIfValid returns Unknown instead.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class ProcessingDisposition
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.ProcessingDisposition, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.ProcessingDisposition> protocol2TimApi;

        static ProcessingDisposition()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ProcessingDisposition, string>();
            // The wire strings differ in case from the member names: OnEcr is sent as "OnECR" and
            // OnEft as "OnEFT".
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ProcessingDisposition.OnEcr,"OnECR");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ProcessingDisposition.OnEft,"OnEFT");

            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.ProcessingDisposition>();
            protocol2TimApi.Add("OnECR",SOLVEFEN.TimApi.Constants.ProcessingDisposition.OnEcr);
            protocol2TimApi.Add("OnEFT",SOLVEFEN.TimApi.Constants.ProcessingDisposition.OnEft);
        }

        public static string convert(SOLVEFEN.TimApi.Constants.ProcessingDisposition value)
        {
            return timApi2Protocol[value];
        }

        public static SOLVEFEN.TimApi.Constants.ProcessingDisposition convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Matching is case-sensitive, so an incoming "OnEcr" is not found and yields Unknown,
        /// while "OnECR" yields OnEcr. Null also yields Unknown.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ProcessingDisposition convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.ProcessingDisposition.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
