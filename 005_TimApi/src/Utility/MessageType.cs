namespace SOLVEFEN.TimApi.Utility {
    public enum MessageType
    {
        /// <summary>
        /// Values after M_INVALID are implicit, so inserting a member shifts every later number.
        /// Add new ones at the end.
        /// </summary>
        M_INVALID = 0, // Unkown invalid 
        E_START, // Start state machine
        E_ERROR, // Any error
        E_TIMER, // Timeout on a timer
        E_REQUEST, // Request start
        E_CONNECT, // Request connect to host
        E_DISCONNECT, // Request disconnect to host
        E_SOCKET_OPEN,  // Request socket open
        E_SOCKET_OPEN_FAILED, // Socket open failed
        E_SOCKET_CLOSED,  // Request socket close
        P_M_DATA, // Query wether to send request
        P_M_UDP_DATA, // UDP message
        E_SEND_NEXT_MSG, // Next message to be sent
        E_SEND_MSG_FINISHED, // There are no more message to be sent
        E_SOCKET_CONNECTED, // Socket connect success
        E_RR_RECEIVED, // Response is received   
        /// <summary>
        /// The Timer entries continue the same implicit numbering: TimerTaskTimeout is 16 and E_NO
        /// is 22.
        /// </summary>
        TimerTaskTimeout,  // Internal timeout timer
        TimerKeepAliveDisconnect,  // Timer for KeepAlive message -> for disconnect
        TimerKeepAliveCheck,  // Timer for KeepAlive message -> for check Connection
        TimerWakeUpDisconnect,  // to check wake up connection
        TimerDeadTimeout, // Dead state timeout
        E_YES,  // Yes for Y/N request
        E_NO    // No for Y/N request
    }
}
