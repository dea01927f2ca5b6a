using System.Threading;
using SOLVEFEN.TimApi;

namespace Tests
{
    static class TestTerminal
    {
        // Terminal starts an AsyncOperation on the current SynchronizationContext and, for synchronous calls, never
        // completes it; xunit waits for all of those after a void test, so a Terminal is made without xunit's context,
        // as in a console program.
        internal static Terminal New(TerminalSettings settings)
        {
            // This clears the context for the calling thread only, so the Terminal must be built
            // right after, on this thread.
            SynchronizationContext.SetSynchronizationContext(null);
            return new Terminal(settings);
        }
    }
}
