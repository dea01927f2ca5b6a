/*
 * Maps the partial and final kinds between the Enum and the strings "PARTIAL" and "FINAL". The
 * static constructor fills both lookup directions once, before first use.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class PartialType
    {
        public enum Enum : int
        {
            /// <summary>
            /// Unknown is the enum's default value and has no string, so converting it out throws
            /// KeyNotFoundException.
            /// </summary>
            Unknown = 0,
            Partial = 1,
            Final = 2,
        };

        private static Dictionary<Enum, string> timApi2Protocol;

        private static Dictionary<string, Enum> protocol2TimApi;

        static PartialType()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Partial, "PARTIAL");
            timApi2Protocol.Add(Enum.Final, "FINAL");
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("PARTIAL", Enum.Partial);
            protocol2TimApi.Add("FINAL", Enum.Final);
        }

        public static String convert(Enum value)
        {
            return timApi2Protocol[value];
        }

        public static Enum convert(String value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Returns Unknown for any string outside the two keys, including a lower-case "partial";
        /// null still throws ArgumentNullException.
        /// </summary>
        public static Enum convertIfValid(String value)
        {
            if (!protocol2TimApi.ContainsKey(value))
            {
                return Enum.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
