/*
 * Turns the terminal's last received response message into the API's result objects and hands each
 * one to the matching backend completion callback. Most handlers wrap a protocol response class
 * around lastReceivedMessage and convert its parts through the ConvertSIXml2TimApi helpers. If any
 * step throws, they call backend.failRunningRequest with ApiInvalidAnswer, log, and rethrow to the
 * caller. In most handlers the notify call sits after the try block, so an exception raised by the
 * callback itself does not take the invalid-answer path. System information is split in two:
 * processing stores the result in ResponseSysInfo, and a later action delivers and clears it. The
 * transaction action does the same with timResponseTransaction.
 */
using System;
using System.Collections.Generic;

using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol;
using SOLVEFEN.TimApi.Protocol.Sixml;
using SOLVEFEN.TimApi.StateMachine.Sixml;
using SOLVEFEN.TimApi.Backends;

namespace SOLVEFEN.TimApi.StateMachine.Sixml
{
    public partial class StateMachine : AbstractContext
    {
        #region Response processing
        /// <summary>
        /// Processes hardware information.
        /// </summary>
        public override void actionProcessResponseHardwareInformation()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseHardwareInformation");
            HardwareInformationResponse hardwareInformationResponse;
            try
            {
                // Parsing the message is the first step inside the try. A message that cannot be
                // read as a hardware information response therefore ends in the ApiInvalidAnswer
                // path, not in a half-built result.
                Response_HardwareInformation hardwareInformationResponseSixml = new Response_HardwareInformation(lastReceivedMessage);
                List<Hardware> hardware = new List<Hardware>();
                // HardwareList is read without a null check, so a response lacking it throws here
                // and is treated as an invalid answer. The kernel and settings lists below are
                // optional by contrast.
                foreach (SOLVEFEN.TimApi.Protocol.Sixml.Hardware rawHardware in hardwareInformationResponseSixml.HardwareList.Hardware)
                {
                    // An entry whose raw type converts to Unknown is dropped silently, with no
                    // warning logged, unlike the settings loop. The resulting list can therefore
                    // be shorter than the raw list, or empty.
                    SOLVEFEN.TimApi.Constants.HardwareType hardwareType = Protocol.Constants.Sixml.HardwareType.convertIfValid(rawHardware.HardwareType);
                    if (hardwareType == SOLVEFEN.TimApi.Constants.HardwareType.Unknown)
                    {
                        continue;
                    }
                    // A missing security status becomes Unknown directly without calling the
                    // converter. A present one goes through convertIfValid. All other fields are
                    // passed through exactly as received.
                    hardware.Add(new Hardware(hardwareType, rawHardware.SerialNumber, rawHardware.ProductionDate, rawHardware.ProductVersion, rawHardware.FirmwareVersion,
                        rawHardware.SecurityStatus != null ? Protocol.Constants.Sixml.SecurityStatus.convertIfValid(rawHardware.SecurityStatus) : SOLVEFEN.TimApi.Constants.SecurityStatus.Unknown,
                        rawHardware.LastCleaningDate, rawHardware.Imsi, rawHardware.Imei, rawHardware.Iccid, rawHardware.HardwareAddress, rawHardware.HardwareDescription));
                }
                // Kernel versions are keyed by type. When the terminal sends the same kernel type
                // twice, the first value is kept and later ones are skipped without logging.
                Dictionary<SOLVEFEN.TimApi.Constants.KernelType, string> kernelVersionDictionary = new Dictionary<SOLVEFEN.TimApi.Constants.KernelType, string>();
                if (hardwareInformationResponseSixml.KernelVersionList != null)
                {
                    foreach (SOLVEFEN.TimApi.Protocol.Sixml.KernelVersion rawKernelVersion in hardwareInformationResponseSixml.KernelVersionList.KernelVersion)
                    {
                        // A kernel entry without a type is passed to the converter as 0, so it is
                        // handled like any other raw value. It is kept only if that value converts
                        // to a known type.
                        SOLVEFEN.TimApi.Constants.KernelType kernelType = Protocol.Constants.Sixml.KernelType.convertIfValid(rawKernelVersion.KernelType ?? 0);
                        // The ContainsKey test keeps Dictionary.Add from throwing on a repeated
                        // type, which would otherwise fail the whole response as an invalid
                        // answer.
                        if (kernelType != SOLVEFEN.TimApi.Constants.KernelType.Unknown && !kernelVersionDictionary.ContainsKey(kernelType))
                        {
                            kernelVersionDictionary.Add(kernelType, rawKernelVersion.Value);
                        }
                    }
                }
                // Settings follow the same first-wins rule as kernel versions. Both an Unknown
                // type and a repeat of a type already stored land in the else branch and are
                // logged as warnings.
                Dictionary<SOLVEFEN.TimApi.Constants.SettingType, string> settingsDictionary = new Dictionary<SOLVEFEN.TimApi.Constants.SettingType, string>();
                if (hardwareInformationResponseSixml.SettingsList != null)
                {
                    foreach (SOLVEFEN.TimApi.Protocol.Sixml.Setting rawSetting in hardwareInformationResponseSixml.SettingsList.Setting)
                    {
                        SOLVEFEN.TimApi.Constants.SettingType settingType = Protocol.Constants.Sixml.SettingType.convertIfValid(rawSetting.SettingType);
                        if (settingType != SOLVEFEN.TimApi.Constants.SettingType.Unknown && !settingsDictionary.ContainsKey(settingType))
                        {
                            settingsDictionary.Add(settingType, rawSetting.Value);
                        }
                        else
                        {
                            logger.log(Utility.Logger.Level.WARNING, "Setting type unknown, ignored. Setting type: " + rawSetting.SettingType);
                        }
                    }
                }
                // Statistics are keyed by the raw statistic type string, with no conversion, and
                // are left empty unless the condition below holds.
                Dictionary<string, string> statisticsDictionary = new Dictionary<string, string>();
                // Statistics are collected only when the backend settings list the Unattended
                // guide. Otherwise any statistics the terminal sent are ignored and an empty
                // dictionary is passed on.
                if (backend.Settings.Guides.Contains(SOLVEFEN.TimApi.Constants.Guides.Unattended))
                {
                    if (hardwareInformationResponseSixml.StatisticsList != null && hardwareInformationResponseSixml.StatisticsList.Statistic != null)
                    {
                        foreach (SOLVEFEN.TimApi.Protocol.Sixml.Statistic rawUnattendedSupportStatistic in hardwareInformationResponseSixml.StatisticsList.Statistic)
                        {
                            // Dictionary.Add has no duplicate check here. A repeated or null
                            // statistic type throws, which runs the catch block and fails the
                            // request as an invalid answer.
                            statisticsDictionary.Add(rawUnattendedSupportStatistic.StatisticType, rawUnattendedSupportStatistic.Value);
                        }
                    }
                }
                int batteryCapacity = 100; // INFO If no value was received, a battery level of 100% and a charging state are passed on.
                bool chargingState = true;
                if (hardwareInformationResponseSixml.BatteryInformation != null)
                {
                    if (hardwareInformationResponseSixml.BatteryInformation.BatteryLevel.HasValue)
                    {
                        // Level and charging flag are applied independently of each other. For
                        // example, a level of 42 with no charging flag yields capacity 42 and
                        // chargingState true, while a missing BatteryInformation block leaves both
                        // at 100 and true.
                        batteryCapacity = (int)hardwareInformationResponseSixml.BatteryInformation.BatteryLevel.Value;
                    }
                    if (hardwareInformationResponseSixml.BatteryInformation.BatteryChargingFlag.HasValue)
                    {
                        chargingState = hardwareInformationResponseSixml.BatteryInformation.BatteryChargingFlag.Value;
                    }
                }
                // The response object is created only once every part has been gathered. That is
                // why it is declared outside the try and definitely assigned whenever execution
                // reaches the notify call.
                hardwareInformationResponse = new HardwareInformationResponse(hardware, kernelVersionDictionary, settingsDictionary, statisticsDictionary, batteryCapacity, chargingState);
            }
            catch (Exception e)
            {
                // The running request is failed before logging and rethrowing. Because of the
                // rethrow, notifyHardwareInformationCompleted is never reached for a bad message.
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseHardwareInformation: exception", e);
                throw e;
            }

            // The backend is notified with a null first argument and the built response. This
            // happens outside the try, so a failure inside the callback is not reported as
            // ApiInvalidAnswer.
            backend.notifyHardwareInformationCompleted(null, hardwareInformationResponse);
            logger.exiting(CLASS_NAME, "actionProcessResponseHardwareInformation");
        }

        /// <summary>
        /// Processes init transaction
        /// </summary>
        public override void actionProcessResponseInitTransaction()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseInitTransaction");
            CardData cardDataInitTransaction;
            try
            {
                Response_InitTransaction initTransactionResponse = new Response_InitTransaction(lastReceivedMessage);
                // Only the card data of the init transaction response is used. Any other content
                // of the message is not read by this handler.
                cardDataInitTransaction = ConvertSIXml2TimApi.convertCardDataOrNull(initTransactionResponse.CardData);
            }
            catch (Exception e)
            {
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseInitTransaction: exception", e);
                throw e;
            }
            backend.notifyInitTransactionCompleted(null, cardDataInitTransaction);
            logger.exiting(CLASS_NAME, "actionProcessResponseInitTransaction");
        }

        /// <summary>
        /// Processes init transaction with dialog.
        /// </summary>
        public override void actionProcessResponseInitTransactionWithDialog()
        {
            // The body runs inside a lambda handed to logger.LogMethod, replacing the explicit
            // entering/exiting calls used elsewhere. Here the catch block fails the request and
            // rethrows but logs nothing itself.
            logger.LogMethod(CLASS_NAME,"actionProcessResponseInitTransactionWithDialog", Utility.Logger.Level.WARNING, () =>
            {
                InitTransactionResponse initTransactionWithDialogResponse;
                try
                {
                    Response_InitTransaction initTransactionResponse = new Response_InitTransaction(lastReceivedMessage);

                    // A missing reason is passed to convertIfValid as an empty string instead of
                    // null. Card data is converted alongside it, and both go into a single
                    // InitTransactionResponse.
                    initTransactionWithDialogResponse = new InitTransactionResponse(
                        Protocol.Constants.Sixml.Reason.convertIfValid(initTransactionResponse.Reason ?? ""),
                        ConvertSIXml2TimApi.convertCardDataOrNull(initTransactionResponse.CardData)
                    );
                }
                catch (Exception e)
                {
                    backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                    throw e;
                }

                backend.notifyInitTransactionWithDialogCompleted(null, initTransactionWithDialogResponse);
            }
            );
        }

        /// <summary>
        /// Processes client identification.
        /// </summary>
        public override void actionProcessResponseClientIdentification()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseClientIdentification");
            ClientIdentificationResponse clientIdentificationResponse;
            try
            {
                // The client identification message supplies three parts: the saldo amount,
                // transaction information and card data.
                Response_ClientIdentification clientIdentificationResponseSixml = new Response_ClientIdentification(lastReceivedMessage);
                // CardData is read twice: once inside the transaction information conversion and
                // once on its own. The boolean argument is false here, while the transaction-info
                // handler passes true.
                clientIdentificationResponse = new ClientIdentificationResponse(
                            ConvertSIXml2TimApi.convertAmountOrNull(clientIdentificationResponseSixml.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.TerminalId, clientIdentificationResponseSixml.TransactionInformation, false, clientIdentificationResponseSixml.CardData),
                            ConvertSIXml2TimApi.convertCardDataOrNull(clientIdentificationResponseSixml.CardData));
            }
            catch (Exception e)
            {
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseClientIdentification: exception", e);
                throw e;
            }

            backend.notifyClientIdentificationCompleted(null, clientIdentificationResponse);
            logger.exiting(CLASS_NAME, "actionProcessResponseClientIdentification");
        }


        /// <summary>
        /// Processes login.
        /// </summary>
        public override void actionProcessResponseLogin()
        {
            // Login processing only logs entry and exit. It reads nothing from the message and
            // sends no backend notification from here.
            logger.entering(CLASS_NAME, "actionProcessResponseLogin");
            logger.exiting(CLASS_NAME, "actionProcessResponseLogin");
        }


        /// <summary>
        /// Processes logout.
        /// </summary>
        public override void actionProcessResponseLogout()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseLogout");
            // Logout carries no data that is read here. The backend is told of completion straight
            // away, with no parsing and so no invalid-answer path.
            backend.notifyLogoutCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseLogout");
        }


        /// <summary>
        /// Processes reboot.
        /// </summary>
        public override void actionProcessResponseReboot()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseReboot");
            // Reboot, like logout, parses nothing and notifies completion immediately.
            backend.notifyRebootCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseReboot");
        }


        /// <summary>
        /// Processes rollback.
        /// </summary>
        public override void actionProcessResponseRollback()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseRollback");
            try
            {
                // Here the notify call is inside the try. An exception thrown by
                // notifyRollbackCompleted also fails the running request with ApiInvalidAnswer and
                // is rethrown.
                Response_Rollback rollbackResponse = new Response_Rollback(lastReceivedMessage);
                backend.notifyRollbackCompleted(null, ConvertSIXml2TimApi.convertPrintDataOrNull(rollbackResponse.PrintData));
            }
            catch (Exception e)
            {
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseRollback: exception", e);
                throw e;
            }
            logger.exiting(CLASS_NAME, "actionProcessResponseRollback");
        }


        /// <summary>
        /// Processes receipt request.
        /// </summary>
        public override void actionProcessResponseReceiptRequest()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseReceiptRequest");
            ReceiptRequestResponse receiptRequestResponse;
            try
            {
                Response_ReceiptRequest receiptRequestResponseSixml = new Response_ReceiptRequest(lastReceivedMessage);
                // A missing HasMoreReceipts flag is taken as false, so the caller is told that no
                // further receipts follow.
                receiptRequestResponse = new ReceiptRequestResponse(
                                    ConvertSIXml2TimApi.convertPrintDataOrNull(receiptRequestResponseSixml.PrintData),
                                    receiptRequestResponseSixml.HasMoreReceipts ?? false);
            }
            catch (Exception e)
            {
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseReceiptRequest: exception", e);
                throw e;
            }
            backend.notifyReceiptRequestCompleted(null, receiptRequestResponse);
            logger.exiting(CLASS_NAME, "actionProcessResponseReceiptRequest");
        }


        /// <summary>
        /// Processes info of last transaction.
        /// </summary>
        public override void actionProcessResponseTransactionInfoRequest()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseTransactionInfoRequest");
            TransactionInfoRequestResponse transactionInfoRequestResponse;
            try
            {
                Response_TransactionInfoRequest transactionInfoRequestResponseSixml = new Response_TransactionInfoRequest(lastReceivedMessage);
                // The original transaction block is optional. When it is absent, the last branch
                // below reports an Unknown type and outcome with only the status receipt.
                OriginalTransactionResponse originalTransactionResponseSixml = transactionInfoRequestResponseSixml.OriginalTransactionResponse;
                // The last status receipt is copied into a fresh PrintData that holds only its
                // Receipt entries. It stays null when absent, and the one-argument
                // convertPrintDataOrNull then receives null.
                SOLVEFEN.TimApi.Protocol.Sixml.PrintData lastStatusReceiptSixml = null;
                if (transactionInfoRequestResponseSixml.LastStatusReceipt != null)
                {
                    lastStatusReceiptSixml = new SOLVEFEN.TimApi.Protocol.Sixml.PrintData();
                    lastStatusReceiptSixml.Receipt.AddRange(transactionInfoRequestResponseSixml.LastStatusReceipt.Receipt);
                }

                // Three results are possible. A present block with result code 0 yields a
                // transaction response. A present block with any other code yields a Failed
                // outcome with an exception. No block yields Unknown values.
                if (originalTransactionResponseSixml != null)
                {
                    SOLVEFEN.TimApi.Constants.TransactionType transactionType;
                    // The protocol function code is mapped case by case to the public transaction
                    // type. A function without a case reaches the default, whose ArgumentException
                    // is caught and turned into ApiInvalidAnswer.
                    switch (Protocol.Constants.Sixml.Function.convert(originalTransactionResponseSixml.Function))
                    {
                        case Protocol.Constants.Sixml.Function.Enum.Purchase:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Purchase;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.Credit:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Credit;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.Reversal:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Reversal;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.PreAuthorization:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.PreAuthorization;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.FinalizePurchase:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.FinalizePurchase;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.PurchaseForcedAcceptance:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.PurchaseForcedAcceptance;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.CashAdvance:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.CashAdvance;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.PurchaseWithCashback:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.PurchaseWithCashback;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.PurchasePhoneAuthorized:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.PurchasePhoneAuthorized;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.PurchasePhoneOrdered:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.PurchasePhoneOrdered;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.PurchaseMailOrdered:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.PurchaseMailOrdered;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.Giro:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Giro;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.Combined:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Combined;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.AuthorizeCredit:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.AuthorizeCredit;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.AuthorizeDeposit:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.AuthorizeDeposit;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.LoadVoucher:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.LoadVoucher;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.CollectPoints:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.CollectPoints;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.Reservation:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Reservation;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.AdjustReservation:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.AdjustReservation;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.CancelReservation:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.CancelReservation;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.PurchaseReservation:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.PurchaseReservation;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.PurchaseReservationPhoneAuthorized:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.PurchaseReservationPhoneAuthorized;
                            break;
                        // DebtRecovery has no separate transaction type of its own and is reported
                        // to callers as Purchase.
                        case Protocol.Constants.Sixml.Function.Enum.DebtRecovery:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Purchase;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.AccountVerification:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.AccountVerification;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.Load:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Load;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.Refunding:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Refunding;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.Unload:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Unload;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.Funding:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.Funding;
                            break;
                        case Protocol.Constants.Sixml.Function.Enum.ActivateCard:
                            transactionType = SOLVEFEN.TimApi.Constants.TransactionType.ActivateCard;
                            break;
                        default:
                            throw new ArgumentException();
                    }
                    // Only a result code of exactly 0 takes the success branch. Here the outcome
                    // is converted from the response, the exception slot is null, and every
                    // amount, receipt, basket and surcharge field is converted into one
                    // TransactionResponse.
                    if (originalTransactionResponseSixml.ResultCode == 0)
                    {
                        transactionInfoRequestResponse = new TransactionInfoRequestResponse(
                                                            transactionType,
                                                            Protocol.Constants.Sixml.Outcome.convert(originalTransactionResponseSixml.Outcome),
                                                            new TransactionResponse(transactionType,
                                                                                    ConvertSIXml2TimApi.convertAmountOrNull(originalTransactionResponseSixml.Amount),
                                                                                    ConvertSIXml2TimApi.convertAmountOrNull(originalTransactionResponseSixml.AmountOther),
                                                                                    ConvertSIXml2TimApi.convertAmountOrNull(originalTransactionResponseSixml.AmountDue),
                                                                                    ConvertSIXml2TimApi.convertAmountDccOrNull(originalTransactionResponseSixml.AmountDcc),
                                                                                    ConvertSIXml2TimApi.convertAmountOrNull(originalTransactionResponseSixml.AmountSaldo),
                                                                                    ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, originalTransactionResponseSixml.TransactionInformation, true, originalTransactionResponseSixml.CardData),
                                                                                    originalTransactionResponseSixml.DccDisclaimer,
                                                                                    ConvertSIXml2TimApi.convertCardDataOrNull(originalTransactionResponseSixml.CardData),
                                                                                    ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, originalTransactionResponseSixml.PrintData),
                                                                                    ConvertSIXml2TimApi.convertAmountTipOrNull(originalTransactionResponseSixml.AmountTip),
                                                                                    ConvertSIXml2TimApi.convertAdditionalInfoOrEmpty(originalTransactionResponseSixml.AdditionalInfoList),
                                                                                    ConvertSIXml2TimApi.convertBasketOrNull(originalTransactionResponseSixml.Basket),
                                                                                    ConvertSIXml2TimApi.convertAmountOrNull(originalTransactionResponseSixml.LoyaltyCashbackAmount),
                                                                                    ConvertSIXml2TimApi.convertAmountSurchargeOrNull(originalTransactionResponseSixml.AmountSurcharge)
                                                                                   ),
                                                            null,
                                                            ConvertSIXml2TimApi.convertPrintDataOrNull(lastStatusReceiptSixml));
                    }
                    else
                    {
                        // For a non-zero result code, the outcome is forced to Failed and no
                        // TransactionResponse is built. The raw code is cast to int and converted
                        // into a TimException, together with the error message, native error, PP
                        // info, additional error info and print data.
                        transactionInfoRequestResponse = new TransactionInfoRequestResponse(transactionType, SOLVEFEN.TimApi.Constants.Outcome.Failed,
                                                                                            null,
                                                                                            new TimException(Protocol.Constants.Sixml.ResultCode.convert((int)originalTransactionResponseSixml.ResultCode),
                                                                                                                   originalTransactionResponseSixml.ErrorMessage,
                                                                                                                   ConvertSIXml2TimApi.convertNativeErrorOrNull(originalTransactionResponseSixml.NativeError),
                                                                                                                   ConvertSIXml2TimApi.convertPpInfoOrNull(originalTransactionResponseSixml.PpInfo),
                                                                                                                   ConvertSIXml2TimApi.convertAdditionalErrorInfoOrEmpty(originalTransactionResponseSixml.AdditionalErrorInfoList),
                                                                                                                   ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, originalTransactionResponseSixml.PrintData),
                                                                                                                   null),  // INFO basket is not always available with error (Protocol v3.23 06.3), so simply passing NULL here
                                                                                            ConvertSIXml2TimApi.convertPrintDataOrNull(lastStatusReceiptSixml));
                    }
                }
                else
                {
                    // Without an original transaction the type and outcome are both Unknown, the
                    // response and error are null, and only the last status receipt, if any, is
                    // passed on.
                    transactionInfoRequestResponse = new TransactionInfoRequestResponse(SOLVEFEN.TimApi.Constants.TransactionType.Unknown, SOLVEFEN.TimApi.Constants.Outcome.Unknown,
                                                                                        null, null,
                                                                                        ConvertSIXml2TimApi.convertPrintDataOrNull(lastStatusReceiptSixml));
                }
            }
            catch (Exception e)
            {
                // This catch also covers an unmapped function code and any conversion failure in
                // either branch. No partial TransactionInfoRequestResponse reaches the backend.
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseTransactionInfoRequest: exception", e);
                throw e;
            }
            backend.notifyTransactionInfoRequestCompleted(null, transactionInfoRequestResponse);
            logger.exiting(CLASS_NAME, "actionProcessResponseTransactionInfoRequest");
        }


        /// <summary>
        /// Processes device maintenance.
        /// </summary>
        public override void actionProcessResponseDeviceMaintenance()
        {
            logger.LogMethod(CLASS_NAME,"actionProcessResponseDeviceMaintenance", Utility.Logger.Level.WARNING, () =>
            {
                // The maintenance response object is built only to check that the message parses.
                // It is then discarded, so a malformed message still ends in the invalid-answer
                // path before completion is notified.
                try
                {
                    // NOTE Currently Sixml doesn't provide any data...
                    new Response_DeviceMaintenance(lastReceivedMessage);
                }
                catch (Exception e)
                {
                    backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                    logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseDeviceMaintenance: exception", e);
                    throw e;
                }
                // Completion is notified with no payload, outside the try, within the LogMethod
                // wrapper.
                backend.notifyDeviceMaintenanceCompleted(null);
            }
            );
        }


        /// <summary>
        /// Processes reconciliation.
        /// </summary>
        public override void actionProcessResponseReconciliation()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseReconciliation");
            ReconciliationResponse reconciliationResponse;
            try
            {
                // Reconciliation yields counters and print data, which are converted separately
                // and combined into one ReconciliationResponse.
                Response_Reconciliation reconciliationResponseSixml = new Response_Reconciliation(lastReceivedMessage);
                reconciliationResponse = new ReconciliationResponse(
                        ConvertSIXml2TimApi.convertCountersOrNull(reconciliationResponseSixml.Counters),
                        ConvertSIXml2TimApi.convertPrintDataOrNull(reconciliationResponseSixml.PrintData));
            }
            catch (Exception e)
            {
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseReconciliation: exception", e);
                throw e;
            }
            backend.notifyReconciliationCompleted(null, reconciliationResponse);
            logger.exiting(CLASS_NAME, "actionProcessResponseReconciliation");
        }

        /// <summary>
        /// Processes terminal reconfiguration.
        /// </summary>
        public override void actionProcessResponseReconfig()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseReconfig");
            PrintData reconfigReceiptData;
            try
            {
                // Only the print data of the reconfiguration response is used. It becomes the
                // single payload of notifyReconfigCompleted.
                Response_Reconfig reconfigResponse = new Response_Reconfig(lastReceivedMessage);
                reconfigReceiptData = ConvertSIXml2TimApi.convertPrintDataOrNull(reconfigResponse.PrintData);
            }
            catch (Exception e)
            {
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseReconfig: exception", e);
                throw e;
            }
            backend.notifyReconfigCompleted(null, reconfigReceiptData);
            logger.exiting(CLASS_NAME, "actionProcessResponseReconfig");
        }


        /// <summary>
        /// Processes terminal software update.
        /// </summary>
        public override void actionProcessResponseSoftwareUpdate()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseSoftwareUpdate");
            SOLVEFEN.TimApi.Constants.UpdateStatus updateStatus;
            try
            {
                Response_SoftwareUpdate softwareUpdateResponseSixml = new Response_SoftwareUpdate(lastReceivedMessage);
                // The update status uses convert rather than convertIfValid. Any exception it
                // raises for an unexpected value lands in the catch and fails the request as an
                // invalid answer.
                updateStatus = Protocol.Constants.Sixml.UpdateStatus.convert(softwareUpdateResponseSixml.UpdateStatus);
            }
            catch (Exception e)
            {
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseSoftwareUpdate: exception", e);
                throw e;
            }
            backend.notifySoftwareUpdateCompleted(null, updateStatus);
            logger.exiting(CLASS_NAME, "actionProcessResponseSoftwareUpdate");
        }
        #endregion Response processing


        #region Further actions
        /// <summary>
        /// Processes system information.
        /// </summary>
        public override void actionProcessResponseSystemInformation()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseSystemInformation");

            // The stored result is cleared first. If parsing fails,
            // actionNotifySystemInformationCompleted then delivers null rather than a stale result
            // from an earlier call.
            ResponseSysInfo = null;

            try
            {
                Response_SystemInformation systemInformationResponseSixml = new Response_SystemInformation(lastReceivedMessage);
                // Receipt header lines are placed by their one-based LineNum, not by arrival
                // order, so the list can be filled out of sequence.
                List<string> configData = new List<string>();
                if (systemInformationResponseSixml.ConfigData.ReceiptHeader != null)
                {
                    foreach (ReceiptHeader rawReceiptHeader in systemInformationResponseSixml.ConfigData.ReceiptHeader)
                    {
                        // The list is padded with empty strings up to the line number. For
                        // example, LineNum 3 on an empty list adds three entries and sets index 2,
                        // and a later LineNum 1 then overwrites index 0 without growing the list.
                        while (configData.Count < (rawReceiptHeader.LineNum ?? 0))
                        {
                            configData.Add("");
                        }
                        // A missing or zero line number skips the padding and targets index -1.
                        // That throws, sending the whole response down the invalid-answer path.
                        configData[(int)(rawReceiptHeader.LineNum ?? 0) - 1] = rawReceiptHeader.Value;
                    }
                }
                // ConfigData is required, since its ReceiptHeader is read without a null check.
                // backend.ConfigData is replaced before the network and result code steps, so it
                // stays updated even if a later step throws.
                backend.ConfigData = new ConfigData(configData, systemInformationResponseSixml.ConfigData.Language);
                // Network information is optional. Without it, fixed placeholder addresses are
                // used, so ResponseSysInfo is never left null once this point succeeds.
                if (systemInformationResponseSixml.NetworkInformation != null)
                {
                    ResponseSysInfo = new SystemInformationResponse(new NetworkInformation(systemInformationResponseSixml.NetworkInformation.TerminalIp,
                                                                                           systemInformationResponseSixml.NetworkInformation.TerminalIpMask,
                                                                                           systemInformationResponseSixml.NetworkInformation.TerminalIpGw,
                                                                                           systemInformationResponseSixml.NetworkInformation.TerminalIpDns));
                }
                else
                {
                    // INFO without any specified value for IP, always 0.0.0.0 for terminal IP
                    ResponseSysInfo = new SystemInformationResponse(new NetworkInformation("0.0.0.0", "255.255.255.255", "0.0.0.0", "0.0.0.0"));
                }

                // The result code is optional. When it is absent, or converts to anything but Ok,
                // pendingRequest is left unchanged.
                if (systemInformationResponseSixml.ResultCode.HasValue)
                {
                    SOLVEFEN.TimApi.Constants.ResultCode rc = Protocol.Constants.Sixml.ResultCode.convertIfValid((int)systemInformationResponseSixml.ResultCode.Value);
                    // A request set aside in previousPendingRequest becomes pending again only
                    // after an Ok status response. The stash is then cleared so it cannot be
                    // restored twice.
                    if (rc == SOLVEFEN.TimApi.Constants.ResultCode.Ok && previousPendingRequest != RequestTypes.NoRequest)
                    {
                        logger.info("Setting current pending request (" + pendingRequest + ") to previous pending request (" + previousPendingRequest + ")");
                        pendingRequest = previousPendingRequest;
                        previousPendingRequest = RequestTypes.NoRequest;
                    }
                }
            }
            catch (Exception e)
            {
                backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
                logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseSystemInformation: exception", e);
                throw e;
            }
            logger.exiting(CLASS_NAME, "actionProcessResponseSystemInformation");
        }

        /// <summary>
        /// Invokes notification of completed system information - driven by request causing submission of status request.
        /// </summary>
        public override void actionNotifySystemInformationCompleted()
        {
            logger.LogMethod(CLASS_NAME,"actionNotifySystemInformationCompleted", () =>
            {
                // Delivers whatever actionProcessResponseSystemInformation stored. That is null if
                // processing failed or never ran, so the processing action must come first.
                backend.notifySystemInformationCompleted(null, ResponseSysInfo);
                // Clearing after delivery means a repeated notify passes null instead of the same
                // result again.
                ResponseSysInfo = null;
            });
        }

        /// <summary>
        /// Invokes notification of completed transaction - driven by request causing submission of status request.
        /// </summary>
        public override void actionNotifyTransactionCompleted()
        {
            logger.LogMethod(CLASS_NAME, "actionNotifyTransactionCompleted", () =>
            {
                // Hands over the current timResponseTransaction and then clears it, so one stored
                // transaction result is delivered at most once.
                backend.notifyTransactionCompleted(null, timResponseTransaction);
                timResponseTransaction = null;
            });
        }
        #endregion Further actions

        /// <summary>
        /// Processes balance inquiry(f40)
        /// </summary>
        public override void actionProcessResponseBalanceInquiry()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseBalanceInquiry");
            // No try/catch here. A message that fails to parse propagates its exception without
            // failRunningRequest being called or ApiInvalidAnswer being reported.
            Response_BalanceInquiry balanceInquiryResponse = new Response_BalanceInquiry(lastReceivedMessage);
            // The saldo, print data, card data, disclaimer and transaction information are
            // converted inline as arguments. Print data uses the backend.Terminal overload, and
            // transaction information passes false with the card data, as client identification
            // does.
            backend.notifyBalanceInquiryCompleted(
                null,
                new BalanceInquiryResponse(
                    ConvertSIXml2TimApi.convertAmountOrNull(balanceInquiryResponse.AmountSaldo),
                    ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, balanceInquiryResponse.PrintData),
                    ConvertSIXml2TimApi.convertCardDataOrNull(balanceInquiryResponse.CardData),
                    balanceInquiryResponse.Disclaimer,
                    ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.TerminalId, balanceInquiryResponse.TransactionInformation, false, balanceInquiryResponse.CardData)
                    )
                );
            logger.exiting(CLASS_NAME, "actionProcessResponseBalanceInquiry");
        }

        /// <summary>
        /// Processes OpenDialogMode message.
        /// </summary>
        public override void actionProcessResponseOpenDialogMode()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseOpenDialogMode");
            backend.notifyOpenDialogModeCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseOpenDialogMode");
        }

        /// <summary>
        /// Processes CloseDialogMode message.
        /// </summary>
        public override void actionProcessResponseCloseDialogMode()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseCloseDialogMode");
            backend.notifyCloseDialogModeCompleted(null);
            logger.exiting(CLASS_NAME, "actionProcessResponseCloseDialogMode");
        }

        /// <summary>
        /// Processes ShowSignatureCapture message.
        /// </summary>
        public override void actionProcessResponseShowSignatureCapture()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseShowSignatureCapture");
            // Also unguarded. A missing SignatureInformation throws straight to the caller, and
            // reason and image format use convert rather than convertIfValid.
            Response_ShowSignatureCapture showSignatureCapture = new Response_ShowSignatureCapture(lastReceivedMessage);
            // Image width and height are cast to int. The signature image value is passed through
            // unchanged with its format.
            backend.notifyShowSignatureCaptureCompleted(
                null,
                new ShowSignatureCaptureResponse(
                    Protocol.Constants.Sixml.Reason.convert(showSignatureCapture.SignatureInformation.Reason),
                    Protocol.Constants.Sixml.ImageFileFormat.convert(showSignatureCapture.SignatureInformation.ImageFileFormat),
                    (int)showSignatureCapture.SignatureInformation.ImageWidth,
                    (int)showSignatureCapture.SignatureInformation.ImageHeight,
                    showSignatureCapture.SignatureInformation.Value)
                );
            logger.exiting(CLASS_NAME, "actionProcessResponseShowSignatureCapture");
        }

        /// <summary>
        /// Processes ShowDialog message.
        /// </summary>
        public override void actionProcessResponseShowDialog()
        {
            logger.entering(CLASS_NAME, "actionProcessResponseShowDialog");
            // This handler is unguarded, like the two above. Parsing errors propagate without
            // failing the running request.
            Response_ShowDialog showDialog = new Response_ShowDialog(lastReceivedMessage);
            // ResourceInformation is dereferenced without a null check. Its reason, input value
            // and converted card data form the ShowDialogResponse.
            ResourceInformation resource = showDialog.ResourceInformation;
            backend.notifyShowDialogCompleted(
                null,
                new ShowDialogResponse(
                    Protocol.Constants.Sixml.Reason.convert(resource.Reason),
                    resource.InputValue,
                    ConvertSIXml2TimApi.convertCardDataOrNull(resource.CardData))
                );
            logger.exiting(CLASS_NAME, "actionProcessResponseShowDialog");
        }
    }
}
