/*
 * Checks and unwraps serial frames laid out as 0x02, body, 0x03, checksum. A chunk that arrives on
 * an empty buffer must contain 0x02. Frame ends are found at 0x03 plus the checksum length.
 * Decomposition verifies the checksum and then returns the body alone.
 */
using ECR_API.Exceptions;
using ECR_API.Message.Checksum;
using System;
using System.Linq;

namespace ECR_API.Message.Decomposer
{
	public class SerialMessageDecomposer : ExtendedMessageDecomposer
	{
		private ChecksumCalculator checksumStrategy;

		protected ChecksumCalculator ChecksumStrategy
		{
			get { return this.checksumStrategy; }
		}

		public SerialMessageDecomposer() : this(new LRCChecksumCalculator())
		{
		}
		public SerialMessageDecomposer(ChecksumCalculator checksumStrategy)
		{
			this.checksumStrategy = checksumStrategy;
		}

		protected override byte[] ExecuteDecompose(byte[] message)
		{
			int messageStartIndex = FindStartIndex(message);
			if (0 > messageStartIndex) { throw new P2EDecompositionException("Received message does not have a valid start!"); }

			byte[] remainder = message.Skip(messageStartIndex).ToArray();

			// With a one-byte checksum at least three bytes are needed: 0x02, 0x03 and the
			// checksum.
			if ((ChecksumStrategy.ChecksumSize + 1) >= remainder.Length) { throw new P2EDecompositionException("Received message too short"); }

			byte[] receivedChecksum = ExtractChecksum(remainder);

			// Drops the leading 0x02 and the checksum, keeping the body plus 0x03 as the composer
			// checksummed it; 02 41 03 42 yields 41 03, whose LRC 0x42 matches.
			byte[] realBody = remainder.Skip(1).Take(remainder.Length - 1 - (int)ChecksumStrategy.ChecksumSize).ToArray();
			byte[] calculatedChecksum = ChecksumStrategy.CalculateChecksum(realBody);
			for (int i = 0; i < ChecksumStrategy.ChecksumSize; i++) { if (receivedChecksum[i] != calculatedChecksum[i]) { throw new P2EInvalidChecksumException(receivedChecksum, calculatedChecksum); } }

			// Strips the trailing 0x03.
			return realBody.Take(realBody.Length - 1).ToArray();
		}

		private byte[] ExtractChecksum(byte[] message)
		{
			byte[] result = new byte[ChecksumStrategy.ChecksumSize];
			Array.Copy(message, message.Length - ChecksumStrategy.ChecksumSize, result, 0, ChecksumStrategy.ChecksumSize);

			return result;
		}

		protected override void PreAggregationAction(byte[] part)
		{
			if (0 == Buffer.Count)
			{
				if (0 == part.Length || -1 == Array.IndexOf(part, (byte)2)) { throw new ECRMessageArgumentException("Message start not found!"); }
			}
		}

		protected int FindStartIndex(byte[] buffer)
		{
			return (1 > buffer.Length) ? -1 : Array.IndexOf(buffer, (byte)2);
		}

		protected override int FindEndIndex(byte[] buffer, int startIndex)
		{
			if (startIndex > buffer.Length) { return -1; }
			int substringIndex = Array.IndexOf(buffer, (byte)3, startIndex);
			// Returns the index of the last checksum byte after the first 0x03 at or past
			// startIndex, or -1 while the checksum has not fully arrived; for 02 41 03 42 this is
			// 3.
			return (0 > substringIndex || substringIndex + 1 + ChecksumStrategy.ChecksumSize > buffer.Length) ? -1 : substringIndex + (int)ChecksumStrategy.ChecksumSize;
		}
	}
}
