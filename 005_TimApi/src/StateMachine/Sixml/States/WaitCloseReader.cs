/*
 * Waits for the response to a close-reader request while the connection stays open, as one state
 * object of a state machine whose shared data lives in the context. Entering the state clears the
 * pending-event and pending-cancel flags. Product requests and dummy events that arrive meanwhile
 * are refused through actionErrorRequestInProgress and leave the state in place, while cancel
 * marks a pending cancel and forwards it. Communication events choose the next state: a response,
 * an error or busy reply, or a timeout leads to CommandFinishedInOpen, a failed connect to
 * ErrorState, and a disconnect request or keep-alive timeout to Disconnected. Each move goes
 * through Context.setState with a new state object built on the same context.
 */
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Overrides the DefaultState handler for each event it lists, so the reaction to that event
    /// while the close-reader request is open is set here rather than inherited. The class has no
    /// fields, so all data sits in the context.
    /// </summary>
    public class WaitCloseReader : DefaultState
    {
        /// <summary>
        /// The context is passed to DefaultState, and the handlers reach it only through Context.
        /// </summary>
        public WaitCloseReader(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitCloseReader.enterState

            // The base entry logic runs first. Both flags are then cleared so that a pending event
            // or cancel noted in an earlier state cannot leak into this wait.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            #endregion
        }


        #region Handle events of product interface
        /// <summary>
        /// Of the product requests in this region, all except cancel and disconnect call only
        /// actionErrorRequestInProgress. The state therefore stays WaitCloseReader and the open
        /// close-reader request goes on.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitCloseReader.activate

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitCloseReader.applicationInformation

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitCloseReader.balance

            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel is accepted instead of refused: the pending-cancel flag is set first, then
        /// actionCancel is called. The state does not change, so the outcome is still handled by
        /// the communication handlers below.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitCloseReader.cancel

            Context.actionSetPendingCancel();
            Context.actionCancel();
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitCloseReader.changeSettings

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitCloseReader.commit

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitCloseReader.connect

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitCloseReader.counters

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitCloseReader.deactivate

            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// A disconnect request ends the wait at once. The error response is sent first, then both
        /// flags are cleared and the link is dropped. Only then is the state switched, so
        /// Disconnected is entered with no flags set. Unlike keepAliveTimeout, this path sends an
        /// error response before dropping the link.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitCloseReader.disconnect

            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            // A fresh Disconnected object is built on the same context, so only data held in the
            // context carries over.
            Context.setState(new Disconnected(Context));

            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitCloseReader.dccRates

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitCloseReader.hardwareInformation

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitCloseReader.initTransaction

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitCloseReader.login

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitCloseReader.logout

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitCloseReader.reboot

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitCloseReader.reconciliation

            Context.actionErrorRequestInProgress();
            #endregion
        }
        public override void receiptRequest()
        {
            #region Code of method WaitCloseReader.receiptRequest

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitCloseReader.reconfig

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitCloseReader.rollback

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitCloseReader.softwareUpdate

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitCloseReader.systemInformation

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitCloseReader.transaction

            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion
        

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitCloseReader.connected

            //Nothing to do because there is no transition
            #endregion

        }

        /// <summary>
        /// A failed connect leads to ErrorState, not Disconnected. Both flags are cleared first.
        /// Unlike disconnect and keepAliveTimeout, this handler sends no error response, reports no
        /// lost connection and does not call actionDisconnect.
        /// </summary>
        public override void connectFailed()
        {
            #region Code of method WaitCloseReader.connectFailed

            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();

            Context.setState(new ErrorState(Context));

            #endregion
        }

        /// <summary>
        /// The close-reader result is processed while this state is still current, and only then
        /// does the machine move to CommandFinishedInOpen. Unlike responseError and responseBusy,
        /// this handler does not clear the pending flags, so a cancel marked during the wait is not
        /// reset here.
        /// </summary>
        public override void responseRequest()
        {  
            #region Code of method WaitCloseReader.responseRequest

            Context.actionProcessResponseCloseReader();
            Context.setState(new CommandFinishedInOpen(Context));

            #endregion
        }

        /// <summary>
        /// An error reply clears both flags before actionProcessResponseError runs, then returns to
        /// CommandFinishedInOpen. That is the same target as a successful response, so a failed
        /// close-reader request leads to no disconnect.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitCloseReader.responseError

            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            
            #endregion
        }

        /// <summary>
        /// A busy reply takes exactly the same steps as responseError, including the error
        /// processing, so both end in the same state.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitCloseReader.responseBusy
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));

            #endregion
        }

        /// <summary>
        /// On timeout, actionErrorTimeout reports the failure and the machine goes to
        /// CommandFinishedInOpen. The link is not dropped and, as in responseRequest, the pending
        /// flags are left as they are.
        /// </summary>
        public override void timeout()
        {
            #region Code of method WaitCloseReader.timeout

            Context.actionErrorTimeout();

            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// A keep-alive timeout is handled as a lost connection: both flags are cleared,
        /// actionErrorConnectionLost reports it, the link is dropped and the state becomes
        /// Disconnected. Unlike disconnect, no error response is sent first.
        /// </summary>
        public override void keepAliveTimeout()
        {
            #region Code of method WaitCloseReader.keepAliveTimeout

            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorConnectionLost();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));

            #endregion
        }

        /// <summary>
        /// Reader and card commands get the same in-progress error as the product requests, and a
        /// repeated closeReader is refused too. The state stays as it is.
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
        /// Each dummy event in this region is refused with the same in-progress error and leaves
        /// the state unchanged.
        /// </summary>
        public override void openMaintenanceWindow()
        {
            #region Code of method WaitCloseReader.openMaintenanceWindow

            Context.actionErrorRequestInProgress(); ;
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitCloseReader.closeMaintenanceWindow

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitCloseReader.activateServiceMenu

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitCloseReader.balanceInquiry

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitCloseReader.openDialogMode

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitCloseReader.closeDialogMode

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitCloseReader.showSignatureCapture
            
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitCloseReader.showDialog

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitCloseReader.sendCardCommand

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitCloseReader.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitCloseReader.loyaltyData

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitCloseReader.startCheckout

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitCloseReader.finishCheckout

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void provideVasResult()
        {
            #region Code of method WaitCloseReader.provideVasResult

            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Returns the fixed name of this state, spelled exactly as the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitCloseReader";
        }

        #endregion
   }
}
