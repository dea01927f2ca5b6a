namespace ECR_API.Message
{
    /// <summary>
    /// The value 0, SuccessfulyCanceled, is the default, so an unset status reads as cancelled.
    /// </summary>
    public enum TransactionStatusField : ushort
    {
        /// <summary>
        /// Transaction successfully canceled
        /// </summary>
        SuccessfulyCanceled = 0,
        /// <summary>
        /// Transaction already executed
        /// </summary>
        AlreadyExecuted = 1,
    }
}
