/*
 * Holds the library's build version and build date as static strings.
 */
namespace SOLVEFEN.TimApi
{
    internal class InternalBuildInfo
    {
        internal static string VERSION = "3.27.0-6443";
        internal static string DATE = "2025-12-18";
    }
}
