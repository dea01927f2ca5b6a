/*
 * Converts the ReceiptRequestType enum to protocol strings and back through two mirrored
 * dictionaries built once in the static constructor, with Reprint and List as the only mapped
 * values.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class ReceiptRequestType
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.ReceiptRequestType, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.ReceiptRequestType> protocol2TimApi;

        static ReceiptRequestType()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ReceiptRequestType, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptRequestType.Reprint,"Reprint");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptRequestType.List,"List");

            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.ReceiptRequestType>();
            protocol2TimApi.Add("Reprint",SOLVEFEN.TimApi.Constants.ReceiptRequestType.Reprint);
            protocol2TimApi.Add("List",SOLVEFEN.TimApi.Constants.ReceiptRequestType.List);
        }

        /// <summary>
        /// Throws KeyNotFoundException for Unknown or any member not listed, since Unknown has no
        /// forward entry.
        /// </summary>
        public static string convert(SOLVEFEN.TimApi.Constants.ReceiptRequestType value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Strict counterpart of convertIfValid: the inputs that convertIfValid maps to Unknown
        /// throw here instead.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ReceiptRequestType convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Returns Unknown for null or any string other than exactly "Reprint" or "List", so case
        /// variants such as "list" are not accepted.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ReceiptRequestType convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.ReceiptRequestType.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
