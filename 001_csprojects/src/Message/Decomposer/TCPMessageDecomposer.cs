/*
 * Unwraps frames that carry a two-byte, high-byte-first length header, as TCPMessageComposer
 * builds them, and checks the header against the bytes that follow it.
 */
using System;
using System.Linq;
using ECR_API.Exceptions;

namespace ECR_API.Message.Decomposer
{
	public class TCPMessageDecomposer: ExtendedMessageDecomposer
	{
		protected override byte[] ExecuteDecompose(byte[] message)
		{
			if (2 > message.Length) { throw new P2EDecompositionException("Received message too short: " + message.Length); }

			UInt16 messageLength = BitConverter.ToUInt16(BitConverter.IsLittleEndian ? message.Take(2).Reverse().ToArray() : message.Take(2).ToArray(), 0);
			byte[] realBody = message.Skip(2).ToArray();

			if (messageLength != realBody.Length) { throw new P2EDecompositionException("Received message body length does not match: received " + realBody.Length + "; should be " + messageLength); }

			return message.Skip(2).ToArray();
		}

		protected override int FindEndIndex(byte[] buffer, int startIndex)
		{
			if (2 > buffer.Length - startIndex) { return -1; }

			UInt16 messageLength = 0;
			messageLength = BitConverter.ToUInt16(BitConverter.IsLittleEndian ? buffer.Skip(startIndex).Take(2).Reverse().ToArray() : buffer.Take(2).ToArray(), 0);

			// Returns the index of the frame's last byte, header included; for 00 03 61 62 63 at
			// start 0 this is 4, and it is -1 until all the bytes arrive.
			if (buffer.Length - startIndex >= messageLength + 2) { return messageLength + startIndex + 1; }
			return -1;
		}
	}
}
