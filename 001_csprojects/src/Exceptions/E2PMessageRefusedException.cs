/*
 * ECR error for a refused message.
 */
using System;

namespace ECR_API.Exceptions
{
    public class E2PMessageRefusedException : ECRException
    {
        /// <summary>
        /// The cast picks the string base constructor, passing a null message.
        /// </summary>
        public E2PMessageRefusedException() : base((string)null) { }

        public E2PMessageRefusedException(string message) : base(message) { }

        public E2PMessageRefusedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
