namespace ECR_API.Message
{
    /// <summary>
    /// Base class for checksum calculation.
    /// </summary>
    public abstract class ChecksumCalculator
    {
        /// <summary>
        /// Calculates the checksum for passed bytes.
        /// </summary>
        /// <param name="bytes">Bytes to calculate the checksum for.</param>
        /// <returns>Calculated checksum.</returns>
        public abstract byte[] CalculateChecksum(byte[] bytes);

        /// <summary>
        /// Gets size of the generated checksum in bytes.
        /// </summary>
        /// <remarks>Composed message checksum should have this size.</remarks>
        public abstract uint ChecksumSize { get; }
    }
}
