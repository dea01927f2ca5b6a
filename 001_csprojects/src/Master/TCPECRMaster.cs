/*
 * Sends composed frames straight through Comm, and feeds received chunks to the decomposer under
 * readLock, passing each complete frame to HandleDecomposed. A non-null empty chunk means the
 * connection closed, so the master disconnects and then raises ConnectionErrorHandler.
 */
using System;
using ECR_API.Exceptions;
using ECR_API.Message.Composer;
using ECR_API.Message.Decomposer;

namespace ECR_API.Master
{
	public class TCPECRMaster: ECRMaster
	{
		public event ConnectionErrorHandler ConnectionErrorHandler;

		private volatile object sendMessageLock = new object();
		private object readLock = new object();

		public TCPECRMaster(TCPMessageComposer composer, TCPMessageDecomposer decomposer, CommunicationInterface comm) : base(composer, decomposer, comm) { }

		protected override void TransmitMessage(byte[] message)
		{
			// Failures are rethrown as ECRCommunicationException, with the original kept as the
			// inner exception.
			try { Comm.Send(message); }
			catch (ECRException e) { throw new ECRCommunicationException(e.Message, e); }
		}

		protected override void DataReceivedHandler(byte[] data)
		{
			lock (readLock)
			{
				if (null != data && 0 < data.Length)
				{
					uint res = 0;
					// Aggregate returns how many complete frames are now buffered; if it throws,
					// the error is reported and res stays 0.
					try { res = Decomposer.Aggregate(data); }
					catch (Exception e) { RaiseReceiveError("Error occured while aggregating data: '" + e.Message + "'"); }

					if (0 < res)
					{
						for (uint i = 0; i < res; i++)
						{
							try { HandleDecomposed(Decomposer.Decompose()); }
							catch (P2EDecompositionException) { RaiseReceiveError("Receive message retransmit requests exceeded."); }
						}
					}
				} else if(null != data && 0 == data.Length)
				{
					Disconnect();
					RaiseConnectionError("Connection closed");
				}
			}
		}

		protected void RaiseConnectionError(string errorDescription)
		{
			if(null != ConnectionErrorHandler) { ConnectionErrorHandler(errorDescription); }
		}
	}
}
