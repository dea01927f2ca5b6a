namespace ECR_API.Message
{
    /// <summary>
    /// The type is byte-backed, and the values match the ASCII control codes of the same names, so
    /// they can be compared directly with bytes read.
    /// </summary>
    public enum ControlFlowCharacters : byte
    {
        /// <summary>
        /// acknowledged
        /// </summary>
        ACK = 0x06,
        /// <summary>
        /// not acknowledged
        /// </summary>
        NAK = 0x15,
        /// <summary>
        /// symchronization
        /// </summary>
        SYN = 0x16,
        /// <summary>
        /// message start
        /// </summary>
        STX = 0x02,
        /// <summary>
        /// message end
        /// </summary>
        ETX = 0x03,
    }
}
