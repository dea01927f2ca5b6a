/*
 * Handles the terminal's replies to administrative requests. Each handler builds a typed SIXml
 * response from lastReceivedMessage, converts it into API objects through ConvertSIXml2TimApi, and
 * then reports the result to the backend through its matching notify or fail call. If parsing or
 * conversion throws, the handler fails the running request with ApiInvalidAnswer, logs a warning
 * and rethrows, so the backend is not notified of completion for that response. The handlers share
 * state with the rest of the partial class: lastReceivedMessage, backend, pendingRequest,
 * previousPendingRequest and requestLogin. The feature-request handler also rewrites the stored
 * login request and can reject a pending request the terminal does not allow.
 */
using System;
using System.Collections.Generic;

using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol;
using SOLVEFEN.TimApi.Protocol.Constants.Sixml;
using SOLVEFEN.TimApi.Protocol.Sixml;
using SOLVEFEN.TimApi.Backends;
using SOLVEFEN.TimApi.Utility.Logger;
using ResultCode = SOLVEFEN.TimApi.Constants.ResultCode;
using ProtocolLevel = SOLVEFEN.TimApi.Constants.ProtocolLevel;

namespace SOLVEFEN.TimApi.StateMachine.Sixml
{
  public partial class StateMachine : AbstractContext
  {
    #region actionProcessResponseApplicationInformation

    /// <summary>
    /// Turns the application information response into a list of Brand objects, each with its
    /// applications and currencies, and stores it in backend.Brands. Storing and notifying happen
    /// only after the whole response has converted without an exception.
    /// </summary>
    public override void actionProcessResponseApplicationInformation()
    {
      logger.entering(CLASS_NAME, "actionProcessResponseApplicationInformation");
      // Collected outside the try so the backend receives the list only after every brand has been
      // converted, never a partly built one.
      List<Brand> brands = new List<Brand>();
      try
      {
        // Parsing happens here; if the message cannot be read as this response type, the catch
        // below reports ApiInvalidAnswer instead of a completion.
        SOLVEFEN.TimApi.Protocol.Sixml.Response_ApplicationInformation responseApplicationInformation = new Response_ApplicationInformation(lastReceivedMessage);

        // BrandList, each brand's Application list and CurrencyList are iterated without null
        // checks, so if any of them is null the foreach throws and the handler ends in the catch
        // block.
        foreach (SOLVEFEN.TimApi.Protocol.Sixml.Brand responseBrand in responseApplicationInformation.BrandList.Brand)
        {
          List<Application> applications = new List<Application>();
          foreach (SOLVEFEN.TimApi.Protocol.Sixml.Application responseApplication in responseBrand.Application)
          {
            applications.Add(new Application(
              responseApplication.Aid,
              responseApplication.ApplicationLabel));
          }
          List<CurrencyItem> currencyItems = new List<CurrencyItem>();
          foreach (SOLVEFEN.TimApi.Protocol.Sixml.CurrencyItem responseCurrencyItem in responseBrand.CurrencyList.CurrencyItem)
          {
            // The currency type is converted with convert, not convertIfValid, so an unrecognised
            // currency type surfaces as an exception in the catch below, if convert throws on such
            // input.
            currencyItems.Add(new CurrencyItem(
              responseCurrencyItem.Value,
              SOLVEFEN.TimApi.Protocol.Constants.Sixml.CurrencyType.convert(responseCurrencyItem.CurrencyType)));
          }
          // Missing optional values fall back to defaults: DccAvailable null becomes false and
          // AcqId null becomes -1. For the payment protocol, convertIfValid is checked first; if
          // it yields Unknown the brand gets PaymentProtocol.Other, otherwise convert gives the
          // mapped value.
          brands.Add(new Brand(
            responseBrand.BrandName,
            responseBrand.DccAvailable ?? false,
            (SOLVEFEN.TimApi.Protocol.Constants.Sixml.PaymentProtocol.convertIfValid(responseBrand.PaymentProtocol) != SOLVEFEN.TimApi.Constants.PaymentProtocol.Unknown ?
              SOLVEFEN.TimApi.Protocol.Constants.Sixml.PaymentProtocol.convert(responseBrand.PaymentProtocol) :
              SOLVEFEN.TimApi.Constants.PaymentProtocol.Other),
            responseBrand.AcqId ?? -1,
            responseBrand.LastInitDate,
            applications,
            currencyItems));
        }
        // Restores a request that was set aside in previousPendingRequest. This happens only when
        // the response carries a result code, that code maps to Ok, and something was actually
        // saved. For example, with previousPendingRequest holding a request and ResultCode mapping
        // to Ok, that request becomes pendingRequest again and the slot is cleared. The null check
        // must come first because of the int cast.
        if ((responseApplicationInformation.ResultCode != null)
          && (SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResultCode.convertIfValid((int)responseApplicationInformation.ResultCode) == ResultCode.Ok)
          && (previousPendingRequest != RequestTypes.NoRequest))
        {
          logger.info("Setting current pending request (" + pendingRequest + ") to previous pending request (" + previousPendingRequest + ")");
          pendingRequest = previousPendingRequest;
          // Clearing the slot keeps a later application information response from restoring the
          // same request a second time.
          previousPendingRequest = RequestTypes.NoRequest;
        }
      }
      catch (Exception e)
      {
        // The running request is failed before the rethrow so that whoever waits on it gets
        // ApiInvalidAnswer rather than no answer.
        backend.failRunningRequest(new SOLVEFEN.TimApi.TimException(ResultCode.ApiInvalidAnswer));
        logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseApplicationInformation: exception", e);
        throw e;
      }
      // Reached only on success; the catch block rethrows, so a failed conversion leaves the
      // previous Brands value in place.
      backend.Brands = brands;
      backend.notifyApplicationInformationCompleted(null);
      logger.exiting(CLASS_NAME, "actionProcessResponseApplicationInformation");
    }
    #endregion
    #region actionProcessResponseBalance
    /// <summary>
    /// Builds a BalanceResponse from the balance reply. Print data is optional (OrNull converter),
    /// while the counters go through convertCounters without the OrNull variant. The check result
    /// list is always passed as null.
    /// </summary>
    public override void actionProcessResponseBalance()
    {
      logger.entering(CLASS_NAME, "actionProcessResponseBalance");
      BalanceResponse balanceResponse = null;
      try
      {
        SOLVEFEN.TimApi.Protocol.Sixml.Response_Balance responseBalance = new Response_Balance(lastReceivedMessage);


        balanceResponse = new BalanceResponse(
          ConvertSIXml2TimApi.convertPrintDataOrNull(responseBalance.PrintData),
          ConvertSIXml2TimApi.convertCounters(responseBalance.Counters),
          /* CheckResultList */null);
      }
      catch (Exception e)
      {
        backend.failRunningRequest(new SOLVEFEN.TimApi.TimException(ResultCode.ApiInvalidAnswer));
        logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseBalance: exception", e);
        throw e;
      }
      backend.notifyBalanceCompleted(/* Handle */null, balanceResponse);
      logger.exiting(CLASS_NAME, "actionProcessResponseBalance");
    }
    #endregion
    #region actionProcessResponseChangeSettings
    /// <summary>
    /// Parses nothing from the message; completion is reported whenever this action runs.
    /// </summary>
    public override void actionProcessResponseChangeSettings()
    {
      logger.entering(CLASS_NAME, "actionProcessResponseChangeSettings");
      // nothing else to do
      backend.notifyChangeSettingsCompleted(/* Handle */null);
      logger.exiting(CLASS_NAME, "actionProcessResponseChangeSettings");
    }
    #endregion
    #region actionProcessResponseCommit
    /// <summary>
    /// Print data is optional here: when the response has none, notifyCommitCompleted receives
    /// null. It receives null too if conversion is never reached because of an exception.
    /// </summary>
    public override void actionProcessResponseCommit()
    {
      logger.entering(CLASS_NAME, "actionProcessResponseCommit");
      PrintData printData = null;
      try
      {
        SOLVEFEN.TimApi.Protocol.Sixml.Response_Commit responseCommit = new Response_Commit(lastReceivedMessage);
        if (responseCommit.PrintData != null)
        {
          printData = ConvertSIXml2TimApi.convertPrintData(responseCommit.PrintData);
        }
      }
      catch (Exception e)
      {
        backend.failRunningRequest(new SOLVEFEN.TimApi.TimException(ResultCode.ApiInvalidAnswer));
        logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseCommit: exception", e);
        throw e;
      }
      backend.notifyCommitCompleted(/* Handle */null, printData);
      logger.exiting(CLASS_NAME, "actionProcessResponseCommit");
    }
    #endregion
    #region actionProcessResponseCounterRequest
    /// <summary>
    /// Converts the counters first, then rebuilds the CounterList with the same type, sequence
    /// counter and counter entries plus the converted print data. This is how the print data gets
    /// attached to the list handed to the backend.
    /// </summary>
    public override void actionProcessResponseCounterRequest()
    {
      logger.entering(CLASS_NAME, "actionProcessResponseCounterRequest");
      CounterList counterList = null;
      try
      {
        SOLVEFEN.TimApi.Protocol.Sixml.Response_CounterRequest responseCounter = new Response_CounterRequest(lastReceivedMessage);
        counterList = ConvertSIXml2TimApi.convertCounters(responseCounter.Counters);

        // The rebuild reads counterList's properties, so it depends on convertCounters returning a
        // non-null list; an exception here goes to the catch below.
        counterList = new CounterList(
          counterList.CounterType,
          counterList.SeqCounter,
          counterList.Counters,
          ConvertSIXml2TimApi.convertPrintDataOrNull(responseCounter.PrintData));
      }
      catch (Exception e)
      {
        backend.failRunningRequest(new SOLVEFEN.TimApi.TimException(ResultCode.ApiInvalidAnswer));
        logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseCounterRequest: exception", e);
        throw e;
      }
      backend.notifyCounterRequestCompleted(/* Handle */null, counterList);
      logger.exiting(CLASS_NAME, "actionProcessResponseCounterRequest");
    }
    #endregion
    #region actionProcessResponseDeactivate
    /// <summary>
    /// Both parts of the deactivate reply are optional: print data and counters each use their
    /// OrNull converter and may arrive at the backend as null.
    /// </summary>
    public override void actionProcessResponseDeactivate()
    {
      logger.entering(CLASS_NAME, "actionProcessResponseDeactivate");
      DeactivateResponse deactivateResponse = null;
      try
      {
        SOLVEFEN.TimApi.Protocol.Sixml.Response_Deactivate responseDeactivate = new Response_Deactivate(lastReceivedMessage);

        deactivateResponse = new DeactivateResponse(
          ConvertSIXml2TimApi.convertPrintDataOrNull(responseDeactivate.PrintData),
          ConvertSIXml2TimApi.convertCountersOrNull(responseDeactivate.Counters));
      }
      catch (Exception e)
      {
        backend.failRunningRequest(new SOLVEFEN.TimApi.TimException(ResultCode.ApiInvalidAnswer));
        logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseDeactivate: exception", e);
        throw e;
      }
      backend.notifyDeactivateCompleted(/* Handle */null, deactivateResponse);
      logger.exiting(CLASS_NAME, "actionProcessResponseDeactivate");
    }
    #endregion
    #region actionProcessResponseDccRates
    /// <summary>
    /// Unlike the commit handler, print data is converted without a prior null check, so its
    /// presence is expected in a DCC rates reply. Any exception from conversion ends in
    /// ApiInvalidAnswer.
    /// </summary>
    public override void actionProcessResponseDccRates()
    {
      logger.entering(CLASS_NAME, "actionProcessResponseDccRates");
      PrintData printData = null;
      try
      {
        SOLVEFEN.TimApi.Protocol.Sixml.Response_DccRates responseDcc = new Response_DccRates(lastReceivedMessage);

        printData = ConvertSIXml2TimApi.convertPrintData(responseDcc.PrintData);
      }
      catch (Exception e)
      {
        backend.failRunningRequest(new SOLVEFEN.TimApi.TimException(ResultCode.ApiInvalidAnswer));
        logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseDccRates: exception", e);
        throw e;
      }
      backend.notifyDccRatesCompleted(/* Handle */null, printData);
      logger.exiting(CLASS_NAME, "actionProcessResponseDccRates");
    }
    #endregion
    #region actionProcessResponseError
    /// <summary>
    /// Turns an error reply from the terminal into a failed request rather than a completion. The
    /// body runs inside logger.LogMethod at WARNING level as a delegate. A reply that cannot be
    /// read still fails the request, but with ApiInvalidAnswer instead of the terminal's own code.
    /// </summary>
    public override void actionProcessResponseError()
    {
      logger.LogMethod(CLASS_NAME, "actionProcessResponseError", SOLVEFEN.TimApi.Utility.Logger.Level.WARNING,
      new SOLVEFEN.TimApi.Utility.Logger.Logger.CodeBlock(delegate()
      {
        try
        {
          SOLVEFEN.TimApi.Protocol.Sixml.Response_Error err = new SOLVEFEN.TimApi.Protocol.Sixml.Response_Error(lastReceivedMessage);
          // A result code that has no API equivalent is not passed on as Unknown; it is reported
          // as SixmlGeneralError so callers always receive a specific code.
          ResultCode errorCode = SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResultCode.convertIfValid((int)err.ResultCode);
          if (errorCode == ResultCode.Unknown)
          {
            errorCode = ResultCode.SixmlGeneralError;
          }

          // Stays empty, not null, when the reply has no additional error info, so the exception
          // always carries a dictionary.
          Dictionary<string, string> additionalErrors = new Dictionary<string, string>();

          if (err.AdditionalErrorInfoList != null)
          {
            foreach (SOLVEFEN.TimApi.Protocol.Sixml.AdditionalErrorInfo additionalErrorInfo in err.AdditionalErrorInfoList.AdditionalErrorInfo)
            {
              // Dictionary.Add throws on a repeated or null info type. Such a reply therefore ends
              // in the catch below and is reported as ApiInvalidAnswer instead of the terminal's
              // error.
              additionalErrors.Add(additionalErrorInfo.AdditionalErrorInfoType, additionalErrorInfo.Value);
            }
          }

          // The exception combines the mapped code, the terminal's own message and a text looked
          // up for the code and terminal. It also carries native error, PP info, additional
          // errors, print data and basket, each converted only when present through the OrNull
          // converters.
          backend.failRunningRequest(
            new SOLVEFEN.TimApi.TimException(
              errorCode,
              err.ErrorMessage,
              ErrorMessages.GetErrorMessageOrNull(errorCode, backend.Terminal),
              ConvertSIXml2TimApi.convertNativeErrorOrNull(err.NativeError),
              ConvertSIXml2TimApi.convertPpInfoOrNull(err.PpInfo),
              additionalErrors,
              ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, err.PrintData),
              ConvertSIXml2TimApi.convertBasketOrNull(err.Basket)));
        }
        catch (Exception e)
        {
          logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseError: exception", e);

          // Reached only when reading the error reply itself fails; the request is still failed so
          // the caller is not left waiting.
          backend.failRunningRequest(new SOLVEFEN.TimApi.TimException(ResultCode.ApiInvalidAnswer));
          throw e;
        }
      }));
    }
    #endregion
    #region actionProcessResponseFeatureRequest
    /// <summary>
    /// Reads the terminal's feature list into a Features object and stores it with the terminal id
    /// in the backend. It then adapts the stored login request to those features and checks that
    /// any pending request is allowed. The login and pending-request checks run after
    /// backend.Features is set, so a rejection there still leaves the new features in place.
    /// </summary>
    public override void actionProcessResponseFeatureRequest()
    {
      logger.entering(CLASS_NAME, "actionProcessResponseFeatureRequest");
      Features features;
      // Starts as an empty string and is overwritten from the reply inside the try; it is copied
      // to the backend only after the try succeeds.
      string terminalId = "";
      try
      {
        SOLVEFEN.TimApi.Protocol.Sixml.Response_FeatureRequest responseFeatures = new Response_FeatureRequest(lastReceivedMessage);

        terminalId = responseFeatures.TerminalId;

        // Lookup for the tri-state options AutoCommit, AutoShiftManagement and
        // AutoShutterManagement: "0" maps to DISABLED, "1" to SUPPORTED, "2" to MANDATORY. Any
        // other value makes the indexer throw KeyNotFoundException, which the outer catch reports
        // as ApiInvalidAnswer.
        Dictionary<string, FeaturesSixml.Support> dccSupport = new Dictionary<string, FeaturesSixml.Support>();
        dccSupport.Add("0", FeaturesSixml.Support.DISABLED);
        dccSupport.Add("1", FeaturesSixml.Support.SUPPORTED);
        dccSupport.Add("2", FeaturesSixml.Support.MANDATORY);

        // Defaults for every feature: anything the terminal does not report stays false, empty,
        // DISABLED or NotSupported in the resulting Features.
        bool hardwareDisplayChInstalled = false;
        bool hardwareDisplayMerchantInstalled = false;
        bool hardwarePrinterInstalled = false;
        bool hardwareSettingDisplayBrightness = false;
        bool hardwareSettingDisplayContrast = false;
        bool hardwareSettingTonesAlert = false;
        bool hardwareSettingTonesKeypad = false;
        bool hardwareSettingPowerManagementMode = false;
        List<string> hardwareDisplayLanguages = new List<string>();

        bool paymentDCC = false;
        bool paymentDeclinedReceipts = false;
        bool paymentPartialApproval = false;
        bool paymentPartialCommit = false;
        bool ep2Available = false;
        bool ep2Dcc = false;
        bool ep2DeclinedReceipts = false;
        bool ep2MultiAccountSelection = false;
        bool ep2MultiContractSelection = false;
        bool ep2Installment = false;
        bool ep2GiftcardFunctions = false;
        bool ownRisk2Transactions = false;
        bool paymentAccountSelection = false;
        bool paymentMcr = false;
        bool paymentSurcharge = false;
        bool accessibilityOptions = false;
        FeaturesPayment.AgeCheckSupport ep2AgeCheckSupport = FeaturesPayment.AgeCheckSupport.NotSupported;
        bool ctapAvailable = false;

        List<SOLVEFEN.TimApi.Constants.AdminFunctions> sixmlAdminFunctions = new List<SOLVEFEN.TimApi.Constants.AdminFunctions>();
        FeaturesSixml.Support sixmlAutoCommit = FeaturesSixml.Support.DISABLED;
        FeaturesSixml.Support sixmlAutoShiftManagement = FeaturesSixml.Support.DISABLED;
        FeaturesSixml.Support sixmlAutoShutterManagement = FeaturesSixml.Support.DISABLED;
        bool sixmlRequestRepetition = false;
        List<SOLVEFEN.TimApi.Constants.FinancialTransactions> sixmlFinancialTransactions = new List<SOLVEFEN.TimApi.Constants.FinancialTransactions>();
        List<SOLVEFEN.TimApi.Constants.Guides> sixmlGuides = new List<SOLVEFEN.TimApi.Constants.Guides>();
        List<SOLVEFEN.TimApi.Constants.NonFinancialTransactions> sixmlNonFinancialTransactions = new List<SOLVEFEN.TimApi.Constants.NonFinancialTransactions>();
        List<SOLVEFEN.TimApi.Constants.ProtocolLevel> sixmlProtocolLevel = new List<SOLVEFEN.TimApi.Constants.ProtocolLevel>();
        bool sixmlSleepTimer = false;
        List<SOLVEFEN.TimApi.Constants.StatusFunctions> sixmlStatusFunctions = new List<SOLVEFEN.TimApi.Constants.StatusFunctions>();
        List<SOLVEFEN.TimApi.Constants.DialogFunctions> sixmlDialogFunctions = new List<SOLVEFEN.TimApi.Constants.DialogFunctions>();
        List<SOLVEFEN.TimApi.Constants.RemoteFunctions> sixmlRemoteFunctions = new List<SOLVEFEN.TimApi.Constants.RemoteFunctions>();
        bool sixmlAllowClosedCardInsertion = false;
        bool sixmlFastNotificationMode = false;
        bool sixmlPersistentState = false;
        bool ep2ReferencedTransactions = false;
        bool ep2DeferredAuthorisation = false;
        bool ep2CredentialOnFile = false;
        bool sixmlCredentialOnFile = false;
        bool sixmlDeferredAuthorisation = false;
        bool sixmlCustomInitTransactionScreen = false;
        bool sixmlWakeUp = false;
        bool sixmlLongEcrInfoSupported = false;
        bool sixmlSwUpdateInformation = false;
        List<SOLVEFEN.TimApi.Constants.ThirdPartyApps> sixmlThirdPartyApps = new List<SOLVEFEN.TimApi.Constants.ThirdPartyApps>();

        // Each reported feature overwrites its variable. If the same type appears twice, the later
        // entry wins, except for the protocol level, which accumulates.
        foreach (SOLVEFEN.TimApi.Protocol.Sixml.Feature responseFeature in responseFeatures.Features.Feature)
        {
          SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum responseFeatureType;
          try
          {
            // An unrecognised feature type makes convert throw; the inner catch logs it and skips
            // the entry, so unknown features do not fail the whole response.
            responseFeatureType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.convert(responseFeature.FeatureType);
          }
          catch
          {
            logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "unknown FeatureType: ", responseFeature.FeatureType);
            continue;
          }

          switch (responseFeatureType)
          {
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.HardwareDisplayCardholderInstalled:
              // Boolean features are true only for the exact string "1"; "0", "true", an empty
              // string or null all give false.
              hardwareDisplayChInstalled = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.HardwareDisplayMerchantInstalled:
              hardwareDisplayMerchantInstalled = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.HardwarePrinterInstalled:
              hardwarePrinterInstalled = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.HardwareSettingDisplayBrightness:
              hardwareSettingDisplayBrightness = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.HardwareSettingDisplayContrast:
              hardwareSettingDisplayContrast = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.HardwareSettingTonesAlert:
              hardwareSettingTonesAlert = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.HardwareSettingTonesKeypad:
              hardwareSettingTonesKeypad = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.PaymentDcc:
              paymentDCC = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.PaymentDeclinedReceipts:
              paymentDeclinedReceipts = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.PaymentPartialApproval:
              paymentPartialApproval = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.PaymentPartialCommit:
              paymentPartialCommit = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2Available:
              ep2Available = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2Dcc:
              ep2Dcc = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2DeclinedReceipts:
              ep2DeclinedReceipts = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2MultiAccountSelection:
              ep2MultiAccountSelection = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2MultiContractSelection:
              ep2MultiContractSelection = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2Installment:
              ep2Installment = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2GiftcardFunctions:
              ep2GiftcardFunctions = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.OwnRisk2Transactions:
              ownRisk2Transactions = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlAdminFunctions:
              // Bitmask features are hexadecimal strings parsed with base 16, for example "1A"
              // becomes 26, and then turned into a list by the matching convert. The uint-to-int
              // cast keeps the bit pattern in the default unchecked context, so "80000000" becomes
              // int.MinValue. Text that is not valid hex throws FormatException and ends in
              // ApiInvalidAnswer.
              sixmlAdminFunctions = SOLVEFEN.TimApi.Protocol.Constants.Sixml.AdminFunctions.convert((int)Convert.ToUInt32(responseFeature.Value, 16));
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlAutoCommit:
              // Uses the tri-state lookup above, so only "0", "1" and "2" are accepted.
              sixmlAutoCommit = dccSupport[responseFeature.Value];
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlAutoShiftManagement:
              sixmlAutoShiftManagement = dccSupport[responseFeature.Value];
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlAutoShutterManagement:
              sixmlAutoShutterManagement = dccSupport[responseFeature.Value];
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlDialogFunctions:
              sixmlDialogFunctions = SOLVEFEN.TimApi.Protocol.Constants.Sixml.DialogFunctions.convert((int)Convert.ToUInt32(responseFeature.Value, 16));
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlFinancialTransactions:
              sixmlFinancialTransactions = SOLVEFEN.TimApi.Protocol.Constants.Sixml.FinancialTransactions.convert((int)Convert.ToUInt32(responseFeature.Value, 16));
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlGuides:
              sixmlGuides = SOLVEFEN.TimApi.Protocol.Constants.Sixml.Guides.convert((int)Convert.ToUInt32(responseFeature.Value, 16));
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlNonFinancialTransactions:
              sixmlNonFinancialTransactions = SOLVEFEN.TimApi.Protocol.Constants.Sixml.NonFinancialTransactions.convert((int)Convert.ToUInt32(responseFeature.Value, 16));
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlProtocolLevel:
              // Unlike the bitmasks, the protocol level is parsed as a decimal number. Each
              // recognised level is appended rather than replacing the list, so several
              // SixmlProtocolLevel entries build up a list. Levels that map to Unknown are
              // dropped.
              SOLVEFEN.TimApi.Constants.ProtocolLevel protocolLevel = SOLVEFEN.TimApi.Protocol.Constants.Sixml.ProtocolLevel.convertIfValid(Convert.ToInt32(responseFeature.Value));
              if (protocolLevel != ProtocolLevel.Unknown)
                sixmlProtocolLevel.Add(protocolLevel);
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlRemoteFunctions:
              sixmlRemoteFunctions = SOLVEFEN.TimApi.Protocol.Constants.Sixml.RemoteFunctions.convert((int)Convert.ToUInt32(responseFeature.Value, 16));
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlSleepTimer:
              sixmlSleepTimer = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlStatusFunctions:
              sixmlStatusFunctions = SOLVEFEN.TimApi.Protocol.Constants.Sixml.StatusFunctions.convert((int)Convert.ToUInt32(responseFeature.Value, 16));
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlSwUpdateInformation:
              sixmlSwUpdateInformation = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlRequestRepetition:
              sixmlRequestRepetition = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlAllowClosedCardInsertion:
              sixmlAllowClosedCardInsertion = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlFastNotificationMode:
              sixmlFastNotificationMode = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlPersistentState:
              sixmlPersistentState = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.HardwareSettingPowerManagementMode:
              hardwareSettingPowerManagementMode = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2ReferencedTransactions:
              ep2ReferencedTransactions = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2DeferredAuthorisation:
              ep2DeferredAuthorisation = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.DeferredAuthorisation:
              sixmlDeferredAuthorisation = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2CredentialOnFile:
              ep2CredentialOnFile = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.CredentialOnFile:
              sixmlCredentialOnFile = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlCustomInitTransactionScreen:
              sixmlCustomInitTransactionScreen = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlWakeUp:
              sixmlWakeUp = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.SixmlLongEcrInfoSupported:
              sixmlLongEcrInfoSupported = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.HardwareListSupportedDisplayLanguages:
              // Splits the comma-separated language list and trims each entry, so "de, fr ,en"
              // becomes ["de", "fr", "en"]. A later entry of this type replaces the whole list.
              hardwareDisplayLanguages = new List<string>(Array.ConvertAll<string, string>(responseFeature.Value.Split(','), delegate(string s) { return s.Trim(); }));
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.ConfiguredFinancialTransactions:
            // These types are recognised, so no warning is logged, but their values are ignored.
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.LicenseBitmap:
              //not supported
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.PaymentAccountSelection:
              paymentAccountSelection = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.PaymentMcr:
              paymentMcr = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.PaymentSurcharge:
              paymentSurcharge = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.AccessibilityOptions:
              accessibilityOptions = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.ThirdPartyApps:
              sixmlThirdPartyApps = SOLVEFEN.TimApi.Protocol.Constants.Sixml.ThirdPartyApps.convert((int)Convert.ToUInt32(responseFeature.Value, 16));
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.CtapAvailable:
              ctapAvailable = (responseFeature.Value == "1");
              break;
            case SOLVEFEN.TimApi.Protocol.Constants.Sixml.FeatureType.Enum.Ep2AgeCheck:
              // Age check support is tri-state: "1" maps to OnlyAgeCheck, "2" to
              // TransactionAgeCheck, and any other value to NotSupported without an error.
              switch (responseFeature.Value)
              {
                case "1":
                  ep2AgeCheckSupport = FeaturesPayment.AgeCheckSupport.OnlyAgeCheck;
                  break;
                case "2":
                  ep2AgeCheckSupport = FeaturesPayment.AgeCheckSupport.TransactionAgeCheck;
                  break;
                default:
                  ep2AgeCheckSupport = FeaturesPayment.AgeCheckSupport.NotSupported;
                  break;
              }
              break;
          }
        }

        // Built only after the loop has seen every feature, grouped into hardware, payment and
        // SIXml sections. The ep2 referenced, deferred and credential-on-file flags go into the
        // SIXml section, not the payment one.
        features = new Features(
          new FeaturesHardware(
            hardwareDisplayChInstalled,
            hardwareDisplayMerchantInstalled,
            hardwarePrinterInstalled,
            hardwareSettingDisplayBrightness,
            hardwareSettingDisplayContrast,
            hardwareSettingTonesAlert,
            hardwareSettingTonesKeypad,
            hardwareSettingPowerManagementMode,
            hardwareDisplayLanguages),
          new FeaturesPayment(
            paymentDCC,
            paymentDeclinedReceipts,
            paymentPartialApproval,
            paymentPartialCommit,
            ep2Available,
            ep2Dcc,
            ep2DeclinedReceipts,
            ep2MultiAccountSelection,
            ep2MultiContractSelection,
            ep2Installment,
            ep2GiftcardFunctions,
            ownRisk2Transactions,
            paymentAccountSelection,
            paymentMcr,
            paymentSurcharge,
            accessibilityOptions,
            ep2AgeCheckSupport,
            ctapAvailable),
          new FeaturesSixml(
            sixmlAdminFunctions,
            sixmlAutoCommit,
            sixmlAutoShiftManagement,
            sixmlAutoShutterManagement,
            sixmlRequestRepetition,
            sixmlFinancialTransactions,
            sixmlGuides,
            sixmlNonFinancialTransactions,
            sixmlProtocolLevel,
            sixmlSleepTimer,
            sixmlStatusFunctions,
            sixmlDialogFunctions,
            sixmlAllowClosedCardInsertion,
            sixmlFastNotificationMode,
            sixmlPersistentState,
            ep2ReferencedTransactions,
            ep2DeferredAuthorisation,
            sixmlDeferredAuthorisation,
            ep2CredentialOnFile,
            sixmlCredentialOnFile,
            sixmlRemoteFunctions,
            sixmlCustomInitTransactionScreen,
            sixmlWakeUp,
            sixmlLongEcrInfoSupported,
            sixmlSwUpdateInformation,
            sixmlThirdPartyApps),
          responseFeatures.TerminalId);
        // Log providers are converted only when the reply contains them; an exception during that
        // conversion fails the request like any other parse error.
        if (responseFeatures.LogProviders != null)
        {
          ConvertSIXml2TimApi.convertLogProviders(responseFeatures.LogProviders);
        }
      }
      catch (Exception e)
      {
        backend.failRunningRequest(new SOLVEFEN.TimApi.TimException(ResultCode.ApiInvalidAnswer));
        logger.log(SOLVEFEN.TimApi.Utility.Logger.Level.WARNING, "actionProcessResponseFeatureRequest: exception", e);
        throw e;
      }
      // Reached only if the whole reply was read; the terminal id and features are stored before
      // the login and pending-request checks below.
      backend.TerminalId = terminalId;
      backend.Features = features;

      // When a login request is stored, its protocol options are rewritten to match what the
      // terminal just reported.
      if (requestLogin != null)
      {
        // remove unnecessary login options:
        if (backend.Settings.AutoCommit && backend.getSupportAutoCommit() == FeaturesSixml.Support.DISABLED)
        {
          // disable auto commit
          foreach (SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOption protocolOption in requestLogin.ProtocolOptionList.ProtocolOption)
          {
            // Each SixmlAutoCommit option in the login request is set to "0" when the settings ask
            // for auto commit but the terminal reports it as DISABLED.
            if (protocolOption.OptionType == SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.convert(SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlAutoCommit))
            {
              protocolOption.Value = "0";
            }
          }
        }
        // A result of 0 means no protocol level matches the terminal, and the login is rejected.
        // Otherwise every SixmlProtocolLevel option is set to the level as a decimal string, for
        // example 2 becomes "2".
        int protocolLevelToUse = SOLVEFEN.TimApi.StateMachine.Sixml.ConvertTimApi2SIXml.findMatchingProtocolLevel(backend.Terminal);
        if (protocolLevelToUse != 0)
        {
          foreach (SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOption protocolOption in requestLogin.ProtocolOptionList.ProtocolOption)
          {
            if (protocolOption.OptionType == SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.convert(SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlProtocolLevel))
            {
              protocolOption.Value = String.Format("{0}", protocolLevelToUse);
            }
          }
        }
        else
        {
          // This throw happens outside the try, so the caller sees ApiFunctionDisallowed rather
          // than ApiInvalidAnswer, and the request is failed before the exception propagates.
          backend.failRunningRequest(new SOLVEFEN.TimApi.TimException(ResultCode.ApiFunctionDisallowed));
          throw new SOLVEFEN.TimApi.TimException(ResultCode.ApiFunctionDisallowed);
        }
      }

      // Once the features are known, a request still waiting in pendingRequest is checked against
      // them; if the backend reports it as not allowed, the running request fails with
      // ApiFunctionDisallowed and the same exception is thrown.
      if (pendingRequest != RequestTypes.NoRequest && backend.isPendingRequestAllowed() == false)
      {
        backend.failRunningRequest(new SOLVEFEN.TimApi.TimException(ResultCode.ApiFunctionDisallowed));
        throw new SOLVEFEN.TimApi.TimException(ResultCode.ApiFunctionDisallowed);
      }
      logger.exiting(CLASS_NAME, "actionProcessResponseFeatureRequest");
    }
    #endregion
  }
}
