using System;
using System.Collections.Generic;
using ECR_API.Exceptions;

namespace ECR_API.Message.E2P
{
	/// <summary>
	/// Class representing Break Request message - Message ID 21(2121 h)
	/// </summary>
	public class BreakRequest: E2PMessage, MessageDisplayable
	{
		/// <summary>
		/// Fixed at construction; the three-argument constructor uses ExitECRMode.
		/// </summary>
		private readonly BreakTypeField breakTypeId;
		private string displayMessage;

		/// <summary>
		///  Break type identifier
		/// </summary>
		public BreakTypeField BreakTypeId
		{
			get { return breakTypeId; }
		}

		/// <summary>
		/// Display message value
		/// </summary>
		public string DisplayMessage
		{
			get { return displayMessage; }
			set { displayMessage = value; }
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="terminalId">Terminal ID</param>
		/// <param name="sourceId">Source ID</param>
		/// <param name="sequenceNumber">Sequence Number</param>
		public BreakRequest(ushort terminalId, ushort sourceId, ushort sequenceNumber) : this(terminalId, sourceId, sequenceNumber, BreakTypeField.ExitECRMode)
		{
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="terminalId">Terminal ID</param>
		/// <param name="sourceId">Source ID</param>
		/// <param name="sequenceNumber">Sequence Number</param>
		/// <param name="breakTypeId">Break Type</param>
		public BreakRequest(ushort terminalId, ushort sourceId, ushort sequenceNumber, BreakTypeField breakTypeId) : base(terminalId, sourceId, sequenceNumber)
		{
			this.breakTypeId = breakTypeId;
		}

		protected override void Validate()
		{
			base.Validate();

			// Any integer can be cast to an enum type, so undeclared values are refused here.
			if (!Enum.IsDefined(typeof(BreakTypeField), BreakTypeId)) { throw new ECRMessageArgumentException("Break Type Id value is invalid."); }
			// Up to 25 characters; null means no display text is sent.
			if (null != DisplayMessage && 25 < DisplayMessage.Length) { throw new ECRMessageArgumentException("Display Message should be less or equal than 25 characters in length."); }
		}

		protected override byte[] CreateBody()
		{
			List<byte> body = new List<byte>();

			// Break type as two digits, e.g. a value of 1 is sent as "01".
			body.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0:00}", (ushort)BreakTypeId)));
			// These four bytes always follow the break type, with or without display text.
			body.AddRange(new byte[] { 0x30, 0x30, 0x30, 0x30 });
			// No separator follows, so the display text runs to the end of the body.
			if (null != DisplayMessage) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(DisplayMessage)); }

			return body.ToArray();
		}
	}
}
