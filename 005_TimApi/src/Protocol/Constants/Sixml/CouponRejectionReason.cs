namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    using System.Collections.Generic;

    /// <summary>
    /// CouponRejectionReason
    /// </summary>
    public static class CouponRejectionReason
    {
        /// <summary>
        /// Other is an ordinary mapped value, sent and received as "Other". Unknown is a separate
        /// value that only convertIfValid produces, for unrecognised input.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.CouponRejectionReason, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.CouponRejectionReason> protocol2TimApi;

        static CouponRejectionReason()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.CouponRejectionReason, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CouponRejectionReason.AlreadyRedeemed, "AlreadyRedeemed");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CouponRejectionReason.ArticleDelisted, "ArticleDelisted");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CouponRejectionReason.CampaignExpired, "CampaignExpired");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CouponRejectionReason.CampaignCancelled, "CampaignCancelled");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.CouponRejectionReason.Other, "Other");

            // Must mirror timApi2Protocol pair for pair. Dictionary.Add throws on a duplicate,
            // which would make the static constructor fail and leave the whole class unusable.
            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.CouponRejectionReason>();
            protocol2TimApi.Add("AlreadyRedeemed", SOLVEFEN.TimApi.Constants.CouponRejectionReason.AlreadyRedeemed);
            protocol2TimApi.Add("ArticleDelisted", SOLVEFEN.TimApi.Constants.CouponRejectionReason.ArticleDelisted);
            protocol2TimApi.Add("CampaignExpired", SOLVEFEN.TimApi.Constants.CouponRejectionReason.CampaignExpired);
            protocol2TimApi.Add("CampaignCancelled", SOLVEFEN.TimApi.Constants.CouponRejectionReason.CampaignCancelled);
            protocol2TimApi.Add("Other", SOLVEFEN.TimApi.Constants.CouponRejectionReason.Other);
        }

        /// <summary>
        /// Convert from TimApi value to Protocol value
        /// </summary>
        /// <param name="value">TimApi value</param>
        /// <returns>Protocol value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.CouponRejectionReason value)
        {
            // Throws KeyNotFoundException for Unknown or for any enum value not listed above.
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Convert from Protocol value to TimApi value
        /// </summary>
        /// <param name="value">Protocol value</param>
        /// <returns>TimApi value</returns>
        public static SOLVEFEN.TimApi.Constants.CouponRejectionReason convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Convert from Protocol value to TimApi value. If the Protocol value is unknown in TimApi the method returns the value Unknown.
        /// </summary>
        /// <param name="value">Protocol value</param>
        /// <returns>TimApi value, or Unknown</returns>
        public static SOLVEFEN.TimApi.Constants.CouponRejectionReason convertIfValid(string value)
        {
            // Null must be caught before ContainsKey, which throws on a null key. An unlisted
            // reason string maps to Unknown, not to Other.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Constants.CouponRejectionReason.Unknown;
            }
            else
            {
                return protocol2TimApi[value];
            }
        }
    }
}
