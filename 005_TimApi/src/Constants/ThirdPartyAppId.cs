namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Enum describing the function in which the XML-data of the request or response is used in data tags containing XML data of third party apps.
    /// </summary>
    public enum ThirdPartyAppId {
        Unknown            = 0, //!< Unknown Third party app
        /// <summary>
        /// This has the same name and value as ThirdPartyApps.LinklySlaveApp, so a cast between the
        /// two enums keeps the app.
        /// </summary>
        LinklySlaveApp     = 1,  //!< Third party app for the Linkly integration
    }
}
