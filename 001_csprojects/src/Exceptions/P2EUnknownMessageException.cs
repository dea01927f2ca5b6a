/*
 * Message error raised with a description of an unrecognised message.
 */
namespace ECR_API.Exceptions
{
    class P2EUnknownMessageException : P2EMessageException
    {
        public P2EUnknownMessageException(string message) : base(message)
        {
        }
    }
}
