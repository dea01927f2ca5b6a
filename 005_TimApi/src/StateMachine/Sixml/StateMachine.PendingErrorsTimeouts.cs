/*
 * Callbacks for a SIXml state machine: it records which request is pending, turns protocol
 * failures into failed backend requests, arms and cancels task timeouts, sends terminal requests
 * and notifications, and hands responses back to the backend. The pendingRequest field holds one
 * request kind at a time, and each setter overwrites it; the condition evaluators read it back.
 * Cancellation and wrong-state recovery are separate boolean flags, so they can be set alongside a
 * pending request. Each sending action takes the next sequence number before sending and arms the
 * keep-alive timer after the send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLVEFEN.TimApi.Backends;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol;
using SOLVEFEN.TimApi.Protocol.Sixml;
using SOLVEFEN.TimApi.Protocol.Constants.Sixml;
using SOLVEFEN.TimApi.Utility.Logger;
using ConnectionStatus = SOLVEFEN.TimApi.Constants.ConnectionStatus;
using TransactionStatus = SOLVEFEN.TimApi.Constants.TransactionStatus;
using ManagementStatus = SOLVEFEN.TimApi.Constants.ManagementStatus;
using ResultCode = SOLVEFEN.TimApi.Constants.ResultCode;

namespace SOLVEFEN.TimApi.StateMachine.Sixml
{
    public partial class StateMachine : AbstractContext
    {
        #region Actions ---------------------------------------------------------------------------

        public override void actionSetPendingSendCardCommand()
        {
            logger.entering(CLASS_NAME, "actionSetPendingSendCardCommand");
            // Overwrites whatever request kind was pending before; only one pending kind is held
            // at a time.
            pendingRequest = RequestTypes.SendCardCommand;
            logger.exiting(CLASS_NAME, "actionSetPendingSendCardCommand");
        }

        public override void actionSetPendingTransaction()
        {
            logger.entering(CLASS_NAME, "actionSetPendingTransaction");
            pendingRequest = RequestTypes.Transaction;
            logger.exiting(CLASS_NAME, "actionSetPendingTransaction");
        }

        public override void actionSetPendingLoyaltyData()
        {
            logger.entering(CLASS_NAME, "actionSetPendingLoyaltyData");
            pendingRequest = RequestTypes.LoyaltyData;
            logger.exiting(CLASS_NAME, "actionSetPendingLoyaltyData");
        }

        public override void actionSetPendingStartCheckout()
        {
            logger.entering(CLASS_NAME, "actionSetPendingStartCheckout");
            pendingRequest = RequestTypes.StartCheckout;
            logger.exiting(CLASS_NAME, "actionSetPendingStartCheckout");
        }

        public override void actionSetPendingFinishCheckout()
        {
            logger.entering(CLASS_NAME, "actionSetPendingFinishCheckout");
            pendingRequest = RequestTypes.FinishCheckout;
            logger.exiting(CLASS_NAME, "actionSetPendingFinishCheckout");
        }

        public override void actionSetPendingProvideLoyaltyBasket()
        {
            logger.entering(CLASS_NAME, "actionSetPendingProvideLoyaltyBasket");
            pendingRequest = RequestTypes.ProvideLoyaltyBasket;
            logger.exiting(CLASS_NAME, "actionSetPendingProvideLoyaltyBasket");
        }

        public override void actionSetPendingProvideVasResult()
        {
            logger.LogMethod(CLASS_NAME, "actionSetPendingProvideVasResult", Level.WARNING, () =>
            {
                // Same overwrite of the single pending slot, run inside LogMethod at WARNING level
                // instead of explicit entering and exiting calls.
                pendingRequest = RequestTypes.ProvideVasResult;
            });
        }

        public override void actionSetPendingMobileTopupIssuerInfo()
        {
            logger.LogMethod(CLASS_NAME, "actionSetPendingMobileTopupIssuerInfo", Level.WARNING, () =>
            {
                pendingRequest = RequestTypes.MobileTopupIssuerInfo;
            });
        }

        public override void actionSetPendingMobileTopup()
        {
            logger.LogMethod(CLASS_NAME, "actionSetPendingMobileTopup", Level.WARNING, () =>
            {
                pendingRequest = RequestTypes.MobileTopup;
            });
        }

        public override void actionSetPendingCancel()
        {
            logger.entering(CLASS_NAME, "actionSetPendingCancel");
            // Kept in its own flag rather than in pendingRequest, so a cancel can be flagged while
            // another request kind stays pending.
            hasPendingCancel = true;
            logger.exiting(CLASS_NAME, "actionSetPendingCancel");
        }

        public override void actionClearPendingCancel()
        {
            logger.entering(CLASS_NAME, "actionClearPendingCancel");
            // Resets only the cancel flag; pendingRequest is left as it was.
            hasPendingCancel = false;
            logger.exiting(CLASS_NAME, "actionClearPendingCancel");
        }

        public override void actionErrorConnectionLost()
        {
            logger.entering(CLASS_NAME, "actionErrorConnectionLost");
            // The backend fails the request currently running with this result code, and the state
            // machine itself keeps going.
            backend.failRunningRequest(new TimException(ResultCode.ApiConnectionLostTerminal));
            logger.exiting(CLASS_NAME, "actionErrorConnectionLost");
        }

        public override void actionErrorInvalidResponse()
        {
            logger.entering(CLASS_NAME, "actionErrorInvalidResponse");
            backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
            logger.exiting(CLASS_NAME, "actionErrorInvalidResponse");
        }

        public override void actionErrorRequestInProgress()
        {
            logger.entering(CLASS_NAME, "actionErrorRequestInProgress");
            // Unlike the other error actions, this one throws straight to the caller instead of
            // failing the running request through the backend, so the exiting log call is never
            // reached.
            throw new TimException(ResultCode.RequestPending);
        }

        public override void actionErrorWrongState()
        {
            logger.entering(CLASS_NAME, "actionErrorWrongState");
            // Reports that the terminal rejected the request because of its state; the wrong-state
            // recovery flags further down are set by separate actions.
            backend.failRunningRequest(new TimException(ResultCode.SixmlWrongState));
            logger.exiting(CLASS_NAME, "actionErrorWrongState");
        }

        public override void actionErrorTimeout()
        {
            logger.entering(CLASS_NAME, "actionErrorTimeout");
            // A timeout is reported to the caller as a communication failure, not as a distinct
            // timeout code.
            backend.failRunningRequest(new TimException(ResultCode.TimCommunicationFailure));
            logger.exiting(CLASS_NAME, "actionErrorTimeout");
        }

        public override void actionErrorBusy()
        {
            logger.LogMethod(CLASS_NAME, "actionErrorBusy", Level.WARNING, () =>
            {
                // Maps a busy terminal to the maintenance-busy result code for the running
                // request.
                backend.failRunningRequest(new TimException(ResultCode.BusyMaintenance));
            });            
        }
        
        public override void actionErrorDisabledFeature()
        {
            logger.entering(CLASS_NAME, "actionErrorDisabledFeature");
            backend.failRunningRequest(new TimException(ResultCode.ApiDisabledFeature));
            logger.exiting(CLASS_NAME, "actionErrorDisabledFeature");
        }
        
        public override void actionErrorCancelledByEcr()
        {
            logger.entering(CLASS_NAME, "actionErrorCancelledByEcr");
            // Used when the cash register side cancelled, so the running request ends with the
            // ECR-cancel code.
            backend.failRunningRequest(new TimException(ResultCode.ApiCancelEcr));
            logger.exiting(CLASS_NAME, "actionErrorCancelledByEcr");
        }

        public override void actionArmTimeoutTransaction()
        {
            logger.LogMethod(CLASS_NAME, "actionArmTimeoutTransaction", Level.WARNING, () =>
            {
                // Fixed transaction timeout of 120 * 1000, which is 120000 in the unit
                // armTaskTimeout takes; it does not depend on the terminal settings.
                armTaskTimeout(120 * 1000);
            });
        }

        public override void actionArmTimeoutRequest()
        {
            logger.LogMethod(CLASS_NAME, "actionArmTimeoutRequest", Level.WARNING, () =>
            {
                // The setting is scaled by 1000, so a SIXmlRequestTimeout of 30 arms a timeout of
                // 30000.
                armTaskTimeout(1000 * backend.Terminal.Settings.SIXmlRequestTimeout);
            });
        }

        public override void actionArmTimeoutLongRequest()
        {
            logger.LogMethod(CLASS_NAME, "actionArmTimeoutLongRequest", Level.WARNING, () => 
                {
                    // Uses the same setting and scaling as the normal request timeout.
                    armTaskTimeout(1000 * backend.Terminal.Settings.SIXmlRequestTimeout);
                }
            );
        }

        public override void actionArmTimeoutDialog()
        {
            logger.LogMethod(CLASS_NAME, "actionArmTimeoutDialog", Level.WARNING, () =>
            {
                // A CustomRequestTimeout, when set, wins over the terminal setting: custom 45
                // gives 45000, and with no custom value a setting of 20 gives 20000.
                armTaskTimeout((CustomRequestTimeout ?? backend.Terminal.Settings.SIXmlRequestTimeout) * 1000);
            });            
        }

        public override void actionRearmTimeoutTransaction()
        {
            logger.LogMethod(CLASS_NAME, "actionRearmTimeoutTransaction", Level.WARNING, () =>
            {
                // Nothing is re-armed when no positive timeout was recorded, so a zero or negative
                // lastRequestTimeout leaves the timers untouched.
                if (this.lastRequestTimeout > 0)
                {
                    // The value is copied before cancelling and written back afterwards, so the
                    // last timeout survives whatever cancelTaskTimeout does to lastRequestTimeout
                    // and the same duration is armed again.
                    int savedTimeout = this.lastRequestTimeout;
                    this.cancelTaskTimeout();

                    this.lastRequestTimeout = savedTimeout;
                    // This re-arm goes through the backend directly, not through the local
                    // armTaskTimeout used by the other timeout actions.
                    this.backend.armTaskTimeout(savedTimeout);
                }
            });
        }

        public override void actionArmTimeoutBusy()
        {
            logger.LogMethod(CLASS_NAME, "actionArmTimeoutBusy", Level.WARNING, () =>
            {
                // Fixed busy timeout of 30000, armed directly on the backend.
                this.backend.armTaskTimeout(30000);
            });
        }

        public override void actionArmTimeoutBusyRetry()
        {
            logger.LogMethod(CLASS_NAME, "actionArmTimeoutBusyRetry", Level.WARNING, () =>
            {
                // BusyRetryTimeout is scaled by 1000 like the settings values, so a value of 5
                // arms 5000.
                this.backend.armTaskTimeout(1000 * BusyRetryTimeout);
            });
        }

        public override void actionCancelTimeout()
        {
            logger.entering(CLASS_NAME, "actionCancelTimeout");
            cancelTaskTimeout();
            logger.exiting(CLASS_NAME, "actionCancelTimeout");
        }

        public override void actionRunAwayProtection()
        {
            // Only stamps the current local time into runAwayTime; no check against it is made in
            // this method.
            this.runAwayTime = DateTime.Now;
        }

        public override void actionCloseReader()
        {
            logger.entering(CLASS_NAME, "actionCloseReader");
            var request = new Request_CloseReader();
            // Each request takes a fresh sequence number from the backend, so the number has to be
            // consumed before the send, not after.
            request.SequenceNumber = backend.consumeNextSequenceNumber();
            // The request is remembered before sending so that wrong-state recovery has the last
            // request to work with.
            this.RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            // The keep-alive timer is re-armed after every outgoing message, since traffic has
            // just gone to the terminal.
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionCloseReader");
        }

        public override void actionOpenReader()
        {
            logger.entering(CLASS_NAME, "actionOpenReader");
            var request = new Request_OpenReader();
            // Same order as the other sends: take the sequence number, remember the request for
            // wrong-state recovery, send, then arm keep-alive.
            request.SequenceNumber = backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionOpenReader");
        }

        public override void actionEjectCard()
        {
            logger.entering(CLASS_NAME, "actionEjectCard");
            var request = new Request_EjectCard();
            // Same send sequence: number, recovery record, send, keep-alive.
            request.SequenceNumber = backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionEjectCard");
        }

        public override void actionOpenMaintenanceWindow()
        {
            logger.entering(CLASS_NAME, "actionOpenMaintenanceWindow");
            var request = new Request_OpenMaintenanceWindow();
            // Same send sequence: number, recovery record, send, keep-alive.
            request.SequenceNumber = backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionOpenMaintenanceWindow");
        }

        public override void actionCloseMaintenanceWindow()
        {
            logger.entering(CLASS_NAME, "actionCloseMaintenanceWindow");
            var request = new Request_CloseMaintenanceWindow();
            // Same send sequence: number, recovery record, send, keep-alive.
            request.SequenceNumber = backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionCloseMaintenanceWindow");
        }

        public override void actionHoldCommit()
        {
            logger.entering(CLASS_NAME, "actionHoldCommit");
            // The stored notification is taken and the field cleared before sending, so each
            // stored notification is sent at most once.
            var notification = this.notificationHoldCommit;
            this.notificationHoldCommit = null;
            if (notification == null)
            {
                // When no notification was prepared beforehand, a default one is built so a
                // hold-commit notification is still sent.
                notification = new Notification_HoldCommit();
            }
            // Notifications are sent without taking a sequence number, unlike the requests above.
            backend.sendNotification(notification);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionHoldCommit");
        }

        public override void actionAmtAdjustment()
        {
            logger.entering(CLASS_NAME, "actionAmtAdjustment");
            // Taken and cleared like the hold-commit notification, but no default is built here,
            // so whatever was stored, including null, is passed to sendNotification.
            var notification = this.notificationAmtAdjustment;
            this.notificationAmtAdjustment = null;
            backend.sendNotification(notification);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionAmtAdjustment");
        }

        public override void actionChangeLanguage()
        {
            logger.entering(CLASS_NAME, "actionChangeLanguage");
            // Same take-and-clear pattern with no default object.
            var notification = this.notificationChangeLanguage;
            this.notificationChangeLanguage = null;
            backend.sendNotification(notification);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionChangeLanguage");
        }

        public override void actionActivateServiceMenu()
        {
            logger.entering(CLASS_NAME, "actionActivateServiceMenu");
            var request = new Request_ActivateServiceMenu();
            // Same send sequence: number, recovery record, send, keep-alive.
            request.SequenceNumber = backend.consumeNextSequenceNumber();
            this.RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionActivateServiceMenu");
        }

        public override void actionProcessResponseCloseReader()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseCloseReader");
            // The response carries no data that is read here; the backend is told the operation
            // completed, with null passed as the argument.
            backend.notifyCloseReaderCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseCloseReader");
        }

        public override void actionProcessResponseOpenReader()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseOpenReader");
            // Completion is signalled with null, as for the other reader and maintenance
            // responses.
            backend.notifyOpenReaderCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseOpenReader");
        }

        public override void actionProcessResponseEjectCard()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseEjectCard");
            // Completion is signalled with null; nothing from the response is read.
            backend.notifyEjectCardCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseEjectCard");
        }

        public override void actionProcessResponseOpenMaintenanceWindow()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseOpenMaintenanceWindow");
            // Completion is signalled with null; nothing from the response is read.
            backend.notifyOpenMaintenanceWindowCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseOpenMaintenanceWindow");
        }

        public override void actionProcessResponseCloseMaintenanceWindow()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseCloseMaintenanceWindow");
            // Completion is signalled with null; nothing from the response is read.
            backend.notifyCloseMaintenanceWindowCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseCloseMaintenanceWindow");
        }

        public override void actionProcessResponseActivateServiceMenu()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseActivateServiceMenu");
            // Completion is signalled with null; nothing from the response is read.
            backend.notifyActivateServiceMenuCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseActivateServiceMenu");
        }

        public override void actionSetPendingCloseReader()
        {
            logger.entering(CLASS_NAME, "actionSetPendingCloseReader");
            // These reader, maintenance and service-menu setters share the same single
            // pendingRequest slot as the transaction setters above, so setting one replaces any
            // other.
            pendingRequest = RequestTypes.CloseReader;
            logger.exiting(CLASS_NAME, "actionSetPendingCloseReader");
        }

        public override void actionSetPendingOpenReader()
        {
            logger.entering(CLASS_NAME, "actionSetPendingOpenReader");
            pendingRequest = RequestTypes.OpenReader;
            logger.exiting(CLASS_NAME, "actionSetPendingOpenReader");
        }

        public override void actionSetPendingEjectCard()
        {
            logger.entering(CLASS_NAME, "actionSetPendingEjectCard");
            pendingRequest = RequestTypes.EjectCard;
            logger.exiting(CLASS_NAME, "actionSetPendingEjectCard");
        }

        public override void actionSetPendingOpenMaintenanceWindow()
        {
            logger.entering(CLASS_NAME, "actionSetPendingOpenMaintenanceWindow");
            pendingRequest = RequestTypes.OpenMaintenanceWindow;
            logger.exiting(CLASS_NAME, "actionSetPendingOpenMaintenanceWindow");
        }

        public override void actionSetPendingCloseMaintenanceWindow()
        {
            logger.entering(CLASS_NAME, "actionSetPendingCloseMaintenanceWindow");
            pendingRequest = RequestTypes.CloseMaintenanceWindow;
            logger.exiting(CLASS_NAME, "actionSetPendingCloseMaintenanceWindow");
        }

        public override void actionSetPendingActivateServiceMenu()
        {
            logger.entering(CLASS_NAME, "actionSetPendingActivateServiceMenu");
            pendingRequest = RequestTypes.ActivateServiceMenu;
            logger.exiting(CLASS_NAME, "actionSetPendingActivateServiceMenu");
        }

        /// <summary>
        /// Read access to the pending slot for code outside the state machine's conditions.
        /// </summary>
        public RequestTypes getPendingRequest()
        {
            return pendingRequest;
        }

        public override void actionRepeatRequest()
        {
            logger.entering(CLASS_NAME, "actionRepeatRequest");
            // Only a stored commit or rollback can be repeated; with nothing stored the action
            // fails with a general error.
            if (repeatMessage == null)
            {
                throw new TimException(ResultCode.SixmlGeneralError);
            }
            Int64 cnt = 0;
            if (repeatMessage is Request_Commit)
            {
                var req = (Request_Commit)repeatMessage;
                // A missing Repeat count counts as 0, so the first repeat sends Repeat = 1, the
                // next Repeat = 2, and so on.
                cnt = req.Repeat ?? 0;
                req.Repeat = ++cnt;
            }
            else if (repeatMessage is Request_Rollback)
            {
                var req = (Request_Rollback)repeatMessage;
                cnt = req.Repeat ?? 0;
                req.Repeat = ++cnt;
            }
            else
            {
                // Any other message kind cannot be repeated and fails with a general error before
                // anything is sent.
                throw new TimException(ResultCode.SixmlGeneralError);
            }    
            // The same message object is sent again with only its Repeat count changed; its
            // sequence number is not renewed.
            backend.sendMessage(repeatMessage);
            armKeepAliveTimer();
            // Once the count reaches the configured repetition limit the stored message is
            // dropped, so a further repeat hits the null check. With a limit of 3, the third call
            // sends Repeat = 3 and clears it.
            if (cnt == backend.Settings.RequestRepetition)
            {
                repeatMessage = null;
            }
            logger.exiting(CLASS_NAME, "actionRepeatRequest");
        }

        #endregion



        #region Condition Evaluators --------------------------------------------------------------

        /// <summary>
        /// The condition evaluators compare against the single pending slot, so exactly one
        /// request-kind condition can be true at a time.
        /// </summary>
        public override bool conditionHasPendingPrintOnTerminal()
        {
            return pendingRequest == RequestTypes.PrintOnTerminal;
        }

        public override void actionPrintOnTerminal()
        {
            logger.LogMethod(CLASS_NAME, "actionPrintOnTerminal", Level.WARNING, () =>
            {
                // The prepared request is taken and the field cleared before use, so it is sent
                // only once; it has to be set before this action runs.
                var request = requestPrintOnTerminal;
                requestPrintOnTerminal = null;
                request.SequenceNumber = backend.consumeNextSequenceNumber();
                // Like the reader requests, it is recorded for wrong-state recovery before being
                // sent.
                this.RecoverWrongStateLastRequest = request;
                backend.sendMessage(request);
                armKeepAliveTimer();
            });
        }

        public override void actionProcessResponsePrintOnTerminal()
        {
            logger.LogMethod(CLASS_NAME, "actionProcessResponsePrintOnTerminal", Level.WARNING, () =>
            {
                // The response object is built from the last received message but not kept;
                // completion is then signalled with null.
                new Response_PrintOnTerminal(lastReceivedMessage);
                backend.notifyPrintOnTerminalCompleted(null);
            });
        }
        public override void actionSetPendingPrintOnTerminal()
        {
            logger.LogMethod(CLASS_NAME, "actionSetPendingPrintOnTerminal", Level.WARNING, () =>
            {
                pendingRequest = RequestTypes.PrintOnTerminal;
            });
        }

        public override bool conditionHasPendingRollback()
        {
            return pendingRequest == RequestTypes.Rollback;
        }

        public override bool conditionIsStateDialog()
        {
            // Reads the management status last stored on the backend, so it reflects the most
            // recent terminal status response rather than a fresh query.
            return backend.TerminalStatus.ManagementStatus == ManagementStatus.Dialog;
        }

        public override bool conditionIsStateOpen()
        {
            return backend.TerminalStatus.ManagementStatus == ManagementStatus.Open;
        }

        public override bool conditionIsRecoveringWrongState()
        {
            // Set and cleared only by the two recovery actions at the end of this class.
            return this.RecoveringWrongState;
        }


        #endregion

        #region Status

        public override void actionTerminalStatus()
        {
            logger.LogMethod(CLASS_NAME, "actionTerminalStatus", Level.WARNING, () =>
            {
                var request = new Request_TerminalStatus();
                // Unlike the other requests, this one is not recorded for wrong-state recovery.
                request.SequenceNumber = backend.consumeNextSequenceNumber();
                backend.sendMessage(request);
                armKeepAliveTimer();
            });
        }

        public override void actionProcessResponseTerminalStatus()
        {
            logger.LogMethod(CLASS_NAME, "actionProcessResponseTerminalStatus", Level.WARNING, () =>
            {
                var response = new Response_TerminalStatus(lastReceivedMessage);

                // The display lines are numbered from 1 in the response and placed by LineNum into
                // a zero-based list.
                List<string> displayContent = new List<string>();
                if (response.DisplayContent != null)
                {
                    foreach (var line in response.DisplayContent.DisplayLine)
                    {
                        // A missing LineNum is read as 0.
                        var index = (int)(line.LineNum ?? 0);
                        // Resize array and fill it with empty strings in case the index is out of range
                        while (displayContent.Count < index)
                        {
                            displayContent.Add("");
                        }
                        displayContent[index - 1] = line.Value;
                    }
                }

                // The backend's status is replaced as a whole with a new object, not updated field
                // by field. An absent transaction status or one that converts to Unknown is
                // reported as Processing; otherwise the strict convert is used. A missing sleep
                // mode is read as "none", missing booleans as false, and no final amount is
                // passed.
                this.backend.TerminalStatus = new TerminalStatus(
                    displayContent,
                    SOLVEFEN.TimApi.Protocol.Constants.Sixml.ConnectionStatus.convertIfValid(response.ConnectionStatus),
                    SOLVEFEN.TimApi.Protocol.Constants.Sixml.ManagementStatus.convertIfValid(response.ManagementStatus),
                    SOLVEFEN.TimApi.Protocol.Constants.Sixml.CardReaderStatus.convertIfValid(response.CardReaderStatus),
                    (SOLVEFEN.TimApi.Protocol.Constants.Sixml.TransactionStatus.convertIfValid(response.TransactionStatus) != SOLVEFEN.TimApi.Constants.TransactionStatus.Unknown ? SOLVEFEN.TimApi.Protocol.Constants.Sixml.TransactionStatus.convert(response.TransactionStatus) : SOLVEFEN.TimApi.Constants.TransactionStatus.Processing),
                    SOLVEFEN.TimApi.Protocol.Constants.Sixml.SleepModeStatus.convertIfValid(response.SleepModeStatus ?? "none"),
                    response.ReceiptInformation ?? false,
                    ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                    response.SwUpdateAvailable ?? false,
                    (AmountFinal)null,
     response.OwnRisk2ActivationStatus ?? false);

                // Listeners are told only after the new status object is in place, so they read
                // the updated values.
                backend.notifyTerminalStatusChanged();
            });
        }

        #endregion

        public override void actionSetPendingRollback()
        {
            // Shares the single pending slot, so a pending rollback replaces any other pending
            // request kind.
            pendingRequest = RequestTypes.Rollback;
        }

        public override void actionSetRecoveringWrongState()
        {
            // Makes conditionIsRecoveringWrongState true until the clear action below runs.
            this.RecoveringWrongState = true;
        }

        public override void actionClearRecoveringWrongState()
        {
            this.RecoveringWrongState = false;
        }
    }
}
