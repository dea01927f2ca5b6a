namespace ECR_API.Message
{
    /// <summary>
    /// The only member is OK, which is 0 and also the default. Any other value is valid but
    /// unnamed.
    /// </summary>
    public enum EMVStatusField : ushort
    {
        /// <summary>
        /// OK
        /// </summary>
        OK = 0
    }
}
