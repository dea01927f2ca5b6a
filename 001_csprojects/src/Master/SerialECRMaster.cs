using ECR_API.Exceptions;
using ECR_API.Message;
using ECR_API.Message.Checksum;
using ECR_API.Message.Composer;
using ECR_API.Message.Decomposer;
using System;
using System.Threading;
using System.Timers;

namespace ECR_API.Master
{
	/// <summary>
	/// Serial master: every send waits for a 0x06 or 0x15 reply, resends on 0x15 up to
	/// MaxSendAttempts, and sends 0x15 back for received frames that fail to decompose.
	/// </summary>
	public class SerialECRMaster: ECRMaster
	{
		/// <summary>
		/// Waiting holds TransmitMessage in its loop; the timer callback, the receive handler or a
		/// failed send moves it to another state.
		/// </summary>
		protected enum SendState { Waiting, ACK, NACK, Timeout, CommunicationError }

		private ushort maxReceiveAttempts = 3;
		/// <summary>
		/// The maximum number of attempts the master will make to receive a response from terminal.
		/// </summary>
		/// <remarks>
		/// <para>Default value is 3.</para>
		/// <para>If the master receives a response, that can not be decomposed after converting it to a list of bytes, a request will be made to the terminal to repeat the message. Requests are made until <see cref="MaxReceiveAttempts"/> is reached.</para>
		/// <para>If <see cref="MaxReceiveAttempts"/> is reached, the exception is internally caught and does not propagate.</para>
		/// </remarks>
		/// <exception cref="System.ArgumentException">Setting MaxReceiveAttempts to a value 0 will cause an ArgumentException to be thrown.</exception>
		public ushort MaxReceiveAttempts
		{
			get { return this.maxReceiveAttempts; }
			set 
			{
				if(value == 0) { throw new ArgumentException("MaxReceiveAttempts value has to be greater than 0."); }
				this.maxReceiveAttempts = value; 
			}
		}

		private ushort maxSendAttempts = 3;
		/// <summary>
		/// The maximum number of attempts the master will make to send a message.
		/// </summary>
		/// <remarks>
		/// <para>Default value is 3.</para>
		/// <para>If the master receives a NAK as a response, an attempt to send the message is made until <see cref="MaxSendAttempts"/> is reached.</para>
		/// </remarks>
		/// <exception cref="System.ArgumentException">Setting MaxSendAttempts to a value 0 will cause an ArgumentException to be thrown.</exception>
		public ushort MaxSendAttempts
		{
			get { return this.maxSendAttempts; }
			set 
			{
				if (value == 0) { throw new ArgumentException("MaxSendAttempts value has to be greater than 0."); }
				this.maxSendAttempts = value; 
			}
		}

		/// <summary>
		/// Gets and sets Send Timeout in milliseconds expressed as an unsigned integer.
		/// </summary>
		/// <remarks>
		/// <para>Sets the number of milliseconds the master will wait to send a message while connection is alive.</para>
		/// <para>Default value is 10000.</para>
		/// </remarks>
		public uint SendTimeout { get; set; }

		private byte[] lastMessageSent;
		private ushort executedSendAttempts;
		private ushort executedReceiveAttempts;
		/// <summary>
		/// Volatile because the timer thread and the receive handler write it while TransmitMessage
		/// spins reading it.
		/// </summary>
		private volatile SendState lastSendState;
		private volatile string sendStateMessage;
		private object readLock = new object();

		public SerialECRMaster(SerialMessageComposer composer, SerialMessageDecomposer decomposer, CommunicationInterface comm)
			: base(composer, decomposer, comm)
		{
			// Set through the properties, so the nonzero check in each setter runs.
			MaxReceiveAttempts = 3;
			MaxSendAttempts = 3;
			SendTimeout = 10000;
		}

		/// <summary>
		/// Connects the ECR to the terminal.
		/// </summary>
		/// <remarks>ECR communication connection can only be established if there is no existing connection.</remarks>
		/// <exception cref="ECR_API.Exceptions.ECRConnectionException">
		/// Throw if opening a port on a serial communication object has failed or if maximum attempt number has been exceeded in which case <see cref="ECR_API.Exceptions.ECRConnectionException"/> exception's inner exception will contain <see cref="ECR_API.Exceptions.ECRTimeoutException"/> exception.
		/// </exception>
		public override void Connect()
		{
			// Retransmit requests left over from an earlier connection do not count against the
			// new one.
			executedReceiveAttempts = 0;

			base.Connect();
		}

		protected override void TransmitMessage(byte[] message)
		{
			// Checked first because a zero interval would make the Timer constructor throw
			// ArgumentException instead.
			if(0 == SendTimeout) { throw new ECRTimeoutException("Timer value set to 0."); }
			// One timer covers the whole exchange, including every resend after a 0x15, not each
			// attempt.
			System.Timers.Timer timer = new System.Timers.Timer(SendTimeout);
			// Fires once, so an elapse sets Timeout a single time.
			timer.AutoReset = false;
			timer.Elapsed += SendTimerElapsed;
			timer.Start();

			// Stored before the first send because DataReceivedHandler resends lastMessageSent on
			// 0x15.
			lastMessageSent = message;
			executedSendAttempts = 0;
			lastSendState = SendState.Waiting;
			sendStateMessage = null;
			SendMessage();

			// Blocks the calling thread until state leaves Waiting; Sleep(0) only yields the rest
			// of the time slice.
			while (SendState.Waiting == lastSendState) { Thread.Sleep(0); }
			timer.Stop();
			// Unhooked so this timer is no longer tied to the instance once the wait is over.
			timer.Elapsed -= SendTimerElapsed;

			// ACK matches no case, so the method returns without throwing.
			switch (lastSendState)
			{
				case SendState.NACK:
					throw new E2PMessageRefusedException("The E2P message was refused by terminal" + ((null == sendStateMessage) ? "." : ": '" + sendStateMessage + "'."));
				case SendState.Timeout:
					throw new ECRTimeoutException("Send timeout elapsed" + ((null == sendStateMessage) ? "." : ": '" + sendStateMessage + "'."));
				case SendState.CommunicationError:
					throw new ECRCommunicationException("Communciation error occured during send process" + ((null == sendStateMessage) ? "." : ": '" + sendStateMessage + "'."));
			}
		}

		private void SendTimerElapsed(object sender, ElapsedEventArgs e)
		{
			lastSendState = SendState.Timeout;
		}

		private void SendMessage()
		{
			// Counted before the attempt, so the first send is attempt 1; with MaxSendAttempts 3,
			// three sends go out and a third 0x15 ends in NACK.
			executedSendAttempts++;
			try { Comm.Send(lastMessageSent); }
			catch (ECRException exception)
			{
				// Leaving Waiting here ends the wait loop, also when the failed send was a resend
				// from the receive handler.
				lastSendState = SendState.CommunicationError;
				sendStateMessage = exception.Message;
			}
		}

		protected override void DataReceivedHandler(byte[] data)
		{
			// Serializes handler calls so the decomposer buffer and the attempt counters are never
			// updated concurrently.
			lock (readLock)
			{
				if (null != data && 0 < data.Length)
				{
					// A leading 0x15 counts as a send reply only while Decomposer.IsEmpty;
					// otherwise the chunk goes to the decomposer as data.
					if (Decomposer.IsEmpty && 0x15 == data[0])
					{
						if (MaxSendAttempts > executedSendAttempts) { SendMessage(); }
						else { lastSendState = SendState.NACK; }
						return;
					}

					byte[] dataToHandle;
					// A leading 0x06 is stripped, and any bytes after it in the same chunk are
					// still handled as incoming data.
					if (Decomposer.IsEmpty && 0x06 == data[0])
					{
						lastSendState = SendState.ACK;
						// A chunk holding only 0x06 yields an empty array, which HandleResponse
						// ignores.
						dataToHandle = new byte[data.Length - 1];
						if (1 < data.Length) { Array.Copy(data, 1, dataToHandle, 0, data.Length - 1); }
					}
					else { dataToHandle = data; }

					HandleResponse(dataToHandle);
				}
			}
		}

		/// <summary>
		/// Handles data from terminal that is not a response to send request but rather a request itself.
		/// </summary>
		/// <param name="part">Received data</param>
		private void HandleResponse(byte[] part)
		{
			// Empty input is ignored and leaves the decomposer untouched.
			if (0 != part.Length)
			{
				uint res = 0;
				// res is the number of messages to decompose; if Aggregate throws, res stays 0 and
				// nothing is decomposed.
				try { res = Decomposer.Aggregate(part); }
				catch (Exception e) { RaiseReceiveError("Error occured while aggregating data: '" + e.Message + "'"); }

				if (0 < res)
				{
					for (uint i = 0; i < res; i++)
					{
						try
						{
							byte[] decomposed = Decomposer.Decompose();
							try
							{
								// 0x06 goes out before handling, so the terminal receives it even
								// if HandleDecomposed then throws.
								Comm.Send(new byte[] { 0x06 });
								HandleDecomposed(decomposed);
							}
							catch (Exception e) { RaiseReceiveError("Error occured while responding to a received message: '" + e.Message + "'"); }
							// Reset after each successful decomposition, so the retry limit
							// applies to consecutive failures only.
							executedReceiveAttempts = 0;
						}
						catch (P2EDecompositionException)
						{
							// With MaxReceiveAttempts 3, three 0x15 requests are sent in a row;
							// the fourth consecutive failure raises the error and resets the
							// count.
							if (MaxReceiveAttempts > executedReceiveAttempts)
							{
								executedReceiveAttempts++;
								try { Comm.Send(new byte[] { 0x15 }); }
								catch (Exception e) { RaiseReceiveError("Error occured while responding to a received message: '" + e.Message + "'"); }
							}
							else
							{
								executedReceiveAttempts = 0;
								RaiseReceiveError("Receive message retransmit requests exceeded.");
							}
						}
					}
				}
			}
		}
	}
}
