/*
 * Delegate for handlers given a text description of a receive error.
 */
namespace ECR_API
{
    public delegate void ReceiveErrorHandler(string errorDescription);
}
