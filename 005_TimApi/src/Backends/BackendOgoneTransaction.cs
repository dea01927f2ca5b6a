/*
 * Turns the posted transaction into one request on the backend's state machine and fires the
 * matching event, all inside a logged delegate. A second request while one is running is refused
 * at once. Otherwise the running request is marked as a transaction, the merchant and payment ids
 * go to the state machine, and the amount is converted once for every branch. TimExceptions from
 * building or firing go back through notifyTransactionCompleted. Any other exception fails the
 * running request and is rethrown.
 */
using System;

using SOLVEFEN.TimApi.Utility.Logger;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol.Ogone;
using AuthorizationMode = SOLVEFEN.TimApi.Protocol.Constants.Ogone.AuthorizationMode;
using TransactionChannel = SOLVEFEN.TimApi.Protocol.Constants.Ogone.TransactionChannel;

namespace SOLVEFEN.TimApi.Backends
{
    partial class BackendOgone
    {
        /// <summary>
        /// Runs the posted transaction: Credit as refund, FinalizePurchase as capture and
        /// Purchase, PreAuthorization, Reservation and PurchaseReservation as subsequent payment
        /// of the Omnichannel payment given in the transaction data.
        /// </summary>
        internal void TransactionAsync2()
        {
            logger.LogMethod(CLASS_NAME, "transactionAsync2", Level.WARNING, delegate
            {
                // The pending request is reported as RequestPending through the completion
                // callback, and RunningRequest keeps its current value.
                if (hasRunningRequest())
                {
                    notifyTransactionCompleted(new TimException(ResultCode.RequestPending), null);
                    return;
                }

                // This is set before the checks below, so their failure paths act on this
                // transaction.
                RunningRequest = RequestTypes.Transaction;

                TransactionData transactionData = runningTransactionRequest.TransactionData;
                if (transactionData == null)
                {
                    // Missing data fails the running request with a general error and also throws,
                    // so the caller gets an exception as well.
                    failRunningRequest(new TimException(ResultCode.SixmlGeneralError));
                    throw new ArgumentException("TransactionData is null");
                }

                AdditionalInfoForRequest additionalInfo = new AdditionalInfoForRequest();
                additionalInfo.MerchantId = transactionData.OmnichannelMerchantId;
                additionalInfo.PaymentId = transactionData.OmnichannelPaymentId;
                // The ids go to the state machine before the switch, whatever the transaction type
                // turns out to be.
                stateMachine.setRequestFullInfo(additionalInfo);

                AmountOfMoney amount = ConvertTimApi2Ogone.convertAmount(runningTransactionRequest.Amount);

                try
                {
                    switch (runningTransactionType)
                    {
                        case TransactionType.Credit:
                            Request_Refund refund = new Request_Refund();
                            refund.AmountOfMoney = amount;
                            stateMachine.setRequestRefund(refund);
                            stateMachine.eventRefund();
                            break;

                        case TransactionType.FinalizePurchase:
                            Request_CapturePayment capture = new Request_CapturePayment();
                            // Capture takes only the numeric amount from the converted value;
                            // IsFinal comes from the caller's transaction data.
                            capture.Amount = amount.Amount;
                            capture.IsFinal = transactionData.IsFinal;
                            stateMachine.setRequestCapture(capture);
                            stateMachine.eventCapture();
                            break;

                        case TransactionType.Purchase:
                        case TransactionType.PreAuthorization:
                        case TransactionType.Reservation:
                        case TransactionType.PurchaseReservation:
                            Request_SubsequentPayment subsequent = new Request_SubsequentPayment();
                            subsequent.Order = new Order();
                            subsequent.Order.AmountOfMoney = amount;
                            subsequent.SubsequentCardPaymentMethodSpecificInput = new SubsequentCardPaymentMethodSpecificInput();
                            // Only Purchase sets an authorization mode (Sale); PreAuthorization,
                            // Reservation and PurchaseReservation leave it unset.
                            if (runningTransactionType == TransactionType.Purchase)
                            {
                                subsequent.SubsequentCardPaymentMethodSpecificInput.AuthorizationMode = AuthorizationMode.convert(AuthorizationMode.Enum.Sale);
                            }
                            // All four subsequent types use the Ecommerce channel.
                            subsequent.SubsequentCardPaymentMethodSpecificInput.TransactionChannel = TransactionChannel.convert(TransactionChannel.Enum.Ecommerce);
                            // Unknown means no subsequent type is sent; any other reason is sent
                            // as its enum member name.
                            if (transactionData.TransactionReason != TransactionReason.Unknown)
                            {
                                subsequent.SubsequentCardPaymentMethodSpecificInput.SubsequentType = transactionData.TransactionReason.ToString();
                            }
                            stateMachine.setRequestSubsequent(subsequent);
                            stateMachine.eventSubsequent();
                            break;

                        default:
                            // Other types report ApiFunctionDisallowed and fire no state machine
                            // event.
                            notifyTransactionCompleted(new TimException(ResultCode.ApiFunctionDisallowed), null);
                            break;
                    }
                }
                catch (TimException ex)
                {
                    // TimExceptions from the setters or events go to the completion callback and
                    // do not propagate.
                    notifyTransactionCompleted(ex, null);
                }
                catch (Exception ex)
                {
                    logger.log(Level.WARNING, "Transaction failed", ex);
                    failRunningRequest(new TimException(ResultCode.SixmlGeneralError));
                    // The exception reaches the caller only after it has been logged and the
                    // running request has been failed.
                    throw ex;
                }
            });
        }
    }
}
