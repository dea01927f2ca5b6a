using System;

namespace ECR_API.Exceptions
{
	/// <summary>
	/// Exception thrown if message decomposition from byte array fails.
	/// </summary>
	public class P2EDecompositionException: P2EMessageException
	{
		/// <summary>
		/// Both masters catch this for each message; the serial master answers it with 0x15
		/// retransmit requests.
		/// </summary>
		public P2EDecompositionException(string message) : base(message) { }
		public P2EDecompositionException(string message, Exception innerException) : base(message, innerException) { }
	}
}
