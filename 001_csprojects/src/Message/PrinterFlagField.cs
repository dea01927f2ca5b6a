namespace ECR_API.Message
{
    /// <summary>
    /// The type is int-backed, and 0, NoRecipientPrinted, is the default. An unset flag means
    /// nothing is printed.
    /// </summary>
    public enum PrinterFlagField
    {
        /// <summary>
        /// Nothing should be printed for the card recipient
        /// </summary>
        NoRecipientPrinted = 0,
        /// <summary>
        /// Receipt should be printed for the card recipient
        /// </summary>
        RecipientPrinted = 1,
    }
}
