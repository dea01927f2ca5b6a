/*
 * Frames a body for the serial link as 0x02, body, 0x03, checksum, using the LRC calculator unless
 * another one is passed in.
 */
using System.Collections.Generic;
using ECR_API.Exceptions;
using ECR_API.Message.Checksum;

namespace ECR_API.Message.Composer
{
	public class SerialMessageComposer: E2PMessageComposer
	{
		private ChecksumCalculator checksumStrategy;

		protected ChecksumCalculator ChecksumStrategy
		{
			get { return checksumStrategy; }
		}

		public SerialMessageComposer() : this(new LRCChecksumCalculator())
		{
		}

		public SerialMessageComposer(ChecksumCalculator checksumStrategy)
		{
			this.checksumStrategy = checksumStrategy;
		}

		internal override byte[] Compose(byte[] body)
		{
			List<byte> result = new List<byte>();

			result.AddRange(body);
			result.Add(0x03);
			// The checksum covers the body plus 0x03 but not the 0x02 inserted afterwards, so body
			// 0x41 gives 02 41 03 42.
			result.AddRange(ChecksumStrategy.CalculateChecksum(result.ToArray()));
			result.Insert(0, 0x02);

			return result.ToArray();
		}
	}
}
