/*
 * Describes an omnichannel transaction reference (source, acquirer ID, reference type, reference
 * string). It also holds the static tables that RoutingLogic uses to decide whether a payment ID
 * and transaction type go to an omnichannel backend. The backend name returned by
 * CheckPaymentIdForOmnichannelCompatibility is what RoutingLogic switches on.
 */
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Backends
{
    internal class OmnichannelReference
    {
        public enum SourceID
        {
            SOURCE_SIX = 0,
            SOURCE_EP2 = 1,
            SOURCE_SPECIAL = 2,
        };

        public enum ReferenceType
        {
            REFTYPE_PAYMENT_ID = 0,
        };

        /// <summary>
        /// Maps a two-character payment-ID prefix to a backend name, so a payment ID starting with
        /// "90" resolves to "Ogone".
        /// </summary>
        public static Dictionary<string, string> OmnichannelIdentifier = new Dictionary<string, string>() { { "90", "Ogone" } };
        /// <summary>
        /// Only these transaction types are considered for omnichannel routing. RoutingLogic also
        /// registers Ogone rules only for the types that appear both here and in the terminal's
        /// PreferOmniChannel setting.
        /// </summary>
        public static List<SOLVEFEN.TimApi.Constants.TransactionType> SupportedFunctions = new List<SOLVEFEN.TimApi.Constants.TransactionType>() {
            SOLVEFEN.TimApi.Constants.TransactionType.Credit,
            SOLVEFEN.TimApi.Constants.TransactionType.FinalizePurchase,
            SOLVEFEN.TimApi.Constants.TransactionType.Purchase
        };

        public OmnichannelReference(SourceID sourceID, long acqID, ReferenceType refType, string reference)
        {
            this.SrcID = sourceID;
            this.AcqID = acqID;
            this.RefType = refType;
            this.Reference = reference;
        }

        public SourceID SrcID { get; private set; }
        public long AcqID { get; private set; }
        public ReferenceType RefType { get; private set; }
        public string Reference { get; private set; }

        /**
         * Check if Omnichannel Payment Id contains allowed Omnichannel Id.
         * @return null if no omnichannel identifiers found, or omnichannel backend it supports
         */
        public static string CheckPaymentIdForOmnichannelCompatibility(string omnichannelPaymentId)
        {
            foreach (KeyValuePair<string, string> omniId in OmnichannelIdentifier)
            {
                // Only the first two characters are compared. An ID shorter than two characters
                // makes Substring throw instead of returning null.
                if (omnichannelPaymentId.Substring(0, 2) == omniId.Key)
                {
                    return omniId.Value;
                }
            }
            // Reached when no known prefix matched, which tells the caller to use its other
            // routing rules.
            return null;
        }
    }
}
