namespace SOLVEFEN.TimApi.Comm
{
    /// <summary>
    /// Interface-Variable um den Schnittstellentyp anzugeben
    /// </summary>
    public enum ProtocolTypes
    {
        /// <summary>
        /// Parameterfehler
        /// </summary>
        protUndefined, // Parameter error
        /// <summary>
        /// XML-Schnittstelle, Nachrichten in XML-Struktur
        /// </summary>
        protSIXmlXML, // XML-Interface protocol for message structure XML
        /// <summary>
        /// XML-Schnittstelle, Nachrichten in kurzer XML-Struktur
        /// </summary>
        protSIXmlShortXML, // XML-Interface protocol for message structure short XML
        /// <summary>
        /// XML-Schnittstelle, Nachrichten in TLV-Notation
        /// </summary>
        protSIXmlTLV	// XML-Interface protocol for message structure TLV
    }
}
