namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Specifies the theme of the terminal user interface
    /// </summary>
    public enum Theme {
        Unknown    = 0, //!< Unknown
        /// <summary>
        /// The member names differ in case from the theme names given in their comments.
        /// </summary>
        Solvefen        = 1, //<! Standard SOLVEFEN theme name "SOLVEFEN"
        SelleVex  = 2  //!< SelleVex theme name "SELLEVEX"
    }
}
