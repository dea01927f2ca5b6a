using ECR_API.Exceptions;

namespace ECR_API.Message.E2P
{
	/// <summary>
	/// Class representing EMV Application Selection Response message - Message ID 86(8600 h)
	/// </summary>
	public class EMVApplicationSelectionResponse: E2PMessage
	{
		/// <summary>
		/// Fixed at construction; the valid range 0-99 is enforced only when Validate runs.
		/// </summary>
		private readonly ushort emvApplicationId;

		/// <summary>
		/// EMV Application Id (0-99)
		/// </summary>
		public ushort EMVApplicationId
		{
			get { return emvApplicationId; }
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="terminalId">Terminal ID</param>
		/// <param name="sourceId">Source ID</param>
		/// <param name="sequenceNumber">Sequence Number</param>
		/// <param name="emvApplicationId">EMV Application Id (0-99)</param>
		public EMVApplicationSelectionResponse(ushort terminalId, ushort sourceId, ushort sequenceNumber, ushort emvApplicationId) : base(terminalId, sourceId, sequenceNumber)
		{
			this.emvApplicationId = emvApplicationId;
		}

		protected override void Validate()
		{
			base.Validate();

			// Being ushort it cannot be negative, so only the upper bound keeps the body at two
			// digits.
			if (99 < EMVApplicationId) { throw new ECRMessageArgumentException("EMV Application Id should be a positive number smaller than 100."); }
		}

		protected override byte[] CreateBody()
		{
			// Two digits, e.g. 5 is sent as "05".
			return ECRMessage.MessageEncoding.GetBytes(string.Format("{0:00}", emvApplicationId));
		}
	}
}
