namespace ECR_API.Message
{
    /// <summary>
    /// The values run from 0 to 45 without gaps, and 0 is Sale, so
    /// default(TransactionTotalsTransactionTypeField) reads as Sale. This numbering differs from
    /// TransactionTypeField for the same operations. For example, Sale is 0 here but 1 there,
    /// Refund is 10 here but 5 there, and Preauthorization is 7 here but PreAuthorisation is 2
    /// there. Casting between the two enums through their numbers therefore gives the wrong
    /// operation, and any mapping has to be done member by member. Separate members also exist for
    /// similar operations, such as Voucher_FullRedemption at 31 and FullRedemption at 38, and
    /// Redemption at 34 and Voucher_Redeem at 30. Choosing by name alone can pick the wrong code.
    /// Several members are marked not applicable but still hold their numbers. Removing one would
    /// shift nothing, because every value is explicit, but reusing its number would collide.
    /// </summary>
    public enum TransactionTotalsTransactionTypeField : ushort
    {
        /// <summary>
        /// Sale
        /// </summary>
        Sale = 0,
        /// <summary>
        /// Sale with tip
        /// </summary>
        SaleWithTip = 1,
        /// <summary>
        /// Sale with reference
        /// </summary>
        SaleWithReference = 2,
        /// <summary>
        /// Instalments sale
        /// </summary>
        InstallemntsSale = 3,
        /// <summary>
        /// Top Up Card Transactions
        /// </summary>
        TopUp_CardTransactions = 4,
        /// <summary>
        /// Sale with cashback
        /// </summary>
        SaleWithCashback = 5,
        /// <summary>
        /// Casah Advance
        /// </summary>
        CasshAdvance = 6,
        /// <summary>
        /// Pre-Authorization
        /// </summary>
        Preauthorization = 7,
        /// <summary>
        /// Pre-Authorization Completion
        /// </summary>
        PreauthorizationCompletion = 8,
        /// <summary>
        /// Balance inquiry, not applicable
        /// </summary>
        BalanceInquiry = 9,
        /// <summary>
        /// Refund
        /// </summary>
        Refund = 10,
        /// <summary>
        /// Cancellation
        /// </summary>
        Cacellation = 11,
        /// <summary>
        /// Sale adjustment, not applicable
        /// </summary>
        SaleAdjustmnet = 12,
        /// <summary>
        /// Refund adjustment, not applicable
        /// </summary>
        RefundAdjustment = 13,
        /// <summary>
        /// Cash Advance Adjustment, not applicable
        /// </summary>
        CashAdvanceAdjustment = 14,
        /// <summary>
        /// Cash-Back Adjustment, not applicable
        /// </summary>
        CashBackAdjustment = 15,
        /// <summary>
        /// Offline Purchase
        /// </summary>
        OfflinePurchase = 16,
        /// <summary>
        /// Mail order/telephone order
        /// </summary>
        MailOrTelephoneOrder = 17,
        /// <summary>
        /// Quasi Cash
        /// </summary>
        QuasiCash = 18,
        /// <summary>
        /// Cash Top Up
        /// </summary>
        TopUp_Cash = 19,
        /// <summary>
        /// Loyalty - add points
        /// </summary>
        Loyalty_AddPoints = 20,
        /// <summary>
        /// Loyalty - spend points
        /// </summary>
        Loyalty_SpendPoints = 21,
        /// <summary>
        /// Loyalty - balance inquiry
        /// </summary>
        Loyalty_BalanceInquiry = 22,
        /// <summary>
        /// Loyalty - cancel add points, not applicable
        /// </summary>
        Loyalty_CancelAddPoints = 23,
        /// <summary>
        /// INA specific cancellation
        /// </summary>
        INASpecificCancellation = 24,
        /// <summary>
        /// Card activation
        /// </summary>
        CardActivation = 25,
        /// <summary>
        /// Replenishment
        /// </summary>
        Replenishment = 26,
        /// <summary>
        /// Voucher Cancel - by voucher code
        /// </summary>
        VoucherCancellation_ByVoucherCode = 27,
        /// <summary>
        /// Direct top-up
        /// </summary>
        DirectTopUp_Cash = 28,
        /// <summary>
        /// Voucher Quary
        /// </summary>
        Voucher_Query = 29,
        /// <summary>
        /// Voucher Redeem
        /// </summary>
        Voucher_Redeem = 30,
        /// <summary>
        /// Voucher Final Redemption
        /// </summary>
        Voucher_FullRedemption = 31,
        /// <summary>
        /// Voucher Cancellation
        /// </summary>
        Voucher_Cancellation = 32,
        /// <summary>
        /// 	Get purchase rights
        /// </summary>
        GetPurchaseRights = 33,
        /// <summary>
        /// 	Redemption
        /// </summary>
        Redemption = 34,
        /// <summary>
        /// 	HL Game - Regular Payout
        /// </summary>
        HLGame_Payout = 35,
        /// <summary>
        /// 	HL Game - Regular Play
        /// </summary>
        HLGame_Play = 36,
        /// <summary>
        /// 	Mobile Payment (in application)
        /// </summary>
        MobilePayment = 37,
        /// <summary>
        /// 	Voucher with Final Redemption
        /// </summary>
        FullRedemption = 38,
        /// <summary>
        /// 	HL MyGame - Verify Number
        /// </summary>
        HLMyGame_Verify = 39,
        /// <summary>
        /// 	HL MyGamePlay
        /// </summary>
        HLMyGame_Play = 40,
        /// <summary>
        /// Card Verification
        /// </summary>
        CardVerification = 41,
        /// <summary>
        /// 	Void Preauthorization (Little Pre auth Completion)
        /// </summary>
        VoidPreauthorization = 42,
        /// <summary>
        /// Обезпечаване на задължение по кредитен договор
        /// </summary>
        SettlementPbligation = 43,
        /// <summary>
        /// Ebon Buy Vaucher (Стара СУ, само за Ебон)
        /// </summary>
        Ebon_BuyVoucher = 44,
        /// <summary>
        /// Pika card recharge
        /// </summary>
        PikaCard_Recharge = 45,
    }
}
