namespace SOLVEFEN.TimApi.StateMachine.Saferpay
{
    #region imports
    using System;
    using System.Collections.Generic;
    using SOLVEFEN.TimApi.Backends;
    using SOLVEFEN.TimApi.Constants;
    using SOLVEFEN.TimApi.Protocol;
    using SOLVEFEN.TimApi.Protocol.Constants.Saferpay;
    using SOLVEFEN.TimApi.Protocol.Saferpay;
    using SOLVEFEN.TimApi.StateMachine.Saferpay.States;
    using SOLVEFEN.TimApi.Utility.Logger;

    using ResultCode = SOLVEFEN.TimApi.Constants.ResultCode;
    using TransactionType = SOLVEFEN.TimApi.Constants.TransactionType;
    #endregion

    /// <summary>
    /// Implementation of the TIM state machine for backend Saferpay.
    /// </summary>
    public class StateMachine : AbstractContext
    {
        #region settings
        /// <summary>
        /// Name of the Saferpay state machine logger. Is a child of the backend Saferpay logger.
        /// </summary>
        public static string LOGGER_NAME = "TimApi.StateMachine";

        /// <summary>
        /// Name of the Saferpay state machine class.
        /// </summary>
        public static string CLASS_NAME = "SIX.TimApi.StateMachine.Saferpay.StateMachine";
        #endregion

        #region placeholders
        /// <summary>
        /// Placeholder for the Saferpay backend to work with.
        /// </summary>
        private BackendSaferpay backend;

        /// <summary>Placeholder for the request transaction AuthorizeDirect used by the backend Saferpay.</summary>
        private Request_AuthorizeDirect requestAuthorizeDirect = null;

        /// <summary>Placeholder for the request transaction AuthorizeReferenced used by the backend Saferpay.</summary>
        private Request_AuthorizeReferenced requestAuthorizeReferenced = null;

        /// <summary>Placeholder for the request transaction RefundDirect used by the backend Saferpay.</summary>
        private Request_RefundDirect requestRefundDirect = null;

        /// <summary>Placeholder for the request transaction Refund used by the backend Saferpay.</summary>
        private Request_Refund requestRefund = null;

        /// <summary>Placeholder for the request transaction Capture used by the backend Saferpay.</summary>
        private Request_Capture requestCapture = null;

        /// <summary>Placeholder for the request transaction InsertAlias used by the backend Saferpay.</summary>
        private Request_InsertAlias requestInsertAlias = null;

        /// <summary>Placeholder for the transaction reference for TransactionLookup used by the backend Saferpay.</summary>
        private string lookupTransactionReference = null;

        /// <summary>Placeholder for the stored transaction from acquired via request including transaction lookup.</summary>
        private Transaction storedTransaction = null;

        /// <summary>Placeholder for the stored payment means from the transaction result.</summary>
        private PaymentMeans storedPaymentMeans = null;

        /// <summary>Placeholder for the received answer from the server.</summary>
        private JsonNode lastReceivedMessage = null;
        #endregion
        #region constructor
        /// <summary>
        /// Initializes the Saferpay state machine. This method is called by the framework, so don't call it yourself.
        /// </summary>
        /// <param name="backend"><see cref="SIX.TimApi.Backends.BackendSaferpay"/> instance.</param>
        /// <exception cref="System.InvalidOperationException">Missing backend instance.</exception>
        internal StateMachine(BackendSaferpay backend)
        {
            // check if state machine works in correct environment
            logger = new Logger(LOGGER_NAME, backend.Terminal.logger);
            logger.entering(CLASS_NAME, "<constructor>");
            if (backend == null)
            {
                throw new System.InvalidOperationException("backend == null");
            }

            this.backend = backend;
            logger.exiting(CLASS_NAME, "<constructor>");
        }
        #endregion
        #region destructor
        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            logger.entering(CLASS_NAME, "dispose");

            logger.exiting(CLASS_NAME, "dispose");
        }
        #endregion

        #region property getter and setter
        /// <summary>
        /// Returns the wrapped <see cref="BackendSaferpay"/> instance.
        /// </summary>
        /// <returns>returns wrapped instance</returns>
        internal BackendSaferpay getBackend()
        {
            return this.backend;
        }

        /// <summary>
        /// Returns the saved <see cref="Request_AuthorizeDirect"/> transaction request.
        /// </summary>
        /// <returns>saved transaction request</returns>
        public Request_AuthorizeDirect getRequestAuthorizeDirect()
        {
            return this.requestAuthorizeDirect;
        }

        /// <summary>
        /// Saves the <see cref="Request_AuthorizeDirect"/> for the next transaction request.
        /// </summary>
        /// <param name="request">transaction request</param>
        public void setRequestAuthorizeDirect(Request_AuthorizeDirect request)
        {
            this.requestAuthorizeDirect = request;
        }

        /// <summary>
        /// Returns the saved <see cref="Request_AuthorizeReferenced"/> transaction request.
        /// </summary>
        /// <returns>saved transaction request</returns>
        public Request_AuthorizeReferenced getRequestAuthorizeReferenced()
        {
            return this.requestAuthorizeReferenced;
        }

        /// <summary>
        /// Saves the <see cref="Request_AuthorizeReferenced"/> for the next transaction request.
        /// </summary>
        /// <param name="request">transaction request</param>
        public void setRequestAuthorizeReferenced(Request_AuthorizeReferenced request)
        {
            this.requestAuthorizeReferenced = request;
        }

        /// <summary>
        /// Returns the saved <see cref="Request_RefundDirect"/> transaction request.
        /// </summary>
        /// <returns>saved transaction request</returns>
        public Request_RefundDirect getRequestRefundDirect()
        {
            return this.requestRefundDirect;
        }

        /// <summary>
        /// Saves the <see cref="Request_RefundDirect"/> for the next transaction request.
        /// </summary>
        /// <param name="request">transaction request</param>
        public void setRequestRefundDirect(Request_RefundDirect request)
        {
            this.requestRefundDirect = request;
        }

        /// <summary>
        /// Returns the saved <see cref="Request_Refund"/> transaction request.
        /// </summary>
        /// <returns>saved transaction request</returns>
        public Request_Refund getRequestRefund()
        {
            return this.requestRefund;
        }

        /// <summary>
        /// Saves the <see cref="Request_Refund"/> for the next transaction request.
        /// </summary>
        /// <param name="request">transaction request</param>
        public void setRequestRefund(Request_Refund request)
        {
            this.requestRefund = request;
        }

        /// <summary>
        /// Returns the saved <see cref="Request_InsertAlias"/> transaction request.
        /// </summary>
        /// <returns>saved transaction request</returns>
        public Request_InsertAlias getRequestInsertAlias()
        {
            return this.requestInsertAlias;
        }

        /// <summary>
        /// Saves the <see cref="Request_InsertAlias"/> for the next transaction request.
        /// </summary>
        /// <param name="requestInsertAlias">transaction request</param>
        public void setRequestInsertAlias(Request_InsertAlias requestInsertAlias)
        {
            this.requestInsertAlias = requestInsertAlias;
        }

        /// <summary>
        /// Returns the saved <see cref="Request_Capture"/> transaction request.
        /// </summary>
        /// <returns>saved transaction request</returns>
        public Request_Capture getRequestCapture()
        {
            return this.requestCapture;
        }

        /// <summary>
        /// Saves the <see cref="Request_Capture"/> for the next transaction request.
        /// </summary>
        /// <param name="requestCapture">transaction request</param>
        public void setRequestCapture(Request_Capture requestCapture)
        {
            this.requestCapture = requestCapture;
        }

        /// <summary>
        /// Returns the transaction reference for the next TransactionLookup.
        /// </summary>
        /// <returns>saved transaction reference</returns>
        public string getLookupTransactionReference()
        {
            return this.lookupTransactionReference;
        }

        /// <summary>
        /// Saves the transaction reference for the next TransactionLookup.
        /// </summary>
        /// <param name="lookupTransactionReference">transaction reference</param>
        public void setLookupTransactionReference(string lookupTransactionReference)
        {
            this.lookupTransactionReference = lookupTransactionReference;
        }

        /// <summary>
        /// Returns the received server answer from the gateway.
        /// </summary>
        /// <returns>received answer</returns>
        public JsonNode getLastReceivedMessage()
        {
            return this.lastReceivedMessage;
        }

        /// <summary>
        /// Saves the answer received answer from the gateway.
        /// </summary>
        /// <param name="message">received answer</param>
        public void setLastReceivedMessage(JsonNode message)
        {
            this.lastReceivedMessage = message;
        }
        #endregion

        #region conditions
        /// <summary>
        /// Checks if the TIM should complete a two-phase transaction automatically.
        /// </summary>
        /// <returns></returns>
        public override bool conditionIsEnabledAutoCommit()
        {
            // Read on every call, so a changed setting applies to the next decision without
            // rebuilding the state machine.
            return this.backend.Settings.AutoCommit;
        }
        #endregion

        #region actions
        /// <summary>
        /// Clears all local stored data inside the state machine to prepare it 
        /// for the the next transaction.
        /// </summary>
        public override void actionClearStoredData()
        {
            // All stored requests and responses are reset together. The send actions use whatever
            // is stored, so a request left from an earlier transaction would otherwise be sent
            // again. actionCapture builds a fresh request only when requestCapture is null.
            this.requestAuthorizeDirect = null;
            this.requestAuthorizeReferenced = null;
            this.requestRefundDirect = null;
            this.requestRefund = null;
            this.requestCapture = null;
            this.requestInsertAlias = null;

            this.lookupTransactionReference = null;
            this.storedTransaction = null;
            this.storedPaymentMeans = null;
            this.lastReceivedMessage = null;
        }

        /// <summary>
        /// State Action - Starts the state machine so it can process a transaction.
        /// </summary>
        public override void actionInitialize()
        {
            // nothing to do
        }

        /// <summary>
        /// State Action - Initialisierung des Erst- oder Folgeauftrags
        /// durch den entsprechenden Kanal.
        /// </summary>
        public override void actionAuthorize()
        {
            // nothing to do
        }

        /// <summary>
        /// State Action - Sendet die Erstauftrags-Anfrage an den Server.
        /// </summary>
        public override void actionAuthorizeDirect()
        {
            logger.entering(CLASS_NAME, "actionAuthorizeDirect");

            // The request must have been stored with setRequestAuthorizeDirect before this action
            // runs. A null here throws NullReferenceException before anything is sent.
            Request_AuthorizeDirect request = this.requestAuthorizeDirect;
            // The header is rebuilt on every send, so a stored request never carries an old
            // RequestId. Each send consumes the next backend sequence number, which gives every
            // request its own RequestId. RetryIndicator 0 marks it as a first attempt, not a
            // repeat.
            request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
            request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
            request.RequestHeader.RetryIndicator = 0;

            this.backend.sendRequest(HttpPostCode.Enum.AuthorizeDirect, request);

            logger.exiting(CLASS_NAME, "actionAuthorizeDirect");
        }

        /// <summary>
        /// State Action - Sends the primary authorization request to the gateway.
        /// </summary>
        public override void actionAuthorizeReferenced()
        {
            logger.entering(StateMachine.CLASS_NAME, "actionAuthorizeReferenced");

            // Must be stored with setRequestAuthorizeReferenced first. The header follows the same
            // rule as actionAuthorizeDirect: rebuilt, new sequence number, first attempt.
            Request_AuthorizeReferenced request = this.requestAuthorizeReferenced;
            request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
            request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
            request.RequestHeader.RetryIndicator = 0;

            this.backend.sendRequest(HttpPostCode.Enum.AuthorizeReferenced, request);

            logger.exiting(StateMachine.CLASS_NAME, "actionAuthorizeReferenced");
        }

        /// <summary>
        /// State Action - Sendet die Erstgutschrift-Anfrage an den Server.
        /// </summary>
        public override void actionRefundDirect()
        {
            logger.entering(CLASS_NAME, "actionRefundDirect");

            // Must be stored with setRequestRefundDirect first. Same header rule as the other send
            // actions.
            Request_RefundDirect request = this.requestRefundDirect;
            request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
            request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
            request.RequestHeader.RetryIndicator = 0;

            this.backend.sendRequest(HttpPostCode.Enum.RefundDirect, request);

            logger.exiting(CLASS_NAME, "actionRefundDirect");
        }

        /// <summary>
        /// State Action - Sendet die Folgegutschrift-, Reversal- oder Refund-Anfrage an den Server.
        /// </summary>
        public override void actionRefund()
        {
            logger.entering(CLASS_NAME, "actionRefund");

            // Must be stored with setRequestRefund first. actionProcessResponseAcquireTransaction
            // may have added a capture reference to it.
            Request_Refund request = this.requestRefund;
            request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
            request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
            request.RequestHeader.RetryIndicator = 0;

            this.backend.sendRequest(HttpPostCode.Enum.Refund, request);

            logger.exiting(CLASS_NAME, "actionRefund");
        }

        /// <summary>
        /// State Action - Sends the primary capture request to the gateway.
        /// </summary>
        public override void actionCapture()
        {
            logger.entering(CLASS_NAME, "actionCapture");

            // Capture also runs without a prepared request. In that case only the reference and
            // header are filled in here.
            Request_Capture request = this.requestCapture;
            if (request == null)
            {
                request = new Request_Capture();
            }
            // The reference is always replaced with the id of the stored transaction, whatever the
            // prepared request held. storedTransaction must come from an earlier authorization or
            // lookup response, otherwise this throws NullReferenceException.
            request.TransactionReference = new TransactionReference();
            request.TransactionReference.TransactionId = this.storedTransaction.Id;
            request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
            request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
            request.RequestHeader.RetryIndicator = 0;

            this.backend.sendRequest(HttpPostCode.Enum.Capture, request);

            logger.exiting(CLASS_NAME, "actionCapture");
        }

        /// <summary>
        /// State Action - Sends the primary rollback request to the gateway.
        /// </summary>
        public override void actionCancel()
        {
            logger.entering(CLASS_NAME, "actionCancel");
            // Cancel has no prepared request and only targets the stored transaction. It therefore
            // refuses to run before a response has stored one.
            if (this.storedTransaction == null)
            {
                throw new System.ArgumentException("no referenced transaction found");
            }

            Request_Cancel request = new Request_Cancel();
            TransactionReference transactionReference = new TransactionReference();
            transactionReference.TransactionId = this.storedTransaction.Id;
            request.TransactionReference = transactionReference;
            request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
            request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
            request.RequestHeader.RetryIndicator = 0;

            this.backend.sendRequest(HttpPostCode.Enum.Cancel, request);

            logger.exiting(CLASS_NAME, "actionCancel");
        }

        /// <summary>
        /// State Action - Sends the insert alias request to the gateway.
        /// </summary>
        public override void actionInsertAlias()
        {
            logger.entering(StateMachine.CLASS_NAME, "actionInsertAlias");

            Request_InsertAlias request = this.requestInsertAlias;
            request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
            request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
            request.RequestHeader.RetryIndicator = 0;

            this.backend.sendRequest(HttpPostCode.Enum.InsertAlias, request);

            logger.exiting(StateMachine.CLASS_NAME, "actionInsertAlias");
        }

        /// <summary>
        /// State Action - Sendet das Tagesabschluss-Kommando an den Server.
        /// </summary>
        public override void actionBatchClose()
        {
            logger.entering(CLASS_NAME, "actionBatchClose");

            Request_BatchClose request = new Request_BatchClose();
            // If the terminal id setting cannot be converted to a 64-bit integer, Convert throws
            // before the request is sent.
            request.TerminalId = Convert.ToInt64(this.backend.Settings.SaferpayTerminalId);
            request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
            request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
            request.RequestHeader.RetryIndicator = 0;

            this.backend.sendRequest(HttpPostCode.Enum.BatchClose, request);

            logger.exiting(CLASS_NAME, "actionBatchClose");
        }

        /// <summary>
        /// State Action - Sendet die Transaktionssuche an den Server.
        /// Es erfolgt eine Suche mittels Referenznummer, die Kartennummer wird nicht validiert!
        /// </summary>
        public override void actionTransactionLookup()
        {
            logger.entering(CLASS_NAME, "actionTransactionLookup");

            // A null reference is rejected here, before any conversion or request.
            if (this.lookupTransactionReference == null)
            {
                throw new ArgumentException("no valid transaction reference given");
            }

            TransactionReference transactionReference = ConvertTimApi2Saferpay.createTransactionReference(this.lookupTransactionReference);
            // A reference that yields a Saferpay transaction id is looked up with Inquire. Any
            // other shape leaves TransactionId unset and goes to AcquireTransaction with the full
            // reference unchanged.
            if (transactionReference.TransactionId != null)
            {
                Request_Inquire request = new Request_Inquire();
                request.TerminalId = Convert.ToInt64(this.backend.Settings.SaferpayTerminalId);
                request.TransactionReference = transactionReference;
                request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
                request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
                request.RequestHeader.RetryIndicator = 0;

                this.backend.sendRequest(HttpPostCode.Enum.Inquire, request);
            }
            else
            {
                Request_AcquireTransaction request = new Request_AcquireTransaction();
                request.TerminalId = Convert.ToInt64(this.backend.Settings.SaferpayTerminalId);
                request.SixTransactionReference = this.lookupTransactionReference;
                request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
                request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
                request.RequestHeader.RetryIndicator = 0;

                this.backend.sendRequest(HttpPostCode.Enum.AcquireTransaction, request);
            }

            logger.exiting(CLASS_NAME, "actionTransactionLookup");
        }

        /// <summary>
        /// State Action - Sendet die Transaktionssuche an den Server.
        /// Es erfolgt eine Suche mittels Referenznummer, die Kartennummer wird nicht validiert!
        /// </summary>
        public override void actionAcquireTransaction()
        {
            // Same request as the AcquireTransaction branch of actionTransactionLookup, without
            // trying Inquire first.
            logger.LogMethod(CLASS_NAME, "actionAcquireTransaction", () => {
                Request_AcquireTransaction request = new Request_AcquireTransaction();
                request.TerminalId = Convert.ToInt64(this.backend.Settings.SaferpayTerminalId);
                request.SixTransactionReference = this.lookupTransactionReference;
                request.RequestHeader = ConvertTimApi2Saferpay.createRequestHeader(this.backend.Terminal);
                request.RequestHeader.RequestId = backend.consumeNextSequenceNumber().ToString();
                request.RequestHeader.RetryIndicator = 0;

                this.backend.sendRequest(HttpPostCode.Enum.AcquireTransaction, request);
            });
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Initialisierungsanfrage.
        /// </summary>
        public override void actionProcessResponseInitialize()
        {
            // nothing to do
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Initialisierungsanfrage.
        /// </summary>
        public override void actionProcessResponseAuthorize()
        {
            // nothing to do
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Erstauftragsanfrage.
        /// </summary>
        public override void actionProcessResponseAuthorizeDirect()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseAuthorizeDirect");
            try
            {
                Response_AuthorizeDirect response = new Response_AuthorizeDirect(this.lastReceivedMessage);
                // Transaction and payment means are kept for the later capture, cancel, capturable
                // check and completion actions.
                this.storedTransaction = response.Transaction;
                this.storedPaymentMeans = response.PaymentMeans;
            }
            catch (Exception e)
            {
                // On any parse failure, ApiInvalidAnswer is reported on the running request before
                // the exception is rethrown. The other response handlers follow the same pattern.
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseAuthorizeDirect: exception", e);
                throw e;
            }

            logger.exiting(CLASS_NAME, "actionProcessResponseAuthorizeDirect");
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Erstauftragsanfrage.
        /// </summary>
        public override void actionProcessResponseAuthorizeReferenced()
        {
            logger.entering(StateMachine.CLASS_NAME, "actionProcessResponseAuthorizeReferenced");
            try
            {
                Response_AuthorizeReferenced response = new Response_AuthorizeReferenced(this.lastReceivedMessage);
                this.storedTransaction = response.Transaction;
                this.storedPaymentMeans = response.PaymentMeans;
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseAuthorizeReferenced: exception", e);
                throw e;
            }

            logger.exiting(StateMachine.CLASS_NAME, "actionProcessResponseAuthorizeReferenced");
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Erstauftragsanfrage.
        /// </summary>
        public override void actionProcessResponseRefundDirect()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseRefundDirect");
            try
            {
                Response_RefundDirect response = new Response_RefundDirect(this.lastReceivedMessage);
                this.storedTransaction = response.Transaction;
                this.storedPaymentMeans = response.PaymentMeans;
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseRefundDirect: exception", e);
                throw e;
            }

            logger.exiting(CLASS_NAME, "actionProcessResponseRefundDirect");
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Folgegutschriftanfrage.
        /// </summary>
        public override void actionProcessResponseRefund()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseRefund");
            try
            {
                Response_Refund response = new Response_Refund(this.lastReceivedMessage);
                this.storedTransaction = response.Transaction;
                this.storedPaymentMeans = response.PaymentMeans;
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseRefund: exception", e);
                throw e;
            }

            logger.exiting(CLASS_NAME, "actionProcessResponseRefund");
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Takeoveranfrage mit Betrag.
        /// </summary>
        public override void actionProcessResponseCapture()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseCaptureCommit");
            try
            {
                Response_Capture response = new Response_Capture(this.lastReceivedMessage);
                // Only the Captured status counts as success. Any other or unrecognised status
                // becomes DeclinedGeneric.
                switch (CaptureStatus.convertIfValid(response.Status))
                {
                    case CaptureStatus.Enum.Captured:
                        break;
                    default:
                        throw new TimException(ResultCode.DeclinedGeneric);
                }
            }
            catch (Exception e)
            {
                // A TimException thrown above keeps its own result code. Only other exceptions,
                // such as a parse failure, become ApiInvalidAnswer.
                this.backend.failRunningRequest(e as TimException ?? new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseCapture: exception", e);
                throw e;
            }

            logger.exiting(CLASS_NAME, "actionProcessResponseCapture");
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Auftragsabbruchanfrage.
        /// </summary>
        public override void actionProcessResponseCancel()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseCancel");
            try
            {
                Response_Cancel response = new Response_Cancel(this.lastReceivedMessage);

                // During a rollback, the cancel response completes the request directly. Otherwise
                // only the date is taken over, so the stored transaction that actionCancel
                // required must still be present.
                if (this.backend.RunningRequest == RequestTypes.Rollback)
                {
                    this.backend.notifyRollbackCompleted(null, null);
                }
                else
                {
                    this.storedTransaction.Date = response.Date;
                }

            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseCancel: exception", e);
                throw e;
            }

            logger.exiting(CLASS_NAME, "actionProcessResponseCancel");
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Folgegutschriftanfrage.
        /// </summary>
        public override void actionProcessResponseInsertAlias()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseInsertAlias");
            string alias = null;
            try
            {
                Response_InsertAlias response = new Response_InsertAlias(this.lastReceivedMessage);
                // A response without an Alias throws here and is reported as ApiInvalidAnswer.
                alias = response.Alias.Id;
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseInsertAlias: exception", e);
                throw e;
            }

            // Notified outside the try block, so an exception on the completion path is not
            // reported as an invalid answer.
            this.backend.notifyRequestAliasCompleted(null, alias);

            logger.exiting(CLASS_NAME, "actionProcessResponseInsertAlias");
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Tagesabschlussanfrage.
        /// </summary>
        public override void actionProcessResponseBatchClose()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseBatchClose");
            BalanceResponse response = null;
            try
            {
                // Constructed only to validate the answer, then discarded. The balance receipt is
                // built locally from the terminal id and the current time.
                new Response_BatchClose(this.lastReceivedMessage);
                // The balance carries no counters: count 0, an empty counter list and no extra
                // receipt items.
                response = new BalanceResponse(
                    new PrintData(
                        backend.getReceiptFormatterBalance().formatReceipt(
                            this.backend.Terminal,
                            ConvertSaferpay2TimApi.createReceiptItemsBalance(
                                this.backend.TerminalId,
                                DateTime.Now
                            )
                        ),
                        new List<ReceiptItems>()
                    ),
                    new CounterList(
                        CounterType.Balance,
                        0,
                        new List<Counter>()
                    ),
                    null
                );

            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseBatchClose: exception", e);
                throw e;
            }

            // Outside the try block for the same reason as in actionProcessResponseInsertAlias.
            this.backend.notifyBalanceCompleted(null, response);

            logger.exiting(CLASS_NAME, "actionProcessResponseBatchClose");
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Transaktionssuchanfrage.
        /// </summary>
        public override void actionProcessResponseTransactionLookup()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseTransactionLookup");
            try
            {
                // The answer may come from Inquire or AcquireTransaction, depending on the branch
                // actionTransactionLookup took. Inquire parsing is tried first, with
                // AcquireTransaction as the fallback. The first exception is dropped;
                // ApiInvalidAnswer is reported only when both fail.
                Response_Inquire response = new Response_Inquire(this.lastReceivedMessage);
                this.storedTransaction = response.Transaction;
                this.storedPaymentMeans = response.PaymentMeans;
            }
            catch
            {
                try
                {
                    Response_AcquireTransaction response = new Response_AcquireTransaction(this.lastReceivedMessage);
                    this.storedTransaction = response.Transaction;
                    this.storedPaymentMeans = response.PaymentMeans;
                }
                catch (Exception e)
                {
                    this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                    logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseTransactionLookup: exception", e);
                    throw e;
                }
            }
            // When a capture is prepared, the stored transaction is adjusted to it. The amount is
            // replaced by the requested amount, if one was given, and the date is set to now.
            // actionNotifyTransactionCompleted then uses both for the response and receipt.
            if (this.requestCapture != null)
            {
                if (this.requestCapture.Amount != null)
                {
                    this.storedTransaction.Amount = this.requestCapture.Amount;
                }
                this.storedTransaction.Date = DateTime.Now;
            }

            logger.exiting(CLASS_NAME, "actionProcessResponseTransactionLookup");
        }

        /// <summary>
        /// State Action - Verarbeitung der Antwort auf die Transaktionssuchanfrage.
        /// Der Transaktion darf nur die Lookup-Referenz zugewiesen werden,
        /// da der Abschluss über Capture oder Rollback erfolgt.
        /// </summary>
        public override void actionProcessResponseAcquireTransaction()
        {
            logger.LogMethod(CLASS_NAME, "actionProcessResponseAcquireTransaction", () => {
                try
                {
                    Response_AcquireTransaction response = new Response_AcquireTransaction(this.lastReceivedMessage);
                    this.storedTransaction = response.Transaction;
                    this.storedPaymentMeans = response.PaymentMeans;
                    // A prepared refund is linked to the acquired transaction through its capture
                    // reference. This is set before actionRefund sends it.
                    if (this.requestRefund != null) {
                        this.requestRefund.CaptureReference = new CaptureReference();
                        this.requestRefund.CaptureReference.TransactionId = this.storedTransaction.Id;
                    }
                }
                catch (Exception e)
                {
                    this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                    logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseTransactionLookup: exception", e);
                    throw e;
                }
            
            });
        }

        /// <summary>
        /// State Action - Verarbeitung der Fehlermeldung.
        /// </summary>
        public override void actionProcessResponseError()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseError");

            Response_Error errorResponse = new Response_Error(this.lastReceivedMessage);
            // Unknown and unmapped error names keep ApiInvalidAnswer. Several names share one
            // result code, so the raw ErrorName is also kept in the NativeError below.
            ResultCode resultCode = SOLVEFEN.TimApi.Constants.ResultCode.ApiInvalidAnswer;
            switch (ErrorName.convertIfValid(errorResponse.ErrorName))
            {
                case ErrorName.Enum.ActionNotSupported:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.ApiFunctionDisallowed;
                    break;
                case ErrorName.Enum.AliasInvalid:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.SixmlUnknownReferenceNumber;
                    break;
                case ErrorName.Enum.AmountInvalid:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedAmountInvalid;
                    break;
                case ErrorName.Enum.AuthenticationFailed:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedSecurityIssue;
                    break;
                case ErrorName.Enum.BlockedByRiskManagement:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedCvmFailed;
                    break;
                case ErrorName.Enum.CardCheckFailed:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.CardInvalidData;
                    break;
                case ErrorName.Enum.CardCvcInvalid:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.CardInvalidData;
                    break;
                case ErrorName.Enum.CardCvcRequired:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.CardInvalidData;
                    break;
                case ErrorName.Enum.CardExpired:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedCardExpired;
                    break;
                case ErrorName.Enum.CommunicationFailed:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.TimCommunicationFailure;
                    break;
                case ErrorName.Enum.CommunicationTimeout:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.ApiTimeoutTerminal;
                    break;
                case ErrorName.Enum.ConditionNotSatisfied:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedSecurityIssue;
                    break;
                case ErrorName.Enum.CurrencyInvalid:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedWrongCurrency;
                    break;
                case ErrorName.Enum.GeneralDeclined:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedGeneric;
                    break;
                case ErrorName.Enum.InternalError:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.SixmlGeneralError;
                    break;
                case ErrorName.Enum.NoContract:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedServiceNotAllowed;
                    break;
                case ErrorName.Enum.NoCreditsAvailable:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedServiceNotAllowed;
                    break;
                case ErrorName.Enum.PaymentmeansInvalid:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.TrxNoCommonApplications;
                    break;
                case ErrorName.Enum.PermissionDenied:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedSecurityIssue;
                    break;
                case ErrorName.Enum.TokenExpired:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedCardExpired;
                    break;
                case ErrorName.Enum.TokenInvalid:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.SixmlUnknownReferenceNumber;
                    break;
                case ErrorName.Enum.TransactionAborted:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.CardholderStop;
                    break;
                case ErrorName.Enum.TransactionAlreadyCaptured:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedDoubleTransaction;
                    break;
                case ErrorName.Enum.TransactionDeclined:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedGeneric;
                    break;
                case ErrorName.Enum.TransactionInWrongState:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedTrxInvalid;
                    break;
                case ErrorName.Enum.TransactionNotFound:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedTrxInvalid;
                    break;
                case ErrorName.Enum.TransactionNotStarted:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.ServerInvalidRequest;
                    break;
                case ErrorName.Enum.v3dsAuthenticationFailed:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedSecurityIssue;
                    break;
                case ErrorName.Enum.ValidationFailed:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.DeclinedGeneric;
                    break;
                case SOLVEFEN.TimApi.Protocol.Constants.Saferpay.ErrorName.Enum.LookupFailed:
                    resultCode = SOLVEFEN.TimApi.Constants.ResultCode.SixmlUnknownReferenceNumber;
                    break;
                case ErrorName.Enum.Unknown:
                default:
                    break;
            }

            // Optional fields are added only when present. Behavior is always added, even when
            // null, which Dictionary allows as a value.
            Dictionary<string, string> additionalData = new Dictionary<string, string>();
            if (errorResponse.TransactionId != null)
            {
                additionalData.Add("TransactionId", errorResponse.TransactionId);
            }
            additionalData.Add("Behavior", errorResponse.Behavior);
            if (errorResponse.ProcessorMessage != null)
            {
                additionalData.Add("ProcessorMessage", errorResponse.ProcessorMessage);
            }
            if (errorResponse.ProcessorName != null)
            {
                additionalData.Add("ProcessorName", errorResponse.ProcessorName);
            }
            if (errorResponse.ProcessorResult != null)
            {
                additionalData.Add("ProcessorResult", errorResponse.ProcessorResult);
            }
            if (errorResponse.ErrorDetail != null)
            {
                // Each detail gets its own key numbered from 1, so two details give ErrorDetail#1
                // and ErrorDetail#2. These keys cannot clash with the fixed ones above, so Add
                // does not throw on duplicates.
                List<string> errorDetails = errorResponse.ErrorDetail;
                int size = errorDetails.Count;
                for (int i = 0; i < size; i++)
                {
                    additionalData.Add("ErrorDetail#" + (i + 1), errorDetails[i]);
                }
            }

            // The NativeError pairs the gateway error name with the SIXml code converted from the
            // mapped result code.
            this.backend.failRunningRequest(new TimException(
                resultCode,
                errorResponse.ErrorMessage,
                new NativeError(errorResponse.ErrorName, "Saferpay", SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResultCode.convert(resultCode)),
                (PpInfo)null,
                additionalData,
                (PrintData)null,
                (Basket)null
            ));
            logger.exiting(CLASS_NAME, "actionProcessResponseError");
        }

        /// <summary>
        /// State Action - Verarbeitung der Benachrichtigung der Transaktionsabschlussnachricht.
        /// </summary>
        public override void actionNotifyTransactionCompleted()
        {
            logger.entering(CLASS_NAME, "actionNotifyTransactionCompleted");

            // Purchase, reservation and pre-authorization types print a purchase receipt. Types
            // not listed keep ReceiptType.Unknown.
            ReceiptType receiptType = ReceiptType.Unknown;
            switch (this.backend.GetRunningTransactionType())
            {
                case TransactionType.Purchase:
                case TransactionType.PreAuthorization:
                case TransactionType.FinalizePurchase:
                case TransactionType.Reservation:
                case TransactionType.PurchaseReservation:
                    receiptType = ReceiptType.Purchase;
                    break;
                case TransactionType.Credit:
                    receiptType = ReceiptType.Credit;
                    break;
                case TransactionType.CancelReservation:
                    receiptType = ReceiptType.Reversal;
                    break;
                default:
                    break;
            }
            // Relies on storedTransaction and storedPaymentMeans from an earlier response handler;
            // a null storedTransaction throws here. After a lookup with a prepared capture, amount
            // and date are the values adjusted in actionProcessResponseTransactionLookup.
            TransactionResponse response = new TransactionResponse(
                this.backend.GetRunningTransactionType(),
                ConvertSaferpay2TimApi.convertAmount(this.storedTransaction.Amount),
                null,
                null,
                null,
                null,
                ConvertSaferpay2TimApi.createTransactionInformation(
                    this.storedTransaction.Date,
                    this.storedTransaction.Id
                ),
                null,
                ConvertSaferpay2TimApi.convertCardData(
                    this.storedPaymentMeans
                ),
                new PrintData(
                    backend.getReceiptFormatterTransaction().formatReceipt(
                        this.backend.Terminal,
                        ConvertSaferpay2TimApi.createReceiptItems(
                            receiptType,
                            Recipient.Cardholder,
                            this.backend.TerminalId,
                            this.storedTransaction.Amount,
                            null,
                            this.storedTransaction.Id,
                            this.storedTransaction.Date,
                            this.storedPaymentMeans
                        )
                    ),
                    new List<ReceiptItems>()
                ),
                null,
                null,
                null,
                null,
                null
            );

            this.backend.notifyTransactionCompleted(null, response);

            logger.exiting(CLASS_NAME, "actionNotifyTransactionCompleted");
        }

        /// <summary>
        /// State Action - Verarbeitung der Benachrichtigung des abgeschlossenen Transaktionsabschluss.
        /// </summary>
        public override void actionNotifyCommitCompleted()
        {
            logger.entering(CLASS_NAME, "actionNotifyCommitCompleted");

            this.backend.notifyCommitCompleted(null, null);

            logger.exiting(CLASS_NAME, "actionNotifyCommitCompleted");
        }

        /// <summary>
        /// State Action - Prüfung ob die Transaktion endbestätigt werden kann.
        /// </summary>
        public override void actionCheckTransactionCapturable()
        {
            logger.entering(CLASS_NAME, "actionCheckTransactionCapturable");
            try
            {
                // Only Authorized may be captured. Captured or Canceled becomes
                // DeclinedDoubleTransaction, and any other status DeclinedGeneric. These branches
                // report through failRunningRequest and do not throw.
                switch (Status.convertIfValid(this.storedTransaction.Status))
                {
                    case Status.Enum.Authorized:
                        break;
                    case Status.Enum.Captured:
                    case Status.Enum.Canceled:
                        this.backend.failRunningRequest(new TimException(ResultCode.DeclinedDoubleTransaction));
                        break;
                    default:
                        this.backend.failRunningRequest(new TimException(ResultCode.DeclinedGeneric));
                        break;
                }
            }
            catch (Exception e)
            {
                // Reached, for example, when no transaction was stored before this check.
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionCheckTransactionCapturable: exception", e);
                throw e;
            }

            logger.exiting(CLASS_NAME, "actionCheckTransactionCapturable");
        }

        /// <summary>
        /// State Action - Prüfung ob die Transaktion abgebrochen werden kann.
        /// </summary>
        public override void actionCheckTransactionCancelable()
        {
            logger.entering(CLASS_NAME, "actionCheckTransactionCancelable");
            try
            {
                // Only Authorized may be cancelled. Captured or Canceled becomes
                // TrxRollbackImpossible, and any other status DeclinedGeneric, again without
                // throwing.
                switch (Status.convertIfValid(this.storedTransaction.Status))
                {
                    case Status.Enum.Authorized:
                        break;
                    case Status.Enum.Captured:
                    case Status.Enum.Canceled:
                        this.backend.failRunningRequest(new TimException(ResultCode.TrxRollbackImpossible));
                        break;
                    default:
                        this.backend.failRunningRequest(new TimException(ResultCode.DeclinedGeneric));
                        break;
                }
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionCheckTransactionCancelable: exception", e);
                throw e;
            }

            logger.exiting(CLASS_NAME, "actionCheckTransactionCancelable");
        }
        /// <summary>
        /// State Action - Beschreibt den Fall eines fehlerhaften Servers oder offline Probleme beim
        /// Versenden der Request-Daten.
        /// </summary>
        public override void actionErrorRequestFailed()
        {
            logger.entering(CLASS_NAME, "actionErrorInvalidResponse");

            // A failed send and a timeout end the request with the same TimCommunicationFailure
            // code.
            this.backend.failRunningRequest(new TimException(ResultCode.TimCommunicationFailure));

            logger.exiting(CLASS_NAME, "actionErrorInvalidResponse");
        }

        /// <summary>
        /// State Action - Beschreibt den Fehlerfall, wenn bereits eine andere Transaktion
        /// läuft.
        /// </summary>
        public override void actionErrorRequestInProgress()
        {
            logger.entering(CLASS_NAME, "actionErrorRequestInProgress");
            // Thrown straight to the caller. failRunningRequest is not called, so the request
            // already in progress is left untouched.
            throw new TimException(ResultCode.RequestPending);
        }

        /// <summary>
        /// State Action - Beschreibt den Fehlerfall, wenn eine falsche Anfrage beim
        /// aktuellen Kontext gestellt wird.
        /// </summary>
        public override void actionErrorWrongState()
        {
            logger.entering(CLASS_NAME, "actionErrorWrongState");
            // Also thrown to the caller without touching the running request.
            throw new TimException(SOLVEFEN.TimApi.Constants.ResultCode.SixmlWrongState);
        }

        /// <summary>
        /// State Action - Verarbeitet das Null-Event.
        /// </summary>
        public override void actionErrorTimeout()
        {
            logger.entering(CLASS_NAME, "actionErrorTimeout");

            this.backend.failRunningRequest(new TimException(ResultCode.TimCommunicationFailure));

            logger.exiting(CLASS_NAME, "actionErrorTimeout");
        }

        /// <summary>
        /// State Action - Beschreibt den Fehlerfall, wenn das Feature noch nicht
        /// aktiviert wurde.
        /// </summary>
        public override void actionErrorDisabledFeature()
        {
            logger.entering(CLASS_NAME, "actionErrorDisabledFeature");
            throw new TimException(SOLVEFEN.TimApi.Constants.ResultCode.ApiDisabledFeature);
        }

        /// <summary>
        /// State Action - Startet einen Timer auf die Beantwortung der Anfrage.
        /// Nach einer gewissen Wartezeit wird von der nächsten Transaktion
        /// ausgegangen und der Timer aufgrund einer internen Annahme zurück gesetzt.
        /// </summary>
        public override void actionArmTimeoutRequest()
        {
            logger.entering(CLASS_NAME, "actionArmTimeoutRequest");
            // Fixed request timeout: 30 * 1000 = 30000, in the unit armTaskTimeout takes.
            this.backend.armTaskTimeout(30 * 1000);
            logger.exiting(CLASS_NAME, "actionArmTimeoutRequest");
        }

        /// <summary>
        /// State Action - Kommando an die Verbindung sendet, einen Timer auf die Warte-zeit auf die
        /// Statusänderung bei einer Gutschrift zu aktivieren.
        /// </summary>
        public override void actionArmTimeoutCommit()
        {
            logger.entering(CLASS_NAME, "actionArmTimeoutCommit");
            // CommitTimeout is scaled by 1000 into the same unit. For example, a setting of 60
            // arms a timeout of 60000.
            this.backend.armTaskTimeout((this.backend.Settings.CommitTimeout)*(1000));
            logger.exiting(CLASS_NAME, "actionArmTimeoutCommit");
        }

        /// <summary>
        /// State Action - Kommando an die Verbindung sendet, den Timer auf die Antwort der
        /// Transaktion - egal welche Transaktionsart - zu deaktivieren.
        /// </summary>
        public override void actionCancelTimeout()
        {
            logger.entering(CLASS_NAME, "actionCancelTimeout");
            // Request and commit timeouts share this one task timer, so this cancels whichever is
            // armed.
            this.backend.cancelTaskTimeout();
            logger.exiting(CLASS_NAME, "actionCancelTimeout");
        }
        #endregion

        #region events
        /// <summary>State Event - er Timer auf die Statusänderung der Transaktion löst aus und teilt somit mit,
        /// dass die Bearbeitung der Transaktion nicht innerhalb der Zeitvorgabe stattgefunden hat.
        /// </summary>
        public void eventTaskTimeout()
        {
            logger.entering(CLASS_NAME, "eventTaskTimeout");
            try
            {
                // An exception from the timeout event is logged and moves the machine to
                // ErrorState instead of propagating out of this method.
                eventTimeout();

            }
            catch (System.Exception e)
            {
                logger.log(Level.WARNING, "Exception while running TaskTimer", e);
                this.setState(new ErrorState(this));
            }

            logger.exiting(CLASS_NAME, "eventTaskTimeout");
        }
        #endregion
    }
}
