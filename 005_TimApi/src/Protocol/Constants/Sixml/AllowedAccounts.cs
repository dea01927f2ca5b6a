/*
 * Packs a list of SS.AllowedAccounts into the Sixml bit mask, where Cheque is 0x1, Savings 0x2 and
 * Credit 0x4, and unpacks a mask back into a list. Both directions use dictionaries filled once by
 * the static constructor.
 */
using SS = SOLVEFEN.TimApi.Constants;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class AllowedAccounts
    {
        private static Dictionary<SS.AllowedAccounts, int> timApi2Protocol;
        private static Dictionary<int, SS.AllowedAccounts> protocol2TimApi;

        static AllowedAccounts()
        {
            timApi2Protocol = new Dictionary<SS.AllowedAccounts, int>();
            timApi2Protocol.Add(SS.AllowedAccounts.Cheque, 0x1);
            timApi2Protocol.Add(SS.AllowedAccounts.Savings, 0x2);
            timApi2Protocol.Add(SS.AllowedAccounts.Credit, 0x4);

            protocol2TimApi = new Dictionary<int, SS.AllowedAccounts>();
            protocol2TimApi.Add(0x1, SS.AllowedAccounts.Cheque);
            protocol2TimApi.Add(0x2, SS.AllowedAccounts.Savings);
            protocol2TimApi.Add(0x4, SS.AllowedAccounts.Credit);
        }

        /// <summary>
        /// ORs together each account's bit. For example, Cheque and Credit give 5 and an empty list
        /// gives 0. A value without a row throws KeyNotFoundException.
        /// </summary>
        public static int convert(List<SS.AllowedAccounts> value)
        {
            int result = 0;
            foreach (var item in value)
            {
                result |= timApi2Protocol[item];
            }
            return result;
        }

        /// <summary>
        /// Bits above 0x4 are ignored. For example, 6 gives Savings and Credit, while 8 gives an
        /// empty list.
        /// </summary>
        public static List<SS.AllowedAccounts> convert(int value)
        {
            var result = new List<SS.AllowedAccounts>();

            foreach (KeyValuePair<int, SS.AllowedAccounts> pair in protocol2TimApi)
            {
                if ((value & pair.Key) != 0)
                {
                    result.Add(pair.Value);
                }
            }

            return result;
        }
    }
}
