/*
 * Delegate for handlers given a text description of a connection error.
 */
namespace ECR_API.Master
{
    public delegate void ConnectionErrorHandler(string errorDescription);
}
