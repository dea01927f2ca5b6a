namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Regions group members for reading only; nothing in the enum enforces their bounds. Switch on
    /// members, not on number ranges.
    /// </summary>
    public enum TransactionType {
        /// <summary>
        /// Default value used for errors
        /// </summary>
        Unknown                      = 0,

        #region Financial processing
        /// <summary>
        /// A fund transfer from a customer to a merchant resulting in sales profit
        /// </summary>
        Purchase                     = 1,

        /// <summary>
        /// Send funds from a merchant account to a customer account in order to send funds to a customer who had a refund for a good or service purchased from the merchant
        /// </summary>
        Credit                       = 2,

        /// <summary>
        /// A reversal implies the removal of a prior financial transaction that typically results in restoring the funds on the customer's card therefore a reversal is needed when a transaction is not received within a specific time, must be exactly the same amount and currency as the original purchase
        /// </summary>
        Reversal                     = 3,

        /// <summary>
        /// A transaction for banks that allow customers to reserve funds on a card
        /// </summary>
        PreAuthorization             = 4,

        /// <summary>
        /// Debiting the cardholders account using the <code>-PreAuthorization()</code>'s <code>-uniqueId</code> to identify the transaction. The amount is drawn from the authorized funds
        /// </summary>
        FinalizePurchase             = 5,

        DebtRecovery                 = 6,

        /// <summary>
        /// A financial transaction that occurs at a financial institution where the cardholder uses their card to withdraw funds
        /// </summary>
        /// <remarks>
        /// usages:
        /// - cash withdraw at ATM
        /// - cash withdrawal at bank using debit card
        /// - prepaid card loading/topup
        /// - chip pin transaction at restaurant to add more credit
        /// - making a casino chip purchase at a financial establishment
        /// - Withdrawing travelers cheque...
        /// </remarks>
        CashAdvance                  = 7,

        /// <summary>
        /// Purchase variants 8 to 12 are separate types, not flags. The enum has no Flags attribute
        /// and the values are not powers of two, so they cannot be combined.
        /// </summary>
        PurchaseForcedAcceptance     = 8,

        PurchaseWithCashback         = 9,

        PurchasePhoneAuthorized      = 10,

        PurchasePhoneOrdered         = 11,

        PurchaseMailOrdered          = 12,

        AccountVerification          = 13,
        Giro                         = 14,
        Combined                     = 15,
        AuthorizeCredit              = 16,
        AuthorizeDeposit             = 17,
        #endregion Financial processing


        #region Advanced processing
        /// <summary>
        /// Numbering continues from 17 without a gap, so all regions share one sequence.
        /// </summary>
        Reservation                  = 18,
        AdjustReservation            = 19,
        CancelReservation            = 20,
        PurchaseReservation          = 21,
        PurchaseReservationPhoneAuthorized = 22,
        LoadVoucher                  = 23,
        CollectPoints                = 24,
        Funding                      = 25,
        Refunding                    = 26,
        #endregion Advanced processing


        #region ATM processing
        /// <summary>
        /// Funding a new customer with a card and a specified amount via ATM
        /// </summary>
        Load                         = 27,

        /// <summary>
        /// Withdrawing money from a card, such as a prepaid card, through an ATM, closing the customer
        /// </summary>
        Unload                       = 28,

        /// <summary>
        /// ActivateCard (29) is the highest value; a new type takes the next free number.
        /// </summary>
        ActivateCard                 = 29,
        #endregion ATM processing
   }
}
