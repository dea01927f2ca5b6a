namespace SOLVEFEN.TimApi.Protocol
{
	/// <summary>
	/// Base for Ogone messages; the copy constructor only passes the message on to OgoneContainer.
	/// </summary>
	public abstract class OgoneMessage : OgoneContainer
	{
	
		// <constructors>

		/// <summary>
		/// Constructor.
		/// </summary>
		public OgoneMessage()
		{
		}

		/// <summary>
		/// Copy Constructor.
		/// </summary>
		/// <param name="message">Message to Copy.</param>
		public OgoneMessage(OgoneMessage message) : base(message)
		{
		}
	}
}
