/*
 * Converts the Enum below to and from the protocol strings "MALE", "FEMALE" and "COMPANY", via two
 * dictionaries that the static constructor fills once.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class Gender
    {
        public enum Enum : int
        {
            /// <summary>
            /// Unknown has no string, so convert(Enum.Unknown) throws KeyNotFoundException;
            /// convertIfValid returns it for unmatched input.
            /// </summary>
            Unknown = 0,
            Male = 1,
            Female = 2,
            Company = 3,
        };

        private static Dictionary<Enum, string> timApi2Protocol;

        private static Dictionary<string, Enum> protocol2TimApi;

        static Gender()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Male, "MALE");
            timApi2Protocol.Add(Enum.Female, "FEMALE");
            timApi2Protocol.Add(Enum.Company, "COMPANY");
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("MALE", Enum.Male);
            protocol2TimApi.Add("FEMALE", Enum.Female);
            protocol2TimApi.Add("COMPANY", Enum.Company);
        }

        public static String convert(Enum value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// The match is case-sensitive: "Male" is not found and throws KeyNotFoundException.
        /// </summary>
        public static Enum convert(String value)
        {
            return protocol2TimApi[value];
        }

        public static Enum convertIfValid(String value)
        {
            // Null makes ContainsKey throw ArgumentNullException, so this guard covers unmatched
            // text only, not a missing value.
            if (!protocol2TimApi.ContainsKey(value))
            {
                return Enum.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
