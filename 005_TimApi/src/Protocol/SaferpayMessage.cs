namespace SOLVEFEN.TimApi.Protocol
{
	/// <summary>
	/// Base for Saferpay messages; the copy constructor only passes the message on to
	/// SaferpayContainer.
	/// </summary>
	public abstract class SaferpayMessage : SaferpayContainer
	{
	
		// <constructors>

		/// <summary>
		/// Constructor.
		/// </summary>
		public SaferpayMessage()
		{
		}

		/// <summary>
		/// Copy Constructor.
		/// </summary>
		/// <param name="message">Message to Copy.</param>
		public SaferpayMessage(SaferpayMessage message) : base(message)
		{
		}
	}
}
