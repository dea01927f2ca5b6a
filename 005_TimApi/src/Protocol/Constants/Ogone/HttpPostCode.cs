/*
 * Maps the same four lower-case strings as FunctionTypes, but to its own Enum with members such as
 * GetPayment, so values of the two types are not interchangeable even where the text matches. The
 * static constructor builds two dictionaries, one for each convert direction, and convertIfValid
 * is the string lookup that does not throw.
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Ogone
{
    public static class HttpPostCode
    {
        public enum Enum
        {
            Unknown,
            Refund,
            GetPayment,
            CapturePayment,
            SubsequentPayment,
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static HttpPostCode()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Refund, "refund");
            timApi2Protocol.Add(Enum.GetPayment, "getpayment");
            timApi2Protocol.Add(Enum.CapturePayment, "capturepayment");
            timApi2Protocol.Add(Enum.SubsequentPayment, "subsequentpayment");

            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("refund", Enum.Refund);
            protocol2TimApi.Add("getpayment", Enum.GetPayment);
            protocol2TimApi.Add("capturepayment", Enum.CapturePayment);
            protocol2TimApi.Add("subsequentpayment", Enum.SubsequentPayment);
        }
        /// <summary>
        /// Enum.Unknown has no entry, so passing it throws KeyNotFoundException.
        /// </summary>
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
            // Lookup is exact and case-sensitive: "refund" gives Refund, while "Refund" gives
            // Unknown.
            if (!protocol2TimApi.ContainsKey(value)) return HttpPostCode.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
