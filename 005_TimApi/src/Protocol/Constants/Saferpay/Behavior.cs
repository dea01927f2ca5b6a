/*
 * Translates between the Enum and the upper-case strings ABORT, RETRY, RETRY_LATER and
 * OTHER_MEANS, with one dictionary for each direction, filled once by the static constructor. The
 * strict convert overloads throw KeyNotFoundException for input without an entry, while
 * convertIfValid returns Unknown for any string it cannot match.
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class Behavior
    {
        public enum Enum
        {
            Unknown,
            Abort,
            Retry,
            RetryLater,
            OtherMeans
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static Behavior()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Abort, "ABORT");
            timApi2Protocol.Add(Enum.Retry, "RETRY");
            timApi2Protocol.Add(Enum.RetryLater, "RETRY_LATER");
            timApi2Protocol.Add(Enum.OtherMeans, "OTHER_MEANS");

            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("ABORT", Enum.Abort);
            protocol2TimApi.Add("RETRY", Enum.Retry);
            protocol2TimApi.Add("RETRY_LATER", Enum.RetryLater);
            protocol2TimApi.Add("OTHER_MEANS", Enum.OtherMeans);
        }
        /// <summary>
        /// Unknown is not a key, so it has no string to send and throws here.
        /// </summary>
        public static string convert(Enum value)
        {
            return timApi2Protocol[value];
        }
        public static Enum convert(string value)
        {
            return protocol2TimApi[value];
        }
        /// <summary>
        /// A null value does not become Unknown, because ContainsKey throws ArgumentNullException
        /// first. Matching is exact, so "retry_later" gives Unknown.
        /// </summary>
        public static Enum convertIfValid(string value)
        {
            if (!protocol2TimApi.ContainsKey(value)) return Behavior.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
