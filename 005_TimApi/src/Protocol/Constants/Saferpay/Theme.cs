/*
 * Converts the Enum below to and from the protocol strings "DEFAULT", "SIX" and "NONE", through
 * two tables that the static constructor fills once.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class Theme
    {
        public enum Enum : int
        {
            /// <summary>
            /// Unknown and None are different members. None has the string "NONE" and round-trips,
            /// while Unknown has no string and throws in convert(Enum).
            /// </summary>
            Unknown = 0,
            Default = 1,
            Six = 2,
            None = 3,
        };

        private static Dictionary<Enum, string> timApi2Protocol;

        private static Dictionary<string, Enum> protocol2TimApi;

        static Theme()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Default, "DEFAULT");
            timApi2Protocol.Add(Enum.Six, "SIX");
            timApi2Protocol.Add(Enum.None, "NONE");
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("DEFAULT", Enum.Default);
            protocol2TimApi.Add("SIX", Enum.Six);
            protocol2TimApi.Add("NONE", Enum.None);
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
        /// Any string outside the three keys, including a lower-case "none", returns Unknown; null
        /// throws ArgumentNullException.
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
