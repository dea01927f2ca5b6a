/*
 * Runs refund, capture and subsequent-payment requests to the payment host through state objects
 * that call the action methods here. A request event in Idle sends the stored request through the
 * backend, the wait state arms a timeout, and the response event parses lastReceivedMessage into
 * the stored transaction. After a successful refund or subsequent payment, WaitGetpayment fetches
 * the payment so that card data reaches the receipt built by actionNotifyTransactionCompleted.
 * Response, timeout and parse failures are reported through backend.failRunningRequest, and
 * entering Idle cancels the timer and resets stored data. Requests, additional info and each
 * received message must be stored before the matching event fires.
 */
using System;
using System.Collections.Generic;

using SOLVEFEN.TimApi.Backends;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol;
using SOLVEFEN.TimApi.Protocol.Ogone;
using SOLVEFEN.TimApi.Protocol.Constants.Ogone;
using SOLVEFEN.TimApi.StateMachine.Ogone.States;

namespace SOLVEFEN.TimApi.StateMachine.Ogone
{
    /// <summary>
    /// Context object shared by all states. It holds the pending requests and parsed responses of
    /// one transaction at a time, and it turns state transitions into backend calls, logging entry
    /// and exit around most actions.
    /// </summary>
    public class StateMachine : AbstractContext
    {
        // Logger attributs
        public static String LOGGER_NAME = "TimApi.StateMachine";
        /// <summary>
        /// Passed as the class label in every entering, exiting and log call of this class.
        /// </summary>
        public static String CLASS_NAME = "SIX.TimApi.StateMachine.Ogone.StateMachine";

        /// <summary>
        /// Sends requests, arms and cancels the timeout, and receives every success or failure
        /// report. It is set once in the constructor.
        /// </summary>
        private BackendOgone backend;
        private static Dictionary<string, int> ro;
        /// <summary>
        /// Pending requests are set by the public setters before the matching event fires and are
        /// read by the send actions. actionClearStoredData resets all three to null.
        /// </summary>
        private Request_Refund requestRefund = null;
        private Request_CapturePayment requestCapture = null;
        private Request_SubsequentPayment requestSubsequent = null;
        /// <summary>
        /// Extra request data set by setRequestFullInfo and passed with every send.
        /// actionClearStoredData leaves it unchanged. Its PaymentId becomes the receipt order id
        /// and the fallback transaction id for a capture answer without an id.
        /// </summary>
        private AdditionalInfoForRequest requestAdditionalInfo = null;
        /// <summary>
        /// Collects the parsed responses of the current transaction. It starts null and is only
        /// created by actionClearStoredData, so the response actions rely on Idle having been
        /// entered first.
        /// </summary>
        private OgoneTransaction storedTransaction = null;
        /// <summary>
        /// Raw body of the most recent host answer. The response actions parse it, so it must be
        /// set before the matching response event fires. The error actions report a null value as a
        /// connection failure.
        /// </summary>
        private JsonNode lastReceivedMessage = null;

        /// <summary>
        /// Builds a child logger from the backend terminal's logger and keeps the backend for all
        /// later actions. Stored requests, the message and the transaction all start null.
        /// </summary>
        internal StateMachine(BackendOgone backend)
        {
            this.logger = new Utility.Logger.Logger(LOGGER_NAME, backend.Terminal.logger);
            logger.entering(CLASS_NAME, "<constructor>");

            // Store the different parameters
            if (backend == null)
            {
                throw new InvalidOperationException("backend == null");
            }
            this.backend = backend;

            // Init variables
            OgoneTransaction transaction = new OgoneTransaction();

            logger.exiting(CLASS_NAME, "<constructor>");
        }

        public JsonNode getLastReceivedMessage()
        {
            return lastReceivedMessage;
        }

        public void setLastReceivedMessage(JsonNode message)
        {
            lastReceivedMessage = message;
        }

        //	/**
        //	 * Destructor of the FSM context object
        //	 */
        public void Dispose()
        {
            // Only logs entry and exit; nothing is released here.
            this.logger.entering(CLASS_NAME, "dispose");
            this.logger.exiting(CLASS_NAME, "dispose");
        }

        //	/**
        //	 * Get the backend object
        //	 * @return the backend object
        //	 */
        internal BackendOgone getBackend()
        {
            return this.backend;
        }

        //////////////////////////////////////////////////////////////////
        //// Getters and setters                                      ////
        //////////////////////////////////////////////////////////////////

        //	/**
        //	 * Return the Refund request
        //	 * @return The Refund
        //	 */
        public Request_Refund getRequestRefund()
        {
            return this.requestRefund;
        }

        //	/**
        //	 * Set the Refund request
        //	 * @param request The Refund request
        //	 */
        public void setRequestRefund(Request_Refund request)
        {
            // Only stored. actionRefund reads it as soon as Idle receives the refund event, so it
            // must be set before that event.
            this.requestRefund = request;
        }

        //	/**
        //	 * Return the Capture request
        //	 * @return The Capture
        //	 */
        public Request_CapturePayment getRequestCapture()
        {
            return this.requestCapture;
        }

        //	/**
        //	 * Set the Capture request
        //	 * @param request The Capture request
        //	 */
        public void setRequestCapture(Request_CapturePayment request)
        {
            this.requestCapture = request;
        }

        //	/**
        //	 * Return the Subsequent request
        //	 * @return The Subsequent
        //	 */
        public Request_SubsequentPayment getRequestSubsequent()
        {
            return this.requestSubsequent;
        }

        //	/**
        //	 * Set the Subsequent request
        //	 * @param request The Subsequent request
        //	 */
        public void setRequestSubsequent(Request_SubsequentPayment request)
        {
            this.requestSubsequent = request;
        }

        //	/**
        //	 * Set the Request full info
        //	 * @param request The Request full info
        //	 */
        public void setRequestFullInfo(AdditionalInfoForRequest request)
        {
            this.requestAdditionalInfo = request;
        }

        /// <summary>
        /// Pair returned by mapError: the result code and the text placed in the TimException.
        /// </summary>
        private class ErrorMapping
        {
            public ResultCode resultCode;
            public string errorMessage;
            
            public ErrorMapping(ResultCode code, string msg)
            {
                this.resultCode = code;
                this.errorMessage = msg;
            }
        }

        //	/**
        //	 * Convert Ogone Error into TimError
        //	 * @param firstError first error of response error from Ogone API
        //	 * @return result code and message
        //	 */
        private ErrorMapping mapError(Errors firstError, int errorCode)
        {
            // Starts from a generic decline, so an id that matches but whose HTTP status or code
            // does not falls through unchanged. For example, INVALID_VALUE with code 1099 and
            // status 400 yields DeclinedTrxInvalid, while the same id with status 422 stays
            // DeclinedGeneric with "Unknown error".
            ResultCode resultCode = ResultCode.DeclinedGeneric;
            string message = "Unknown error";
            switch (firstError.Id)
            {
                // The first four ids need both the numeric error code and the HTTP status to
                // match.
                case "UNKNOWN_PAYMENT_ID":
                    if (errorCode == 1002
                        && firstError.HttpStatusCode == 404)
                    {
                        resultCode = ResultCode.SixmlUnknownReferenceNumber;
                        message = "Unknown Omnichannel payment id";
                    }
                    break;
                case "ACTION_NOT_ALLOWED_ON_TRANSACTION":
                    if (errorCode == 1020
                        && firstError.HttpStatusCode == 400)
                    {
                        resultCode = ResultCode.ActionNotAllowedOnTheTransaction;
                        message = "Action not allowed on the Omnichannel transaction";
                    }
                    break;
                case "INVALID_VALUE":
                    if (errorCode == 1099
                        && firstError.HttpStatusCode == 400)
                    {
                        resultCode = ResultCode.DeclinedTrxInvalid;
                        message = "Omnichannel transaction declined - invalid value";
                    }
                    break;
                case "ACCESS_TO_MERCHANT_NOT_ALLOWED":
                    if (errorCode == 9007
                        && firstError.HttpStatusCode == 403)
                    {
                        resultCode = ResultCode.DeclinedInvalidMerchant;
                        message = "Access to merchant on Omnichannel host not allowed - Verify credentials and merchant-id";
                    }
                    break;
                // From here on only the HTTP status is checked and errorCode is ignored, so a
                // blacklist match with status 402 maps whatever its code is.
                case "GENERIC_BLACKLIST_MATCH":
                    if (firstError.HttpStatusCode == 402)
                    {
                        resultCode = ResultCode.GenericBlacklistMatch;
                        message = "Generic Blacklist Match";
                    }
                    break;
                case "INVALID_CARD":
                    if (firstError.HttpStatusCode == 402)
                    {
                        resultCode = ResultCode.CardInvalidData;
                        message = "Invalid card";
                    }
                    break;
                case "DUPLICATE_REQUEST_IN_PROGRESS":
                    if (firstError.HttpStatusCode == 409)
                    {
                        resultCode = ResultCode.DuplicateRequestInProgress;
                        message = "Duplicate request in progress";
                    }
                    break;
                // Unlisted ids keep the generic decline.
                default:
                    resultCode = ResultCode.DeclinedGeneric;
                    message = "Unknown error";
                    break;
            }
            return new ErrorMapping(
                resultCode,
                message
            );
        }

        //////////////////////////////////////////////////////////////////
        //// State machine actions methods                            ////
        //////////////////////////////////////////////////////////////////

        //	/**
        //	 * Action - Clear all stored data
        //	 */
        public override void actionClearStoredData()
        {
            this.requestRefund = null;
            this.requestCapture = null;
            this.requestSubsequent = null;

            // A fresh empty transaction rather than null, because the response actions and
            // actionNotifyTransactionCompleted call into it without checking for null.
            this.storedTransaction = new OgoneTransaction();

            this.lastReceivedMessage = null;
        }

        //	/**
        //	 * Action - Send refund request
        //	 */
        public override void actionRefund()
        {
            logger.entering(CLASS_NAME, "actionRefund");

            // Sends the stored refund request together with the additional info, both as the
            // caller set them. A request that was never set is passed as null.
            Request_Refund tempRequestRefund = this.requestRefund;
            AdditionalInfoForRequest tempRequestAdditionalInfo = this.requestAdditionalInfo;
            this.backend.sendRequest(FunctionTypes.Enum.Refund, tempRequestRefund, tempRequestAdditionalInfo);

            logger.exiting(CLASS_NAME, "actionRefund");
        }

        //	/**
        //	 * Action - Send get payment request
        //	 */
        public override void actionGetPayment()
        {
            logger.entering(CLASS_NAME, "actionGetPayment");

            AdditionalInfoForRequest tempRequestAdditionalInfo = this.requestAdditionalInfo;
            // Get payment has no request object of its own; only the additional info is passed.
            this.backend.sendRequest(FunctionTypes.Enum.Getpayment, null, tempRequestAdditionalInfo);

            logger.exiting(CLASS_NAME, "actionGetPayment");
        }

        //	/**
        //	 * Action - Send capture request
        //	 */
        public override void actionCapture()
        {
            logger.entering(CLASS_NAME, "actionCapture");

            // Same pattern as actionRefund, using the stored capture request.
            Request_CapturePayment tempRequestCapture = this.requestCapture;
            AdditionalInfoForRequest tempRequestAdditionalInfo = this.requestAdditionalInfo;
            this.backend.sendRequest(FunctionTypes.Enum.Capturepayment, tempRequestCapture, tempRequestAdditionalInfo);

            logger.exiting(CLASS_NAME, "actionCapture");
        }

        //	/**
        //	 * Action - Send subsequent request
        //	 */
        public override void actionSubsequent()
        {
            logger.entering(CLASS_NAME, "actionSubsequent");

            // Same pattern as actionRefund, using the stored subsequent-payment request.
            Request_SubsequentPayment tempRequestSubsequent = this.requestSubsequent;
            AdditionalInfoForRequest tempRequestAdditionalInfo = this.requestAdditionalInfo;
            this.backend.sendRequest(FunctionTypes.Enum.Subsequentpayment, tempRequestSubsequent, tempRequestAdditionalInfo);

            logger.exiting(CLASS_NAME, "actionSubsequent");
        }

        //	/**
        //	 * Action - Process the refund response
        //	 */
        public override void actionProcessResponseRefund()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseRefund");

            // Process response
            try
            {
                // Parses the refund answer and keeps it for the receipt. Any parse or store
                // failure fails the running request as an invalid answer and is rethrown, so the
                // calling state's transition after this action never runs.
                Response_Refund responseRefund = new Response_Refund(this.lastReceivedMessage);
                this.storedTransaction.SetResponseRefund(responseRefund);
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                this.logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseRefund: exception", e);
                throw e;
            }

            logger.exiting(CLASS_NAME, "actionProcessResponseRefund");
        }

        //	/**
        //	 * Action - Process the capture response
        //	 */
        public override void actionProcessResponseCapture()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseCapture");

            // Process response
            try
            {
                // Same handling as the refund answer. A stored capture answer later takes priority
                // over a subsequent-payment answer when the receipt is built.
                Response_CapturePayment responseCapture = new Response_CapturePayment(this.lastReceivedMessage);
                this.storedTransaction.SetResponseCapture(responseCapture);
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                this.logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseCapture: exception", e);
                throw e;
            }

            logger.exiting(CLASS_NAME, "actionProcessResponseCapture");
        }

        //	/**
        //	 * Action - Process the subsequent response
        //	 */
        public override void actionProcessResponseSubsequent()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseSubsequent");

            // Process response
            try
            {
                // Same handling as the refund answer. It feeds the purchase branch of
                // actionNotifyTransactionCompleted when no capture answer is stored.
                Response_SubsequentPayment responseSubsequent = new Response_SubsequentPayment(this.lastReceivedMessage);
                this.storedTransaction.SetResponseSubsequent(responseSubsequent);
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                this.logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseSubsequent: exception", e);
                throw e;
            }

            logger.exiting(CLASS_NAME, "actionProcessResponseSubsequent");
        }

        //	/**
        //	 * Action - Notify the transaction completed
        //	 */
        public override void actionNotifyTransactionCompleted() {
            this.logger.entering(CLASS_NAME, "actionNotifyTransactionCompleted");

            // Amount and transaction id stay null unless a matching response was stored, so a type
            // without a handled response gives a receipt and response without them.
            AmountOfMoney tmpAmountOfMoney = null;
            string transId = null;
            // Set only when the capture answer is used; it makes the receipt receive a null order
            // id.
            bool skipOgoneinTrxProp = false;
            ReceiptType receiptType = ReceiptType.Unknown;

            // The running transaction type picks the receipt type and which stored response
            // supplies the amount and the id.
            switch (this.backend.GetRunningTransactionType()) {
                case TransactionType.Purchase:
                case TransactionType.PreAuthorization:
                case TransactionType.FinalizePurchase:
                case TransactionType.Reservation:
                case TransactionType.PurchaseReservation:
                    receiptType = ReceiptType.Purchase;

                    // A capture answer wins over a subsequent-payment answer. If the capture id is
                    // null, the additional info's PaymentId is used instead: a capture with Id
                    // null and PaymentId P gives transId P and a null order id on the receipt.
                    if (this.storedTransaction.responseCapture != null) {
                        tmpAmountOfMoney = this.storedTransaction.responseCapture.CaptureOutput.AmountOfMoney;
                        transId = (this.storedTransaction.responseCapture.Id != null) ? storedTransaction.responseCapture.Id : this.requestAdditionalInfo.PaymentId;
                        skipOgoneinTrxProp = true;
                    } else if (storedTransaction.responseSubsequent != null) {
                        // The subsequent-payment amount and id are nested inside its payment
                        // object, and the order id is kept on the receipt in this case.
                        tmpAmountOfMoney = storedTransaction.responseSubsequent.Payment.PaymentOutput.AmountOfMoney;
                        transId = storedTransaction.responseSubsequent.Payment.Id;
                    }
                    break;

                case TransactionType.Credit:
                    receiptType = ReceiptType.Credit;

                    // Credit reads the refund answer only. With no refund answer stored, the
                    // credit receipt has no amount or id.
                    if (storedTransaction.responseRefund != null) {
                        tmpAmountOfMoney = storedTransaction.responseRefund.RefundOutput.AmountOfMoney;
                        transId = storedTransaction.responseRefund.Id;
                    }
                    break;

                // A cancelled reservation gets a reversal receipt with no amount or id.
                case TransactionType.CancelReservation:
                    receiptType = ReceiptType.Reversal;
                    break;

                // Other types keep ReceiptType.Unknown with a null amount and id.
                default:
                    break;
            }

            // Create receipt
            ReceiptItems receiptItemList = null;
            // Null when no additional info was set; it becomes the receipt's order id unless a
            // capture answer was used.
            var orderId = requestAdditionalInfo != null ? requestAdditionalInfo.PaymentId : null;
            // After a failed get-payment step its response is null, so the receipt is built
            // without card details. Otherwise the card from the payment output is added.
            if (storedTransaction.responseGetPayment == null) {
                receiptItemList = ConvertOgone2TimApi.createReceiptItems(receiptType, null,
                        tmpAmountOfMoney,
                        transId,
                        skipOgoneinTrxProp ? null : orderId,
                        DateTime.Now
                );
            } else {
                receiptItemList = ConvertOgone2TimApi.createReceiptItems(receiptType, storedTransaction.responseGetPayment.PaymentOutput.CardPaymentMethodSpecificOutput.Card,
                        tmpAmountOfMoney,
                        transId,
                        skipOgoneinTrxProp ? null : orderId,
                        DateTime.Now
                );
            }

            // create TransactionResponse
            TransactionResponse transactionResponse =
                new TransactionResponse(
                    backend.GetRunningTransactionType(),
                    ConvertOgone2TimApi.convertAmount(tmpAmountOfMoney),
                    null,
                    null,
                    null,
                    null,
                    ConvertOgone2TimApi.createTransactionInformation(null, transId),
                    null,
                    ConvertOgone2TimApi.convertCardData(storedTransaction),
                    new PrintData(backend.getReceiptFormatterTransaction().formatReceipt(backend.Terminal, receiptItemList), new List<ReceiptItems>()),
                    null,
                    null,
                    null,
                    null,
                    null
                );

            // Reports the assembled response: the converted amount, the transaction id as
            // transaction information, card data taken from the stored transaction, and the
            // receipt formatted by the backend's formatter.
            backend.notifyTransactionCompleted(null, transactionResponse);

            this.logger.exiting(CLASS_NAME, "actionNotifyTransactionCompleted");
        }

        //	/**
        //	 * Action - Notify request failure to the transaction manager.
        //	 */
        public override void actionErrorRequestFailed()
        {
            logger.entering(CLASS_NAME, "actionErrorInvalidResponse");

            // ErrorState's entry calls this before returning to Idle, so any exception during
            // timeout handling surfaces as a communication failure.
            backend.failRunningRequest(new TimException(ResultCode.TimCommunicationFailure));

            logger.exiting(CLASS_NAME, "actionErrorInvalidResponse");
        }

        //	/**
        //	 * Action - Notify timeout error
        //	 */
        public override void actionErrorTimeout()
        {
            logger.entering(CLASS_NAME, "actionErrorTimeout");

            // The request was sent but no answer came in time, so the result is reported as
            // unknown rather than as a decline.
            this.backend.failRunningRequest(new TimException(ResultCode.HostTimeoutOutcomeUnknown,
                "Host Timeout - Outcome unknown - Use another channel to verify outcome",
                null, null, null, null, null));

            logger.exiting(CLASS_NAME, "actionErrorTimeout");
        }

        //	/**
        //	 * Event - Send timeout event into the state machine
        //	 */
        public void eventTaskTimeout()
        {
            // Public entry for a timeout. Any exception thrown while handling the timeout event is
            // logged, and the machine moves to ErrorState, which reports a communication failure
            // and returns to Idle.
            this.logger.entering(CLASS_NAME, "eventTaskTimeout");

            try {
                // Send the timeout request.
                eventTimeout();
            } catch (Exception e) {
                this.logger.log(Utility.Logger.Level.WARNING, "Exception while running TaskTimer", e);
                setState(new ErrorState(this));
            }
            this.logger.exiting(CLASS_NAME, "eventTaskTimeout");
        }

        //	/**
        //	 * Action - Cancel timeout
        //	 */
        public override void actionCancelTimeout()
        {
            this.logger.entering(CLASS_NAME, "actionCancelTimeout");

            // Called on every entry into Idle, so a finished or failed request leaves no timer
            // running.
            backend.cancelTaskTimeout();

            this.logger.exiting(CLASS_NAME, "actionCancelTimeout");
        }

        //	/**
        //	 * Action - Process error response
        //	 */
        public override void actionProcessResponseError()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseError");

            // Maps a host error answer in three stages: no message at all, a body that does not
            // parse as an error response, and a parsed error whose first entry is mapped by
            // mapError.
            ResultCode resultCode = ResultCode.ApiInvalidAnswer;
            Dictionary<string, string> extraInfoData = new Dictionary<string, string>();
            int errorCode;
            Category.Enum errorCategory;
            string message = null;
            Response_Error_Refund responseError = null;

            // Prepare answer to send to the transaction manager
            if (this.lastReceivedMessage == null)
            {
                // A missing message is reported as a failure to reach the host, without native
                // error data.
                resultCode = ResultCode.TimConnectFailPaymentHost;
                message = "Failed to connect to Omnichannel host or invalid answer";
                this.backend.failRunningRequest(new TimException(resultCode, message, null, null, null, null, null));
                return;
            }

            try
            {
                responseError = new Response_Error_Refund(this.lastReceivedMessage);
            }
            catch (Exception)
            {
                // An unparseable body is reported as an invalid answer, and the message is dropped
                // so it cannot be read again.
                resultCode = ResultCode.ApiInvalidAnswer;
                message = "Wrong format for the answer from the host";
                this.backend.failRunningRequest(new TimException(resultCode, message, null, null, null, null, null));
                this.lastReceivedMessage = null;
                return;
            }
            resultCode = ResultCode.DeclinedGeneric;
            message = "Unknown error";
            
            try
            {
                // Only the first error entry is used. An empty or null list, a non-numeric code or
                // a failing category conversion fails the request as an invalid answer and is
                // rethrown.
                errorCode = Convert.ToInt32(responseError.Errors[0].ErrorCode);
                errorCategory = Category.convert(responseError.Errors[0].Category);
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                this.logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseError: exception", e);
                throw e;
            }
            // Example: first entry UNKNOWN_PAYMENT_ID with code "1002" and status 404 gives
            // SixmlUnknownReferenceNumber, with native error code 1002.
            ErrorMapping loc = mapError(responseError.Errors[0], errorCode);
            JsonWriter jsonWriter = new JsonWriter();
            // The whole raw answer is serialized and attached as native error data with the
            // numeric code, so callers see the host's response next to the mapped result.
            string jsonMessage = jsonWriter.writeJson(lastReceivedMessage);

            this.backend.failRunningRequest(
                new TimException(loc.resultCode,
                    loc.errorMessage,
                    new NativeError(jsonMessage, "Ogone", Convert.ToInt32(responseError.Errors[0].ErrorCode)),
                    null, null, null, null
                )
            );

            logger.exiting(CLASS_NAME, "actionProcessResponseError");
        }

        //	/**
        //	 * Action - Process invalid response
        //	 */
        public override void actionProcessResponseInvalid()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseInvalid");

            // Any answer classified as invalid becomes a generic decline, with no native error
            // details.
            ResultCode resultCode = ResultCode.DeclinedGeneric;
            string message = "Unknown error from Omnichannel host";

            this.backend.failRunningRequest(
                new TimException(resultCode,
                    message,
                    null, null, null, null, null
                )
            );
            logger.exiting(CLASS_NAME, "actionProcessResponseInvalid");
        }

        //	/**
        //	 * Action - Process the get payment response
        //	 */
        public override void actionProcessResponseGetpayment()
        {
            // Unlike the other response actions, a parse failure here is reported as
            // DeclinedGeneric. The rethrow stops WaitGetpayment from notifying completion or
            // moving to Idle.
            logger.entering(CLASS_NAME, "actionProcessResponseRefund");

            // Process response
            try
            {
                Response_GetPayment responseGetPayment = new Response_GetPayment(this.lastReceivedMessage);
                this.storedTransaction.SetResponseGetPayment(responseGetPayment);
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.DeclinedGeneric));
                this.logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseRefund: exception", e);
                throw e;
            }
            logger.exiting(CLASS_NAME, "actionProcessResponseRefund");
        }

        //	/**
        //	 * Action - Process error response from subsequent
        //	 */
        public override void actionProcessResponseErrorSubsequent()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseErrorSubsequent");

            // Same stages as actionProcessResponseError, but it parses the subsequent-payment
            // error format and skips the category conversion.
            ResultCode resultCode = ResultCode.ApiInvalidAnswer;
            int errorCode;
            string message = null;
            Response_Error_SubsequentPayment responseError = null;

            // Prepare answer to send to the transaction manager
            if (this.lastReceivedMessage == null)
            {
                resultCode = ResultCode.TimConnectFailPaymentHost;
                message = "Failed to connect to Omnichannel host or invalid answer";
                this.backend.failRunningRequest(new TimException(resultCode, message, null, null, null, null, null));
                return;
            }

            try
            {
                responseError = new Response_Error_SubsequentPayment(this.lastReceivedMessage);
            }
            catch (Exception)
            {
                resultCode = ResultCode.ApiInvalidAnswer;
                message = "Wrong format for the answer from the host";
                this.backend.failRunningRequest(new TimException(resultCode, message, null, null, null, null, null));
                // The message is dropped so an unparseable body cannot be read again.
                this.lastReceivedMessage = null;
                return;
            }

            resultCode = ResultCode.DeclinedGeneric;
            message = "Unknown error";

            try
            {
                // An empty or null list or a non-numeric code fails the request as an invalid
                // answer and is rethrown.
                errorCode = Convert.ToInt32(responseError.Errors[0].ErrorCode);
            }
            catch (Exception e)
            {
                this.backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                this.logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseErrorSubsequent: exception", e);
                throw e;
            }
            // The first entry is mapped with the same table as other errors, and the raw answer
            // goes along as native error data.
            ErrorMapping loc = mapError(responseError.Errors[0], errorCode);

            JsonWriter jsonWriter = new JsonWriter();
            string jsonMessage = jsonWriter.writeJson(lastReceivedMessage);

            this.backend.failRunningRequest(
                new TimException(loc.resultCode,
                loc.errorMessage,
                new NativeError(jsonMessage, "Ogone", Convert.ToInt32(responseError.Errors[0].ErrorCode)),
                null, null, null, null
                )
            );

            logger.exiting(CLASS_NAME, "actionProcessResponseErrorSubsequent");
        }

        //	/**
        //	 * Action - Notify the error "Request in progress" to the transaction manager
        //	 */
        public override void actionErrorRequestInProgress()
        {
            // Used by wait states when a new request event arrives before the current answer.
            ResultCode resultCode = ResultCode.DuplicateRequestInProgress;
            string message = "Duplicate request in progress";

            this.backend.failRunningRequest(
                new TimException(resultCode,
                    message,
                    null, null, null, null, null
                )
            );
        }

        //	/**
        //	 * Action - Notify a request in the wrong state
        //	 */
        public override void actionErrorWrongState()
        {
            logger.entering(CLASS_NAME, "actionErrorWrongState");
            // Throws to whoever fired the event instead of reporting through the backend.
            throw new TimException(ResultCode.SixmlWrongState);
        }

        //	/**
        //	 * Action - Process the get payment response
        //	 */
        public override void actionProcessResponseErrorGetpayment()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseErrorGetpayment");

            // A failed get-payment lookup does not fail the transaction; it only removes card data
            // from the receipt.
            this.logger.log(Utility.Logger.Level.WARNING, "The Get payment request failed, the refund is done without additional informations");

            // Store null to specify to the action actionNotifyTransactionCompleted that no information can be store
            this.storedTransaction.SetResponseGetPayment(null);

            // The running type picks the follow-up event: Credit fires the refund event,
            // FinalizePurchase the capture event, and the purchase and reservation types the
            // subsequent-payment event. WaitGetpayment handles each by notifying completion and
            // going to Idle. Other types fire nothing, so no completion is reported.
            switch (backend.GetRunningTransactionType())
            {
                case TransactionType.Credit:
                    this.eventRefundWithoutGetPayment();
                    break;

                case TransactionType.FinalizePurchase:
                    this.eventCaptureWithoutGetPayment();
                    break;

                case TransactionType.Purchase:
                case TransactionType.PreAuthorization:
                case TransactionType.Reservation:
                case TransactionType.PurchaseReservation:
                    this.eventSubsequentWithoutGetPayment();
                    break;

                default:
                    break;
            }
            logger.exiting(CLASS_NAME, "actionProcessResponseErrorGetpayment");
        }

        //	/**
        //	 * Action - Arm the timer before sending a request
        //	 */
        public override void actionArmTimeoutRequest()
        {
            logger.entering(CLASS_NAME, "actionArmTimeoutRequest");

            // Called on entry into each wait state, after the request has been sent; Idle's entry
            // cancels it.
            backend.armTaskTimeout();

            logger.exiting(CLASS_NAME, "actionArmTimeoutRequest");
        }
    }
}
