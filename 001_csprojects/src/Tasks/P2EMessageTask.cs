/*
 * Stores a typed handler and its message so the executor's worker thread can deliver the message
 * later. `Run` skips the call if the handler is null.
 */
using ECR_API.Message;

namespace ECR_API.Tasks
{
    internal class P2EMessageTask<T> : Task where T : P2EMessage
    {
        protected P2EMessageHandler<T> eventHandler;
        protected T eventMessage;

        internal P2EMessageTask(P2EMessageHandler<T> handler, T message)
        {
            eventHandler = handler;

            eventMessage = message;
        }

        /// <summary>
        /// Invokes the handler with the message.
        /// </summary>
        public void Run()
        {
            if (eventHandler != null)
                eventHandler(eventMessage);
        }
    }
}
