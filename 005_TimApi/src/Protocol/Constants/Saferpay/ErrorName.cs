/*
 * Translates error names in the protocol into the Enum below and back. The static constructor
 * fills a forward and a reverse dictionary once, before the first call. convert throws on anything
 * not in them, while convertIfValid falls back to Unknown, so an error name these tables lack can
 * still be handled. Both tables are kept by hand and list the same 30 pairs.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class ErrorName
    {
        /// <summary>
        /// Unknown = 0 is also the default value of the enum type, so a field of this type that was
        /// never set reads as Unknown.
        /// </summary>
        public enum Enum : int
        {
            /// <summary>
            /// Unknown has no string in either table. It only comes back from convertIfValid, and
            /// passing it to convert(Enum) throws KeyNotFoundException.
            /// </summary>
            Unknown = 0,
            ActionNotSupported = 1,
            AliasInvalid = 2,
            AmountInvalid = 3,
            AuthenticationFailed = 4,
            BlockedByRiskManagement = 5,
            CardCheckFailed = 6,
            CardCvcInvalid = 7,
            CardCvcRequired = 8,
            CardExpired = 9,
            CommunicationFailed = 10,
            CommunicationTimeout = 11,
            ConditionNotSatisfied = 12,
            CurrencyInvalid = 13,
            GeneralDeclined = 14,
            InternalError = 15,
            NoContract = 16,
            NoCreditsAvailable = 17,
            PaymentmeansInvalid = 18,
            PermissionDenied = 19,
            /// <summary>
            /// This member and its wire string "3DS_AUTHENTICATION_FAILED" differ beyond case and
            /// underscores, so the link exists only through its two table entries.
            /// </summary>
            v3dsAuthenticationFailed = 20,
            TokenExpired = 21,
            TokenInvalid = 22,
            TransactionAborted = 23,
            TransactionAlreadyCaptured = 24,
            TransactionDeclined = 25,
            TransactionInWrongState = 26,
            TransactionNotFound = 27,
            TransactionNotStarted = 28,
            ValidationFailed = 29,
            LookupFailed = 30,
        };

        /// <summary>
        /// Forward table from Enum to wire string; it holds every member except Unknown.
        /// </summary>
        private static Dictionary<Enum, string> timApi2Protocol;

        /// <summary>
        /// Reverse table keyed by the exact wire string with the default case-sensitive comparer,
        /// so "card_expired" does not match "CARD_EXPIRED".
        /// </summary>
        private static Dictionary<string, Enum> protocol2TimApi;

        /// <summary>
        /// Runs once, before the first member access. Each member needs one Add in each table. A
        /// repeated key makes Add throw ArgumentException, which surfaces as
        /// TypeInitializationException and leaves the whole class unusable.
        /// </summary>
        static ErrorName()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.ActionNotSupported, "ACTION_NOT_SUPPORTED");
            timApi2Protocol.Add(Enum.AliasInvalid, "ALIAS_INVALID");
            timApi2Protocol.Add(Enum.AmountInvalid, "AMOUNT_INVALID");
            timApi2Protocol.Add(Enum.AuthenticationFailed, "AUTHENTICATION_FAILED");
            timApi2Protocol.Add(Enum.BlockedByRiskManagement, "BLOCKED_BY_RISK_MANAGEMENT");
            timApi2Protocol.Add(Enum.CardCheckFailed, "CARD_CHECK_FAILED");
            timApi2Protocol.Add(Enum.CardCvcInvalid, "CARD_CVC_INVALID");
            timApi2Protocol.Add(Enum.CardCvcRequired, "CARD_CVC_REQUIRED");
            timApi2Protocol.Add(Enum.CardExpired, "CARD_EXPIRED");
            timApi2Protocol.Add(Enum.CommunicationFailed, "COMMUNICATION_FAILED");
            timApi2Protocol.Add(Enum.CommunicationTimeout, "COMMUNICATION_TIMEOUT");
            timApi2Protocol.Add(Enum.ConditionNotSatisfied, "CONDITION_NOT_SATISFIED");
            timApi2Protocol.Add(Enum.CurrencyInvalid, "CURRENCY_INVALID");
            timApi2Protocol.Add(Enum.GeneralDeclined, "GENERAL_DECLINED");
            timApi2Protocol.Add(Enum.InternalError, "INTERNAL_ERROR");
            timApi2Protocol.Add(Enum.NoContract, "NO_CONTRACT");
            timApi2Protocol.Add(Enum.NoCreditsAvailable, "NO_CREDITS_AVAILABLE");
            timApi2Protocol.Add(Enum.PaymentmeansInvalid, "PAYMENTMEANS_INVALID");
            timApi2Protocol.Add(Enum.PermissionDenied, "PERMISSION_DENIED");
            timApi2Protocol.Add(Enum.v3dsAuthenticationFailed, "3DS_AUTHENTICATION_FAILED");
            timApi2Protocol.Add(Enum.TokenExpired, "TOKEN_EXPIRED");
            timApi2Protocol.Add(Enum.TokenInvalid, "TOKEN_INVALID");
            timApi2Protocol.Add(Enum.TransactionAborted, "TRANSACTION_ABORTED");
            timApi2Protocol.Add(Enum.TransactionAlreadyCaptured, "TRANSACTION_ALREADY_CAPTURED");
            timApi2Protocol.Add(Enum.TransactionDeclined, "TRANSACTION_DECLINED");
            timApi2Protocol.Add(Enum.TransactionInWrongState, "TRANSACTION_IN_WRONG_STATE");
            timApi2Protocol.Add(Enum.TransactionNotFound, "TRANSACTION_NOT_FOUND");
            timApi2Protocol.Add(Enum.TransactionNotStarted, "TRANSACTION_NOT_STARTED");
            timApi2Protocol.Add(Enum.ValidationFailed, "VALIDATION_FAILED");
            timApi2Protocol.Add(Enum.LookupFailed, "LOOKUP_FAILED");
            // Mirror of the forward table. A member added only above would convert out, but
            // convertIfValid would read its string back as Unknown.
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("ACTION_NOT_SUPPORTED", Enum.ActionNotSupported);
            protocol2TimApi.Add("ALIAS_INVALID", Enum.AliasInvalid);
            protocol2TimApi.Add("AMOUNT_INVALID", Enum.AmountInvalid);
            protocol2TimApi.Add("AUTHENTICATION_FAILED", Enum.AuthenticationFailed);
            protocol2TimApi.Add("BLOCKED_BY_RISK_MANAGEMENT", Enum.BlockedByRiskManagement);
            protocol2TimApi.Add("CARD_CHECK_FAILED", Enum.CardCheckFailed);
            protocol2TimApi.Add("CARD_CVC_INVALID", Enum.CardCvcInvalid);
            protocol2TimApi.Add("CARD_CVC_REQUIRED", Enum.CardCvcRequired);
            protocol2TimApi.Add("CARD_EXPIRED", Enum.CardExpired);
            protocol2TimApi.Add("COMMUNICATION_FAILED", Enum.CommunicationFailed);
            protocol2TimApi.Add("COMMUNICATION_TIMEOUT", Enum.CommunicationTimeout);
            protocol2TimApi.Add("CONDITION_NOT_SATISFIED", Enum.ConditionNotSatisfied);
            protocol2TimApi.Add("CURRENCY_INVALID", Enum.CurrencyInvalid);
            protocol2TimApi.Add("GENERAL_DECLINED", Enum.GeneralDeclined);
            protocol2TimApi.Add("INTERNAL_ERROR", Enum.InternalError);
            protocol2TimApi.Add("NO_CONTRACT", Enum.NoContract);
            protocol2TimApi.Add("NO_CREDITS_AVAILABLE", Enum.NoCreditsAvailable);
            protocol2TimApi.Add("PAYMENTMEANS_INVALID", Enum.PaymentmeansInvalid);
            protocol2TimApi.Add("PERMISSION_DENIED", Enum.PermissionDenied);
            protocol2TimApi.Add("3DS_AUTHENTICATION_FAILED", Enum.v3dsAuthenticationFailed);
            protocol2TimApi.Add("TOKEN_EXPIRED", Enum.TokenExpired);
            protocol2TimApi.Add("TOKEN_INVALID", Enum.TokenInvalid);
            protocol2TimApi.Add("TRANSACTION_ABORTED", Enum.TransactionAborted);
            protocol2TimApi.Add("TRANSACTION_ALREADY_CAPTURED", Enum.TransactionAlreadyCaptured);
            protocol2TimApi.Add("TRANSACTION_DECLINED", Enum.TransactionDeclined);
            protocol2TimApi.Add("TRANSACTION_IN_WRONG_STATE", Enum.TransactionInWrongState);
            protocol2TimApi.Add("TRANSACTION_NOT_FOUND", Enum.TransactionNotFound);
            protocol2TimApi.Add("TRANSACTION_NOT_STARTED", Enum.TransactionNotStarted);
            protocol2TimApi.Add("VALIDATION_FAILED", Enum.ValidationFailed);
            protocol2TimApi.Add("LOOKUP_FAILED", Enum.LookupFailed);
        }

        /// <summary>
        /// Throws KeyNotFoundException for Unknown, or for any int cast to Enum that has no entry,
        /// such as (Enum)31.
        /// </summary>
        public static String convert(Enum value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Strict parse that throws KeyNotFoundException for a name not in the table and
        /// ArgumentNullException for null.
        /// </summary>
        public static Enum convert(String value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Tolerant parse: a name the table lacks, such as "XYZ", returns Unknown. Null is not
        /// covered, because ContainsKey(null) throws ArgumentNullException.
        /// </summary>
        public static Enum convertIfValid(String value)
        {
            if (!protocol2TimApi.ContainsKey(value))
            {
                return Enum.Unknown;
            }
            // Reached only when the key exists, so this indexer cannot throw.
            return protocol2TimApi[value];
        }
    }
}
