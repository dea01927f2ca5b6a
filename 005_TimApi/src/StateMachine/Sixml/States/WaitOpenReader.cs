/*
 * Waits for the response to an open-reader request while the connection stays open, as one state
 * object of a state machine that keeps its shared data in the context. Entry clears the
 * pending-event and pending-cancel flags. Product requests and dummy events received during the
 * wait are refused through actionErrorRequestInProgress and leave the state unchanged, while
 * cancel records a pending cancel and forwards it. Communication events decide where to go: a
 * response, an error or busy reply, or a timeout leads to CommandFinishedInOpen, a failed connect
 * to ErrorState, and a disconnect request or keep-alive timeout to Disconnected. Each transition
 * hands Context.setState a new state object on the same context.
 */
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Overrides the DefaultState handler for each event it lists, so the response to each of them
    /// during the open-reader request is defined in this class. The class keeps no fields; shared
    /// data is held by the context.
    /// </summary>
    public class WaitOpenReader : DefaultState
    {
        /// <summary>
        /// The context is forwarded to DefaultState, and all handlers work through Context alone.
        /// </summary>
        public WaitOpenReader(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitOpenReader.enterState

            // The base entry logic runs first. Resetting both flags afterwards keeps a pending
            // event or cancel from an earlier state out of this wait.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            #endregion
        }


        #region Handle events of product interface
        /// <summary>
        /// Every product request in this region besides cancel and disconnect just calls
        /// actionErrorRequestInProgress. So WaitOpenReader remains current and the open-reader
        /// request is left running.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitOpenReader.activate

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitOpenReader.applicationInformation

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitOpenReader.balance

            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel is taken rather than refused: the pending-cancel flag is set and then
        /// actionCancel is called. Since the state stays the same, the communication handlers here
        /// still receive the outcome.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitOpenReader.cancel

            Context.actionSetPendingCancel();
            Context.actionCancel();
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitOpenReader.changeSettings

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitOpenReader.commit

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitOpenReader.connect

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitOpenReader.counters

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitOpenReader.deactivate

            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A disconnect request ends the wait straight away. The error response is sent first, then
        /// the flags are cleared and the link is dropped. The state is switched last, so
        /// Disconnected sees no flags set. keepAliveTimeout skips the error response that this path
        /// sends.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitOpenReader.disconnect

            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            // The new Disconnected object shares only the context with this one, so state carried
            // forward must live there.
            Context.setState(new Disconnected(Context));

            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitOpenReader.dccRates

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitOpenReader.hardwareInformation

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitOpenReader.initTransaction

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitOpenReader.login

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitOpenReader.logout

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitOpenReader.reboot

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitOpenReader.reconciliation

            Context.actionErrorRequestInProgress();
            #endregion
        }
        public override void receiptRequest()
        {
            #region Code of method WaitOpenReader.receiptRequest

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitOpenReader.reconfig

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitOpenReader.rollback

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitOpenReader.softwareUpdate

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitOpenReader.systemInformation

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitOpenReader.transaction

            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion
        

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitOpenReader.connected

            //Nothing to do because there is no transition
            #endregion

        }

        /// <summary>
        /// A failed connect goes to ErrorState instead of Disconnected. The flags are cleared
        /// beforehand, but this handler sends no error response, reports no lost connection and
        /// does not call actionDisconnect.
        /// </summary>
        public override void connectFailed()
        {
            #region Code of method WaitOpenReader.connectFailed

            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();

            Context.setState(new ErrorState(Context));

            #endregion
        }

        /// <summary>
        /// The open-reader result is processed while this state is still active, and the move to
        /// CommandFinishedInOpen follows. Both pending flags are left alone here, which differs
        /// from responseError and responseBusy.
        /// </summary>
        public override void responseRequest()
        {  
            #region Code of method WaitOpenReader.responseRequest

            Context.actionProcessResponseOpenReader();
			Context.setState(new CommandFinishedInOpen(Context));

            #endregion
        }

        /// <summary>
        /// An error reply clears the flags, then actionProcessResponseError runs, and the machine
        /// goes back to CommandFinishedInOpen. Because this is the same target as the success path,
        /// a failed open-reader request does not drop the connection.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitOpenReader.responseError

            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            
            #endregion
        }

        /// <summary>
        /// A busy reply repeats the steps of responseError one for one, so both kinds of reply lead
        /// to the same state.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitOpenReader.responseBusy
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));

            #endregion
        }

        /// <summary>
        /// On a timeout, actionErrorTimeout reports it and CommandFinishedInOpen becomes current.
        /// The link stays up, and, as in responseRequest, neither pending flag is cleared.
        /// </summary>
        public override void timeout()
        {
            #region Code of method WaitOpenReader.timeout

            Context.actionErrorTimeout();

            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// A keep-alive timeout is treated as a lost connection: the flags are cleared,
        /// actionErrorConnectionLost reports it, the link is dropped and the state becomes
        /// Disconnected. Unlike disconnect, no error response precedes this.
        /// </summary>
        public override void keepAliveTimeout()
        {
            #region Code of method WaitOpenReader.keepAliveTimeout

            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorConnectionLost();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));

            #endregion
        }

        /// <summary>
        /// Reader and card commands receive the same in-progress error without a transition, and so
        /// does a repeated openReader.
        /// </summary>
        public override void closeReader()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void openReader()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void ejectCard()
        {
            Context.actionErrorRequestInProgress();
        }
        #endregion

        #region Handle dummy events

        /// <summary>
        /// Every dummy event in this region is refused with the in-progress error and does not
        /// change the state.
        /// </summary>
        public override void openMaintenanceWindow()
        {
            #region Code of method WaitOpenReader.openMaintenanceWindow

            Context.actionErrorRequestInProgress(); ;
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitOpenReader.closeMaintenanceWindow

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitOpenReader.activateServiceMenu

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitOpenReader.balanceInquiry

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitOpenReader.openDialogMode

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitOpenReader.closeDialogMode

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitOpenReader.showSignatureCapture
            
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitOpenReader.showDialog

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitOpenReader.sendCardCommand

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitOpenReader.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitOpenReader.loyaltyData

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitOpenReader.startCheckout

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitOpenReader.finishCheckout

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            Context.actionErrorRequestInProgress();
        }
        
        public override void provideVasResult()
        {
            #region Code of method WaitOpenReader.provideVasResult

            Context.actionErrorRequestInProgress();
            #endregion
        }
        
        /// <summary>
        /// Returns the fixed name of this state, matching the class name exactly.
        /// </summary>
        public override string getName()
        {
            return "WaitOpenReader";
        }

        #endregion
    }
}
