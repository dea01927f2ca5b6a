using System;
using System.Collections.Generic;
using ECR_API.Exceptions;

namespace ECR_API.Message.E2P
{
	/// <summary>
	/// Class representing Terminal Status Query message - Message ID 23(2300 h)
	/// </summary>
	public class TerminalStatusQuery: E2PMessage, MessageDisplayable
	{
		/// <summary>
		/// Fixed at construction; the three-argument constructor uses GeneralStatus.
		/// </summary>
		private readonly QueriedStatusTypeField queriedStatusType;
		private string displayMessage;

		/// <summary>
		/// Queried status type
		/// </summary>
		public QueriedStatusTypeField QueriedStatusType
		{
			get { return queriedStatusType; }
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
		public TerminalStatusQuery(ushort terminalId, ushort sourceId, ushort sequenceNumber)
			: this(terminalId, sourceId, sequenceNumber, QueriedStatusTypeField.GeneralStatus)
		{
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="terminalId">Terminal ID</param>
		/// <param name="sourceId">Source ID</param>
		/// <param name="sequenceNumber">Sequence Number</param>
		/// <param name="queriedStatusType">Queried Status Type</param>
		public TerminalStatusQuery(ushort terminalId, ushort sourceId, ushort sequenceNumber, QueriedStatusTypeField queriedStatusType): base(terminalId, sourceId, sequenceNumber)
		{
			this.queriedStatusType = queriedStatusType;
		}

		protected override void Validate()
		{
			base.Validate();

			// Any integer can be cast to an enum type, so undeclared values are refused here.
			if (!Enum.IsDefined(typeof(QueriedStatusTypeField), QueriedStatusType)) { throw new ECRMessageArgumentException("Queried Status Type value is invalid."); }
			// Up to 25 characters; null means no display text is sent.
			if (null != DisplayMessage && 25 < DisplayMessage.Length) { throw new ECRMessageArgumentException("Display Message should be less or equal than 25 characters in length."); }
		}

		protected override byte[] CreateBody()
		{
			List<byte> body = new List<byte>();

			// Two-digit status type, then the display text with no separator, e.g. a type of value
			// 3 with "HELLO" gives "03HELLO".
			body.AddRange(ECRMessage.MessageEncoding.GetBytes(string.Format("{0:00}", (ushort)QueriedStatusType)));
			if (null != DisplayMessage) { body.AddRange(ECRMessage.MessageEncoding.GetBytes(DisplayMessage)); }

			return body.ToArray();
		}
	}
}
