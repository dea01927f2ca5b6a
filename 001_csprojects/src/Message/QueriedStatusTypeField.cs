namespace ECR_API.Message
{
    /// <summary>
    /// The only member is 1, so the default value 0 matches no member.
    /// </summary>
    public enum QueriedStatusTypeField
    {
        /// <summary>
        /// General status
        /// </summary>
        GeneralStatus = 1
    }
}
