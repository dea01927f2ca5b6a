namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Specifies the security status of the device
    /// </summary>
    /// <remarks>
    /// Implemented according to SpecML 4. Chapter 3.2.3. 
    /// </remarks>
    public enum SecurityStatus {
        /// <summary>
        /// Zero is the default of an unset field, so Unknown means no status has been reported.
        /// </summary>
        Unknown    = 0, //!< Not yet available
        Disabled   = 1, //!< Disabled
        Active     = 2, //!< Enabled
        Tampered   = 3  //!< Tampered
    }
}
