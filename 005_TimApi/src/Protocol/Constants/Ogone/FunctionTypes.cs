/*
 * Converts in both directions between the Enum members and the lower-case strings used on the
 * wire, through a pair of dictionaries that the static constructor fills before the first call.
 * The two strict convert overloads throw for any value without an entry, while convertIfValid maps
 * unrecognised text to Unknown instead of throwing.
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Ogone
{
    public static class FunctionTypes
    {
        public enum Enum
        {
            Unknown,
            Refund,
            Getpayment,
            Capturepayment,
            Subsequentpayment
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static FunctionTypes()
        {
            // Both tables must list the same four pairs. Dictionary.Add throws on a repeated key,
            // so a duplicate here makes type initialisation fail at the class's first use.
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Refund, "refund");
            timApi2Protocol.Add(Enum.Getpayment, "getpayment");
            timApi2Protocol.Add(Enum.Capturepayment, "capturepayment");
            timApi2Protocol.Add(Enum.Subsequentpayment, "subsequentpayment");

            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("refund", Enum.Refund);
            protocol2TimApi.Add("getpayment", Enum.Getpayment);
            protocol2TimApi.Add("capturepayment", Enum.Capturepayment);
            protocol2TimApi.Add("subsequentpayment", Enum.Subsequentpayment);
        }
        public static string convert(Enum value)
        {
            return timApi2Protocol[value];
        }
        public static Enum convert(string value)
        {
            return protocol2TimApi[value];
        }
        public static Enum convertIfValid(string value)
        {
            if (!protocol2TimApi.ContainsKey(value)) return FunctionTypes.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
