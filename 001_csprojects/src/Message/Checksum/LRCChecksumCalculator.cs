/*
 * The checksum is one byte, the XOR of all input bytes: 0x41 and 0x03 give 0x42, and empty input
 * gives 0.
 */
namespace ECR_API.Message.Checksum
{
	public class LRCChecksumCalculator: ChecksumCalculator
	{
		public override uint ChecksumSize
		{
			get { return 1; }
		}

		public override byte[] CalculateChecksum(byte[] bytes)
		{
			byte result = 0;
			for (int i = 0; i < bytes.Length; i++) { result ^= bytes[i]; }

			return new byte[] { result };
		}
	}
}
