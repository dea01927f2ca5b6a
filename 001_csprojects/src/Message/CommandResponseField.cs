namespace ECR_API.Message
{
    /// <summary>
    /// The value 0 means success, so default(CommandResponseField) reads as executed. The values 2
    /// to 9 and 12 to 19 have no member.
    /// </summary>
    public enum CommandResponseField : ushort
    {
        /// <summary>
        /// Command successfully executed
        /// </summary>
        SuccessfullyExecuted = 0,
        /// <summary>
        /// Request Declined
        /// </summary>
        RequestDeclined = 1,
        /// <summary>
        /// Totals are not matched
        /// </summary>
        TotalsAreNotMatched = 10,
        /// <summary>
        /// No stored totals
        /// </summary>
        NoStoredTotals = 11,
        /// <summary>
        /// Communication Problem
        /// </summary>
        CommunicationProblem = 20,
    }
}
