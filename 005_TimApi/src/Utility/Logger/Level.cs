namespace SOLVEFEN.TimApi.Utility.Logger
{
    /// <summary>
    /// Higher numbers mean more severe. OFF (2000) sits above SEVERE and ALL (0) below FINEST,
    /// matching their roles of disabling and enabling everything.
    /// </summary>
    public enum Level
    {
        OFF         = 2000,     // Disables logging entirely
        SEVERE      = 1000,     // there was a serious failure,
        WARNING     = 900,      // there was a potential problem,
        INFO        = 800,      // a notification of what is happening in the engine
        CONFIG      = 700,      // information that will help while debugging a configuration problem
        FINE        = 500,      // general debugging information (not too detailed).
        FINER       = 400,      // more detailed debugging information
        FINEST      = 300,      // any event-per-packet type information
        ALL         = 0,        // Enables logging of all messages
    }
}
