/*
 * Maps the Recipient enum to protocol strings and back through two dictionaries filled once in the
 * static constructor. Merchant, Cardholder and Both are mapped, each to its own name.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class Recipient
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.Recipient, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.Recipient> protocol2TimApi;

        static Recipient()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.Recipient, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Recipient.Merchant,"Merchant");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Recipient.Cardholder,"Cardholder");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Recipient.Both,"Both");

            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.Recipient>();
            protocol2TimApi.Add("Merchant",SOLVEFEN.TimApi.Constants.Recipient.Merchant);
            protocol2TimApi.Add("Cardholder",SOLVEFEN.TimApi.Constants.Recipient.Cardholder);
            protocol2TimApi.Add("Both",SOLVEFEN.TimApi.Constants.Recipient.Both);
        }

        /// <summary>
        /// Throws KeyNotFoundException for Unknown, since only the three named recipients have
        /// forward entries.
        /// </summary>
        public static string convert(SOLVEFEN.TimApi.Constants.Recipient value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Throws on unlisted or null input, unlike convertIfValid.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.Recipient convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Returns Unknown for null and for any string that does not exactly match one of the three
        /// names, for example "merchant". A known string such as "Both" returns Both.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.Recipient convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.Recipient.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
