namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Specifies the reason for the transaction
    /// </summary>
    /// <remarks>
    /// Implemented according to SIXML 1.27.04 Datatype and Condition 23. reason. 
    /// </remarks>
    public enum TransactionReason {
        Unknown                      = 0, //!< Default value

        Installment                  = 1, //!< Installment
        Recurring                    = 2, //!< Recurring
        Unscheduled                  = 3, //!< Unscheduled

        /// <summary>
        /// Values 4 to 6 are finer kinds of Recurring, so the recurring kinds are not contiguous:
        /// 2, 4, 5, 6.
        /// </summary>
        RecurringFixed               = 4, //!< Recurring with fixed rate.
        RecurringSubsequent          = 5, //!< Subsequent are identical since they are based on an initial MIT.
        RecurringFixedSubsequent     = 6, //!< Fixed rate subsequent recurrings.
    }
}
