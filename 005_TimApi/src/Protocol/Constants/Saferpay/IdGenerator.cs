/*
 * Translates the three id generator modes between the Enum and their protocol strings in both
 * directions, through two tables the static constructor fills once. Unmatched strings throw in
 * convert and become Unknown in convertIfValid.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class IdGenerator
    {
        public enum Enum : int
        {
            Unknown = 0,
            Manual = 1,
            Random = 2,
            RandomUnique = 3,
        };

        private static Dictionary<Enum, string> timApi2Protocol;

        private static Dictionary<string, Enum> protocol2TimApi;

        static IdGenerator()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Manual, "MANUAL");
            timApi2Protocol.Add(Enum.Random, "RANDOM");
            timApi2Protocol.Add(Enum.RandomUnique, "RANDOM_UNIQUE");
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("MANUAL", Enum.Manual);
            protocol2TimApi.Add("RANDOM", Enum.Random);
            // "RANDOM_UNIQUE" is its own key, not "RANDOM" plus a suffix. Lookups are exact, so
            // each string resolves only to its own member.
            protocol2TimApi.Add("RANDOM_UNIQUE", Enum.RandomUnique);
        }

        /// <summary>
        /// Throws KeyNotFoundException for Unknown, the one member with no string.
        /// </summary>
        public static String convert(Enum value)
        {
            return timApi2Protocol[value];
        }

        public static Enum convert(String value)
        {
            return protocol2TimApi[value];
        }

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
