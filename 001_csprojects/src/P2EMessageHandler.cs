/*
 * Generic handler delegate, restricted to P2EMessage types, taking one message.
 */
using ECR_API.Message;

namespace ECR_API
{
    public delegate void P2EMessageHandler<T>(T message) where T:P2EMessage;
}
