using System;

namespace ECR_API.Exceptions
{
	/// <summary>
	/// Exception thrown if the message that is to be composed does not have proper fields elements count.
	/// </summary>
	internal class FieldSeparatorException : ECRException
	{
		/// <summary>
		/// Internal, so outside code can catch it only as an ECRException.
		/// </summary>
		public FieldSeparatorException(string message) : base(message) { }
	}
}
