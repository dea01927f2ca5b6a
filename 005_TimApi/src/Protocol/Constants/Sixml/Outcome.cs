/*
 * Maps the Outcome enum to the protocol's strings and back through a pair of mirrored dictionaries
 * built once in the static constructor. The strict convert overloads index the dictionaries
 * directly, so an unmapped value throws KeyNotFoundException; convertIfValid is the lenient path
 * for incoming strings.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class Outcome
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.Outcome, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.Outcome> protocol2TimApi;

        /// <summary>
        /// Each pair must be added to both tables, or the round trip breaks for that value. A
        /// repeated key makes Add throw and fails type initialization, so every later use of this
        /// class throws TypeInitializationException.
        /// </summary>
        static Outcome()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.Outcome, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Outcome.Successful,"Successful");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Outcome.Failed,"Failed");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Outcome.Partial,"Partial");

            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.Outcome>();
            protocol2TimApi.Add("Successful",SOLVEFEN.TimApi.Constants.Outcome.Successful);
            protocol2TimApi.Add("Failed",SOLVEFEN.TimApi.Constants.Outcome.Failed);
            protocol2TimApi.Add("Partial",SOLVEFEN.TimApi.Constants.Outcome.Partial);
        }

        public static string convert(SOLVEFEN.TimApi.Constants.Outcome value)
        {
            return timApi2Protocol[value];
        }

        public static SOLVEFEN.TimApi.Constants.Outcome convert(string value)
        {
            return protocol2TimApi[value];
        }

        public static SOLVEFEN.TimApi.Constants.Outcome convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.Outcome.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
