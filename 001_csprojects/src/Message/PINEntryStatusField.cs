namespace ECR_API.Message
{
    /// <summary>
    /// The value 0, Successful, is the default, so an unset status reads as a successful PIN entry.
    /// </summary>
    public enum PINEntryStatusField : ushort
    {
        /// <summary>
        /// PIN entry successful
        /// </summary>
        Successful = 0,
        /// <summary>
        /// PIN entry failed
        /// </summary>
        Failed = 1,
        /// <summary>
        /// PIN entry in progress
        /// </summary>
        InProgress = 2,
    }
}
