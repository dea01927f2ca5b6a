namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Enum describing the possible third party apps.
    /// </summary>
    public enum ThirdPartyApps {
        Unknown            = 0, //!< Unknown
        /// <summary>
        /// This mirrors ThirdPartyAppId. Casting by value between them relies on matching numbers.
        /// </summary>
        LinklySlaveApp     = 1,  //!< Third party app for the Linkly integration
    }
}
