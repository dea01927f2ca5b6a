/*
 * Maps the one wallet type "MASTERPASS" between the Enum and its protocol string, through two
 * single-entry dictionaries filled by the static constructor.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class WalletType
    {
        public enum Enum : int
        {
            Unknown = 0,
            Masterpass = 1,
        };

        private static Dictionary<Enum, string> timApi2Protocol;

        private static Dictionary<string, Enum> protocol2TimApi;

        static WalletType()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Masterpass, "MASTERPASS");
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("MASTERPASS", Enum.Masterpass);
        }

        /// <summary>
        /// Only Masterpass has a string; Unknown throws KeyNotFoundException.
        /// </summary>
        public static String convert(Enum value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Strict, case-sensitive lookup: "masterpass" throws KeyNotFoundException.
        /// </summary>
        public static Enum convert(String value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Any other string gives Unknown; null makes ContainsKey throw ArgumentNullException.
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
