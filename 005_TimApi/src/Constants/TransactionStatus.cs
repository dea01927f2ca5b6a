namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Used to trace transaction status changes
    /// </summary>
    /// <remarks>
    /// TrxStateBusy is utilized as follows:
    /// 1) login - Update is available or terminal is performing the update
    /// 2) display, audio or resume preferences
    /// 
    /// TrxStateWaitInput is utilized as follows:
    /// 1) On clerk power function after default language displayed
    /// 2) On boot function in case of indent mode
    /// 
    /// No other function uses a different value
    /// </remarks>
    public enum TransactionStatus {
        /// <summary>
        /// Zero is the unset default.
        /// </summary>
        Unknown                 = 0, //!< Status not set

        /// <summary>
        /// Per the remarks, Busy appears only during login updates and preference changes.
        /// </summary>
        Busy                    = 1, //!< Conducting line-related terminal functions
        Idle                    = 2, //!< TIM is listening to ECR functions

        WaitForCard             = 3, //!< No changes on display (terminal is waiting for card)
        ReadingCard             = 4, //!< Reading card data (from chip, stripe, photo chip or split processing)

        ApplicationSelection    = 5, //!< Cardholder shall select application (CCR, MCR)
        WaitForProceed          = 6, //!< In MCR case: step transition from AppSelection to Dcc or CHV

        DccSelection            = 7, //!< Cardholder shall select currency of choice (CoC)

        EnterTip                = 8, //!< Today Mastercard specific -> Cardholder enters tip on TPE (new naming)

        PinEntry                = 9, //!< To be used in case of an Offline Plain / Enciphered PIN, or combined, Online, CoD Online PIN
        SignatureCapture        = 10, //!< Receipt is printed and cardholder is prompted to sign

        Processing              = 11, //!< TPE reads resources used in purchase / updates TWAIN

        WaitForCommit           = 12, //!< Clerk can commit or roll back the current transaction (intermediate step; aligned with new state diagram dated 2020-06-10 MIM-UC_TerminalFeatures_3)
        /// <summary>
        /// AccountSelection is numbered 13, after WaitForCommit. Value order therefore does not
        /// match step order, where it belongs beside ApplicationSelection (5).
        /// </summary>
        AccountSelection        = 13, //!< Cardholder shall select account (CCR, MCR)
   }
}
