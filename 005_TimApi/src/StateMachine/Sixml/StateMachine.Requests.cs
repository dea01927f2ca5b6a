/*
 * Implements the state machine's outgoing actions. Most of them take the request staged in a
 * pending field, or build a new one, and stamp it with the next sequence number from the backend.
 * Each such request is then recorded in RecoverWrongStateLastRequest, sent through
 * backend.sendMessage, and followed by a call to armKeepAliveTimer. Pending fields are set to null
 * as they are read, so a staged object is sent once per staging. Notifications go through
 * sendNotification with no sequence number and are not recorded as the last request. The remaining
 * actions open the connection, tear it down with its timer tasks, fail the running request when
 * the link is lost, and turn a received activate response into a completion callback.
 */
using SOLVEFEN.TimApi.Backends;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol;
using SOLVEFEN.TimApi.Protocol.Constants.Sixml;
using SOLVEFEN.TimApi.Protocol.Sixml;
using SOLVEFEN.TimApi.Utility.Logger;
using System;
using SixmlDataClasses = SOLVEFEN.TimApi.Protocol.Sixml;
using TimApiDataClasses = SOLVEFEN.TimApi;
using ResultCode = SOLVEFEN.TimApi.Constants.ResultCode;

namespace SOLVEFEN.TimApi.StateMachine.Sixml {
    public partial class StateMachine: AbstractContext
    {
        /// <summary>
        /// Sends the client identification request. If nothing was staged, it sends a default
        /// request instead of failing.
        /// </summary>
        public override void actionClientIdentification()
        {
            logger.entering(CLASS_NAME, "actionClientIdentification");

            // Reading the pending field and then nulling it hands the staged object to this call,
            // so a later call cannot resend it unless it is staged again.
            Request_ClientIdentification temp = requestClientIdentification;
            requestClientIdentification = null;
            if (temp == null)
            {
                // Fallback: a new Request_ClientIdentification with no fields set beyond the
                // sequence number assigned below.
                temp = new Request_ClientIdentification();
            }
            // The number is consumed after the request is chosen, so every send, default or
            // staged, uses exactly one sequence number.
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            // Kept as the last sent request, with the sequence number just assigned. actionLogin
            // reads this field back when no login request is staged.
            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            // Runs only after sendMessage returns; if sending throws, the keep-alive timer is not
            // armed.
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionClientIdentification");
        }

        /// <summary>
        /// Sends the staged login request. When none is staged, it resends whatever was last
        /// recorded in RecoverWrongStateLastRequest, which must then be a Request_Login for the
        /// explicit cast to succeed.
        /// </summary>
        public override void actionLogin()
        {
            logger.entering(CLASS_NAME, "actionLogin");
            if (requestLogin == null)
            {
                // Fallback path: the previously sent request object is reused as it is, apart from
                // the new sequence number given below.
                requestLogin = (Request_Login) RecoverWrongStateLastRequest;
            }
            Request_Login temp = requestLogin;
            requestLogin = null;		
            // A resent login gets a fresh sequence number, replacing the one it carried on its
            // earlier send.
            temp.SequenceNumber = (backend.consumeNextSequenceNumber());

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionLogin");
        }

        /// <summary>
        /// Logout carries no staged data, so a new empty request is built on each call. Reboot,
        /// transaction info, feature request, software update and close dialog mode follow the same
        /// pattern.
        /// </summary>
        public override void actionLogout()
        {
            logger.entering(CLASS_NAME, "actionLogout");
            Request_Logout temp = new Request_Logout();
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionLogout");
        }

        public override void actionReboot()
        {
            logger.entering(CLASS_NAME, "actionReboot");
            Request_Reboot temp = new Request_Reboot();
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionReboot");
        }

        /// <summary>
        /// Unlike client identification, there is no default here. RequestReconciliation must be
        /// staged before this action runs, or the sequence-number assignment hits a null reference.
        /// </summary>
        public override void actionReconciliation()
        {
            logger.entering(CLASS_NAME, "actionReconciliation");

            Request_Reconciliation temp = RequestReconciliation;
            RequestReconciliation = null;

            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionReconciliation");
        }

        /// <summary>
        /// Same staged-only pattern as reconciliation: requestReconfig must be set beforehand.
        /// </summary>
        public override void actionReconfig()
        {
            logger.entering(CLASS_NAME, "actionReconfig");
            Request_Reconfig temp = requestReconfig;
            requestReconfig = null;
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionReconfig");
        }

        /// <summary>
        /// Staged-only: requestReceiptRequest must be set before this action runs.
        /// </summary>
        public override void actionReceiptRequest()
        {
            logger.entering(CLASS_NAME, "actionReceiptRequest");
            Request_ReceiptRequest temp = requestReceiptRequest;
            requestReceiptRequest = null;
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer(); 
            logger.exiting(CLASS_NAME, "actionReceiptRequest");
        }

        public override void actionTransactionInfoRequest()
        {
            logger.entering(CLASS_NAME, "actionTransactionInfoRequest");
            Request_TransactionInfoRequest temp = new Request_TransactionInfoRequest();
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionTransactionInfoRequest");
        }

        /// <summary>
        /// Runs the usual clear, number, record, send and arm steps inside logger.LogMethod at
        /// WARNING level, instead of the entering/exiting pair used elsewhere.
        /// </summary>
        public override void actionDeviceMaintenance()
        {
            logger.LogMethod(CLASS_NAME, "actionDeviceMaintenance", TimApi.Utility.Logger.Level.WARNING, delegate()
            {
                // Staged-only: RequestDeviceMaintenance must be set before this action runs; there
                // is no default request.
                Request_DeviceMaintenance temp = RequestDeviceMaintenance;
                RequestDeviceMaintenance = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                RecoverWrongStateLastRequest = temp;

                backend.sendMessage(temp);
                armKeepAliveTimer();
            });
        }

        /// <summary>
        /// The screenshot is sent as a notification. It gets no sequence number and is not recorded
        /// in RecoverWrongStateLastRequest, so the login fallback never picks it up. The keep-alive
        /// timer is still re-armed.
        /// </summary>
        public override void actionScreenshot()
        {
            logger.entering(CLASS_NAME, "actionScreenshot");
            Notification_Screenshot temp = new Notification_Screenshot();
            backend.sendNotification(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionScreenshot");
        }

        public override void actionThirdPartyAppData()
        {
            logger.entering(CLASS_NAME, "actionThirdPartyAppData");
            // The staged notification is taken and cleared like a request but, being a
            // notification, is neither numbered nor recorded as the last request.
            Notification_ThirdPartyAppData temp = notificationThirdPartyAppData;
            notificationThirdPartyAppData = null;

            backend.sendNotification(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionThirdPartyAppData");
        }

        public override void actionRequestFeatures()
        {
            logger.entering(CLASS_NAME, "actionRequestFeatures");
            Request_FeatureRequest temp = new Request_FeatureRequest();
            temp.SequenceNumber = backend.consumeNextSequenceNumber();
            
            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionRequestFeatures");
        }

        /// <summary>
        /// Sends the staged rollback request, or a new empty one when none is staged.
        /// </summary>
        public override void actionRollback()
        {
            logger.entering(CLASS_NAME, "actionRollback");
            Request_Rollback temp = requestRollback;
            requestRollback = null;
            if (temp == null)
            {
                temp = new Request_Rollback();
            }
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();

            // The rollback is also kept in repeatMessage, but only when three conditions all hold:
            // features have been received, the Sixml features allow request repetition, and the
            // configured repetition count is above zero. For example, a setting of 0 leaves
            // repeatMessage untouched even if the feature is supported. The null check comes
            // first, so Features.Sixml is never read on null Features.
            if (backend.Features != null && backend.Features.Sixml.RequestRepetition && backend.Settings.RequestRepetition > 0)
            {
                this.repeatMessage = temp;
            }

            logger.exiting(CLASS_NAME, "actionRollback");
        }

        public override void actionSoftwareUpdate()
        {
            logger.entering(CLASS_NAME, "actionSoftwareUpdate");
            Request_SoftwareUpdate temp = new Request_SoftwareUpdate();
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionSoftwareUpdate");
        }

        /// <summary>
        /// Builds the system information request from the terminal's ECR entries and sends it. The
        /// work runs inside logger.LogMethod at its default level.
        /// </summary>
        public override void actionSystemInformation()
        {
            logger.LogMethod(CLASS_NAME, "actionSystemInformation", delegate() {
                Request_SystemInformation temp = new Request_SystemInformation();
                // EcrData is attached only when the terminal has at least one ECR info entry; with
                // an empty list the request is sent without EcrData.
                if (backend.Terminal.EcrData.Count > 0)
                {
                    // Character cap for each text field: 90 when the received features report long
                    // ECR info support, otherwise 30. If no features have been received yet, the
                    // 30-character limit applies.
                    int maxLength = (backend.Features != null && backend.Features.Sixml.LongEcrInfoSupported) ? 90 : 30;
                    SixmlDataClasses.EcrData tempEcrData = new SixmlDataClasses.EcrData();
                    // Each terminal entry is converted into a new protocol EcrInfo and added in
                    // the same order it has in backend.Terminal.EcrData.
                    foreach (EcrInfo inEcrInfo in backend.Terminal.EcrData)
                    {
                        SixmlDataClasses.EcrInfo tempInfo = new SixmlDataClasses.EcrInfo();
                        // Null source fields are skipped and stay unassigned in the protocol
                        // object rather than being set to an empty string.
                        if (inEcrInfo.EcrInfoArchitecture != null)
                        {
                            // Keeps the first maxLength characters. For example, a 45-character
                            // value becomes 30 characters under the short cap and stays at 45
                            // under the long cap. Math.Min keeps Substring in range for values
                            // shorter than the cap.
                            tempInfo.EcrInfoArchitecture = inEcrInfo.EcrInfoArchitecture.Substring(0,
                                Math.Min(inEcrInfo.EcrInfoArchitecture.Length, maxLength));
                        }
                        if (inEcrInfo.EcrInfoManufacturerName != null)
                        {
                            tempInfo.EcrInfoManufacturerName = inEcrInfo.EcrInfoManufacturerName.Substring(0,
                               Math.Min(inEcrInfo.EcrInfoManufacturerName.Length, maxLength));
                        }
                        if (inEcrInfo.EcrInfoName != null)
                        {
                            tempInfo.EcrInfoName = inEcrInfo.EcrInfoName.Substring(0,
                               Math.Min(inEcrInfo.EcrInfoName.Length, maxLength));
                        }
                        if (inEcrInfo.EcrInfoSerialNumber != null)
                        {
                            tempInfo.EcrInfoSerialNumber = inEcrInfo.EcrInfoSerialNumber.Substring(0,
                               Math.Min(inEcrInfo.EcrInfoSerialNumber.Length, maxLength));
                        }
                        // The ECR info type is converted to its protocol constant for every entry,
                        // with no null check like the one on the string fields.
                        tempInfo.EcrInfoType = Protocol.Constants.Sixml.EcrInfoType.convert(inEcrInfo.EcrInfoType);
                        if (inEcrInfo.EcrInfoVers != null)
                        {
                            tempInfo.EcrInfoVers = inEcrInfo.EcrInfoVers.Substring(0,
                                Math.Min(inEcrInfo.EcrInfoVers.Length, maxLength));
                        }
                        // IntegratorSolution, RemoteIp and the configuration are copied as they
                        // are, with no length cap.
                        tempInfo.IntegratorSolution = inEcrInfo.IntegratorSolution;
                        tempInfo.RemoteIp = inEcrInfo.RemoteIp;
                        tempInfo.EcrInfoConfiguration = inEcrInfo.Configuration;
                        tempEcrData.EcrInfo.Add(tempInfo);
                    }
                    temp.EcrData = tempEcrData;
                }
                // The number is taken only after all ECR data is built, immediately before the
                // request is recorded and sent.
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                RecoverWrongStateLastRequest = temp;

                backend.sendMessage(temp);
                armKeepAliveTimer();
            });
        }

        /// <summary>
        /// Staged-only: requestBalanceInquiry must be set before this action runs.
        /// </summary>
        public override void actionBalanceInquiry()
        {
            logger.entering(CLASS_NAME, "actionBalanceInquiry");
            Request_BalanceInquiry temp = requestBalanceInquiry;
            requestBalanceInquiry = null;
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionBalanceInquiry");
        }

        /// <summary>
        /// Like client identification, this falls back to a new empty Request_OpenDialogMode when
        /// nothing is staged.
        /// </summary>
        public override void actionOpenDialogMode()
        {
            logger.entering(CLASS_NAME, "actionOpenDialogMode");

            Request_OpenDialogMode temp = this.RequestOpenDialogMode;
            this.RequestOpenDialogMode = null;
            if (temp == null)
            {
                temp = new Request_OpenDialogMode();
            }
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();

            logger.exiting(CLASS_NAME, "actionOpenDialogMode");
        }

        public override void actionCloseDialogMode()
        {
            logger.entering(CLASS_NAME, "actionCloseDialogMode");
            Request_CloseDialogMode temp = new Request_CloseDialogMode();
            temp.SequenceNumber = backend.consumeNextSequenceNumber();
            
            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionCloseDialogMode");
        }

        /// <summary>
        /// Staged-only: requestShowSignatureCapture must be set before this action runs.
        /// </summary>
        public override void actionShowSignatureCapture()
        {
            logger.entering(CLASS_NAME, "actionShowSignatureCapture");
            Request_ShowSignatureCapture temp = requestShowSignatureCapture;
            requestShowSignatureCapture = null;
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionShowSignatureCapture");
        }

        /// <summary>
        /// Staged-only: requestShowDialog must be set before this action runs.
        /// </summary>
        public override void actionShowDialog()
        {
            logger.entering(CLASS_NAME, "actionShowDialog");
            Request_ShowDialog temp = requestShowDialog;
            requestShowDialog = null;
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionShowDialog");
        }

        /// <summary>
        /// Staged-only: requestSendCardCommand must be set before this action runs.
        /// </summary>
        public override void actionSendCardCommand()
        {
            logger.entering(CLASS_NAME, "actionSendCardCommand");
            Request_SendCardCommand temp = requestSendCardCommand;
            requestSendCardCommand = null;
            temp.SequenceNumber = backend.consumeNextSequenceNumber();

            RecoverWrongStateLastRequest = temp;

            backend.sendMessage(temp);
            armKeepAliveTimer();
            logger.exiting(CLASS_NAME, "actionSendCardCommand");
        }

        /// <summary>
        /// Dispatches on the exact runtime type of the staged transaction request. GetType() ==
        /// typeof(...) matches only that exact class, not subclasses of it. Every matched branch
        /// performs the same steps: clear the staged field, assign a sequence number, send, and arm
        /// the keep-alive timer. A null staged request fails at the first GetType call.
        /// </summary>
        public override void actionTransaction()
        {
            logger.entering(CLASS_NAME, "actionTransaction");

            // Recorded before the type dispatch, so the staged object is stored as the last
            // request even when its type is then rejected with ArgumentException.
            RecoverWrongStateLastRequest = this.requestTransaction;

            if (this.requestTransaction.GetType() == typeof(Request_Purchase))
            {
                Request_Purchase temp = (Request_Purchase)this.requestTransaction;
                // The staged field is cleared only inside a matched branch, after the cast has
                // read it. The other branches do the same for their own types.
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_Credit))
            {
                Request_Credit temp = (Request_Credit)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_Reversal))
            {
                Request_Reversal temp = (Request_Reversal)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_PreAuthorization))
            {
                Request_PreAuthorization temp = (Request_PreAuthorization)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_FinalizePurchase))
            {
                Request_FinalizePurchase temp = (Request_FinalizePurchase)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_PurchaseForcedAcceptance))
            {
                Request_PurchaseForcedAcceptance temp = (Request_PurchaseForcedAcceptance)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_CashAdvance))
            {
                Request_CashAdvance temp = (Request_CashAdvance)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_PurchaseWithCashback))
            {
                Request_PurchaseWithCashback temp = (Request_PurchaseWithCashback)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_PurchasePhoneAuthorized))
            {
                Request_PurchasePhoneAuthorized temp = (Request_PurchasePhoneAuthorized)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_PurchasePhoneOrdered))
            {
                Request_PurchasePhoneOrdered temp = (Request_PurchasePhoneOrdered)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_PurchaseMailOrdered))
            {
                Request_PurchaseMailOrdered temp = (Request_PurchaseMailOrdered)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_Reservation))
            {
                Request_Reservation temp = (Request_Reservation)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_PurchaseReservationPhoneAuthorized))
            {
                Request_PurchaseReservationPhoneAuthorized temp = (Request_PurchaseReservationPhoneAuthorized)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_AdjustReservation))
            {
                Request_AdjustReservation temp = (Request_AdjustReservation)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_CancelReservation))
            {
                Request_CancelReservation temp = (Request_CancelReservation)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_PurchaseReservation))
            {
                Request_PurchaseReservation temp = (Request_PurchaseReservation)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_Giro))
            {
                Request_Giro temp = (Request_Giro)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_Combined))
            {
                Request_Combined temp = (Request_Combined)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_AuthorizeCredit))
            {
                Request_AuthorizeCredit temp = (Request_AuthorizeCredit)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_AuthorizeDeposit))
            {
                Request_AuthorizeDeposit temp = (Request_AuthorizeDeposit)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_LoadVoucher))
            {
                Request_LoadVoucher temp = (Request_LoadVoucher)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_CollectPoints))
            {
                Request_CollectPoints temp = (Request_CollectPoints)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_DebtRecovery))
            {
                Request_DebtRecovery temp = (Request_DebtRecovery)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_AccountVerification))
            {
                Request_AccountVerification temp = (Request_AccountVerification)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_Load))
            {
                Request_Load temp = (Request_Load)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_Unload))
            {
                Request_Unload temp = (Request_Unload)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_Funding))
            {
                Request_Funding temp = (Request_Funding)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_Refunding))
            {
                Request_Refunding temp = (Request_Refunding)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else if (this.requestTransaction.GetType() == typeof(Request_ActivateCard))
            {
                Request_ActivateCard temp = (Request_ActivateCard)this.requestTransaction;
                this.requestTransaction = null;
                temp.SequenceNumber = backend.consumeNextSequenceNumber();

                backend.sendMessage(temp);
                armKeepAliveTimer();
            }
            else
            {
                // Reached for any type not listed above. Nothing is numbered or sent,
                // requestTransaction stays staged, and the exiting log line is not written.
                throw new ArgumentException();
            }

            logger.exiting(CLASS_NAME, "actionTransaction");
        }

        /// <summary>
        /// Builds a login request from the backend's current data via
        /// ConvertTimApi2SIXml.createLoginRequest and passes it to setRequestLogin for a later
        /// login action.
        /// </summary>
        public override void actionSetDefaultLoginRequest()
        {
            logger.entering(CLASS_NAME, "actionSetDefaultLoginRequest");

            // set default
            setRequestLogin(ConvertTimApi2SIXml.createLoginRequest(backend));

            logger.exiting(CLASS_NAME, "actionSetDefaultLoginRequest");
        }

        /// <summary>
        /// Only asks the backend to open the communication channel; no message is sent and no timer
        /// is armed here.
        /// </summary>
        public override void actionConnect()
        {
            logger.entering(CLASS_NAME, "actionConnect");

            backend.commConnect();

            logger.exiting(CLASS_NAME, "actionConnect");
        }

        /// <summary>
        /// Shared by both disconnect actions. It cancels the keep-alive check, keep-alive
        /// disconnect, timeout, wake-up disconnect and dead-timeout tasks before closing the
        /// channel. Afterwards it marks the terminal status as disconnected and notifies listeners
        /// of the status change.
        /// </summary>
        private void sharedActionDisconnect()
        {
            cancelTaskKeepAliveCheck();
            cancelTaskKeepAliveDisconnect();
            cancelTaskTimeout();
            cancelTaskWakeUpDisconnect();
            cancelTaskDeadTimeout();

            backend.commDisconnect();

            backend.setDisconnectedTerminalStatus();
            backend.notifyTerminalStatusChanged();
        }

        public override void actionDisconnect()
        {
            logger.entering(CLASS_NAME, "actionDisconnect");

            sharedActionDisconnect();
            // A null argument marks a requested disconnect. The connection-lost variant below
            // passes a TimException with ApiConnectionLostTerminal instead.
            backend.notifyDisconnected(null);

            logger.exiting(CLASS_NAME, "actionDisconnect");
        }

        public override void actionDisconnectConnectionLost()
        {
            logger.entering(CLASS_NAME, "actionDisconnectConnectionLost");

            sharedActionDisconnect();
            // Same teardown as actionDisconnect, but listeners receive ApiConnectionLostTerminal
            // as the reason.
            backend.notifyDisconnected(
                new TimException(ResultCode.ApiConnectionLostTerminal));

            logger.exiting(CLASS_NAME, "actionDisconnectConnectionLost");
        }

        /// <summary>
        /// Only fails the running request with ApiConnectionLostTerminal. It does not close the
        /// channel, cancel timer tasks or change the terminal status.
        /// </summary>
        public override void actionSendErrorResponseDisconnect()
        {
            logger.entering(CLASS_NAME, "actionSendErrorResponseDisconnect");

            backend.failRunningRequest(new TimException(ResultCode.ApiConnectionLostTerminal));

            logger.exiting(CLASS_NAME, "actionSendErrorResponseDisconnect");
        }

        /// <summary>
        /// A keep-alive notification is sent with no sequence number. Unlike the other sends in
        /// this class, it does not call armKeepAliveTimer afterwards.
        /// </summary>
        public override void actionSendKeepAliveNotification()
        {
            logger.entering(CLASS_NAME, "actionSendKeepAliveNotification");
            backend.sendNotification(new Notification_KeepAlive());
            logger.exiting(CLASS_NAME, "actionSendKeepAliveNotification");
        }

        /// <summary>
        /// Parses lastReceivedMessage as an activate response, converts its print data, stores its
        /// ActSeqCounter in the backend, and reports successful completion.
        /// </summary>
        public override void actionProcessResponseActivate()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseActivate");
            ActivateResponse activateResponse;
            try
            {
                // Parsing and conversion sit inside the try block, so any exception from a
                // malformed message or from reading the counter is turned into ApiInvalidAnswer
                // below.
                Response_Activate activateResponseSixml = new Response_Activate(lastReceivedMessage);
                activateResponse = new ActivateResponse(
                    ConvertSIXml2TimApi.convertPrintDataOrNull(activateResponseSixml.PrintData),
                    (int) activateResponseSixml.ActSeqCounter.Value);
                // Assigned only after the response object has been built, so a failure while
                // building it leaves backend.ActSeqCounter unchanged.
                backend.ActSeqCounter = (int)activateResponseSixml.ActSeqCounter.Value;
            } catch (Exception exception)
            {
                // On failure, the running request is failed with ApiInvalidAnswer, the exception
                // is logged at WARNING, and it is rethrown. notifyActivateCompleted is therefore
                // reached only when parsing succeeded.
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseActivate: exception", exception);
                throw exception;
            }

            // The null first argument signals that the activation completed without an error.
            backend.notifyActivateCompleted(null, activateResponse);
            logger.exiting(CLASS_NAME, "actionProcessResponseActivate");
        }
    }

}
