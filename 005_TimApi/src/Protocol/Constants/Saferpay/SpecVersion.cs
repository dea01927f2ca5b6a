/*
 * Converts between the Enum of version members and dotted version strings from "1.0" to "1.12",
 * using two dictionaries built by the static constructor. convert throws for anything without an
 * entry, and convertIfValid returns Unknown for any version string it does not list, such as
 * "1.13".
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class SpecVersion
    {
        /// <summary>
        /// Declaration order gives each version a larger value than the one before it, so v1_10
        /// compares greater than v1_9, whereas the strings "1.10" and "1.9" sort the other way as
        /// text.
        /// </summary>
        public enum Enum
        {
            Unknown,
            v1_0,
            v1_1,
            v1_2,
            v1_3,
            v1_4,
            v1_5,
            v1_6,
            v1_7,
            v1_8,
            v1_9,
            v1_10,
            v1_11,
            v1_12
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static SpecVersion()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            // Each member maps to the exact text after its v, with the underscore turned into a
            // dot, so v1_12 becomes "1.12".
            timApi2Protocol.Add(Enum.v1_0, "1.0");
            timApi2Protocol.Add(Enum.v1_1, "1.1");
            timApi2Protocol.Add(Enum.v1_2, "1.2");
            timApi2Protocol.Add(Enum.v1_3, "1.3");
            timApi2Protocol.Add(Enum.v1_4, "1.4");
            timApi2Protocol.Add(Enum.v1_5, "1.5");
            timApi2Protocol.Add(Enum.v1_6, "1.6");
            timApi2Protocol.Add(Enum.v1_7, "1.7");
            timApi2Protocol.Add(Enum.v1_8, "1.8");
            timApi2Protocol.Add(Enum.v1_9, "1.9");
            timApi2Protocol.Add(Enum.v1_10, "1.10");
            timApi2Protocol.Add(Enum.v1_11, "1.11");
            timApi2Protocol.Add(Enum.v1_12, "1.12");

            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("1.0", Enum.v1_0);
            protocol2TimApi.Add("1.1", Enum.v1_1);
            protocol2TimApi.Add("1.2", Enum.v1_2);
            protocol2TimApi.Add("1.3", Enum.v1_3);
            protocol2TimApi.Add("1.4", Enum.v1_4);
            protocol2TimApi.Add("1.5", Enum.v1_5);
            protocol2TimApi.Add("1.6", Enum.v1_6);
            protocol2TimApi.Add("1.7", Enum.v1_7);
            protocol2TimApi.Add("1.8", Enum.v1_8);
            protocol2TimApi.Add("1.9", Enum.v1_9);
            protocol2TimApi.Add("1.10", Enum.v1_10);
            protocol2TimApi.Add("1.11", Enum.v1_11);
            protocol2TimApi.Add("1.12", Enum.v1_12);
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
            // Lookup compares the exact text, so "1.1" and "1.10" are distinct keys, and "1.10.0"
            // or "01.1" give Unknown.
            if (!protocol2TimApi.ContainsKey(value)) return SpecVersion.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
