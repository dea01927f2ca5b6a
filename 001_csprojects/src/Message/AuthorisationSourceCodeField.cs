namespace ECR_API.Message
{
    /// <summary>
    /// The value 0 is NoSource, the default. The values 2 and 4 have no member and stay undefined
    /// when cast from a number.
    /// </summary>
    public enum AuthorisationSourceCodeField : ushort
    {
        /// <summary>
        /// No source
        /// </summary>
        NoSource = 0,
        /// <summary>
        /// Online authorised
        /// </summary>
        OnlineAuthorised = 1,
        /// <summary>
        /// Offline authorised
        /// </summary>
        OfflineAuthorised = 3,
        /// <summary>
        /// Manual entry
        /// </summary>
        ManualEntry = 5
    }
}
