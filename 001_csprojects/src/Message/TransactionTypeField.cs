namespace ECR_API.Message
{
    /// <summary>
    /// Represents a transaction type.
    /// </summary>
    public enum TransactionTypeField : ushort
    {
        /// <summary>
        /// Sale transaction
        /// </summary>
        Sale = 1,
        /// <summary>
        /// Pre-Authorization
        /// </summary>
        PreAuthorisation = 2,
        /// <summary>
        /// Cash Advance
        /// </summary>
        CashAdvance = 3,
        /// <summary>
        /// Cash Back
        /// </summary>
        CashBack = 4,
        /// <summary>
        /// Refund
        /// </summary>
        Refund = 5,
        /// <summary>
        /// Mail Telephone Order
        /// </summary>
        MailTelephoneOrder = 6,
        /// <summary>
        /// Off-line Cash Advance
        /// </summary>
        OffLineCashAdvance = 7,
        /// <summary>
        /// Void Previous Transaction
        /// </summary>
        VoidPreviousTransaction = 10,
        /// <summary>
        /// Partial Void - Tipping
        /// </summary>
        PartialVoid = 12,
        /// <summary>
        /// Ticket Duplicate
        /// </summary>
        TicketDuplicate = 13,
        /// <summary>
        /// Instalment
        /// </summary>
        Instalment = 20,
        /// <summary>
        /// Pre-Authorization Completion
        /// </summary>
        PreAuthorisationCompletion = 21,
        /// <summary>
        /// Top-Up
        /// </summary>
        TopUp = 22,
        /// <summary>
        /// Referral Completion
        /// </summary>
        ReferalCompletion = 30,
        /// <summary>
        /// Get previous transaction information
        /// </summary>
        RetrieveTransactionData = 40,
        /// <summary>
        /// Balance Inquiry
        /// </summary>
        BalanceInquiry = 50,
        /// <summary>
        /// Card Activation
        /// </summary>
        Activation = 51,
        /// <summary>
        /// Card Replenishment
        /// </summary>
        Replenishment = 52,
        /// <summary>
        /// Voucher Redeem
        /// </summary>
        Redemption = 53,
        /// <summary>
        /// Voucher Final Redemption
        /// </summary>
        FullRedemption = 54,
        /// <summary>
        /// Voucher Query - get the voucher amount
        /// </summary>
        VoucherQuery = 60,
        /// <summary>
        /// Voucher Redeem - get the Purchase Rights
        /// </summary>
        VoucherRedeem = 61,
        /// <summary>
        /// Voucher Final Redemption
        /// </summary>
        VoucherFullRedemption = 62,
        /// <summary>
        /// Mobile Payment (in application)
        /// </summary>
        MobilePayment = 63,
        /// <summary>
        /// First do transaction Play, fill the Bonus Number and get the Bonus Data. After that do the Bonus Payout transacation where the Totat Bonus Amount is the value, received from Play transaction;
        /// the previous mentiones fields shold be transfered as well.
        /// </summary>
        HLGamePayout = 64,

        /// <summary>
        /// Send a list of the possible games for that terminal using HL Game Query transaction.
        /// The server response will contain what game(s) that this terminal can play.
        /// </summary>
        HLGameQuery = 65,
        /// <summary>
        /// Get available MyGame templates
        /// </summary>
        HLMyGameGetTemplates = 66,
        /// <summary>
        /// First do HL MyGame - Verify Number type of transaction, fill the Bonus Number and get the Bonus Data.
        /// After that do the HL MyGame - Play type of transaction where the Totat Bonus Amount is the value, received from Verify Number transaction;
        /// the previous mentiones fields shold be transfered as well AND the BonusWonSum.
        /// </summary>
        HLMyGamePlay = 67,
        /// <summary>
        /// Reversal
        /// </summary>
        Reversal = 90,
    }
}
