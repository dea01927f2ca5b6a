/*
 * Translates card brands between the Enum and upper-case protocol strings. The static constructor
 * fills a forward and a reverse dictionary with the same eleven pairs. convert throws on anything
 * outside them, and convertIfValid falls back to Unknown.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class PaymentMethods
    {
        /// <summary>
        /// The numbers differ from WalletPaymentMethods.Enum after Diners: Jcb is 5 here and 11
        /// there, and Visa is 10 against 22. To move between the two enums, go through the string:
        /// convert(Enum.Jcb) gives "JCB", and WalletPaymentMethods.convert("JCB") gives its own
        /// Jcb.
        /// </summary>
        public enum Enum : int
        {
            Unknown = 0,
            Amex = 1,
            Bancontact = 2,
            Bonus = 3,
            Diners = 4,
            Jcb = 5,
            Maestro = 6,
            Mastercard = 7,
            Myone = 8,
            Postcard = 9,
            Visa = 10,
            Vpay = 11,
        };

        /// <summary>
        /// Forward table; Unknown is absent, so it has no string to convert to.
        /// </summary>
        private static Dictionary<Enum, string> timApi2Protocol;

        /// <summary>
        /// Reverse table with case-sensitive keys, so only the exact upper-case spelling is found.
        /// </summary>
        private static Dictionary<string, Enum> protocol2TimApi;

        static PaymentMethods()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Amex, "AMEX");
            timApi2Protocol.Add(Enum.Bancontact, "BANCONTACT");
            timApi2Protocol.Add(Enum.Bonus, "BONUS");
            timApi2Protocol.Add(Enum.Diners, "DINERS");
            timApi2Protocol.Add(Enum.Jcb, "JCB");
            timApi2Protocol.Add(Enum.Maestro, "MAESTRO");
            timApi2Protocol.Add(Enum.Mastercard, "MASTERCARD");
            timApi2Protocol.Add(Enum.Myone, "MYONE");
            timApi2Protocol.Add(Enum.Postcard, "POSTCARD");
            timApi2Protocol.Add(Enum.Visa, "VISA");
            timApi2Protocol.Add(Enum.Vpay, "VPAY");
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("AMEX", Enum.Amex);
            protocol2TimApi.Add("BANCONTACT", Enum.Bancontact);
            protocol2TimApi.Add("BONUS", Enum.Bonus);
            protocol2TimApi.Add("DINERS", Enum.Diners);
            protocol2TimApi.Add("JCB", Enum.Jcb);
            protocol2TimApi.Add("MAESTRO", Enum.Maestro);
            protocol2TimApi.Add("MASTERCARD", Enum.Mastercard);
            protocol2TimApi.Add("MYONE", Enum.Myone);
            protocol2TimApi.Add("POSTCARD", Enum.Postcard);
            protocol2TimApi.Add("VISA", Enum.Visa);
            protocol2TimApi.Add("VPAY", Enum.Vpay);
        }

        public static String convert(Enum value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Throws KeyNotFoundException for a name outside the eleven, such as "TWINT", which only
        /// WalletPaymentMethods lists.
        /// </summary>
        public static Enum convert(String value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Lenient parse that returns Unknown for those unmatched names; null input still throws.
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
