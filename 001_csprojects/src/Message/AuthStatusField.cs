namespace ECR_API.Message
{
    /// <summary>
    /// The value 0 is HostAuthorized, so default(AuthStatusField) reads as authorized. The value 2
    /// has no member, so a cast 2 matches nothing named.
    /// </summary>
    public enum AuthStatusField : ushort
    {
        /// <summary>
        /// Host has authorized the transaction
        /// </summary>
        HostAuthorized = 0,
        /// <summary>
        /// Host has declined authorization of the transaction
        /// </summary>
        HostDeclined = 1,
        /// <summary>
        /// Important. This response is send by the terminal only if the network is not supported. In this case only voice authorization could be made for the transaction.
        /// </summary>
        ReferalAuthorized = 3
    }
}
