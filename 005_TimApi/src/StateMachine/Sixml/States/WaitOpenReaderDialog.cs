/*
 * Waits for the terminal's answer to an OpenReader request that was sent while dialog mode was
 * open, and returns to DialogMode whichever way the wait ends, unless the link is dropped. On
 * entry it clears the pending-event and pending-cancel flags held in the shared context and arms
 * the request timeout. Product calls are refused with a request-in-progress error and leave the
 * state unchanged. The response handlers clear or set context flags and then move to DialogMode or
 * RecoverWrongState. Unlike the other OpenReader wait, a busy answer is never retried here.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the OpenReader response, request sent from DialogMode.
    /// </summary>
    public class WaitOpenReaderDialog : DefaultState
    {
        /// <summary>
        /// Passes the shared context to the base class; the flags, timeouts and actions used below
        /// all belong to that context.
        /// </summary>
        public WaitOpenReaderDialog(AbstractContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The base entry step comes first. The pending flags are then reset so that cancel and
        /// responseWrongState are not steered by values left from an earlier request. Last, the
        /// request timeout for this wait starts.
        /// </summary>
        public override void enterState()
        {
            #region Code of method WaitOpenReaderDialog.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        /// <summary>
        /// Refused with request-in-progress and no state change, as are the other product calls
        /// that only contain this one action.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitOpenReaderDialog.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitOpenReaderDialog.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitOpenReaderDialog.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Every branch sends a cancel; the branches differ in bookkeeping and in whether dialog
        /// mode is resumed at once.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitOpenReaderDialog.cancel
            if (Context.conditionIsStateBusy())
            {
                // In a busy state the wait ends immediately. The flags are cleared, the caller
                // gets a cancelled-by-ECR error, the cancel is sent, and the machine goes back to
                // DialogMode without the OpenReader answer.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new DialogMode(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                // With a pending event, the cancel is also recorded as pending and the state
                // stays, so a response handler still settles the request.
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                // Otherwise only the cancel is sent and the wait goes on.
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitOpenReaderDialog.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitOpenReaderDialog.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitOpenReaderDialog.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitOpenReaderDialog.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitOpenReaderDialog.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitOpenReaderDialog.disconnect
            // The outstanding request gets its error first. Then the flags are cleared and the
            // link is dropped, ending in Disconnected rather than DialogMode.
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitOpenReaderDialog.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitOpenReaderDialog.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitOpenReaderDialog.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitOpenReaderDialog.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitOpenReaderDialog.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitOpenReaderDialog.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitOpenReaderDialog.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitOpenReaderDialog.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitOpenReaderDialog.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitOpenReaderDialog.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitOpenReaderDialog.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitOpenReaderDialog.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitOpenReaderDialog.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitOpenReaderDialog.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitOpenReaderDialog.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitOpenReaderDialog.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitOpenReaderDialog.connected
            // Nothing to do because there is no transition
            #endregion
        }

        /// <summary>
        /// On success the recovering flag is cleared, the OpenReader answer is processed, and
        /// dialog mode resumes. The pending event and pending cancel flags are left untouched on
        /// this path.
        /// </summary>
        public override void responseRequest()
        {
            #region Code of method WaitOpenReaderDialog.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseOpenReader();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitOpenReaderDialog.responseError
            // An error answer clears the recovering, pending-event and pending-cancel flags before
            // processing the error, then returns to DialogMode.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitOpenReaderDialog.responseBusy
            // A busy answer has no retry branch in this state: it clears the same flags as
            // responseError, processes it as an error and returns to DialogMode. No
            // restorable-message check is made here.
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new DialogMode(Context));
            #endregion
        }

        public override void responseWrongState()
        {
            #region Code of method WaitOpenReaderDialog.responseWrongState
            // Checked in order, first match wins; every branch but the last needs a restorable
            // message. A wrong-state answer while the recovering flag is set ends the request with
            // an error and does not start another recovery.
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                // A pending event is already recorded, so recovery starts and keeps that event.
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                // OpenReader becomes the pending event before recovery starts. Example: flag
                // clear, no pending event, message restorable selects this branch; the same inputs
                // with a pending event select the one above.
                Context.actionSetPendingOpenReader();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                // Taken whenever the message cannot be restored. It ends like responseError but
                // does not clear the recovering flag.
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new DialogMode(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitOpenReaderDialog.notificationStatusChanged
            // The notification is handled in place and the transaction timeout is rearmed; the
            // request timeout armed on entry is not touched.
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitOpenReaderDialog.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A further OpenReader is refused while this one is pending; it is not queued for later.
        /// </summary>
        public override void openReader()
        {
            #region Code of method WaitOpenReaderDialog.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitOpenReaderDialog.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitOpenReaderDialog.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitOpenReaderDialog.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitOpenReaderDialog.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitOpenReaderDialog.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Opening or closing dialog mode is refused as well, so dialog mode cannot be left while
        /// the answer is pending except through cancel, disconnect or a response.
        /// </summary>
        public override void openDialogMode()
        {
            #region Code of method WaitOpenReaderDialog.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitOpenReaderDialog.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitOpenReaderDialog.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitOpenReaderDialog.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitOpenReaderDialog.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitOpenReaderDialog.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitOpenReaderDialog.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitOpenReaderDialog.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitOpenReaderDialog.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitOpenReaderDialog.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitOpenReaderDialog.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitOpenReaderDialog.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitOpenReaderDialog.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitOpenReaderDialog.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Refused like every extended call above; a new product call added here needs its own
        /// override to do anything else.
        /// </summary>
        public override void deviceMaintenance()
        {
            #region Code of method WaitOpenReaderDialog.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            // Fixed string matching the class name.
            return "WaitOpenReaderDialog";
        }
    }
}
