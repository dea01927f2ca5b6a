/*
 * ECR error for message problems, with or without an inner cause.
 */
using System;


namespace ECR_API.Exceptions
{
    public class P2EMessageException : ECRException
    {
        public P2EMessageException(string message) : base(message)
        {
        }

        public P2EMessageException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
