namespace ECR_API.Message
{
    /// <summary>
    /// The values run from 0 to 6 without gaps. The value 0, NoAdditionalInformation, is the
    /// default, so an unset status does not report a card as read.
    /// </summary>
    public enum CardStatusField : ushort
    {
        /// <summary>
        /// no additional information
        /// </summary>
        NoAdditionalInformation = 0,
        /// <summary>
        /// magnetic card read
        /// </summary>
        MagneticCardRead = 1,
        /// <summary>
        /// magnetic card read failed
        /// </summary>
        MagneticCardFailed = 2,
        /// <summary>
        /// IC card inserted
        /// </summary>
        ICCardInserted = 3,
        /// <summary>
        /// IC card inserted and mute
        /// </summary>
        ICCardMute = 4,
        /// <summary>
        /// Failed to read data from the IC card
        /// </summary>
        ICCardFailed = 5,
        /// <summary>
        /// Inserted IC card is not supported
        /// </summary>
        ICCardUnreadable = 6,
    }
}
