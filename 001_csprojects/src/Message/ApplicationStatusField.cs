namespace ECR_API.Message
{
    /// <summary>
    /// The value 0 is Operational, so an unassigned field of this type reads as operational. Any
    /// other ushort can still be cast in without matching a member.
    /// </summary>
    public enum ApplicationStatusField : ushort
    {
        /// <summary>
        /// EFT application is operational
        /// </summary>
        Operational = 0,
        /// <summary>
        /// Black list download in progress
        /// </summary>
        BlakcListDownloadInProgress = 1,
        /// <summary>
        /// Black list not downloaded successfully
        /// </summary>
        BlackListNotDownloadedSuccessfully = 2
    }
}
