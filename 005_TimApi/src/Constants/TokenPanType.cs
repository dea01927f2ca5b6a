namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Other has to remain the highest value. Any new encoding needs a number below it, which means
    /// moving Other up.
    /// </summary>
    public enum TokenPanType {
        /// <summary>
        /// Specifies an unknown token pan type (or the type is not yet specified).
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// OneKey Shortformat ID, Snippet for Multi-Product-Terminals
        /// </summary>
        Gts = 1,

        /// <summary>
        /// PAN is number 2 from the BNR specification. For example IntegraPay is using this particular number.
        /// </summary>
        Bnr2 = 2,

        /// <summary>
        /// PAN has another encoding
        /// </summary>
        /// <remarks>
        /// Cast as an integer, this must be greater than all other enumerators.
        /// It is used by C++ API
        /// </remarks>
        Other = 3,
   }
}
