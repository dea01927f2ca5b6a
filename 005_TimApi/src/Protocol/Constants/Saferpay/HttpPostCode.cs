/*
 * Maps each Saferpay request kind in the nested Enum to the relative endpoint path it is posted
 * to, and maps paths back to request kinds. A static constructor fills two dictionaries, one for
 * each direction, before any member is first used, and the lookups only read them afterwards.
 * convert, in either direction, requires a known key and throws otherwise. convertIfValid turns a
 * null or unrecognised path into Enum.Unknown, so it is the one to use on text received from
 * outside.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class HttpPostCode
    {
        /// <summary>
        /// Enum-to-path table. Unknown has no entry, so convert(Enum.Unknown) throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum, string> timApi2Protocol;
        /// <summary>
        /// Path-to-enum table, the inverse of timApi2Protocol. A new request kind must be added to
        /// both tables with the same path, or the two directions will disagree.
        /// </summary>
        private static Dictionary<string, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum> protocol2TimApi;

        /// <summary>
        /// Dictionary.Add throws on a duplicate key. If two enum members share a path, or one path
        /// is listed twice, the type initializer fails and every later use of the class throws
        /// TypeInitializationException.
        /// </summary>
        static HttpPostCode()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Initialize, "Payment/v1/Transaction/Initialize");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Authorize, "Payment/v1/Transaction/Authorize");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.AuthorizeDirect, "Payment/v1/Transaction/AuthorizeDirect");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.AuthorizeReferenced, "Payment/v1/Transaction/AuthorizeReferenced");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Capture, "Payment/v1/Transaction/Capture");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Refund, "Payment/v1/Transaction/Refund");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.RefundDirect, "Payment/v1/Transaction/RefundDirect");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Cancel, "Payment/v1/Transaction/Cancel");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Inquire, "Payment/v1/Transaction/Inquire");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.BatchClose, "Payment/v1/Batch/Close");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.InsertAlias, "Payment/v1/OmniChannel/InsertAlias");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.AcquireTransaction, "Payment/v1/OmniChannel/AcquireTransaction");

            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum>();
            protocol2TimApi.Add("Payment/v1/Transaction/Initialize", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Initialize);
            protocol2TimApi.Add("Payment/v1/Transaction/Authorize", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Authorize);
            protocol2TimApi.Add("Payment/v1/Transaction/AuthorizeDirect", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.AuthorizeDirect);
            protocol2TimApi.Add("Payment/v1/Transaction/AuthorizeReferenced", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.AuthorizeReferenced);
            protocol2TimApi.Add("Payment/v1/Transaction/Capture", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Capture);
            protocol2TimApi.Add("Payment/v1/Transaction/Refund", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Refund);
            protocol2TimApi.Add("Payment/v1/Transaction/RefundDirect", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.RefundDirect);
            protocol2TimApi.Add("Payment/v1/Transaction/Cancel", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Cancel);
            protocol2TimApi.Add("Payment/v1/Transaction/Inquire", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Inquire);
            protocol2TimApi.Add("Payment/v1/Batch/Close", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.BatchClose);
            protocol2TimApi.Add("Payment/v1/OmniChannel/InsertAlias", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.InsertAlias);
            protocol2TimApi.Add("Payment/v1/OmniChannel/AcquireTransaction", SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.AcquireTransaction);
        }

        /// <summary>
        /// Throws KeyNotFoundException for Unknown or any member without a row. For example,
        /// Enum.BatchClose gives "Payment/v1/Batch/Close".
        /// </summary>
        public static string convert(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Matching is exact and case-sensitive. A null path throws ArgumentNullException and an
        /// unlisted one throws KeyNotFoundException.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// The null test comes first because ContainsKey throws on a null key. For example,
        /// "Payment/v1/Transaction/capture" differs in case from the listed path and yields
        /// Unknown.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Protocol.Constants.Saferpay.HttpPostCode.Enum.Unknown;
            }
            return protocol2TimApi[value];
        }
        #region Nested Classes

        /// <summary>
        /// Unknown is the first member, so its value is 0 and it is the default of an unset field
        /// of this type. It is the fallback of convertIfValid and has no path.
        /// </summary>
        public enum Enum
        {
            Unknown,
            Initialize,
            Authorize,
            AuthorizeDirect,
            AuthorizeReferenced,
            Capture,
            Refund,
            RefundDirect,
            Cancel,
            Inquire,
            BatchClose,
            InsertAlias,
            AcquireTransaction
        }
        #endregion
    }
}
