using System;

namespace ECR_API.Exceptions
{
	/// <summary>
	/// Exception thrown if ECR communication sending fails.
	/// </summary>
	public class ECRCommunicationException : ECRException
	{
		/// <summary>
		/// Raised on send failures, from a transport error or a failed send during the serial
		/// handshake.
		/// </summary>
		public ECRCommunicationException() : base() { }
		public ECRCommunicationException(string message) : base(message) { }
		public ECRCommunicationException(string message, Exception innerException) : base(message, innerException) { }
	}
}
