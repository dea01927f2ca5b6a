/*
 * Actions and guard conditions that the Sixml state machine calls from its states. They cover five
 * areas: putting back a request the terminal rejected for being in the wrong state, sleep and
 * wake-up handling, counting busy retries, spotting a commit-timeout error notification, and
 * sending an age check and processing its response. The methods share context fields rather than
 * passing values to each other: RecoverWrongStateLastRequest, sleepModeActive, BusyCounter,
 * pendingRequest and lastReceivedMessage. For example, actionAgeCheck records the request it sends
 * in RecoverWrongStateLastRequest. conditionCanRestorePendingMessage then tests that field, and
 * actionRestorePendingMessage moves the request back into RequestAgeCheck so it can be sent again.
 */
using System;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol.Sixml;
using SOLVEFEN.TimApi.StateMachine.Sixml.States;
using SOLVEFEN.TimApi.Utility;
using SOLVEFEN.TimApi.Utility.Logger;

namespace SOLVEFEN.TimApi.StateMachine.Sixml
{
    /// <summary>
    ///   Defines an expression-based state machine.
    /// </summary>
    public partial class StateMachine : AbstractContext
    {
        /// <summary>Logger name to use for protocol messages.</summary>
        public new static string LOGGER_NAME = "TimApi.StateMachine";

        /// <summary>Our full qualified class name.</summary>
        public new static string CLASS_NAME = "SOLVEFEN.TimApi.StateMachine.Sixml.StateMachine";

        /// <summary> May be only called from the ExitState- or EnterState-method! </summary>
        public override void actionRestorePendingMessage()
        {
            // With nothing recorded there is nothing to restore, and every typed request slot
            // keeps its current value.
            if (RecoverWrongStateLastRequest == null)
            {
                return;
            }

            // The message is routed by its runtime type back into the slot its send action reads
            // from. Only the first `is` test that matches runs, so the order of these branches
            // decides where a message whose type matches more than one test ends up.
            if (RecoverWrongStateLastRequest is Request_ChangeSettings)
            {
                var tmp = RecoverWrongStateLastRequest as Request_ChangeSettings;
                RequestChangeSettings = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_CounterRequest)
            {
                var tmp = RecoverWrongStateLastRequest as Request_CounterRequest;
                requestCounterRequest = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_Login)
            {
                var tmp = RecoverWrongStateLastRequest as Request_Login;
                requestLogin = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_ReceiptRequest)
            {
                var tmp = RecoverWrongStateLastRequest as Request_ReceiptRequest;
                requestReceiptRequest = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_ShowSignatureCapture)
            {
                var tmp = RecoverWrongStateLastRequest as Request_ShowSignatureCapture;
                requestShowSignatureCapture = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_ShowDialog)
            {
                var tmp = RecoverWrongStateLastRequest as Request_ShowDialog;
                requestShowDialog = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_SendCardCommand)
            {
                var tmp = RecoverWrongStateLastRequest as Request_SendCardCommand;
                requestSendCardCommand = tmp;
            }
            else if (RecoverWrongStateLastRequest is Notification_Cancel)
            {
                var tmp = RecoverWrongStateLastRequest as Notification_Cancel;
                notificationCancel = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_InitTransaction)
            {
                var tmp = RecoverWrongStateLastRequest as Request_InitTransaction;
                requestInitTransaction = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_Commit)
            {
                var tmp = RecoverWrongStateLastRequest as Request_Commit;
                requestCommit = tmp;
            }
            else if (RecoverWrongStateLastRequest is Notification_AmtAdjustment)
            {
                var tmp = RecoverWrongStateLastRequest as Notification_AmtAdjustment;
                notificationAmtAdjustment = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_BalanceInquiry)
            {
                var tmp = RecoverWrongStateLastRequest as Request_BalanceInquiry;
                requestBalanceInquiry = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_LoyaltyData)
            {
                var tmp = RecoverWrongStateLastRequest as Request_LoyaltyData;
                requestLoyaltyData = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_ProvideLoyaltyBasket)
            {
                var tmp = RecoverWrongStateLastRequest as Request_ProvideLoyaltyBasket;
                // A Request_ProvideLoyaltyBasket is restored into requestProvideLoyaltyData, the
                // slot named here, not into a slot named after the basket type.
                requestProvideLoyaltyData = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_ProvideVasResult)
            {
                var tmp = RecoverWrongStateLastRequest as Request_ProvideVasResult;
                RequestProvideVasResult = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_PrintOnTerminal)
            {
                var tmp = RecoverWrongStateLastRequest as Request_PrintOnTerminal;
                requestPrintOnTerminal = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_Reconciliation)
            {
                var tmp = RecoverWrongStateLastRequest as Request_Reconciliation;
                RequestReconciliation = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_DeviceMaintenance)
            {
                var tmp = RecoverWrongStateLastRequest as Request_DeviceMaintenance;
                RequestDeviceMaintenance = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_MobileTopupPurchase)
            {
                var tmp = RecoverWrongStateLastRequest as Request_MobileTopupPurchase;
                // Purchase and reversal share the single RequestMobileTopup slot, so restoring
                // either one overwrites whatever that slot held.
                RequestMobileTopup = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_MobileTopupReversal)
            {
                var tmp = RecoverWrongStateLastRequest as Request_MobileTopupReversal;
                RequestMobileTopup = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_OpenDialogMode)
            {
                var tmp = RecoverWrongStateLastRequest as Request_OpenDialogMode;
                RequestOpenDialogMode = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_AgeCheck)
            {
                var tmp = RecoverWrongStateLastRequest as Request_AgeCheck;
                RequestAgeCheck = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_Rollback)
            {
                var tmp = RecoverWrongStateLastRequest as Request_Rollback;
                requestRollback = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_FinishCheckout)
            {
                var tmp = RecoverWrongStateLastRequest as Request_FinishCheckout;
                requestFinishCheckout = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_ClientIdentification)
            {
                var tmp = RecoverWrongStateLastRequest as Request_ClientIdentification;
                requestClientIdentification = tmp;
            }
            else if (RecoverWrongStateLastRequest is Notification_HoldCommit)
            {
                var tmp = RecoverWrongStateLastRequest as Notification_HoldCommit;
                notificationHoldCommit = tmp;
            }
            else if (RecoverWrongStateLastRequest is Request_StartCheckout)
            {
                var tmp = RecoverWrongStateLastRequest as Request_StartCheckout;
                requestStartCheckout = tmp;
            }
            // system and application information requests are not restored
            else if (RecoverWrongStateLastRequest is Request_SystemInformation
                     || RecoverWrongStateLastRequest is Request_ApplicationInformation)
            {
                // discard and do not restore the request
            }
            else
            {
                // Any message type not matched by the branches above, including a null-free but
                // unlisted request type, ends up in the generic requestTransaction slot.
                requestTransaction = RecoverWrongStateLastRequest;
            }

            // Clearing the field after every path, including the discarded system and application
            // information requests, means a message is restored at most once. After this,
            // conditionCanRestorePendingMessage returns false until a send action records a new
            // request.
            RecoverWrongStateLastRequest = null; // by definition
        }

        /// <summary>Guard method used in Idle state to transition to Sleeping state.</summary>
        /// <returns>True if sleep mode is active.</returns>
        public override bool conditionIsSleeping()
        {
            // The flag is only read here; actionClearSleepState resets it to false, which ends the
            // Idle-to-Sleeping transition.
            return sleepModeActive;
        }

        /// <summary>Guard method used in Sleeping state to check whether we stay sleeping or transition to some other state.</summary>
        /// <returns>True if the backend features support waking up.</returns>
        public override bool conditionSupportedWakeup()
        {
            // The null check short-circuits, so a backend that has no feature set yet counts as
            // not supporting wake-up and the machine stays asleep.
            return backend.Features != null && backend.Features.Sixml.WakeUp == true;
        }

        /// <summary>Action method used in state "Sleeping" to send WakeUp notification.</summary>
        public override void actionSendWakeupNotification()
        {
            logger.LogMethod(
                CLASS_NAME, "actionSendWakeupNotification",
                Level.WARNING,
                () =>
                {
                    // The wake-up notification goes out first. Any running task timeout is then
                    // cancelled before a new one of 2000 is armed, so an earlier timeout cannot
                    // fire against the wake-up exchange.
                    backend.sendMessage(new Notification_WakeUp());
                    actionCancelTimeout();
                    backend.armTaskTimeout(2000);
                });
        }

        /// <summary>Action method that arms a disconnect timer.</summary>
        public override void actionArmTimeoutWakeupDisconnect()
        {
            logger.LogMethod(
                CLASS_NAME, "actionArmTimeoutWakeupDisconnect",
                Level.WARNING,
                () =>
                {
                    // The backend arms the disconnect timer; actionClearSleepState cancels it once
                    // the machine leaves the sleep state.
                    backend.armWakeUpDisconnect();
                });
        }

        /// <summary>Action method that clears the sleep state and cancels the wake-up disconnect.</summary>
        public override void actionClearSleepState()
        {
            logger.LogMethod(
                CLASS_NAME, "actionClearSleepState",
                Level.WARNING,
                () =>
                {
                    // Resetting the flag makes conditionIsSleeping false. Cancelling the wake-up
                    // disconnect stops the timer that actionArmTimeoutWakeupDisconnect armed.
                    sleepModeActive = false;
                    cancelTaskWakeUpDisconnect();
                });
        }

        /// <summary>Action method to arm the DeadTimer.</summary>
        public override void actionArmDeadTimer()
        {
            logger.LogMethod(
                    CLASS_NAME, "actionArmDeadTimer",
                    Level.WARNING,
                    () =>
                    {
                        // Arming is delegated entirely to the backend; this method only wraps the
                        // call in method logging.
                        backend.armDeadTimeout();
                    });
        }

        /// <summary>
        /// Sets BusyCounter back to zero so that a new series of busy retries starts from a full
        /// allowance.
        /// </summary>
        public override void actionBusycounterReset()
        {
            logger.LogMethod(
                CLASS_NAME, "actionBusycounterReset",
                Level.WARNING,
                () =>
                {
                    BusyCounter = 0;
                });
        }

        /// <summary>Action method to increment BusyCounter by one.</summary>
        public override void actionBusycounterIncrement()
        {
            logger.LogMethod(CLASS_NAME, "actionBusycounterIncrement",
               Level.WARNING,
               () =>
               {
                   // BusyCounter is also passed to LogMethod as an argument. Arguments are
                   // evaluated before the lambda runs, so the logged value is the count before
                   // this increment.
                   BusyCounter++;
               }, BusyCounter);
        }

        /// <summary>Guard method checking the busy retry count.</summary>
        /// <returns>True if we have retried busy fewer times than allowed.</returns>
        public override bool conditionBusycounterLessMaxretries()
        {
            // With MaxBusyRetries of 3, the guard holds for counts 0, 1 and 2 and fails at 3.
            // After a reset plus three increments no further retry is allowed.
            return BusyCounter < MaxBusyRetries;
        }

        /// <summary>Guard method checking whether the terminal transaction status is busy.</summary>
        /// <returns>True if the transaction status is Busy.</returns>
        public override bool conditionIsStateBusy()
        {
            // Reads the status most recently stored on the backend; the comparison does not query
            // the terminal.
            return backend.TerminalStatus.TransactionStatus == TransactionStatus.Busy;
        }

        /// <summary>Guard method checking for a commit timeout error notification.</summary>
        /// <returns>True if the last received message was a notification message indicating an CommitTimeout error.</returns>
        public override bool conditionIsNotificationErrorCommitTimeout()
        {
            // Only a received sixml:Notification element can qualify. A null lastReceivedMessage
            // means nothing has been received yet and gives false.
            if (lastReceivedMessage == null
                || lastReceivedMessage.Name != "sixml:Notification")
            {
                return false;
            }

            // The message is wrapped as a generic Notification first. Function group Status and
            // function Error must both match before it is treated as an error notification.
            var notification = new Notification(lastReceivedMessage);
            if (notification.FunctionGroup != Protocol.Constants.Sixml.FunctionGroup.convert(Protocol.Constants.Sixml.FunctionGroup.Enum.Status)
                || notification.Function != Protocol.Constants.Sixml.Function.convert(Protocol.Constants.Sixml.Function.Enum.Error))
            {
                return false;
            }

            // The raw result code value is cast to int, converted to the TimApi ResultCode and
            // compared with TrxCommitTimeout. Any other error code gives false.
            return Protocol.Constants.Sixml.ResultCode.convert((int)new Notification_Error(lastReceivedMessage).ResultCode.Value)
                == ResultCode.TrxCommitTimeout;
        }

        /// <summary>
        /// True while a sent request is recorded for recovery, which is the only case in which
        /// actionRestorePendingMessage changes a request slot.
        /// </summary>
        public override bool conditionCanRestorePendingMessage()
        {
            return RecoverWrongStateLastRequest != null;
        }

        /// <summary>Action to call if we have received notification with the commit timeout error result code from terminal.</summary>
        public override void actionErrorNotificationCommitTimeout()
        {
            logger.entering(CLASS_NAME, "actionErrorNotificationCommitTimeout");

            // The message text comes from ErrorMessages for this result code and the backend's
            // terminal, and may be null when no text is found.
            var timException = new TimException
                (
                    ResultCode.TrxCommitTimeout,
                    ErrorMessages.GetErrorMessageOrNull(ResultCode.TrxCommitTimeout, backend.Terminal)
                );

            // The error goes through notifyErrorNotification instead of failRunningRequest, so the
            // running request is not failed here.
            backend.notifyErrorNotification(timException);
            logger.exiting(CLASS_NAME, "actionErrorNotificationCommitTimeout");
        }

        /// <summary>Calls failRunningRequest method.</summary>
        public override void actionErrorGeneralError()
        {
            logger.LogMethod(
                CLASS_NAME, "actionErrorGeneralError",
                () =>
                {
                    // Unlike the commit-timeout action, this fails the running request with
                    // SixmlGeneralError and attaches no message text.
                    backend.failRunningRequest(new TimException(ResultCode.SixmlGeneralError));
                });
        }

        /// <summary>Guard method checking whether the terminal transaction status is idle.</summary>
        /// <returns>True if the transaction status is Idle.</returns>
        public override bool conditionIsStateIdle()
        {
            // Uses the same stored TerminalStatus as conditionIsStateBusy; both can be false when
            // the status is neither Busy nor Idle.
            return backend.TerminalStatus.TransactionStatus == TransactionStatus.Idle;
        }

        /// <summary>Action method to mark an age check as pending.</summary>
        public override void actionSetPendingAgeCheck()
        {
            logger.LogMethod(
                CLASS_NAME, "actionSetPendingAgeCheck",
                Level.WARNING,
                () =>
                {
                    // pendingRequest holds one value, so marking an age check replaces any other
                    // pending request type. conditionHasPendingAgeCheck tests for this value.
                    pendingRequest = RequestTypes.AgeCheck;
                });
        }

        /// <summary>Check pending age check.</summary>
        /// <returns>True if age check request is pending.</returns>
        public override bool conditionHasPendingAgeCheck()
        {
            // True only while the value set by actionSetPendingAgeCheck is still in place.
            return pendingRequest == RequestTypes.AgeCheck;
        }

        /// <summary>Action method to send AgeCheck request.</summary>
        public override void actionAgeCheck()
        {
            logger.LogMethod(
                CLASS_NAME, "actionAgeCheck",
                Level.WARNING,
                () =>
                {
                    // The request is taken and its slot cleared first, so a later call will not
                    // send the same request a second time.
                    var request = RequestAgeCheck;
                    RequestAgeCheck = null; // action was consumed, forget it
                    // A sequence number is drawn from the backend just before sending, so each
                    // send, including a resend after restore, consumes a new number.
                    request.SequenceNumber = backend.consumeNextSequenceNumber();
                    // Recording the request lets actionRestorePendingMessage put it back into
                    // RequestAgeCheck if the terminal answers with a wrong-state response.
                    RecoverWrongStateLastRequest = request;
                    backend.sendMessage(request);
                    // The keep-alive timer is armed only after the request has been sent.
                    armKeepAliveTimer();
                });
        }

        /// <summary>
        /// Actions and decisions to be performed after receiving AgeCheck response.
        /// </summary>
        public override void actionProcessResponseAgeCheck()
        {
            logger.LogMethod(
                CLASS_NAME, "actionProcessResponseAgeCheck",
                Level.WARNING,
                () =>
                {
                    TransactionInformation trxInfo = null;
                    try
                    {
                        // The response is parsed from lastReceivedMessage and its transaction
                        // information converted for this terminal ID.
                        // convertTransactionInformationOrNull may return null, which is passed on
                        // unchanged.
                        trxInfo = ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.TerminalId,
                            new Response_AgeCheck(lastReceivedMessage).TransactionInformation, false, null);
                    }
                    catch (Exception ex)
                    {
                        // A parse or conversion failure fails the running request with
                        // ApiInvalidAnswer and logs the exception. The exception is then rethrown,
                        // so notifyAgeCheckCompleted is not reached.
                        backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                        logger.log(Level.WARNING, "actionProcessResponseAgeCheck: exception", ex);
                        throw;
                    }
                    // The age check completion is reported with a null first argument and the
                    // converted transaction information, which may be null.
                    backend.notifyAgeCheckCompleted(null, trxInfo);
                });
        }
    }
}
