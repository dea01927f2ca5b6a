/*
 * Converts between the shared SS.AccountType values and the text names the Sixml protocol uses for
 * account types, through two dictionaries built once in the static constructor.
 */
using System.Collections.Generic;
using SS = SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class AccountType
    {
        /// <summary>
        /// Only Cheque, Savings and Credit have rows. Converting any other value, Unknown included,
        /// throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<SS.AccountType, string> timApi2Protocol;
        private static Dictionary<string, SS.AccountType> protocol2TimApi;

        static AccountType()
        {
            timApi2Protocol = new Dictionary<SS.AccountType, string>();
            timApi2Protocol.Add(SS.AccountType.Cheque, "Cheque");
            timApi2Protocol.Add(SS.AccountType.Savings, "Savings");
            timApi2Protocol.Add(SS.AccountType.Credit, "Credit");

            protocol2TimApi = new Dictionary<string, SS.AccountType>();
            protocol2TimApi.Add("Cheque", SS.AccountType.Cheque);
            protocol2TimApi.Add("Savings", SS.AccountType.Savings);
            protocol2TimApi.Add("Credit", SS.AccountType.Credit);
        }

        public static string convert(SS.AccountType value)
        {
            return timApi2Protocol[value];
        }

        public static SS.AccountType convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Null, or a name that does not match exactly (for example "cheque" in lower case), yields
        /// AccountType.Unknown rather than an exception.
        /// </summary>
        public static SS.AccountType convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SS.AccountType.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
