using System;

namespace SOLVEFEN.TimApi.Protocol
{
	public abstract class SixmlMessage : SixmlContainer
	{
	
		// <constructors>

		/// <summary>
		/// Constructor.
		/// </summary>
		public SixmlMessage()
		{
		}

		/// <summary>
		/// Copy Constructor.
		/// </summary>
		/// <param name="message">Message to Copy.</param>
		public SixmlMessage(SixmlMessage message) : base(message)
		{
		}
		
		/// <summary>
		/// These virtual defaults return null, so a message type without a function group, function
		/// or sequence number need not override them.
		/// </summary>
		public virtual String getFunctionGroup()
		{
			return null;
		}
		
		public virtual String getFunction()
		{
			return null;
		}
		
		public virtual long? getSequenceNumber()
		{
			return null;
		}
	}
}
