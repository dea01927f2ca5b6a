namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Indicate the function used in interactions of type Status
    /// </summary>
    public enum StatusFunctions {
        /// <summary>
        /// Zero, the default of an unset field, marks an error or a function not yet known.
        /// </summary>
        Unknown                =  0, //!< Used in errors

        FeatureRequest         =  1, //!< Features

        /// <summary>
        /// Values 2 to 5 are information queries. The later values report events or check
        /// connectivity.
        /// </summary>
        TerminalStatus         =  2, //!< Acceptance point status information
        SystemInformation      =  3, //!< Terminal system information
        ApplicationInformation =  4, //!< Installed TPE application
        HardwareInformation    =  5, //!< Device hardware

        KeepAlive              =  6, //!< Check connectivity

        LicenseChanged         =  7, //!< License file has been changed
        VasInfo                =  8, //!< Announcements about VAS-related activities
        Error                  =  9, //!< Error message in case of a terminal error that is not related to a specific transaction

        ChangeLanguage         = 10, //!< Display language has been changed at the terminal either by user or via configuration file

        KeyPress               = 11, //!< Information about button communication by the user

        /// <summary>
        /// ConfigurationChanged reports a change on the TIM side, while WakeUp carries a call
        /// arriving from the ECR.
        /// </summary>
        ConfigurationChanged   = 12, //!< TIM configuration changed via ConfigurationInfo
        WakeUp                 = 13, //!< Wake-up call received from ECR

        TransactionInfoRequest = 14, //!< Ask for specific transaction information about the current transaction (including parallel mode)
   }
}
