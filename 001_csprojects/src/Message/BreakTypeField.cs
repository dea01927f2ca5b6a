namespace ECR_API.Message
{
    /// <summary>
    /// The only member is 99, and the type is int-backed. The default value 0 matches no member.
    /// </summary>
    public enum BreakTypeField
    {
        /// <summary>
        /// ECR requires the terminal to exit the ECR mode
        /// </summary>
        ExitECRMode = 99
    }
}
