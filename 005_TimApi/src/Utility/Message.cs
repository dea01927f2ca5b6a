namespace SOLVEFEN.TimApi.Utility {
    /// <summary>
    /// Message delivered by the MessageHandler to a MessageTarget
    /// </summary>
    public class Message
    {
        public MessageType type;
        /// <summary>
        /// The constructor never sets data, so it stays null unless a caller assigns it.
        /// </summary>
        public object data;

        public Message(MessageType type)
        {
            this.type = type;
        }

        public static string Name(MessageType type)
        {
            return type.ToString();
        }
    }
}
