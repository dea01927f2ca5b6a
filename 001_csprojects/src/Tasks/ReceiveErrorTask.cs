/*
 * Stores an error handler and its description so the executor's worker thread can report a receive
 * error later.
 */
namespace ECR_API.Tasks
{
    internal class ReceiveErrorTask : Task
    {
        protected ReceiveErrorHandler eventHandler;
        protected string eventMessage;

        internal ReceiveErrorTask(ReceiveErrorHandler handler, string message)
        {
            eventHandler = handler;

            eventMessage = message;
        }

        /// <summary>
        /// Invokes the handler with the error description.
        /// </summary>
        public void Run()
        {
            // Skips the call when no handler was given.
            if (eventHandler != null)
                eventHandler(eventMessage);
        }
    }
}
