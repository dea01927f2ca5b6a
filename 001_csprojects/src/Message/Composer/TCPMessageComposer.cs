/*
 * Prefixes the body with its length as two bytes, high byte first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ECR_API.Message.Composer
{
	public class TCPMessageComposer: E2PMessageComposer
	{
		internal override byte[] Compose(byte[] body)
		{
			List<byte> result = new List<byte>();

			byte[] encodedLength = BitConverter.GetBytes((UInt16)body.Length);
			// BitConverter yields host byte order, so little-endian hosts reverse it; a 300-byte
			// body gives 01 2C.
			result.AddRange(BitConverter.IsLittleEndian ? encodedLength.Reverse() : encodedLength);
			result.AddRange(body);

			return result.ToArray();
		}
	}
}
