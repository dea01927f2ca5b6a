using System;



using ECR_API.Exceptions;

using ECR_API.Message;

using ECR_API.Message.E2P;

using ECR_API.Message.P2E;

namespace ECR_API
{
    /// <summary>
    /// Base for ECR front ends. It composes and sends E2P messages and decodes incoming P2E
    /// messages. Each typed event runs as a task on the executor thread, not on the receive thread.
    /// </summary>
    public abstract class ECRMaster
    {
        #region FIELDS

        /* Message block */
        private readonly E2PMessageComposer composer;

        private readonly P2EMessageDecomposer decomposer;

        private CommunicationInterface comm;

        private TaskExecutor eventExecutor;

        #endregion

        #region Task executor

        protected TaskExecutor EventExecutor
        {
            get { return eventExecutor; }
        }

        #endregion

        #region Lock objects

        private volatile object handleReceivedLock = new object();

        /// <summary>
        /// Serialises TransmitMessage, so frames from concurrent Send calls never interleave on the
        /// wire.
        /// </summary>
        private volatile object sendMessageLock = new object();

        #endregion

        #region EVENTS

        #region Errors

        /// <summary>
        /// Receives descriptions of messages that failed to decode or had no known type.
        /// </summary>
        public event ReceiveErrorHandler ReceiveErrorHandler;

        #endregion

        #region Response events

        public event P2EMessageHandler<AdministrativeResponse> AdministrativeResponseMessageHandler;

        public event P2EMessageHandler<AuthorisationResponse> AuthorisationResponseMessageHandler;

        public event P2EMessageHandler<BreakResponse> BreakResponseMessageHandler;

        #endregion

        #region Card insert events

        public event P2EMessageHandler<CardInsertEvent> CardInsertMessageHandler;

        public event P2EMessageHandler<CardRemovedEvent> CardRemovedMessageHandler;

        public event P2EMessageHandler<CheckTrack2Event> CheckTrack2EventMessageHandler;

        public event P2EMessageHandler<EMVApplicationEvent> EMVApplicationEventMessageHandler;

        #endregion

        #region General events

        public event P2EMessageHandler<Error> ErrorMessageHandler;

        public event P2EMessageHandler<Hold> HoldMessageHandler;

        public event P2EMessageHandler<PINEntryEvent> PINEntryEventMessageHandler;

        public event P2EMessageHandler<TerminalStatusResponse> TerminalStatusResponseMessageHandler;

        #endregion

        #region Reconciliation

        public event P2EMessageHandler<RecordReadyEvent> RecordReadyEventMessageHandler;

        #endregion

        #endregion

        #region PROPERTIES

        protected P2EMessageDecomposer Decomposer
        {
            get { return decomposer; }
        }

        protected CommunicationInterface Comm
        {
            get { return comm; }
        }

        #endregion

        public ECRMaster(E2PMessageComposer composer, P2EMessageDecomposer decomposer, CommunicationInterface comm)
        {
            this.composer = composer;

            this.decomposer = decomposer;

            this.comm = comm;

            // Subscribed once for the object's lifetime. Connect and Disconnect never add or
            // remove this handler.
            comm.DataReceived += DataReceivedHandler;

            // The executor starts Idle. Until Connect starts it, AddTask throws
            // InvalidOperationException.
            eventExecutor = new TaskExecutor();
        }

        #region Interface methods

        /// <summary>
        /// Connects to the external device.
        /// Resets <see cref="Decomposer"/> and starts the task executor.
        /// </summary>
        public virtual void Connect()
        {
            // Order matters. The decomposer is reset and the executor is running before the link
            // opens, so the first received bytes meet both ready.
            Decomposer.Reset();

            EventExecutor.Start();

            Comm.Connect();
        }

        /// <summary>
        /// Disconnects from the external device.
        /// Stops the task executor.
        /// </summary>
        public virtual void Disconnect()
        {
            // The link is closed before the executor stops. Stop lets tasks already queued run to
            // completion.
            Comm.Disconnect();

            EventExecutor.Stop();
        }

        /// <summary>
        /// Sends an E2P message to the external device.
        /// </summary>
        /// <param name="message">E2P message to send.</param>
        /// <remarks>
        /// Call <see cref="Connect()"/> first.
        /// This method is thread safe.
        /// </remarks>
        public void Send(E2PMessage message)
        {
            // Encoding and framing happen outside the lock. Only the transmission itself is
            // serialised.
            byte[] msg = composer.Compose(ECRMessage.EncodeMessageWithId(message));

            lock (sendMessageLock)
            {
                TransmitMessage(msg);
            }
        }

        #endregion

        #region Protected functions

        /// <summary>
        /// Transmits a composed message to the external device.
        /// </summary>
        /// <param name="message">Composed message.</param>
        protected abstract void TransmitMessage(byte[] message);

        #endregion

        #region Message received handlers

        /// <summary>
        /// Handles data received from the communication interface.
        /// </summary>
        /// <param name="data">Data received from the external device.</param>
        protected abstract void DataReceivedHandler(byte[] data);

        /// <summary>
        /// Decodes a decomposed message and raises an event determined by the message type.
        /// </summary>
        /// <param name="decomposedMessage">Decomposed message received from the external device.</param>
        /// <remarks>
        /// The event handler execution is encapsulated in a task object which is then queued
        /// in the task executor. Decoding errors are reported through <see cref="ReceiveErrorHandler"/>.
        /// </remarks>
        protected void HandleDecomposed(byte[] decomposedMessage)
        {
            try
            {
                // Decoding errors surface as ECRException and are reported through
                // ReceiveErrorHandler below.
                P2EMessage message = ECRMessage.DecodeMessageFromId(decomposedMessage);

                /* *** Control events and responses *** */
                Type messageType = message.GetType();
                // These branches compare exact types, so a subclass of any of these types lands in
                // the unknown branch. The only exception is RecordReadyEvent, which also accepts
                // derived types.
                if (typeof(AuthorisationResponse) == messageType)
                {
                    /* Authorization response */
                    ExecuteHandler<AuthorisationResponse>(AuthorisationResponseMessageHandler, message as AuthorisationResponse);
                }
                else if (typeof(AdministrativeResponse) == messageType)
                {
                    /* Adminitrative response */
                    ExecuteHandler<AdministrativeResponse>(AdministrativeResponseMessageHandler, message as AdministrativeResponse);
                }
                else if (typeof(Hold) == messageType)
                {
                    /* P2E Hold */
                    ExecuteHandler<Hold>(HoldMessageHandler, message as Hold);
                }
                else if (typeof(Error) == messageType)
                {
                    /* P2E Error */
                    ExecuteHandler<Error>(ErrorMessageHandler, message as Error);
                }
                else if (typeof(TerminalStatusResponse) == messageType)
                {
                    /* P2E Terminal status response */
                    ExecuteHandler<TerminalStatusResponse>(TerminalStatusResponseMessageHandler, message as TerminalStatusResponse);
                }
                /* ************************** */
                /* Card insertion events recognition block */
                else if (typeof(CardInsertEvent) == messageType)
                {
                    ExecuteHandler<CardInsertEvent>(CardInsertMessageHandler, message as CardInsertEvent);
                }
                else if (typeof(PINEntryEvent) == messageType)
                {
                    /* P2E PIN-entry event */
                    ExecuteHandler<PINEntryEvent>(PINEntryEventMessageHandler, message as PINEntryEvent);
                }
                else if (typeof(CardRemovedEvent) == messageType)
                {
                    /* P2E Card removal event */
                    ExecuteHandler<CardRemovedEvent>(CardRemovedMessageHandler, message as CardRemovedEvent);
                }
                else if (typeof(EMVApplicationEvent) == messageType)
                {
                    /* P2E EMV application selection event */
                    ExecuteHandler<EMVApplicationEvent>(EMVApplicationEventMessageHandler, message as EMVApplicationEvent);
                }
                else if (typeof(CheckTrack2Event) == messageType)
                {
                    /* P2E Check Track 2 event */
                    ExecuteHandler<CheckTrack2Event>(CheckTrack2EventMessageHandler, message as CheckTrack2Event);
                }
                else if (typeof(BreakResponse) == messageType)
                {
                    /* Break response */
                    ExecuteHandler<BreakResponse>(BreakResponseMessageHandler, message as BreakResponse);
                }
                else if (typeof(RecordReadyEvent).IsAssignableFrom(messageType))
                {
                    /* Record ready event */
                    ExecuteHandler<RecordReadyEvent>(RecordReadyEventMessageHandler, message as RecordReadyEvent);
                }
                else
                {
                    // Reached for any decoded type without a matching branch.
                    RaiseReceiveError("Unknown message received!");
                }
            }
            catch (ECRException e)
            {
                // Only ECRException is caught here. Other exceptions propagate to the caller of
                // HandleDecomposed.
                RaiseReceiveError(e.Message);
            }
        }

        /// <summary>
        /// The handler delegate is captured when the task is queued. With no subscriber, the
        /// message is dropped, and anyone who subscribes later does not get it.
        /// </summary>
        private void ExecuteHandler<T>(P2EMessageHandler<T> handler, T message) where T : P2EMessage
        {
            if (handler != null)
                EventExecutor.AddTask(new Tasks.P2EMessageTask<T>(handler, message));
        }

        protected void RaiseReceiveError(string errorDescription)
        {
            // AddTask throws InvalidOperationException unless the executor is Running.
            if (ReceiveErrorHandler != null)
                EventExecutor.AddTask(new Tasks.ReceiveErrorTask(ReceiveErrorHandler, errorDescription));
        }

        #endregion
    }
}
