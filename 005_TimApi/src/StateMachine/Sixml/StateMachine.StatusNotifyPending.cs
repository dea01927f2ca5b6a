/*
 * Action methods for the SIXml terminal state machine, in three groups. Notification and response
 * handlers parse lastReceivedMessage into a typed SIXml message, convert its contents into TIM API
 * objects and hand them to the backend through its notify methods. Send actions take a request
 * stored in a field, or build a default one, clear the field, stamp a fresh sequence number,
 * record the request in RecoverWrongStateLastRequest, send it and re-arm the keep-alive timer. The
 * pending-flag actions overwrite pendingRequest, which other handlers read; only the
 * SystemInformation and ApplicationInformation setters first save the old value in
 * previousPendingRequest.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml
{
    using System;
    using System.Collections.Generic;
    using SOLVEFEN.TimApi.Backends;
    using SOLVEFEN.TimApi.Constants;
    using SOLVEFEN.TimApi.Protocol;
    using SOLVEFEN.TimApi.Protocol.Constants.Sixml;
    using SOLVEFEN.TimApi.Protocol.Sixml;
    using SOLVEFEN.TimApi.Utility.Logger;

    public partial class StateMachine : AbstractContext
    {
        /* helper methods and action methods follow below */
        public override void actionProcessNotificationStatusChanged()
        {
            // Reads whatever message is in lastReceivedMessage as a terminal status notification,
            // so this action must run only while that field holds the status message just
            // received.
            Notification_TerminalStatus terminalStatus = new Notification_TerminalStatus(lastReceivedMessage);

            // convert from deciced DisplayContent type in SIXml to a simple String[] type for TIM API
            List<string> content = new List<string>();
            // With no DisplayContent the list stays empty. Each display line goes into its 1-based
            // slot, padding with empty strings as needed; a line without LineNum goes into the
            // slot after the current end. For example, lines numbered 3 and then one unnumbered
            // give ["", "", A, B]. A later line with a lower number replaces the entry already in
            // that slot.
            if (terminalStatus.DisplayContent != null) {
                foreach (DisplayLine line in terminalStatus.DisplayContent.DisplayLine) {
                    // When LineNum is missing, Count + 1 is the 1-based number of the slot just
                    // past the end, so the padding loop below adds exactly one entry.
                    int index = (int) (line.LineNum != null ? line.LineNum : content.Count + 1);
                    // Grows the list until the 1-based index is valid. If the index already fits,
                    // nothing is added and the existing entry is overwritten.
                    while (content.Count < index) {
                        content.Add("");
                    }

                    // while the internal representation is 0-indexed, the SIXml representation is 1-indexed.
                    content[index - 1] = line.Value;
                }
            }

            // keep the old terminal status around for a moment to detect the end of a busy phase
            TerminalStatus backendOldTerminalStatus = backend.TerminalStatus;

            // Absent fields get defaults: an unrecognized transaction status (convertIfValid gives
            // Unknown) becomes Processing, a null sleep mode is converted from the string "none",
            // and the nullable flags become false. Card data and final amount stay null when
            // absent.
            TerminalStatus terminalStatusBackend = new TerminalStatus(content,
                Protocol.Constants.Sixml.ConnectionStatus.convertIfValid(terminalStatus.ConnectionStatus),
                Protocol.Constants.Sixml.ManagementStatus.convertIfValid(terminalStatus.ManagementStatus),
                Protocol.Constants.Sixml.CardReaderStatus.convertIfValid(terminalStatus.CardReaderStatus),
                Protocol.Constants.Sixml.TransactionStatus.convertIfValid(terminalStatus.TransactionStatus) != Constants.TransactionStatus.Unknown ?
                Protocol.Constants.Sixml.TransactionStatus.convert(terminalStatus.TransactionStatus) : Constants.TransactionStatus.Processing,
                Protocol.Constants.Sixml.SleepModeStatus.convertIfValid(terminalStatus.SleepModeStatus ?? "none"),
                terminalStatus.ReceiptInformation ?? false,
                ConvertSIXml2TimApi.convertCardDataOrNull(terminalStatus.CardData),
                terminalStatus.SwUpdateAvailable ?? false,
                ConvertSIXml2TimApi.convertAmountOrNull(terminalStatus.FinalAmount),
                terminalStatus.OwnRisk2ActivationStatus ?? false);

            // If the terminal ID was sent in the terminal status and it wasn't configured as backend option, add it to the features
            if (backend.TerminalId == null && terminalStatus.TerminalId != null) {
                // Set only while the backend has no terminal ID, so a configured value is kept.
                // Once set, later status messages with a different ID do not replace it.
                backend.TerminalId = terminalStatus.TerminalId;
            }

            // True only if a request is pending, the backend has no queued message, a previous
            // status exists that was Busy, and the new status is not Busy. Example: old Busy, new
            // Idle, pendingRequest Login, nothing queued gives true. On the first notification the
            // old status is null, so the flag is false. It relies on the old status captured
            // above, before the assignment below replaces it.
            trxStateChangedBusyToIdle = pendingRequest != RequestTypes.NoRequest && backend.hasPendingMessage() == false && backendOldTerminalStatus != null && backendOldTerminalStatus.TransactionStatus == Constants.TransactionStatus.Busy && terminalStatusBackend.TransactionStatus != Constants.TransactionStatus.Busy;

            // The new status is stored before listeners are notified, so they read the converted
            // status from the backend.
            backend.TerminalStatus = terminalStatusBackend;
            backend.notifyTerminalStatusChanged();

            // Sleep handling runs after the status has been published. Any other sleep mode value
            // leaves sleep state unchanged.
            switch (terminalStatusBackend.SleepModeStatus)
            {
                /**
                 * Entering sleep mode: The terminal will be in sleep mode as soon as it sent this
                 * message, leaving the backend no longer allowed to
                 * send any messages. TimApi must wait here until the
                 * terminal sends the "terminal woke up" message.
                 */
                case Constants.SleepModeStatus.EnteringSleep:
                    // Only the flag is set here; the keep-alive timer is not armed in this branch.
                    sleepModeActive = true;
                    break;

                /**
                 * Waking up. Full communications with the terminal are
                 * again possible. Inform the API about this
                 */
                case Constants.SleepModeStatus.WakingUp:
                    // Order matters: sleep state is cleared and the keep-alive timer re-armed
                    // before the woke-up event is fed into the state machine, so the next state
                    // starts with normal communication.
                    this.actionClearSleepState();
                    this.armKeepAliveTimer();
                    this.eventWokeUp();
                    break;
                default:
                    break;
            }

            logger.exiting(CLASS_NAME, "actionProcessNotificationStatusChanged");
        }

        /// <summary>
        /// Clears pendingRequest when it is Login, or when it is a SystemInformation or
        /// ApplicationInformation request issued while the backend's running request is Login. Any
        /// other pending request is left as it is.
        /// </summary>
        public override void actionNotifyLoginCompleted()
        {
            logger.LogMethod(CLASS_NAME, "actionNotifyLoginCompleted", delegate ()
            {
                // Reset pending request since the message processing has been completed
                if (pendingRequest == RequestTypes.Login ||
                    (pendingRequest == RequestTypes.SystemInformation && backend.RunningRequest == RequestTypes.Login) ||
                    (pendingRequest == RequestTypes.ApplicationInformation && backend.RunningRequest == RequestTypes.Login))
                {
                    // Marks that no request is outstanding any more; previousPendingRequest is not
                    // touched.
                    pendingRequest = RequestTypes.NoRequest;
                }

                // The login completion is reported whether or not pendingRequest was reset above,
                // always with a null argument.
                backend.notifyLoginCompleted(null);
            });
        }

        /**
         * Simulate that a login operation (e.g. login, logout) has been
         * completed.
         */
        public override void actionSimulateLogoutCompleted()
        {
            logger.entering(CLASS_NAME, "actionSimulateLogoutCompleted");
            // Only the backend is told; no message goes to the terminal and no state field
            // changes.
            backend.notifyLogoutCompleted(null);
            logger.exiting(CLASS_NAME, "actionSimulateLogoutCompleted");
        }

        /**
         * Simulate that a commit (accept/cancel) has been ended successfully.
         */
        public override void actionSimulateCommitCompleted()
        {
            logger.entering(CLASS_NAME, "actionSimulateCommitCompleted");
            // Both arguments are null, so the completion carries no extra data.
            backend.notifyCommitCompleted(null, null);
            logger.exiting(CLASS_NAME, "actionSimulateCommitCompleted");
        }

        /// <summary>
        /// Reports a finished close of dialog mode to the backend without sending anything to the
        /// terminal, passing null.
        /// </summary>
        public override void actionSimulateCloseDialogModeCompleted()
        {
            logger.entering(CLASS_NAME, "actionSimulateCloseDialogModeCompleted");
            backend.notifyCloseDialogModeCompleted(null);
            logger.exiting(CLASS_NAME, "actionSimulateCloseDialogModeCompleted");
        }

        /**
         * Simulate that the connection to a terminal has been made.
         */
        public override void actionSimulateConnectCompleted()
        {
            logger.entering(CLASS_NAME, "actionSimulateConnectCompleted");
            // No message is exchanged with the terminal; only the completion callback runs.
            backend.notifyConnectCompleted(null);
            logger.exiting(CLASS_NAME, "actionSimulateConnectCompleted");
        }

        /// <summary>
        /// Reports a disconnect to the backend without any terminal traffic, passing null.
        /// </summary>
        public override void actionSimulateDisconnectCompleted()
        {
            logger.entering(CLASS_NAME, "actionSimulateDisconnectCompleted");
            backend.notifyDisconnected(null);
            logger.exiting(CLASS_NAME, "actionSimulateDisconnectCompleted");
        }

        /**
         * Simulate an unaccepted request in the ACTIVE state. Takes away the
         * IDLE TransactionStatus from the newTerminalStatus to identify a busy terminal.
         * The apiClient is notified.
         */
        public override void actionSimulateTerminalstatusBusy()
        {
            logger.entering(CLASS_NAME, "actionSimulateTerminalstatusBusy");
            // If no terminal status has ever been stored, nothing is changed and no notification
            // is sent.
            TerminalStatus lastTerminalStatus = backend.TerminalStatus;

            if (lastTerminalStatus != null)
            {
                // Copies every field of the last status and replaces only the transaction status
                // with Busy, so listeners see the same display, card and flags with a busy
                // terminal.
                backend.TerminalStatus = new TerminalStatus(lastTerminalStatus.DisplayContent, lastTerminalStatus.ConnectionStatus, lastTerminalStatus.ManagementStatus, lastTerminalStatus.CardReaderStatus, global::SOLVEFEN.TimApi.Constants.TransactionStatus.Busy, lastTerminalStatus.SleepModeStatus, lastTerminalStatus.ReceiptInformation, lastTerminalStatus.CardData, lastTerminalStatus.SwUpdateAvailable, lastTerminalStatus.FinalAmount, lastTerminalStatus.OwnRisk2ActivationStatus);
                backend.notifyTerminalStatusChanged();
            }

            logger.exiting(CLASS_NAME, "actionSimulateTerminalstatusBusy");
        }

        /**
         * Clear the flag pendingEvent.
         */
        public override void actionClearPendingEvent()
        {
            logger.entering(CLASS_NAME, "actionClearPendingEvent");
            // Only pendingRequest is reset; a value saved in previousPendingRequest survives.
            pendingRequest = RequestTypes.NoRequest;
            logger.exiting(CLASS_NAME, "actionClearPendingEvent");
        }

        /**
         * Set the flag pendingActivate
         */
        public override void actionSetPendingActivate()
        {
            logger.entering(CLASS_NAME, "actionSetPendingActivate");
            // Like most setters here, this overwrites pendingRequest without saving the value it
            // replaces.
            pendingRequest = RequestTypes.Activate;
            logger.exiting(CLASS_NAME, "actionSetPendingActivate");
        }

        /**
         * Set the flag pendingApplicationInformation (to be run concurrent) as
         * the parent request could also request application information (e.g.
         * login).
         */
        public override void actionSetPendingApplicationInformation()
        {
            logger.entering(CLASS_NAME, "actionSetPendingApplicationInformation");
            // The old value is saved only when a request is actually pending, so an earlier saved
            // value is not overwritten with NoRequest. Example: pending Login becomes previous
            // Login and pending ApplicationInformation.
            if (pendingRequest != RequestTypes.NoRequest)
            {
                previousPendingRequest = pendingRequest;
            }
            pendingRequest = RequestTypes.ApplicationInformation;
            logger.exiting(CLASS_NAME, "actionSetPendingApplicationInformation");
        }

        /**
         * Set the flag pendingBalance.
         */
        public override void actionSetPendingBalance()
        {
            logger.entering(CLASS_NAME, "actionSetPendingBalance");
            pendingRequest = RequestTypes.Balance;
            logger.exiting(CLASS_NAME, "actionSetPendingBalance");
        }

        /**
         * Set the flag pendingChangeSettings.
         */
        public override void actionSetPendingChangeSettings()
        {
            logger.entering(CLASS_NAME, "actionSetPendingChangeSettings");
            pendingRequest = RequestTypes.ChangeSettings;
            logger.exiting(CLASS_NAME, "actionSetPendingChangeSettings");
        }

        /**
         * Set the flag pendingCounterRequest
         */
        public override void actionSetPendingCounterRequest()
        {
            logger.entering(CLASS_NAME, "actionSetPendingCounterRequest");
            pendingRequest = RequestTypes.CounterRequest;
            logger.exiting(CLASS_NAME, "actionSetPendingCounterRequest");
        }

        /**
         * Set the flag pendingCommit.
         */
        public override void actionSetPendingCommit()
        {
            logger.entering(CLASS_NAME, "actionSetPendingCommit");
            pendingRequest = RequestTypes.Commit;
            logger.exiting(CLASS_NAME, "actionSetPendingCommit");
        }

        /**
         * Set the flag pendingDccRates.
         */
        public override void actionSetPendingDccRates()
        {
            logger.entering(CLASS_NAME, "actionSetPendingDccRates");
            pendingRequest = RequestTypes.DccRates;
            logger.exiting(CLASS_NAME, "actionSetPendingDccRates");
        }

        /**
         * Set the flag pendingDeactivate.
         */
        public override void actionSetPendingDeactivate()
        {
            logger.entering(CLASS_NAME, "actionSetPendingDeactivate");
            pendingRequest = RequestTypes.Deactivate;
            logger.exiting(CLASS_NAME, "actionSetPendingDeactivate");
        }

        /**
         * Set the flag pendingHardwareInformation.
         */
        public override void actionSetPendingHardwareInformation()
        {
            logger.entering(CLASS_NAME, "actionSetPendingHardwareInformation");
            pendingRequest = RequestTypes.HardwareInformation;
            logger.exiting(CLASS_NAME, "actionSetPendingHardwareInformation");
        }

        /**
         * Set the flag pendingInitTransaction.
         */
        public override void actionSetPendingInitTransaction()
        {
            logger.entering(CLASS_NAME, "actionSetPendingInitTransaction");
            pendingRequest = RequestTypes.InitTransaction;
            logger.exiting(CLASS_NAME, "actionSetPendingInitTransaction");
        }

        /**
         * Set the flag pendingInitTransactionWithDialog.
         */
        public override void actionSetPendingInitTransactionWithDialog()
        {
            logger.entering(CLASS_NAME, "actionSetPendingInitTransactionWithDialog");
            pendingRequest = RequestTypes.InitTransactionWithDialog;
            logger.exiting(CLASS_NAME, "actionSetPendingInitTransactionWithDialog");
        }

        /**
         * Set the flag pendingClientIdentification.
         */
        public override void actionSetPendingClientIdentification()
        {
            logger.entering(CLASS_NAME, "actionSetPendingClientIdentification");
            pendingRequest = RequestTypes.ClientIdentification;
            logger.exiting(CLASS_NAME, "actionSetPendingClientIdentification");
        }

        /**
         * Set the flag pendingLogin.
         */
        public override void actionSetPendingLogin()
        {
            logger.entering(CLASS_NAME, "actionSetPendingLogin");
            pendingRequest = RequestTypes.Login;
            logger.exiting(CLASS_NAME, "actionSetPendingLogin");
        }

        /**
         * Set the flag pendingLogout.
         */
        public override void actionSetPendingLogout()
        {
            logger.entering(CLASS_NAME, "actionSetPendingLogout");
            pendingRequest = RequestTypes.Logout;
            logger.exiting(CLASS_NAME, "actionSetPendingLogout");
        }

        /**
         * Set the flag pendingReboot.
         */
        public override void actionSetPendingReboot()
        {
            logger.entering(CLASS_NAME, "actionSetPendingReboot");
            pendingRequest = RequestTypes.Reboot;
            logger.exiting(CLASS_NAME, "actionSetPendingReboot");
        }

        /**
         * Set the flag pendingReceiptRequest.
         */
        public override void actionSetPendingReceiptRequest()
        {
            logger.entering(CLASS_NAME, "actionSetPendingReceiptRequest");
            pendingRequest = RequestTypes.ReceiptRequest;
            logger.exiting(CLASS_NAME, "actionSetPendingReceiptRequest");
        }

        /**
         * Set the flag pendingTransactionInfoRequest.
         */
        public override void actionSetPendingTransactionInfoRequest()
        {
            logger.entering(CLASS_NAME, "actionSetPendingTransactionInfoRequest");
            pendingRequest = RequestTypes.TransactionInfoRequest;
            logger.exiting(CLASS_NAME, "actionSetPendingTransactionInfoRequest");
        }

        /**
         * Set the flag pendingDeviceMaintenance.
         */
        public override void actionSetPendingDeviceMaintenance()
        {
            // Unlike the entering and exiting pairs used elsewhere, the body runs inside a
            // delegate passed to LogMethod together with Level.WARNING.
            logger.LogMethod(CLASS_NAME, "actionSetPendingDeviceMaintenance", Level.WARNING, delegate ()
            {
                pendingRequest = RequestTypes.DeviceMaintenance;
            });
        }

        /**
         * Set the flag pendingReconciliation.
         */
        public override void actionSetPendingReconciliation()
        {
            logger.entering(CLASS_NAME, "actionSetPendingReconciliation");
            pendingRequest = RequestTypes.Reconciliation;
            logger.exiting(CLASS_NAME, "actionSetPendingReconciliation");
        }

        /**
         * Set the flag pendingReconfig.
         */
        public override void actionSetPendingReconfig()
        {
            logger.entering(CLASS_NAME, "actionSetPendingReconfig");
            pendingRequest = RequestTypes.Reconfig;
            logger.exiting(CLASS_NAME, "actionSetPendingReconfig");
        }

        /**
         * Set the flag pendingSoftwareUpdate.
         */
        public override void actionSetPendingSoftwareUpdate()
        {
            logger.entering(CLASS_NAME, "actionSetPendingSoftwareUpdate");
            pendingRequest = RequestTypes.SoftwareUpdate;
            logger.exiting(CLASS_NAME, "actionSetPendingSoftwareUpdate");
        }

        /**
         * Set the flag pendingSystemInformation.
         */
        public override void actionSetPendingSystemInformation()
        {
            logger.entering(CLASS_NAME, "actionSetPendingSystemInformation");
            if (pendingRequest != RequestTypes.NoRequest)
            {
                // Same saving rule as for application information: pending Login becomes previous
                // Login before SystemInformation replaces it.
                previousPendingRequest = pendingRequest;
            }
            pendingRequest = RequestTypes.SystemInformation;
            logger.exiting(CLASS_NAME, "actionSetPendingSystemInformation");
        }

        /**
         * Set the flag pendingBalanceInquiry.
         */
        public override void actionSetPendingBalanceInquiry()
        {
            logger.entering(CLASS_NAME, "actionSetPendingBalanceInquiry");
            pendingRequest = RequestTypes.BalanceInquiry;
            logger.exiting(CLASS_NAME, "actionSetPendingBalanceInquiry");
        }

        /* SIX specific actions not provided by the original state machine: */

        public override void actionLoyaltyData()
        {
            logger.entering(CLASS_NAME, "actionLoyaltyData");
            // requestLoyaltyData must be set before this action runs. There is no default here,
            // and the field is cleared so each stored request is sent at most once.
            Request_LoyaltyData request = requestLoyaltyData;
            RecoverWrongStateLastRequest = request;
            requestLoyaltyData = null;
            // The sequence number is consumed just before sending, so numbers follow the order in
            // which requests go out.
            request.SequenceNumber = backend.consumeNextSequenceNumber();
            RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            // The keep-alive timer is re-armed after every send in this file.
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionLoyaltyData");
        }


        public override void actionProcessResponseLoyaltyData()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseLoyaltyData");
            // The card data is converted with convertCardData rather than the OrNull variant used
            // for terminal status.
            Response_LoyaltyData response_LoyaltyData = new Response_LoyaltyData(lastReceivedMessage);
            backend.notifyLoyaltyDataCompleted(null, ConvertSIXml2TimApi.convertCardData(response_LoyaltyData.CardData));
            logger.exiting(CLASS_NAME, "actionProcessResponseLoyaltyData");
        }


        public override void actionStartCheckout()
        {
            logger.entering(CLASS_NAME, "actionStartCheckout");
            Request_StartCheckout request = requestStartCheckout;
            requestStartCheckout = null;
            // When no request was stored, an empty StartCheckout request is sent instead, so this
            // action never depends on the field being set.
            if (request == null) request = new Request_StartCheckout();
            request.SequenceNumber = backend.consumeNextSequenceNumber();
            RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionStartCheckout");
        }


        public override void actionProcessResponseStartCheckout()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseStartCheckout");
            // Completion is reported with null and carries no data from the response.
            Response_StartCheckout response_StartCheckout = new Response_StartCheckout(lastReceivedMessage);
            backend.notifyStartCheckoutCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseStartCheckout");
        }

        public override void actionFinishCheckout()
        {
            logger.entering(CLASS_NAME, "actionFinishCheckout");
            var request = requestFinishCheckout;
            requestFinishCheckout = null;
            // Same fallback as StartCheckout: a new empty request is used when none was stored.
            if (request == null) request = new Request_FinishCheckout();
            request.SequenceNumber = backend.consumeNextSequenceNumber();
            RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionFinishCheckout");
        }

        public override void actionProcessResponseFinishCheckout()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseFinishCheckout");
            var response = new Response_FinishCheckout(lastReceivedMessage);
            // Only the VAS checkout information from the response is passed on.
            backend.notifyFinishCheckoutCompleted(null, ConvertSIXml2TimApi.convertCheckoutInformation(response.VasCheckoutInformation));
            logger.exiting(CLASS_NAME, "actionProcessResponseFinishCheckout");
        }

        public override void actionProvideLoyaltyBasket()
        {
            logger.entering(CLASS_NAME, "actionProvideLoyaltyBasket");
            // requestProvideLoyaltyData must be set beforehand; it is cleared here, so a second
            // call without a new request has nothing to send.
            Request_ProvideLoyaltyBasket request = requestProvideLoyaltyData;
            RecoverWrongStateLastRequest = request;
            requestProvideLoyaltyData = null;

            request.SequenceNumber = backend.consumeNextSequenceNumber();
            RecoverWrongStateLastRequest = request;
            backend.sendMessage(request);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionProvideLoyaltyBasket");
        }


        public override void actionProcessResponseProvideLoyaltyBasket()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseProvideLoyaltyBasket");
            // The response must contain a LoyaltyBasket, because its items are enumerated
            // directly.
            Response_ProvideLoyaltyBasket response_ProvideLoyaltyBasket = new Response_ProvideLoyaltyBasket(lastReceivedMessage);

            List<TimApi.LoyaltyItem> loyaltyItems = new List<TimApi.LoyaltyItem>();
            foreach (LoyaltyItem requestLoyaltyItem in response_ProvideLoyaltyBasket.LoyaltyBasket.LoyaltyItem)
            {
                // Each SIXml item is converted in order, so the list passed on has the same length
                // and order as the basket.
                loyaltyItems.Add(ConvertSIXml2TimApi.convertLoyaltyItem(requestLoyaltyItem));
            }

            backend.notifyProvideLoyaltyBasketCompleted(null, loyaltyItems);
            logger.exiting(CLASS_NAME, "actionProcessResponseProvideLoyaltyBasket");
        }

        public override void actionProvideVasResult()
        {
            logger.LogMethod(CLASS_NAME, "actionProvideVasResult", Level.WARNING, delegate ()
            {
                // RequestProvideVasResult must be set before this action and is cleared so it is
                // sent only once.
                Request_ProvideVasResult request = RequestProvideVasResult;
                RecoverWrongStateLastRequest = request;
                RequestProvideVasResult = null;

                request.SequenceNumber = backend.consumeNextSequenceNumber();
                RecoverWrongStateLastRequest = request;
                backend.sendMessage(request);
                armKeepAliveTimer();
            });
        }

        public override void actionProcessResponseProvideVasResult()
        {
            logger.LogMethod(CLASS_NAME, "actionProcessResponseProvideVasResult", Level.WARNING, delegate ()
            {
                Response_ProvideVasResult response_provideVasResult = new Response_ProvideVasResult(lastReceivedMessage);
                // The list stays null, not empty, when the response has no VAS information list.
                List<TimApi.VasInformationList> vasInformationLists = null;
                if (response_provideVasResult.VasInformationList != null)
                {
                    vasInformationLists = new List<TimApi.VasInformationList>();
                    foreach (global::SOLVEFEN.TimApi.Protocol.Sixml.VasInformationList pair in response_provideVasResult.VasInformationList)
                    {
                        TimApi.VasInformationList item = ConvertSIXml2TimApi.convertVasInformationList(pair);
                        // Items that convert to null are dropped. Example: three entries with one
                        // converting to null give a list of two.
                        if (item != null)
                        {
                            vasInformationLists.Add(item);
                        }
                    }
                }
                // The VasResult wraps the list, which may be null.
                backend.notifyProvideVasResultCompleted(null, new VasResult(vasInformationLists));
            });
        }

        public override void actionMobileTopupIssuerInfo()
        {
            logger.LogMethod(CLASS_NAME, "actionMobileTopupIssuerInfo", Level.WARNING, delegate ()
            {
                // A fresh request is built every time; no stored parameters are used for issuer
                // info.
                var request = new Request_MobileTopupIssuerInfo();
                request.SequenceNumber = backend.consumeNextSequenceNumber();
                RecoverWrongStateLastRequest = request;
                backend.sendMessage(request);
                armKeepAliveTimer();
            });
        }

        public override void actionProcessResponseMobileTopupIssuerInfo()
        {
            logger.LogMethod(CLASS_NAME, "actionProcessResponseMobileTopupIssuerInfo", Level.WARNING, delegate ()
            {
                Response_MobileTopupIssuerInfo response = new Response_MobileTopupIssuerInfo(lastReceivedMessage);
                List<TimApi.MobileTopupValue> mobileTopupValues = null;

                // The result stays null when the list is absent or has zero entries; otherwise
                // every value is converted, with none filtered out.
                if (response.MobileTopupValueList != null && response.MobileTopupValueList.MobileTopupValue.Count > 0)
                {
                    mobileTopupValues = new List<TimApi.MobileTopupValue>();
                    foreach (global::SOLVEFEN.TimApi.Protocol.Sixml.MobileTopupValue value in response.MobileTopupValueList.MobileTopupValue)
                    {
                        mobileTopupValues.Add(ConvertSIXml2TimApi.convertMobileTopupValue(value));
                    }

                }
                backend.notifyMobileTopupIssuerInfoCompleted(null, mobileTopupValues);
            });
        }

        public override void actionMobileTopup()
        {
            logger.LogMethod(CLASS_NAME, "actionMobileTopup", Level.WARNING, delegate ()
            {
                // The stored request may be a purchase or a reversal. The field is cleared first,
                // so after a failure it is empty too.
                SixmlMessage request = RequestMobileTopup;
                RequestMobileTopup = null;
                Request_MobileTopupPurchase requestPurchase;
                if (request is Request_MobileTopupPurchase) {
                    requestPurchase = (Request_MobileTopupPurchase)request;
                    requestPurchase.SequenceNumber = backend.consumeNextSequenceNumber();
                } else if (request is Request_MobileTopupReversal) {
                    Request_MobileTopupReversal requestReversal = (Request_MobileTopupReversal)request;
                    requestReversal.SequenceNumber = backend.consumeNextSequenceNumber();
                } else {
                    // Any other type, including null, throws before anything is sent and before
                    // the keep-alive timer is armed.
                    throw new InvalidOperationException("Invalid parameter " + request);
                }

                // Recorded only after the type check, as the base message, whichever concrete type
                // it is.
                RecoverWrongStateLastRequest = request;
                backend.sendMessage(request);
                armKeepAliveTimer();
            });
        }

        public override void actionProcessResponseMobileTopup()
        {
            logger.LogMethod(CLASS_NAME, "actionProcessResponseMobileTopup", Level.WARNING, delegate ()
            {
                // These stay null for a reversal, so its MobileTopupData carries only print data.
                DateTime? MobileTopupCardExpiryDate = null;
                string MobileTopupBrandName = null;
                string MobileTopupSerialNumber = null;
                string MobileTopupRefillCode = null;
                TimApi.PrintData PrintData = null;

                // The Function attribute of the received message decides which response class
                // parses it.
                global::SOLVEFEN.TimApi.Protocol.Constants.Sixml.Function.Enum function = global::SOLVEFEN.TimApi.Protocol.Constants.Sixml.Function.convert(lastReceivedMessage.Attributes["Function"]);
                switch (function)
                {
                    case global::SOLVEFEN.TimApi.Protocol.Constants.Sixml.Function.Enum.MobileTopupPurchase:
                        {
                            Response_MobileTopupPurchase response = new Response_MobileTopupPurchase(lastReceivedMessage);
                            MobileTopupCardExpiryDate = response.MobileTopupData.CardExpiryDate;
                            MobileTopupBrandName = response.MobileTopupData.BrandName;
                            MobileTopupSerialNumber = response.MobileTopupData.MobileTopupSerialNumber;
                            MobileTopupRefillCode = response.MobileTopupData.MobileTopupRefillCode;
                            // A purchase response fills every field, and must include
                            // MobileTopupData because it is read without a null check.
                            PrintData = ConvertSIXml2TimApi.convertPrintDataOrNull(response.PrintData); break;
                        }
                    case global::SOLVEFEN.TimApi.Protocol.Constants.Sixml.Function.Enum.MobileTopupReversal:
                        {
                            Response_MobileTopupReversal response = new Response_MobileTopupReversal(lastReceivedMessage);
                            PrintData = ConvertSIXml2TimApi.convertPrintDataOrNull(response.PrintData);
                        }
                        break;
                    default:
                        // Any other function throws TimException with ApiInvalidAnswer, and no
                        // completion is reported.
                        throw new TimException(Constants.ResultCode.ApiInvalidAnswer);
                }
                // The completion is built from whichever fields the branch above filled.
                backend.notifyMobileTopupCompleted(null, new TimApi.MobileTopupData(MobileTopupCardExpiryDate, MobileTopupBrandName, MobileTopupSerialNumber, MobileTopupRefillCode, PrintData));
            });
        }

        public override void actionProcessNotificationVasInfo()
        {
            logger.entering(CLASS_NAME, "actionProcessNotificationVasInfo");
            // The VAS checkout information is converted and handed to the backend as a
            // notification.
            var notification = new Notification_VasInfo(lastReceivedMessage);
            backend.notifyVasInfo(ConvertSIXml2TimApi.convertCheckoutInformation(notification.VasCheckoutInformation));
            logger.exiting(CLASS_NAME, "actionProcessNotificationVasInfo");
        }

        public override void actionProcessNotificationConfigurationChanged()
        {
            logger.LogMethod(CLASS_NAME, "actionProcessNotificationConfigurationChanged", delegate ()
            {
                // The only effect is the call to convertLogProviders when log providers are
                // present; nothing is passed to the backend here.
                Notification_ConfigurationChanged notification = new Notification_ConfigurationChanged(lastReceivedMessage);
                if (notification.LogProviders != null)
                {
                    ConvertSIXml2TimApi.convertLogProviders(notification.LogProviders);
                }
            });
        }

        public override void actionProcessNotificationDeferredAuth()
        {
            logger.entering(CLASS_NAME, "actionProcessNotificationDeferredAuth");
            Notification_DeferredAuth notification = new Notification_DeferredAuth(lastReceivedMessage);
            // The deferred authorization is reported as a Purchase TransactionResponse. The amount
            // is converted with the non-null converter, amount due and saldo may be null,
            // transaction information uses the backend's feature terminal ID, and the remaining
            // slots are null.
            backend.notifyDeferredAuth(new TransactionResponse(
                Constants.TransactionType.Purchase,
                ConvertSIXml2TimApi.convertAmount(notification.Amount),
                null,
                ConvertSIXml2TimApi.convertAmountOrNull(notification.AmountDue),
                null,
                ConvertSIXml2TimApi.convertAmountOrNull(notification.AmountSaldo),
                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, notification.TransactionInformation, true, null),
                null,
                ConvertSIXml2TimApi.convertCardDataOrNull(notification.CardData),
                ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, notification.PrintData),
                null,
                null,
                null,
                null,
                null));
            logger.exiting(CLASS_NAME, "actionProcessNotificationDeferredAuth");
        }

        public override void actionProcessNotificationKeyPressed()
        {
            logger.entering(CLASS_NAME, "actionProcessNotificationKeyPressed");
            Notification_KeyPress notification = new Notification_KeyPress(lastReceivedMessage);
            // The key press reason is converted with convert, not convertIfValid, so no Unknown
            // fallback is applied here.
            backend.notifyKeyPressed(Protocol.Constants.Sixml.Reason.convert(notification.Reason));
            logger.exiting(CLASS_NAME, "actionProcessNotificationKeyPressed");
        }

        public override void actionProcessNotificationError()
        {
            logger.entering(CLASS_NAME, "actionProcessNotificationErrorNotification");
            Notification_Error notification = new Notification_Error(lastReceivedMessage);
            // ResultCode.Value is read directly, so the error notification must carry a result
            // code.
            Constants.ResultCode resultCode = Protocol.Constants.Sixml.ResultCode.convertIfValid((int)notification.ResultCode.Value);
            if (resultCode == Constants.ResultCode.Unknown)
            {
                // Codes that convertIfValid cannot map become SixmlGeneralError. Example: a number
                // outside the known table gives Unknown, which is then replaced by
                // SixmlGeneralError.
                resultCode = Constants.ResultCode.SixmlGeneralError;
            }
            // The exception bundles the terminal's message, a text looked up by result code and
            // terminal, the native error, pp info, additional error info (empty rather than null)
            // and print data, then goes to the backend as a notification, not thrown.
            backend.notifyErrorNotification(new TimException(resultCode, notification.ErrorMessage, ErrorMessages.GetErrorMessageOrNull(resultCode, backend.Terminal), ConvertSIXml2TimApi.convertNativeErrorOrNull(notification.NativeError), ConvertSIXml2TimApi.convertPpInfoOrNull(notification.PpInfo), ConvertSIXml2TimApi.convertAdditionalErrorInfoOrEmpty(notification.AdditionalErrorInfoList), ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, notification.PrintData), null));
            logger.exiting(CLASS_NAME, "actionProcessNotificationErrorNotification");
        }

        public override void actionProcessNotificationScreenshot()
        {
            logger.LogMethod(CLASS_NAME, "actionProcessNotificationScreenshot", Level.WARNING, delegate ()
            {
                Notification_Screenshot notification = new Notification_Screenshot(lastReceivedMessage);
                // Width and height are read with .Value and cast to int, so both must be present.
                // The image format is converted and the raw value is passed on.
                backend.notifyScreenshot(new TimApi.ScreenshotInformation(global::SOLVEFEN.TimApi.Protocol.Constants.Sixml.ImageFileFormat.convert(notification.ScreenshotInformation.ImageFileFormat), (int)notification.ScreenshotInformation.ImageWidth.Value, (int)notification.ScreenshotInformation.ImageHeight.Value, notification.ScreenshotInformation.Value));
            });
        }

        public override void actionProcessNotificationThirdPartyAppData()
        {
            logger.LogMethod(CLASS_NAME, "actionProcessNotificationThirdPartyAppData", Level.WARNING, delegate ()
            {
                Notification_ThirdPartyAppData notification = new Notification_ThirdPartyAppData(lastReceivedMessage);
                // The app ID is converted and the payload value is passed through as received.
                backend.notifyThirdPartyAppData(new TimApi.ThirdPartyAppPayload(Protocol.Constants.Sixml.ThirdPartyAppId.convert(notification.ThirdPartyAppPayload.ThirdPartyAppId), notification.ThirdPartyAppPayload.Value));
            });
        }

        public override void actionProcessResponseSendCardCommand()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseSendCardCommand");
            Response_SendCardCommand response_SendCardCommand = new Response_SendCardCommand(lastReceivedMessage);
            // The whole command response list is converted at once and handed to the backend with
            // a null first argument.
            List<TimApi.CommandResponse> card = ConvertSIXml2TimApi.convertCommandResponseList(response_SendCardCommand.CommandResponseList);
            backend.notifySendCardCommandCompleted(null, card);
            logger.exiting(CLASS_NAME, "actionProcessResponseSendCardCommand");
        }

        /**
         * Set the flag pendingOpenDialogMode.
         */
        public override void actionSetPendingOpenDialogMode()
        {
            logger.entering(CLASS_NAME, "actionSetPendingOpenDialogMode");
            // Overwrites any pending request without saving it, like the other simple setters.
            pendingRequest = RequestTypes.OpenDialogMode;
            logger.exiting(CLASS_NAME, "actionSetPendingOpenDialogMode");
        }

        /**
         * Set the flag pendingCloseDialogMode.
         */
        public override void actionSetPendingCloseDialogMode()
        {
            logger.entering(CLASS_NAME, "actionSetPendingCloseDialogMode");
            // Marks close dialog mode as the outstanding request, replacing whatever was pending.
            pendingRequest = RequestTypes.CloseDialogMode;
            logger.exiting(CLASS_NAME, "actionSetPendingCloseDialogMode");
        }

        /**
         * Set the flag pendingShowSignatureCapture
         */
        public override void actionSetPendingShowSignatureCapture()
        {
            logger.entering(CLASS_NAME, "actionSetPendingShowSignatureCapture");
            // Overwrites pendingRequest; the previous value is not kept.
            pendingRequest = RequestTypes.ShowSignatureCapture;
            logger.exiting(CLASS_NAME, "actionSetPendingShowSignatureCapture");
        }

        /**
         * Set the flag pendingShowDialog
         */
        public override void actionSetPendingShowDialog()
        {
            logger.entering(CLASS_NAME, "actionSetPendingShowDialog");
            // Marks ShowDialog as pending, replacing any earlier pending request.
            pendingRequest = RequestTypes.ShowDialog;
            logger.exiting(CLASS_NAME, "actionSetPendingShowDialog");
        }
    }
}
