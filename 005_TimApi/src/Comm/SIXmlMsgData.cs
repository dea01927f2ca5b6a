/*
 * Pairs one raw message byte array with its channel; the constructor casts the channel number
 * straight to ProtocolTypes without checking it.
 */
namespace SOLVEFEN.TimApi.Comm
{
    public class SIXmlMsgData
    {
        public SIXmlMsgData(int channel, byte[] data)
        {
            prot = (ProtocolTypes)channel;
            message = data;
        }

        public SIXmlMsgData() {}

        public ProtocolTypes prot { get; set; }
        public byte[] message { get; set; }
    }
}
