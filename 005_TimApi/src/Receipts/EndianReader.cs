/*
 * Reads binary data most significant byte first. The two unsigned integer reads are overridden to
 * assemble their bytes in big-endian order, and strings carry a one-byte length prefix.
 */
using System.IO;
using System.Text;

namespace SOLVEFEN.TimApi.Receipts
{
    /// <summary>
    /// Reads big-endian numbers and length-prefixed (1 byte) UTF-8 strings.
    /// </summary>
    public class EndianReader : BinaryReader
    {
        public EndianReader(Stream stream) : base(stream, Encoding.UTF8)
        {
        }

        public override ushort ReadUInt16()
        {
            byte[] b = ReadBytes(2);
            if (b.Length < 2)
            {
                throw new EndOfStreamException();
            }
            // The first byte is the high byte, so 0x01 0x02 yields 258.
            return (ushort)((b[0] << 8) | b[1]);
        }

        public override uint ReadUInt32()
        {
            byte[] b = ReadBytes(4);
            if (b.Length < 4)
            {
                throw new EndOfStreamException();
            }
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }

        public string ReadString8()
        {
            // ReadByte throws EndOfStreamException at the end of the stream. Because the length is
            // a single byte, a string holds at most 255 bytes, and a length of 0 gives an empty
            // string.
            int length = ReadByte();
            byte[] b = ReadBytes(length);
            if (b.Length < length)
            {
                throw new EndOfStreamException();
            }
            return Encoding.UTF8.GetString(b);
        }
    }
}
