namespace SOLVEFEN.TimApi.StateMachine.Sixml.States
{
    /// <summary>
    /// Wait state for the EjectCard response, request sent from LoggedIn (not activated).
    /// </summary>
    public class WaitEjectCardClosed : DefaultState
    {
        public WaitEjectCardClosed(AbstractContext context)
            : base(context)
        {
        }

        public override void enterState()
        {
            #region Code of method WaitEjectCardClosed.enterState
            base.enterState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionArmTimeoutRequest();
            #endregion
        }

        #region Handle events of product interface

        public override void activate()
        {
            #region Code of method WaitEjectCardClosed.activate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void applicationInformation()
        {
            #region Code of method WaitEjectCardClosed.applicationInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balance()
        {
            #region Code of method WaitEjectCardClosed.balance
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void cancel()
        {
            #region Code of method WaitEjectCardClosed.cancel
            if (Context.conditionIsStateBusy())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionErrorCancelledByEcr();
                Context.actionCancel();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent())
            {
                Context.actionSetPendingCancel();
                Context.actionCancel();
            }
            else
            {
                Context.actionCancel();
            }
            #endregion
        }

        public override void changeSettings()
        {
            #region Code of method WaitEjectCardClosed.changeSettings
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void commit()
        {
            #region Code of method WaitEjectCardClosed.commit
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void connect()
        {
            #region Code of method WaitEjectCardClosed.connect
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void counterRequest()
        {
            #region Code of method WaitEjectCardClosed.counterRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deactivate()
        {
            #region Code of method WaitEjectCardClosed.deactivate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void disconnect()
        {
            #region Code of method WaitEjectCardClosed.disconnect
            Context.actionSendErrorResponseDisconnect();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionDisconnect();
            Context.setState(new Disconnected(Context));
            #endregion
        }

        public override void dccRates()
        {
            #region Code of method WaitEjectCardClosed.dccRates
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void hardwareInformation()
        {
            #region Code of method WaitEjectCardClosed.hardwareInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransaction()
        {
            #region Code of method WaitEjectCardClosed.initTransaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void initTransactionWithDialog()
        {
            #region Code of method WaitEjectCardClosed.initTransactionWithDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void clientIdentification()
        {
            #region Code of method WaitEjectCardClosed.clientIdentification
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void login()
        {
            #region Code of method WaitEjectCardClosed.login
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void logout()
        {
            #region Code of method WaitEjectCardClosed.logout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reboot()
        {
            #region Code of method WaitEjectCardClosed.reboot
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconciliation()
        {
            #region Code of method WaitEjectCardClosed.reconciliation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void receiptRequest()
        {
            #region Code of method WaitEjectCardClosed.receiptRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void reconfig()
        {
            #region Code of method WaitEjectCardClosed.reconfig
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void rollback()
        {
            #region Code of method WaitEjectCardClosed.rollback
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void softwareUpdate()
        {
            #region Code of method WaitEjectCardClosed.softwareUpdate
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void systemInformation()
        {
            #region Code of method WaitEjectCardClosed.systemInformation
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transaction()
        {
            #region Code of method WaitEjectCardClosed.transaction
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void transactionInfoRequest()
        {
            #region Code of method WaitEjectCardClosed.transactionInfoRequest
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        #region Handle events of communication interface

        public override void connected()
        {
            #region Code of method WaitEjectCardClosed.connected
            // Nothing to do because there is no transition
            #endregion
        }

        public override void responseRequest()
        {
            #region Code of method WaitEjectCardClosed.responseRequest
            Context.actionClearRecoveringWrongState();
            Context.actionProcessResponseEjectCard();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseError()
        {
            #region Code of method WaitEjectCardClosed.responseError
            Context.actionClearRecoveringWrongState();
            Context.actionClearPendingEvent();
            Context.actionClearPendingCancel();
            Context.actionProcessResponseError();
            Context.setState(new CommandFinishedInClosed(Context));
            #endregion
        }

        public override void responseBusy()
        {
            #region Code of method WaitEjectCardClosed.responseBusy
            if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionRestorePendingMessage();
                Context.actionSetPendingEjectCard();
                Context.setState(new BusyRetryLoggedIn(Context));
            }
            else
            {
                Context.actionClearRecoveringWrongState();
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void responseWrongState()
        {
            #region Code of method WaitEjectCardClosed.responseWrongState
            if (Context.conditionIsRecoveringWrongState() && Context.conditionCanRestorePendingMessage())
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionClearRecoveringWrongState();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            else if (Context.conditionHasPendingEvent() && Context.conditionCanRestorePendingMessage())
            {
                Context.setState(new RecoverWrongState(Context));
            }
            else if (Context.conditionCanRestorePendingMessage())
            {
                Context.actionSetPendingEjectCard();
                Context.setState(new RecoverWrongState(Context));
            }
            else
            {
                Context.actionClearPendingEvent();
                Context.actionClearPendingCancel();
                Context.actionProcessResponseError();
                Context.setState(new CommandFinishedInClosed(Context));
            }
            #endregion
        }

        public override void notificationStatusChanged()
        {
            #region Code of method WaitEjectCardClosed.notificationStatusChanged
            Context.actionProcessNotificationStatusChanged();
            Context.actionRearmTimeoutTransaction();
            #endregion
        }
        #endregion

        #region Handle events of product interface (extended)

        public override void closeReader()
        {
            #region Code of method WaitEjectCardClosed.closeReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openReader()
        {
            #region Code of method WaitEjectCardClosed.openReader
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ejectCard()
        {
            #region Code of method WaitEjectCardClosed.ejectCard
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openMaintenanceWindow()
        {
            #region Code of method WaitEjectCardClosed.openMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeMaintenanceWindow()
        {
            #region Code of method WaitEjectCardClosed.closeMaintenanceWindow
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void activateServiceMenu()
        {
            #region Code of method WaitEjectCardClosed.activateServiceMenu
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void balanceInquiry()
        {
            #region Code of method WaitEjectCardClosed.balanceInquiry
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void openDialogMode()
        {
            #region Code of method WaitEjectCardClosed.openDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void closeDialogMode()
        {
            #region Code of method WaitEjectCardClosed.closeDialogMode
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showSignatureCapture()
        {
            #region Code of method WaitEjectCardClosed.showSignatureCapture
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void showDialog()
        {
            #region Code of method WaitEjectCardClosed.showDialog
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void sendCardCommand()
        {
            #region Code of method WaitEjectCardClosed.sendCardCommand
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void printOnTerminal()
        {
            #region Code of method WaitEjectCardClosed.printOnTerminal
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void loyaltyData()
        {
            #region Code of method WaitEjectCardClosed.loyaltyData
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void startCheckout()
        {
            #region Code of method WaitEjectCardClosed.startCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void finishCheckout()
        {
            #region Code of method WaitEjectCardClosed.finishCheckout
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideLoyaltyBasket()
        {
            #region Code of method WaitEjectCardClosed.provideLoyaltyBasket
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void provideVasResult()
        {
            #region Code of method WaitEjectCardClosed.provideVasResult
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopupIssuerInfo()
        {
            #region Code of method WaitEjectCardClosed.mobileTopupIssuerInfo
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void mobileTopup()
        {
            #region Code of method WaitEjectCardClosed.mobileTopup
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void ageCheck()
        {
            #region Code of method WaitEjectCardClosed.ageCheck
            Context.actionErrorRequestInProgress();
            #endregion
        }

        public override void deviceMaintenance()
        {
            #region Code of method WaitEjectCardClosed.deviceMaintenance
            Context.actionErrorRequestInProgress();
            #endregion
        }
        #endregion

        public override string getName()
        {
            return "WaitEjectCardClosed";
        }
    }
}
