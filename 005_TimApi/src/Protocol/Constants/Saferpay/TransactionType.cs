/*
 * Maps the single transaction type "PAYMENT" between the Enum and its protocol string, through two
 * one-entry tables built by the static constructor.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class TransactionType
    {
        public enum Enum : int
        {
            Unknown = 0,
            Payment = 1,
        };

        private static Dictionary<Enum, string> timApi2Protocol;

        private static Dictionary<string, Enum> protocol2TimApi;

        static TransactionType()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Payment, "PAYMENT");
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("PAYMENT", Enum.Payment);
        }

        /// <summary>
        /// Only Payment converts; Unknown throws KeyNotFoundException.
        /// </summary>
        public static String convert(Enum value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Exact, case-sensitive match; null throws ArgumentNullException.
        /// </summary>
        public static Enum convert(String value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Every string but "PAYMENT" returns Unknown here, where convert(String) would throw
        /// instead.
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
