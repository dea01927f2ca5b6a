namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// Class used as a return result at async transaction info requests.
    /// </summary>
    public class TransactionInfoRequestResponse
    {
        /// <summary>
        /// Type of transaction.
        /// </summary>
        public readonly Constants.TransactionType TransactionType;

        /// <summary>
        /// The transaction's outcome.
        /// </summary>
        public readonly Constants.Outcome Outcome;

        /// <summary>
        /// Transaction response object.
        /// </summary>
        public readonly TransactionResponse TransactionResponse;

        /// <summary>
        /// Exception object.
        /// </summary>
        public readonly TimException Exception;

        /// <summary>
        /// Last status receipt. Only filled if the transaction was not yet finished.
        /// </summary>
        public readonly PrintData LastStatusReceipt;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transactionType">transaction type</param>
        /// <param name="outcome">Outcome of the transaction.</param>
        /// <param name="transactionResponse"><see cref="TransactionResponse"/></param>
        /// <param name="exception"><see cref="TimException"/></param>
        /// <param name="lastStatusReceipt"><see cref="PrintData"/></param>
        public TransactionInfoRequestResponse(Constants.TransactionType transactionType, Constants.Outcome outcome, TransactionResponse transactionResponse, TimException exception, PrintData lastStatusReceipt)
        {
            // All five fields are readonly and set only here, so an instance is fixed once built.
            // Any reference field may be null if passed as null.
            TransactionType = transactionType;
            Outcome = outcome;
            TransactionResponse = transactionResponse;
            Exception = exception;
            LastStatusReceipt = lastStatusReceipt;
        }

        /// <summary>
        /// Provides a string representing info about the <see cref="TransactionInfoRequestResponse"/> class.
        /// </summary>
        /// <returns>A string, containing the values of the <see cref="TransactionInfoRequestResponse"/> class.</returns>
        public override string ToString()
        {
            // StringBuilder.Append of a null reference appends nothing, so an absent
            // TransactionResponse, Exception or LastStatusReceipt shows as an empty value after
            // its "=". Enum fields print by name.
            var result = new System.Text.StringBuilder();
            result.Append("TransactionInfoRequestResponse(");
            result.Append(" TransactionType=").Append(TransactionType);
            result.Append(" Outcome=").Append(Outcome);
            result.Append(" TransactionResponse=").Append(TransactionResponse);
            result.Append(" Exception=").Append(Exception);
            result.Append(" LastStatusReceipt=").Append(LastStatusReceipt);
            result.Append(")");
            return result.ToString();
        }
    }

}
