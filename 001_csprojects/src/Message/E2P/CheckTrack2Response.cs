using System;
using ECR_API.Exceptions;

namespace ECR_API.Message.E2P
{
	/// <summary>
	/// Class representing Check Track 2 Response message - Message ID 70(7000 h)
	/// </summary>
	public class CheckTrack2Response: E2PMessage
	{
		/// <summary>
		/// Fixed at construction; this is the only field in the body.
		/// </summary>
		private readonly bool track2Accepted;

		/// <summary>
		/// Track2 accepted value
		/// </summary>
		public bool Track2Accepted
		{
			get { return track2Accepted; }
		}

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="terminalId">Terminal ID</param>
		/// <param name="sourceId">Source ID</param>
		/// <param name="sequenceNumber">Sequence Number</param>
		/// <param name="track2Accepted">Whether track 2 is accepted or not</param>
		public CheckTrack2Response(ushort terminalId, ushort sourceId, ushort sequenceNumber, bool track2Accepted) : base(terminalId, sourceId, sequenceNumber)
		{
			this.track2Accepted = track2Accepted;
		}

		protected override void Validate()
		{
			// Nothing to check beyond the base, since either bool value encodes to a valid body.
			base.Validate();

			//no validation required
		}

		protected override byte[] CreateBody()
		{
			// The body is a single character byte: '1' when accepted, '0' otherwise.
			return new byte[] { Convert.ToByte(Track2Accepted ? '1' : '0') };
		}
	}
}
