/*
 * Waits for the response to an eject-card request while the connection stays open, as one state
 * object of a state machine whose shared data lives in the context. On entry the pending-event and
 * pending-cancel flags are cleared. Product requests and dummy events arriving during the wait are
 * refused through actionErrorRequestInProgress without a state change, while cancel sets a pending
 * cancel and forwards it. Communication events pick the next state: a response, an error or busy
 * reply, or a timeout leads to CommandFinishedInOpen, a failed connect to ErrorState, and a
 * disconnect request or keep-alive timeout to Disconnected. Every transition calls
 * Context.setState with a new state object on the same context.
 */
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Overrides the DefaultState handler for each event it lists, so this state fixes how each of
    /// those events is met while the eject-card request is open. There are no fields; everything
    /// shared lives in the context.
    /// </summary>
    public class WaitEjectCard : DefaultState
    {
        /// <summary>
        /// The context goes to DefaultState, and the handlers use it only through Context.
        /// </summary>
        public WaitEjectCard(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitEjectCard.enterState

            // Base entry logic runs before the flags are touched. Clearing both flags means a
            // pending event or cancel from the previous state does not apply to this wait.
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            #endregion
        }


        #region Handle events of product interface
        /// <summary>
        /// In this region every product request other than cancel and disconnect only calls
        /// actionErrorRequestInProgress. WaitEjectCard therefore stays current and the eject-card
        /// request keeps running.
        /// </summary>
        public override void activate()
        {
            #region Code of method WaitEjectCard.activate

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitEjectCard.applicationInformation

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitEjectCard.balance

            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Cancel is the accepted exception: the pending-cancel flag is set before actionCancel is
        /// called. No transition follows, so the result is still met by the communication handlers
        /// of this state.
        /// </summary>
        public override void cancel()
        {
            #region Code of method WaitEjectCard.cancel

            Context.actionSetPendingCancel();
            Context.actionCancel();
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitEjectCard.changeSettings

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitEjectCard.commit

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitEjectCard.connect

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitEjectCard.counters

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitEjectCard.deactivate

            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Disconnect ends the wait immediately. The error response goes out first, then the flags
        /// are cleared and the link is dropped. The switch to Disconnected comes last, so that
        /// state begins with no flags set. keepAliveTimeout, by contrast, sends no such response.
        /// </summary>
        public override void disconnect()
        {
            #region Code of method WaitEjectCard.disconnect

            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            // A new Disconnected instance on the same context is created, so anything kept outside
            // the context does not survive the switch.
            Context.setState(new Disconnected(Context));

            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitEjectCard.dccRates

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitEjectCard.hardwareInformation

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitEjectCard.initTransaction

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitEjectCard.login

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitEjectCard.logout

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitEjectCard.reboot

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitEjectCard.reconciliation

            Context.actionErrorRequestInProgress();
            #endregion
        }
        public override void receiptRequest()
        {
            #region Code of method WaitEjectCard.receiptRequest

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitEjectCard.reconfig

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitEjectCard.rollback

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitEjectCard.softwareUpdate

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitEjectCard.systemInformation

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitEjectCard.transaction

            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion
        

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitEjectCard.connected

            //Nothing to do because there is no transition
            #endregion

        }

        /// <summary>
        /// A failed connect moves to ErrorState rather than Disconnected. The flags are cleared
        /// first, but this handler neither sends an error response nor reports a lost connection,
        /// and actionDisconnect is not called.
        /// </summary>
        public override void connectFailed()
        {
            #region Code of method WaitEjectCard.connectFailed

            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();

            Context.setState(new ErrorState(Context));

            #endregion
        }

        /// <summary>
        /// The eject-card result is processed while this state is still current, and only then does
        /// the machine move on to CommandFinishedInOpen. This handler leaves both pending flags
        /// untouched, unlike responseError and responseBusy.
        /// </summary>
        public override void responseRequest()
        {  
            #region Code of method WaitEjectCard.responseRequest

            Context.actionProcessResponseEjectCard();
            Context.setState(new CommandFinishedInOpen(Context));

            #endregion
        }

        /// <summary>
        /// For an error reply, both flags are reset before actionProcessResponseError runs, then
        /// the machine returns to CommandFinishedInOpen. That matches the success path, so a failed
        /// eject-card request does not close the connection.
        /// </summary>
        public override void responseError()
        {
            #region Code of method WaitEjectCard.responseError

            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));
            
            #endregion
        }

        /// <summary>
        /// A busy reply follows the very same steps as responseError, so busy and error replies end
        /// in the same state.
        /// </summary>
        public override void responseBusy()
        {
            #region Code of method WaitEjectCard.responseBusy
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInOpen(Context));

            #endregion
        }

        /// <summary>
        /// A timeout is reported through actionErrorTimeout and leads to CommandFinishedInOpen. The
        /// connection is kept, and the pending flags are not cleared here, as in responseRequest.
        /// </summary>
        public override void timeout()
        {
            #region Code of method WaitEjectCard.timeout

            Context.actionErrorTimeout();

            Context.setState(new CommandFinishedInOpen(Context));
            #endregion
        }

        /// <summary>
        /// A keep-alive timeout counts as a lost connection: the flags are cleared,
        /// actionErrorConnectionLost reports it, the link is dropped and Disconnected becomes
        /// current. No error response is sent, unlike in disconnect.
        /// </summary>
        public override void keepAliveTimeout()
        {
            #region Code of method WaitEjectCard.keepAliveTimeout

            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionErrorConnectionLost();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));

            #endregion
        }

        /// <summary>
        /// Reader and card commands, a second ejectCard among them, get the same in-progress error
        /// and cause no transition.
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
        /// All dummy events in this region are refused with the in-progress error and keep the
        /// state as it is.
        /// </summary>
        public override void openMaintenanceWindow()
        {
            #region Code of method WaitEjectCard.openMaintenanceWindow

            Context.actionErrorRequestInProgress(); ;
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitEjectCard.closeMaintenanceWindow

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitEjectCard.activateServiceMenu

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitEjectCard.balanceInquiry

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitEjectCard.openDialogMode

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitEjectCard.closeDialogMode

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitEjectCard.showSignatureCapture
            
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitEjectCard.showDialog

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitEjectCard.sendCardCommand

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitEjectCard.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitEjectCard.loyaltyData

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitEjectCard.startCheckout

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitEjectCard.finishCheckout

            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            Context.actionErrorRequestInProgress();
        }

        public override void provideVasResult()
        {
            #region Code of method WaitEjectCard.provideVasResult

            Context.actionErrorRequestInProgress();
            #endregion
        }

        /// <summary>
        /// Returns the constant name of this state, identical to the class name.
        /// </summary>
        public override string getName()
        {
            return "WaitEjectCard";
        }

        #endregion
    }
}
