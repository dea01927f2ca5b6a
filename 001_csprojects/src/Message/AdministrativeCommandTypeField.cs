namespace ECR_API.Message
{
    /// <summary>
    /// The values are explicit and not contiguous. There is no member for 0, so
    /// default(AdministrativeCommandTypeField) matches no named command. A new member needs a value
    /// not already used here.
    /// </summary>
    public enum AdministrativeCommandTypeField : ushort
    {
        /// <summary>
        /// Logon
        /// </summary>
        Logon = 0x01,
        /// <summary>
        /// Logoff
        /// </summary>
        Logoff = 0x02,
        /// <summary>
        /// Close day
        /// </summary>
        CloseDay = 0x0A,
        /// <summary>
        /// Last Close Day result
        /// </summary>
        LastCloseDayResult = 0x0B,
        /// <summary>
        /// Handshake
        /// </summary>
        Handshake = 0x14,
        /// <summary>
        /// Returns the protocol version number
        /// </summary>
        GetProtocolVersionInformation = 0x1E,
        /// <summary>
        /// Returns Terminal Totals
        /// </summary>
        GetTerminalTotals = 0x50,
        /// <summary>
        /// Read magnetic card tracks
        /// </summary>
        ReadMagneticCardTracks = 0x5A,
        /// <summary>
        /// Reset Terminal
        /// </summary>
        ResetTerminal = 0x5B,
        /// <summary>
        /// Printing text with formatting options on the terminal printer
        /// </summary>
        Print = 0x5C,
        /// <summary>
        /// Initializes TMS
        /// </summary>
        CallTMS = 0x63,
    }
}
