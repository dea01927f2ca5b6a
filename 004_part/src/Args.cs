/*
 * Holds the command-line settings that ParseArgs fills in and that the terminal code reads later.
 */
using SOLVEFEN.TimApi;

namespace WordLinePosTerminal {
    static class Args {
        public static string LogDirectory { get; set; }
        public static bool Debug { get; set; } = false;
        public static bool Test { get; set; } = false;
        public static string TestIP { get; set; }
    }
}
