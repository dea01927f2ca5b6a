/*
 * Translates between an Enum of 22 payment-method members and their upper-case names on the wire,
 * such as Visa and "VISA", through two dictionaries that the static constructor fills once. The
 * strict convert overloads throw when a value has no entry, which on the Enum side happens only
 * for Unknown. convertIfValid gives Unknown for any string not in the table, so a caller can keep
 * processing a reply that names a method missing from this list.
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class PaymentMethod
    {
        /// <summary>
        /// Each member name is the wire string with only the first letter kept upper-case, so
        /// "DIRECTDEBIT" becomes Directdebit, not DirectDebit.
        /// </summary>
        public enum Enum
        {
            Unknown,
            Amex,
            Bancontact,
            Bonus,
            Diners,
            Directdebit,
            Eprzelewy,
            Eps,
            Giropay,
            Ideal,
            Invoice,
            Jcb,
            Maestro,
            Mastercard,
            Myone,
            Paypal,
            Paydirekt,
            Postcard,
            Postfinance,
            Saferpaytest,
            Sofort,
            Visa,
            Vpay,
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static PaymentMethod()
        {
            // Each new method needs an Enum member and a matching Add in both tables.
            // Dictionary.Add throws on a repeated key, so a pasted duplicate stops the class from
            // initialising at its first use.
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Amex, "AMEX");
            timApi2Protocol.Add(Enum.Bancontact, "BANCONTACT");
            timApi2Protocol.Add(Enum.Bonus, "BONUS");
            timApi2Protocol.Add(Enum.Diners, "DINERS");
            timApi2Protocol.Add(Enum.Directdebit, "DIRECTDEBIT");
            timApi2Protocol.Add(Enum.Eprzelewy, "EPRZELEWY");
            timApi2Protocol.Add(Enum.Eps, "EPS");
            timApi2Protocol.Add(Enum.Giropay, "GIROPAY");
            timApi2Protocol.Add(Enum.Ideal, "IDEAL");
            timApi2Protocol.Add(Enum.Invoice, "INVOICE");
            timApi2Protocol.Add(Enum.Jcb, "JCB");
            timApi2Protocol.Add(Enum.Maestro, "MAESTRO");
            timApi2Protocol.Add(Enum.Mastercard, "MASTERCARD");
            timApi2Protocol.Add(Enum.Myone, "MYONE");
            timApi2Protocol.Add(Enum.Paypal, "PAYPAL");
            timApi2Protocol.Add(Enum.Paydirekt, "PAYDIREKT");
            timApi2Protocol.Add(Enum.Postcard, "POSTCARD");
            timApi2Protocol.Add(Enum.Postfinance, "POSTFINANCE");
            timApi2Protocol.Add(Enum.Saferpaytest, "SAFERPAYTEST");
            timApi2Protocol.Add(Enum.Sofort, "SOFORT");
            timApi2Protocol.Add(Enum.Visa, "VISA");
            timApi2Protocol.Add(Enum.Vpay, "VPAY");

            // Keys are the exact upper-case strings, so "visa" or "Visa" are not found.
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("AMEX", Enum.Amex);
            protocol2TimApi.Add("BANCONTACT", Enum.Bancontact);
            protocol2TimApi.Add("BONUS", Enum.Bonus);
            protocol2TimApi.Add("DINERS", Enum.Diners);
            protocol2TimApi.Add("DIRECTDEBIT", Enum.Directdebit);
            protocol2TimApi.Add("EPRZELEWY", Enum.Eprzelewy);
            protocol2TimApi.Add("EPS", Enum.Eps);
            protocol2TimApi.Add("GIROPAY", Enum.Giropay);
            protocol2TimApi.Add("IDEAL", Enum.Ideal);
            protocol2TimApi.Add("INVOICE", Enum.Invoice);
            protocol2TimApi.Add("JCB", Enum.Jcb);
            protocol2TimApi.Add("MAESTRO", Enum.Maestro);
            protocol2TimApi.Add("MASTERCARD", Enum.Mastercard);
            protocol2TimApi.Add("MYONE", Enum.Myone);
            protocol2TimApi.Add("PAYPAL", Enum.Paypal);
            protocol2TimApi.Add("PAYDIREKT", Enum.Paydirekt);
            protocol2TimApi.Add("POSTCARD", Enum.Postcard);
            protocol2TimApi.Add("POSTFINANCE", Enum.Postfinance);
            protocol2TimApi.Add("SAFERPAYTEST", Enum.Saferpaytest);
            protocol2TimApi.Add("SOFORT", Enum.Sofort);
            protocol2TimApi.Add("VISA", Enum.Visa);
            protocol2TimApi.Add("VPAY", Enum.Vpay);
        }
        /// <summary>
        /// Throws KeyNotFoundException only for Enum.Unknown, the one member without a string.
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
            // For example, convertIfValid("MAESTRO") returns Maestro, while a method name that is
            // not listed returns Unknown instead of throwing.
            if (!protocol2TimApi.ContainsKey(value)) return PaymentMethod.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
