using System;

namespace ECR_API.Exceptions
{
	/// <summary>
	/// Exception thrown if operation timer elapses.
	/// </summary>
	public class ECRTimeoutException : ECRException
	{
		/// <summary>
		/// The serial master throws this when SendTimeout is 0 or its send timer elapses.
		/// </summary>
		public ECRTimeoutException() : base() { }
		public ECRTimeoutException(string message) : base(message) { }
		public ECRTimeoutException(string message, Exception innerException) : base(message, innerException) { }
	}
}
