/*
 * Translates between the numeric HTTP status codes of Saferpay responses and the nested Enum,
 * using two dictionaries filled once by the static constructor. convert expects a listed code or
 * member and throws for anything else. convertIfValid instead maps any unlisted code, such as 404,
 * to Enum.Unknown.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class StatusCode
    {
        /// <summary>
        /// Holds eight rows. Enum.Unknown is absent, so it cannot be converted to a code.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum, int> timApi2Protocol;
        /// <summary>
        /// Must mirror timApi2Protocol row for row. Add throws on a repeated code, which makes the
        /// static initialisation fail.
        /// </summary>
        private static Dictionary<int, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum> protocol2TimApi;

        static StatusCode()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum, int>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.Ok, 200);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.ValidationError, 400);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.AuthenticationFailed, 401);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.RequestFailed, 402);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.AccessDenied, 403);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.NotAcceptable, 406);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.UnsupportedMediaType, 415);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.InternalError, 500);

            protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum>();
            protocol2TimApi.Add(200, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.Ok);
            protocol2TimApi.Add(400, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.ValidationError);
            protocol2TimApi.Add(401, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.AuthenticationFailed);
            protocol2TimApi.Add(402, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.RequestFailed);
            protocol2TimApi.Add(403, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.AccessDenied);
            protocol2TimApi.Add(406, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.NotAcceptable);
            protocol2TimApi.Add(415, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.UnsupportedMediaType);
            protocol2TimApi.Add(500, SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.InternalError);
        }

        /// <summary>
        /// For example, Enum.ValidationError gives 400.
        /// </summary>
        public static int convert(SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Throws KeyNotFoundException for codes outside the table, for example 404 or 502.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum convert(int value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// For example, 401 gives AuthenticationFailed and 302 gives Unknown. The table is searched
        /// twice, first by ContainsKey and then by the indexer.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum convertIfValid(int value)
        {
            if (!protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Protocol.Constants.Saferpay.StatusCode.Enum.Unknown;
            }
            return protocol2TimApi[value];
        }
        #region Nested Classes

        /// <summary>
        /// Unknown is the first member, so its value is 0 and it is the default. The enum's own
        /// values are unrelated to the HTTP codes: Ok is 1, not 200.
        /// </summary>
        public enum Enum
        {
            Unknown,
            Ok,
            ValidationError,
            AuthenticationFailed,
            RequestFailed,
            AccessDenied,
            NotAcceptable,
            UnsupportedMediaType,
            InternalError
        }
        #endregion
    }
}
