namespace ECR_API.Message
{
    /// <summary>
    /// The type is 64-bit ulong-backed and defines only NoError, which is 0 and the default.
    /// </summary>
    public enum LastErrorField : ulong
    {
        /// <summary>
        /// No error
        /// </summary>
        NoError = 0x00000000
    }
}
