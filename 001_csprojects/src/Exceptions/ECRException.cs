using System;

namespace ECR_API.Exceptions
{
	/// <summary>
	/// Base class for all exceptions thrown by the API.
	/// </summary>
	public class ECRException : Exception
	{
		/// <summary>
		/// All API exceptions derive from this, and the serial master catches it around Comm.Send.
		/// </summary>
		public ECRException() : base() { }
		public ECRException(string message) : base(message) { }
		public ECRException(string message, Exception innerException) : base(message, innerException) { }
	}
}
