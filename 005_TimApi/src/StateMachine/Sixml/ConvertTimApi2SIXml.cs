/*
 * Translates the library's own settings and request objects into the protocol message classes used
 * for the terminal. All members are static and share no state. createLoginRequest builds the login
 * message from terminal settings, print options and negotiated features, using
 * findMatchingProtocolLevel and addProtOpt to fill its protocol option list.
 * convertTransactionRequest converts every optional piece of a TransactionRequest once, with the
 * active guides deciding which pieces are taken, and then switches on the transaction type to pick
 * the request class and copy the fields that type carries. The remaining convert methods handle
 * amounts, baskets, loyalty data, dialogs, card commands and other sub-structures, and the
 * customRequestTimeout overloads derive a timeout from a dialog's own timeout.
 */
using System;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Backends;
using SOLVEFEN.TimApi.Protocol;
using CouponRejectionReason = SOLVEFEN.TimApi.Protocol.Constants.Sixml.CouponRejectionReason;
using ImageFileFormat = SOLVEFEN.TimApi.Protocol.Constants.Sixml.ImageFileFormat;
using LoyaltyFunctionType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.LoyaltyFunctionType;
using VasInfoListType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.VasInfoListType;
using VasInfoType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.VasInfoType;
using VasInformationList = SOLVEFEN.TimApi.VasInformationList;
using System.Text;

namespace SOLVEFEN.TimApi.StateMachine.Sixml
{

    /// <summary>
    /// Convert data from SIX.TimApi to SIX.TimApi.Protocol.
    /// </summary>
    internal class ConvertTimApi2SIXml
    {

        /// <summary>
        /// The constructor does nothing, because every member is static. Callers use the class by
        /// name, and no instance holds data.
        /// </summary>
        public ConvertTimApi2SIXml()
        {
        }

        /// <summary>
        /// Builds a settings list with one entry per input setting, in input order. Each type is
        /// mapped through the protocol's SettingType.convert, and the value string is copied
        /// unchanged. An empty input list gives an empty settings list, and duplicate setting types
        /// stay as separate entries because nothing merges them.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.SettingsList convertSettings(List<Setting> settings)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.SettingsList settingsList = new SOLVEFEN.TimApi.Protocol.Sixml.SettingsList();
            foreach (Setting setting in settings)
            {
                SOLVEFEN.TimApi.Protocol.Sixml.Setting item = new SOLVEFEN.TimApi.Protocol.Sixml.Setting();
                item.SettingType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.SettingType.convert(setting.SettingType);
                item.Value = setting.SettingValue;
                settingsList.Setting.Add(item);
            }
            return settingsList;
        }

        /// <summary>
        /// Adds a boolean protocol option only when value differs from defaultValue, writing true
        /// as "1" and false as "0". For example, with default true, a false setting adds an entry
        /// with value "0" and a true setting adds nothing. The login message therefore lists only
        /// options that deviate from the defaults passed at each call site, so changing a default
        /// at a call site changes when the option is sent.
        /// </summary>
        private static void addProtOpt(
            SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOptionList list,
            bool value,
            bool defaultValue,
            SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum option)
        {
            if (value != defaultValue)
            {
                SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOption protocolOption = new SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOption();
                protocolOption.OptionType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.convert(option);
                protocolOption.Value = value ? "1" : "0";
                list.ProtocolOption.Add(protocolOption);
            }
        }

        /// <summary>
        /// Integer counterpart of the boolean overload. The option is written as the decimal text
        /// of value, and only when value differs from defaultValue. For example,
        /// CardInsertionTimeout 90 against default 60 adds an entry with value "90", while 60 adds
        /// nothing. A negative value would be written with a leading minus sign, as int.ToString
        /// produces it.
        /// </summary>
        private static void addProtOpt(
            SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOptionList list,
            int value,
            int defaultValue,
            SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum option)
        {
            if (value != defaultValue)
            {
                SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOption protocolOption = new SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOption();
                protocolOption.OptionType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.convert(option);
                protocolOption.Value = value.ToString();
                list.ProtocolOption.Add(protocolOption);
            }
        }

        /// <summary>
        /// Builds the login request from the backend's terminal: identity fields, one print option
        /// set each for merchant and cardholder, and a protocol option list. The protocol level and
        /// guides options are always added first. The others go through addProtOpt, so only
        /// non-default values appear, and several are added only when the matching guide is active.
        /// If no protocol level can be agreed, TimException with ApiFunctionDisallowed is thrown
        /// and no login message is returned.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.Request_Login createLoginRequest(SOLVEFEN.TimApi.Backends.BackendSixml backend)
        {
            Terminal terminal = backend.Terminal;
            ImmutableTerminalSettings settings = terminal.Settings;
            // The guides list is read once here and reused below for every guide-gated option and
            // for the guides bitmask option, so all those decisions see the same list.
            List<SOLVEFEN.TimApi.Constants.Guides> guides = settings.Guides;

            SOLVEFEN.TimApi.Protocol.Sixml.Request_Login login = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Login();
            login.IntegratorId = settings.IntegratorId;
            // The flags value is cast to long to fit the protocol field type. PrintFlags and
            // PrintWidth below are cast the same way.
            login.ManufacturerFlags = (long) settings.ManufacturerFlags;
            login.PosId = terminal.PosId;

            // print options
            SOLVEFEN.TimApi.Protocol.Sixml.PrintOptionList printOptionList = new SOLVEFEN.TimApi.Protocol.Sixml.PrintOptionList();
            {
                // merchant
                PrintOption redir = terminal.PrintOptions.Merchant;
                // The merchant and cardholder blocks differ only in the source options and the
                // recipient constant. Both fix ReceiptItemsVersion to 2, and merchant is added
                // first, so the list always holds exactly two entries in that order.
                SOLVEFEN.TimApi.Protocol.Sixml.PrintOptions  po =  new SOLVEFEN.TimApi.Protocol.Sixml.PrintOptions();
                po.PrintFlags    = (long) SOLVEFEN.TimApi.Protocol.Constants.Sixml.PrintFlag.convert(redir.PrintFlags);
                po.PrintFormat   = SOLVEFEN.TimApi.Protocol.Constants.Sixml.PrintFormat.convert(redir.PrintFormat);
                po.PrintWidth    = (long) redir.PrintWidth;
                po.Recipient     = SOLVEFEN.TimApi.Protocol.Constants.Sixml.Recipient.convert(Constants.Recipient.Merchant);
                po.ReceiptItemsVersion = 2;
                printOptionList.PrintOptions.Add(po);
                // cardholder
                redir            = terminal.PrintOptions.Cardholder;
                // po is pointed at a new object rather than modified, so the merchant entry
                // already in the list keeps its own values.
                po               = new SOLVEFEN.TimApi.Protocol.Sixml.PrintOptions();
                po.PrintFlags    = (long) SOLVEFEN.TimApi.Protocol.Constants.Sixml.PrintFlag.convert(redir.PrintFlags);
                po.PrintFormat   = SOLVEFEN.TimApi.Protocol.Constants.Sixml.PrintFormat.convert(redir.PrintFormat);
                po.PrintWidth    = (long) redir.PrintWidth;
                po.Recipient     = SOLVEFEN.TimApi.Protocol.Constants.Sixml.Recipient.convert(Constants.Recipient.Cardholder);
                po.ReceiptItemsVersion = 2;
                printOptionList.PrintOptions.Add(po);
            }
            login.PrintOptionList = printOptionList;

            // Auto-commit is requested only when the settings enable it and the backend does not
            // report support as DISABLED; any other support state leaves the setting in force. The
            // default passed to addProtOpt below is true, so a false result here puts an explicit
            // "0" into the message.
            bool autoCommit = settings.AutoCommit && (backend.getSupportAutoCommit() != FeaturesSixml.Support.DISABLED);

            // protocol option list
            SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOptionList protocolOptionList = new SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOptionList();
            // One ProtocolOption variable is reused for the options built by hand. Each use
            // allocates a fresh object before filling it, so entries already in the list are not
            // changed.
            SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOption protocolOption;

            // protocol version
            protocolOption            = new SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOption();
            // The protocol level option is always sent and is always the first entry of the option
            // list.
            protocolOption.OptionType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.convert(SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlProtocolLevel);
            // findMatchingProtocolLevel returns 0 when no usable level is found. In that case
            // login is refused with ApiFunctionDisallowed rather than sending an option with value
            // "0".
            int protocolLevel = ConvertTimApi2SIXml.findMatchingProtocolLevel(terminal);
            if (protocolLevel == 0)
            {
                throw new TimException(Constants.ResultCode.ApiFunctionDisallowed);
            }
            // The level goes out as its decimal text, for example 4 becomes "4", unlike the guides
            // and third-party options, which are sent in hexadecimal.
            protocolOption.Value      = protocolLevel.ToString();
            protocolOptionList.ProtocolOption.Add(protocolOption);

            // guides
            protocolOption            = new SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOption();
            protocolOption.OptionType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.convert(SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlGuides);
            // The guides list is folded into one number by Guides.convert and written as uppercase
            // hexadecimal with no prefix. A combined value of 26, for instance, is sent as "1A".
            // This option is written whatever the guides list contains.
            protocolOption.Value      = SOLVEFEN.TimApi.Protocol.Constants.Sixml.Guides.convert(guides).ToString("X");
            protocolOptionList.ProtocolOption.Add(protocolOption);

            // others
            ConvertTimApi2SIXml.addProtOpt(protocolOptionList, autoCommit                                    , true, SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlAutoCommit);
            // Dcc defaults to true, so only a disabled DCC setting produces an entry, with value
            // "0".
            ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.Dcc                                  , true, SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlDcc);
            // The shift, shutter and partial-commit options are only considered with the
            // Unattended guide. Without it their settings are not sent at all, whatever their
            // values. Partial commit defaults to false, so it appears only when enabled.
            if (guides.Contains(SOLVEFEN.TimApi.Constants.Guides.Unattended)) {
                ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.AutoShiftManagement          , true , SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlAutoShiftManagement);
                ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.AutoShutterManagement        , true , SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlAutoShutterManagement);
                ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.PartialCommit                , false, SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlPartialCommit);
            }
            // The card insertion, card removal and commit timeouts share the default 60, so only
            // other values are sent. A setting of 0 differs from 60 and is therefore written as
            // "0".
            ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.CardInsertionTimeout                , 60   , SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlCardInsertionTimeout);
            ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.CardRemovalTimeout                  , 60   , SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlCardRemovalTimeout);
            ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.CommitTimeout                       , 60   , SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlCommitTimeout);
            // Partial approval defaults to false and is considered for every guide set, so only an
            // enabled setting is sent.
            ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.PartialApproval                     , false, SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlPartialApproval);
            // The proceed timeout is sent only with the Petrol guide, and again only when it is
            // not 60.
            if (guides.Contains(SOLVEFEN.TimApi.Constants.Guides.Petrol)) {
                ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.ProceedTimeout                  , 60   , SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlProceedTimeout);
            }
            // The tip option belongs to the Gastro guide. Because its default is true, an entry
            // appears only when tips are disallowed.
            if (guides.Contains(SOLVEFEN.TimApi.Constants.Guides.Gastro)) {
                ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.TipAllowed                      , true , SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlTip);
            }
            // Fast notification mode is considered only with the AustrianUseCases guide and
            // appears only when switched on, its default being false.
            if (guides.Contains(SOLVEFEN.TimApi.Constants.Guides.AustrianUseCases)) {
                ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.FastNtfMode                     , false, SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlFastNtfMode);
            }
            if (guides.Contains(SOLVEFEN.TimApi.Constants.Guides.ValueAddedServices)) {
                // With the ValueAddedServices guide, QRCTimeout (default 600) and the late
                // check-in timeout (default 0) are sent only when they differ from those defaults.
                // A late check-in timeout of 30, for example, is written as "30".
                ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.QRCTimeout                      , 600  , SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlQrctimeout);
                ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.LateCheckinTimeout              , 0    , SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlLateCheckinTimeout);
            }
            // Closed card insertion is independent of the guides and is sent only when allowed,
            // since the default is false.
            ConvertTimApi2SIXml.addProtOpt(protocolOptionList, settings.AllowClosedCardInsert               , false, SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlAllowClosedCardInsert);
            // Persistent state is requested only when the settings ask for it and, if the
            // terminal's features are known, those features report PersistentState support. With
            // unknown features (null) the setting passes through unchanged. The default is false,
            // so only an enabled result is written.
            bool persistentState = settings.PersistentState;
            if (terminal.Features != null && !terminal.Features.Sixml.PersistentState) {
                persistentState = false;
            }
            ConvertTimApi2SIXml.addProtOpt(protocolOptionList, persistentState                            , false, SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlPersistentState);
            // The third-party apps option needs both the ValueAddedServices guide and at least one
            // allowed app. The app set is converted to one number and sent in uppercase
            // hexadecimal, the same way as the guides option.
            if (guides.Contains(SOLVEFEN.TimApi.Constants.Guides.ValueAddedServices) && terminal.AllowedThirdPartyApps.Count > 0) {
                protocolOption            = new SOLVEFEN.TimApi.Protocol.Sixml.ProtocolOption();
                protocolOption.OptionType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.convert(SOLVEFEN.TimApi.Protocol.Constants.Sixml.OptionType.Enum.SixmlThirdPartyApps);
                protocolOption.Value      = SOLVEFEN.TimApi.Protocol.Constants.Sixml.ThirdPartyApps.convert(terminal.AllowedThirdPartyApps).ToString("X");
                protocolOptionList.ProtocolOption.Add(protocolOption);
            }
            // Entries keep the order in which they were added above: protocol level first, guides
            // second, then the non-default options in call order.
            login.ProtocolOptionList = protocolOptionList;
            return login;
        }

        /// <summary>
        /// Builds the protocol request for one transaction type in two phases. First, shared pieces
        /// such as merchant options, accessibility options, customer data, basket, discount,
        /// coupons, additional info and the transaction data fields are converted once into locals.
        /// Then the switch creates the request class for type and copies the subset that class
        /// uses. The guides decide several fields: tip needs Gastro, multi-currency needs Banking,
        /// NGV fields need AustrianUseCases, and the discount, coupons and age check need
        /// ValueAddedServices.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.SixmlMessage convertTransactionRequest(
                Terminal terminal,
                TransactionRequest request,
                SOLVEFEN.TimApi.Constants.TransactionType type,
                List<SOLVEFEN.TimApi.Constants.Guides> guides)
        {
            // transactionData may be null. In that case every reference local below stays null and
            // no TransactionData element is attached, so the cases that require a reference throw
            // ArgumentException.
            TransactionData transactionData = request.TransactionData;
            bool gastro = guides.Contains(SOLVEFEN.TimApi.Constants.Guides.Gastro);
            bool unattended = guides.Contains(SOLVEFEN.TimApi.Constants.Guides.Unattended);
            bool banking = guides.Contains(SOLVEFEN.TimApi.Constants.Guides.Banking);
            // The flag named australia comes from the AustrianUseCases guide and controls only the
            // NGV mode and clearing delay.
            bool australia = guides.Contains(SOLVEFEN.TimApi.Constants.Guides.AustrianUseCases);
            bool valueAdded = guides.Contains(SOLVEFEN.TimApi.Constants.Guides.ValueAddedServices);

            // These locals start as null so that any field not filled from transactionData, or
            // excluded by a guide, is left unset in the protocol object instead of being given a
            // default.
            bool? tipAllowed = null;
            bool? multiCurrencyFlag = null;
            string ngvMode = null;
            long? ngvClearingDelay = null;
            DateTime? appExpirationDate = null;
            DateTime? transactionDate = null;
            SOLVEFEN.TimApi.Protocol.Sixml.MerchantOptionList merchantOptionList = null;
            SOLVEFEN.TimApi.Protocol.Sixml.CustomerData customerData = null;
            SOLVEFEN.TimApi.Protocol.Sixml.Basket usedBasket = null;
            SOLVEFEN.TimApi.Protocol.Sixml.AmountDiscount amountDiscount = null;
            SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyCouponList loyaltyCouponList = null;
            SOLVEFEN.TimApi.Protocol.Sixml.TransactionData usedTransactionData = null;
            SOLVEFEN.TimApi.Protocol.Sixml.AdditionalInfoList additionalInfoList = null;
            SOLVEFEN.TimApi.Protocol.Sixml.AllowedAppList allowedAppList = null;
            SOLVEFEN.TimApi.Protocol.Sixml.AccessibilityOptionList accessibilityOptionList = null;

            String language = null;
            Int64? acqId = null;
            String acqTransRef = null;
            String cardRef = null;
            Int64? transRef = null;
            Int64? transSeq = null;
            String trmTransRef = null;
            String transReason = null;
            Int64? allowedAccounts = null;
            String tokenPan = null;
            String tokenPanType = null;
            Int64? ageToCheck = null;
            String authCode = null;
            Int64? forcePosEntryModes = null;

            // Merchant options and customer data are converted only when non-empty, so an empty
            // collection produces no element rather than an empty list element.
            if (request.MerchantOptions.Count > 0) {
                merchantOptionList = convertMerchantOptions(request.MerchantOptions);
            }
            // The accessibility list is checked for null, not emptiness. A non-null list with no
            // options still yields an element carrying its AccessibilityMode.
            if (request.AccessibilityOptionList != null) {
                accessibilityOptionList = convertAccessibilityOptionList(request.AccessibilityOptionList);
            }
            if (request.CustomerData.Count > 0) {
                customerData = convertCustomerData(request.CustomerData);
            }
            // The discount and loyalty coupons are dropped unless the ValueAddedServices guide is
            // active. Even then, only the Purchase case attaches them to its request.
            if (request.AmountDiscount != null && valueAdded) {
                amountDiscount = convertAmountDiscount(request.AmountDiscount);
            }
            if (request.LoyaltyCouponList.Count > 0 && valueAdded) {
                loyaltyCouponList = convertLoyaltyCouponList(request.LoyaltyCouponList);
            }
            // Additional info is converted for every type, but only FinalizePurchase attaches it.
            if (request.AdditionalInfo.Count > 0) {
                additionalInfoList = convertAdditionalInfoList(request.AdditionalInfo);
            }
            // The basket is converted whenever present, but only the purchase-style cases, Credit,
            // CashAdvance, PreAuthorization and FinalizePurchase attach it. Reservation, Giro, the
            // reservation follow-ups and the others leave it out.
            if (request.Basket != null) {
                usedBasket = convertBasket(request.Basket);
            }
            if (transactionData != null) {
                // The SixTransactionReference helpers derive the acquirer id, acquirer reference,
                // transaction reference, sequence and terminal reference from SixTrxRefNum
                // together with the matching individual fields. Their results may be null, and
                // several cases below require particular ones.
                acqId = SixTransactionReference.ParseAcqId(transactionData.SixTrxRefNum, transactionData.AcqTransRef, transactionData.AcqId);
                acqTransRef = SixTransactionReference.ParseAcqTransRef(transactionData.SixTrxRefNum, transactionData.AcqTransRef);
                cardRef = transactionData.CardRef;
                transRef = SixTransactionReference.ParseTransRef(transactionData.SixTrxRefNum, transactionData.TransRef);
                transSeq = SixTransactionReference.ParseTransSeq(transactionData.SixTrxRefNum, transactionData.TransSeq);
                trmTransRef = SixTransactionReference.ParseTrmTransRef(transactionData.SixTrxRefNum, transactionData.TrmTransRef);
                // Only Credit, AccountVerification, Load, Refunding, AuthorizeCredit and, with the
                // Unattended guide, PreAuthorization and FinalizePurchase send this original
                // transaction date.
                transactionDate = transactionData.TrxOriginalDateNullable;
                // tipAllowed stays null outside the Gastro guide. The cases assign that null to
                // TipAllowed, so no tip flag is sent.
                if (gastro) tipAllowed = transactionData.TipAllowedNullable;
                if (banking) multiCurrencyFlag = transactionData.MultiCurrencyFlag;
                // NGV mode and clearing delay are taken only with AustrianUseCases and a mode
                // other than Unknown. An Unknown mode leaves both null even if a delay is set.
                // Only Purchase, DebtRecovery, Funding, Unload and ActivateCard copy them.
                if (australia && transactionData.NGVMode != Constants.NgvMode.Unknown) {
                    ngvMode = SOLVEFEN.TimApi.Protocol.Constants.Sixml.NgvMode.convert(transactionData.NGVMode);
                    ngvClearingDelay = (long)transactionData.NGVClearingDelay;
                }
                appExpirationDate = transactionData.AppExpirationDate;
                // Unknown sentinels for the transaction reason, and for the token PAN type below,
                // become null, so nothing is sent instead of a converted sentinel.
                if (transactionData.TransactionReason != Constants.TransactionReason.Unknown) {
                    transReason = SOLVEFEN.TimApi.Protocol.Constants.Sixml.TransactionReason.convert(transactionData.TransactionReason);
                }
                // Allowed accounts are converted to a numeric value only when the source is set.
                // Credit, CashAdvance, the purchase variants other than phone-authorized, and
                // Purchase carry it.
                if (transactionData.AllowedAccounts != null) {
                    allowedAccounts = (long)SOLVEFEN.TimApi.Protocol.Constants.Sixml.AllowedAccounts.convert(transactionData.AllowedAccounts);
                }
                language = transactionData.Language;
                tokenPan = transactionData.TokenPan;
                if (transactionData.TokenPanType != Constants.TokenPanType.Unknown) {
                    tokenPanType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.TokenPanType.convert(transactionData.TokenPanType);
                }
                // The age to check is read only with ValueAddedServices and is attached by
                // Purchase, PreAuthorization, PurchaseWithCashback and Reservation.
                if (valueAdded) {
                    ageToCheck = transactionData.AgeToCheck;
                }
                // The authorization code is read for every type, but only the Credit case copies
                // it into its request.
                authCode = transactionData.AuthCode;
                if (transactionData.ForcePosEntryModes.HasValue) {
                    forcePosEntryModes = (long)transactionData.ForcePosEntryModes.Value;
                }
                // Allowed apps are copied one by one in their original order. A non-null but empty
                // source list still yields an empty AllowedAppList element rather than none.
                if (transactionData.AllowedAppList != null) {
                    allowedAppList = new SOLVEFEN.TimApi.Protocol.Sixml.AllowedAppList();
                    foreach (string allowedApp in transactionData.AllowedAppList) {
                        allowedAppList.AllowedApp.Add(allowedApp);
                    }
                }
                // usedTransactionData exists exactly when transactionData does and starts with
                // only EcrSeqCounter set. Each case adds its own fields, so EcrSeqCounter travels
                // with every request that attaches this element.
                usedTransactionData = new SOLVEFEN.TimApi.Protocol.Sixml.TransactionData();
                usedTransactionData.EcrSeqCounter = transactionData.EcrSeqCounterNullable.HasValue ? (long)transactionData.EcrSeqCounterNullable.Value : (long?)null;
            }
            // Every case returns directly, so control never falls through. Where a case requires a
            // reference, its check runs before the request object is built, and ArgumentException
            // carries the field name as its message.
            switch (type) {
                case SOLVEFEN.TimApi.Constants.TransactionType.Purchase:
                    {
                        // Purchase always converts request.Amount, so the amount must be set. The
                        // tip amount is added only with the Gastro guide and a non-null AmountTip.
                        // This is the only case that attaches AmountDiscount and
                        // LoyaltyCouponList.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_Purchase command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Purchase();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        if (gastro) {
                            if (request.AmountTip != null) {
                                command.AmountTip = ConvertTimApi2SIXml.convertAmountTip(request.AmountTip);
                            }
                        }
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.Basket = usedBasket;
                        command.AmountDiscount = amountDiscount;
                        command.LoyaltyCouponList = loyaltyCouponList;
                        command.Language = language;
                        // The user id comes from the request here, cast to long.
                        command.UsrId = (long)request.UserId;
                        if (usedTransactionData != null) {
                            // Purchase sends DCC, partial approval, tip, installment, deferred
                            // authorization, multi-currency, NGV, CVC2, expiry, reason, accounts,
                            // token, age check, entry modes, app list and acquirer, card and
                            // terminal references. It sends no TransRef, TransSeq or original
                            // date.
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.NGVMode = ngvMode;
                            usedTransactionData.NGVClearingDelay = ngvClearingDelay;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.TransactionReason = transReason;
                            usedTransactionData.AllowedAccounts = allowedAccounts;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.AgeToCheck = ageToCheck;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.Credit:
                    {
                        // Credit carries no tip, DCC or partial approval flags. It is the only
                        // type that sends AuthCode, and it also sends TransRef and the original
                        // transaction date. It does not send TransSeq.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_Credit command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Credit();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.Basket = usedBasket;
                        command.UsrId = (long)request.UserId;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.AllowedAccounts = allowedAccounts;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.AuthCode = authCode;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TransRef = transRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            usedTransactionData.TrxOriginalDate = transactionDate;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.Reversal:
                    {
                        // Reversal requires a transaction sequence. transSeq is only ever set
                        // inside the transactionData branch, so passing this check also guarantees
                        // usedTransactionData exists, which is why the fields below are set
                        // without a null test. No amount, basket or language is sent.
                        if (!transSeq.HasValue) {
                            throw new System.ArgumentException("transSeq is null");
                        }
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_Reversal command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Reversal();
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.UsrId = (long)request.UserId;
                        usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                        usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                        usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                        usedTransactionData.Cvc2 = transactionData.Cvc2;
                        usedTransactionData.AppExpirationDate = appExpirationDate;
                        usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                        usedTransactionData.AllowedAppList = allowedAppList;
                        usedTransactionData.AcqId = acqId;
                        usedTransactionData.AcqTransRef = acqTransRef;
                        usedTransactionData.CardRef = cardRef;
                        usedTransactionData.TransSeq = transSeq;
                        usedTransactionData.TrmTransRef = trmTransRef;
                        command.TransactionData = usedTransactionData;
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.PreAuthorization:
                    {
                        // PreAuthorization is the only amount-bearing case where the amount is
                        // optional. It also passes the request's RetainCard flag.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_PreAuthorization command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_PreAuthorization();
                        if (request.Amount != null) {
                            command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        }
                        command.Basket = usedBasket;
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.UsrId = (long)request.UserId;
                        command.RetainCardFlag = request.RetainCard;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.AgeToCheck = ageToCheck;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            // Card reference, transaction reference, sequence and original date
                            // are added only with the Unattended guide. Otherwise the
                            // pre-authorization carries just the acquirer and terminal references.
                            if (unattended) {
                                usedTransactionData.CardRef = cardRef;
                                usedTransactionData.TransRef = transRef;
                                usedTransactionData.TransSeq = transSeq;
                                usedTransactionData.TrxOriginalDate = transactionDate;
                            }
                            command.TransactionData = usedTransactionData;
                            command.Language = language;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.FinalizePurchase:
                    {
                        // FinalizePurchase needs the terminal transaction reference and throws
                        // ArgumentException if it is missing. It is the only case that sends
                        // AdditionalInfoList, and it omits merchant options, customer data, user
                        // id and language.
                        if (trmTransRef == null) {
                            throw new System.ArgumentException("trmTransref is null");
                        }
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_FinalizePurchase command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_FinalizePurchase();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.AdditionalInfoList = additionalInfoList;
                        command.Basket = usedBasket;
                        if (usedTransactionData != null) {
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TransRef = transRef;
                            usedTransactionData.TransSeq = transSeq;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            // The original transaction date is added only under the Unattended
                            // guide, matching the PreAuthorization case.
                            if (unattended) {
                                usedTransactionData.TrxOriginalDate = transactionDate;
                            }
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.PurchaseForcedAcceptance:
                    {
                        // PurchaseForcedAcceptance mirrors Purchase with the user id from the
                        // request. It does not send multi-currency, NGV, transaction reason or age
                        // check.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchaseForcedAcceptance command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchaseForcedAcceptance();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.Basket = usedBasket;
                        command.UsrId = (long)request.UserId;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.AllowedAccounts = allowedAccounts;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.CashAdvance:
                    {
                        // CashAdvance takes the user id from terminal.UserId rather than from the
                        // request. Its transaction data carries no DCC, tip or partial approval
                        // flags.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_CashAdvance command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_CashAdvance();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.Basket = usedBasket;
                        command.UsrId = (long)terminal.UserId;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.AllowedAccounts = allowedAccounts;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.PurchaseWithCashback:
                    {
                        // PurchaseWithCashback converts request.AmountOther without a null test,
                        // so the cashback amount must be present. In the Combined case, by
                        // contrast, it is optional. This case also sends the age check.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchaseWithCashback command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchaseWithCashback();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.AmountOther = ConvertTimApi2SIXml.convertAmountOther(request.AmountOther);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.Basket = usedBasket;
                        command.UsrId = (long)request.UserId;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.AllowedAccounts = allowedAccounts;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.AgeToCheck = ageToCheck;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.PurchasePhoneAuthorized:
                    {
                        // The phone-authorized purchase takes its user id from the terminal and
                        // sends PhoneAuthCode. Unlike the phone- and mail-ordered variants, it
                        // sends no allowed accounts or token PAN.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchasePhoneAuthorized command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchasePhoneAuthorized();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.Basket = usedBasket;
                        command.UsrId = (long)terminal.UserId;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.PhoneAuthCode = transactionData.PhoneAuthCode;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.PurchasePhoneOrdered:
                    {
                        // The phone-ordered purchase uses the terminal's user id and sends
                        // PhoneAuthCode together with allowed accounts and token PAN. The
                        // mail-ordered case below copies exactly the same field set.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchasePhoneOrdered command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchasePhoneOrdered();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.Basket = usedBasket;
                        command.UsrId = (long)terminal.UserId;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.PhoneAuthCode = transactionData.PhoneAuthCode;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.AllowedAccounts = allowedAccounts;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.PurchaseMailOrdered:
                    {
                        // The mail-ordered purchase copies the same fields as the phone-ordered
                        // case, including PhoneAuthCode, with the user id from the terminal.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchaseMailOrdered command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchaseMailOrdered();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.Basket = usedBasket;
                        command.UsrId = (long)terminal.UserId;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.PhoneAuthCode = transactionData.PhoneAuthCode;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.AllowedAccounts = allowedAccounts;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.Reservation:
                    {
                        // Reservation attaches no basket and no user id, but it does send the age
                        // check along with the acquirer, card and terminal references.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_Reservation command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Reservation();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.CustomerData = customerData;
                        command.Language = language;
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.AgeToCheck = ageToCheck;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.AdjustReservation:
                    {
                        // AdjustReservation needs both the acquirer id and the acquirer
                        // transaction reference. They are checked in that order, so when both are
                        // missing the acqId message is reported. Only acquirer references are
                        // sent, with no card or terminal reference.
                        if (!acqId.HasValue) {
                            throw new System.ArgumentException("acqId is null");
                        }
                        if (acqTransRef == null) {
                            throw new System.ArgumentException("acqTransRef is null");
                        }
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_AdjustReservation command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_AdjustReservation();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.Language = language;
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.CancelReservation:
                    {
                        // CancelReservation has the same two preconditions as AdjustReservation
                        // but sends no amount and no DCC or partial approval flags.
                        if (!acqId.HasValue) {
                            throw new System.ArgumentException("acqId is null");
                        }
                        if (acqTransRef == null) {
                            throw new System.ArgumentException("acqTransRef is null");
                        }
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_CancelReservation command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_CancelReservation();
                        command.Language = language;
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        if (usedTransactionData != null) {
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.PurchaseReservation:
                    {
                        // PurchaseReservation requires both acquirer references. Compared with
                        // AdjustReservation, it adds the tip flag and card reference and drops
                        // partial approval.
                        if (!acqId.HasValue) {
                            throw new System.ArgumentException("acqId is null");
                        }
                        if (acqTransRef == null) {
                            throw new System.ArgumentException("acqTransRef is null");
                        }
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchaseReservation command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchaseReservation();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.Language = language;
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.PurchaseReservationPhoneAuthorized:
                    {
                        // The phone-authorized reservation purchase requires only the acquirer
                        // transaction reference. It sends PhoneAuthCode but never AcqId, even when
                        // one was derived.
                        if (acqTransRef == null) {
                            throw new System.ArgumentException("acqTransRef is null");
                        }
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchaseReservationPhoneAuthorized command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_PurchaseReservationPhoneAuthorized();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.Language = language;
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.PhoneAuthCode = transactionData.PhoneAuthCode;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.Giro:
                    {
                        // Giro sends partial approval and multi-currency but no DCC or tip. It
                        // includes TransRef alongside the acquirer and card references.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_Giro command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Giro();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TransRef = transRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.Combined:
                    {
                        // Combined treats AmountOther as optional. Sub-transactions are attached
                        // only inside the transaction data block, so they need both
                        // transactionData and a non-null SubTransactions list.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_Combined command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Combined();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        if (request.AmountOther != null) {
                            command.AmountOther = ConvertTimApi2SIXml.convertAmountOther(request.AmountOther);
                        }
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TransRef = transRef;
                            command.TransactionData = usedTransactionData;
                            if (transactionData.SubTransactions != null) {
                                command.SubTransactionList = ConvertTimApi2SIXml.convertSubTransactionList(transactionData.SubTransactions);
                            }
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.AuthorizeCredit:
                    {
                        // AuthorizeCredit sends the references including TransRef and the original
                        // transaction date, without DCC, tip or partial approval.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_AuthorizeCredit command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_AuthorizeCredit();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TransRef = transRef;
                            usedTransactionData.TrxOriginalDate = transactionDate;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.AuthorizeDeposit:
                    {
                        // AuthorizeDeposit copies the same fields as AuthorizeCredit except the
                        // original transaction date.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_AuthorizeDeposit command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_AuthorizeDeposit();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TransRef = transRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.CollectPoints:
                    {
                        // CollectPoints sends the acquirer transaction reference but not AcqId,
                        // together with card and terminal references. LoadVoucher below uses the
                        // identical field set.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_CollectPoints command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_CollectPoints();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.LoadVoucher:
                    {
                        // LoadVoucher mirrors CollectPoints field for field.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_LoadVoucher command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_LoadVoucher();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.DebtRecovery:
                    {
                        // DebtRecovery takes customer data and the user id from the request and
                        // carries the NGV fields, but it has no basket.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_DebtRecovery command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_DebtRecovery();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.UsrId = (long)request.UserId;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.NGVMode = ngvMode;
                            usedTransactionData.NGVClearingDelay = ngvClearingDelay;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.AccountVerification:
                    {
                        // AccountVerification sends no amount. It carries the transaction reason,
                        // every reference including TransSeq, and the original transaction date.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_AccountVerification command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_AccountVerification();
                        command.CustomerData = customerData;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        if (usedTransactionData != null) {
                            usedTransactionData.TransactionReason = transReason;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TransRef = transRef;
                            usedTransactionData.TransSeq = transSeq;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            usedTransactionData.TrxOriginalDate = transactionDate;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.Load:
                    {
                        // Load has no user id or basket. Its references include TransRef and the
                        // original transaction date.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_Load command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Load();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TransRef = transRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            usedTransactionData.TrxOriginalDate = transactionDate;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.Refunding:
                    {
                        // Refunding requires the acquirer transaction reference and otherwise
                        // sends the same field set as Load.
                        if (acqTransRef == null) {
                            throw new System.ArgumentException("acqTransRef is null");
                        }
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_Refunding command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Refunding();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.CustomerData = customerData;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqId = acqId;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TransRef = transRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            usedTransactionData.TrxOriginalDate = transactionDate;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.Funding:
                    {
                        // Funding sends the reason and NGV fields and omits AcqId, keeping only
                        // the acquirer transaction reference. Unload below sends the same fields.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_Funding command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Funding();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.NGVMode = ngvMode;
                            usedTransactionData.NGVClearingDelay = ngvClearingDelay;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.TransactionReason = transReason;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.Unload:
                    {
                        // Unload requires the acquirer transaction reference and copies the same
                        // transaction data fields as Funding.
                        if (acqTransRef == null) {
                            throw new System.ArgumentException("acqTransRef is null");
                        }
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_Unload command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_Unload();
                        command.Amount = ConvertTimApi2SIXml.convertAmount(request.Amount);
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.NGVMode = ngvMode;
                            usedTransactionData.NGVClearingDelay = ngvClearingDelay;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.TransactionReason = transReason;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                case SOLVEFEN.TimApi.Constants.TransactionType.ActivateCard:
                    {
                        // ActivateCard sends no amount. Apart from the Funding field set, it adds
                        // TransSeq.
                        SOLVEFEN.TimApi.Protocol.Sixml.Request_ActivateCard command = new SOLVEFEN.TimApi.Protocol.Sixml.Request_ActivateCard();
                        command.MerchantOptionList = merchantOptionList;
                        command.AccessibilityOptionList = accessibilityOptionList;
                        command.Language = language;
                        if (usedTransactionData != null) {
                            usedTransactionData.DccAllowed = transactionData.DccAllowed;
                            usedTransactionData.PartialApprovalAllowed = transactionData.PartialApprovalAllowed;
                            usedTransactionData.TipAllowed = tipAllowed;
                            usedTransactionData.InstallmentAllowed = transactionData.InstallmentAllowed;
                            usedTransactionData.DeferredAuthInd = transactionData.DeferredAuthInd;
                            usedTransactionData.MultiCurrencyFlag = multiCurrencyFlag;
                            usedTransactionData.NGVMode = ngvMode;
                            usedTransactionData.NGVClearingDelay = ngvClearingDelay;
                            usedTransactionData.Cvc2 = transactionData.Cvc2;
                            usedTransactionData.AppExpirationDate = appExpirationDate;
                            usedTransactionData.TransactionReason = transReason;
                            usedTransactionData.TokenPan = tokenPan;
                            usedTransactionData.TokenPanType = tokenPanType;
                            usedTransactionData.ForcePosEntryModes = forcePosEntryModes;
                            usedTransactionData.AllowedAppList = allowedAppList;
                            usedTransactionData.AcqTransRef = acqTransRef;
                            usedTransactionData.CardRef = cardRef;
                            usedTransactionData.TransSeq = transSeq;
                            usedTransactionData.TrmTransRef = trmTransRef;
                            command.TransactionData = usedTransactionData;
                        }
                        return command;
                    }
                default:
                    // Any transaction type without a case, including future enum members, ends
                    // here with an ArgumentException that has no message.
                    throw new System.ArgumentException();
            }
        }

        // conversions

        public static SOLVEFEN.TimApi.Protocol.Sixml.Amount convertAmount(Amount amount)
        {
            // Copies currency, exponent and value field for field, with no scaling; value 1250
            // with exponent 2 stays 1250 and 2. There is no null test, so callers check for null
            // first or use convertAmountOrNull.
            return new SOLVEFEN.TimApi.Protocol.Sixml.Amount {
                Currency = amount.Currency,
                Exponent = amount.Exponent,
                Value = amount.Value
            };
        }

        /// <summary>
        /// Null-tolerant wrapper: a null amount gives null, and anything else is passed to
        /// convertAmount.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.Amount convertAmountOrNull(Amount amount)
        {
            if (amount == null)
            {
                return null;
            }
            return convertAmount(amount);
        }

        /// <summary>
        /// Same three-field copy as convertAmount, into the tip element type. The tax, total,
        /// gross, unit discount, unit gross and other variants below differ only in their target
        /// type, and none of them check for null.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.AmountTip convertAmountTip(Amount amount)
        {
            return new SOLVEFEN.TimApi.Protocol.Sixml.AmountTip {
                Currency = amount.Currency,
                Exponent = amount.Exponent,
                Value = amount.Value
            };
        }

        public static SOLVEFEN.TimApi.Protocol.Sixml.AmountOther convertAmountOther(Amount amount)
        {
            return new SOLVEFEN.TimApi.Protocol.Sixml.AmountOther {
                Currency = amount.Currency,
                Exponent = amount.Exponent,
                Value = amount.Value
            };
        }

        /// <summary>
        /// Discount amounts also carry DiscountId, the only extra field among the amount
        /// converters.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.AmountDiscount convertAmountDiscount(AmountDiscount amount)
        {
            return new SOLVEFEN.TimApi.Protocol.Sixml.AmountDiscount {
                Currency = amount.Currency,
                Exponent = amount.Exponent,
                Value = amount.Value,
                DiscountId = amount.DiscountId
            };
        }

        public static SOLVEFEN.TimApi.Protocol.Sixml.AmountTax convertAmountTax(Amount amount)
        {
            return new SOLVEFEN.TimApi.Protocol.Sixml.AmountTax {
                Currency = amount.Currency,
                Exponent = amount.Exponent,
                Value = amount.Value
            };
        }

        public static SOLVEFEN.TimApi.Protocol.Sixml.AmountTotal convertAmountTotal(Amount amount)
        {
            return new SOLVEFEN.TimApi.Protocol.Sixml.AmountTotal {
                Currency = amount.Currency,
                Exponent = amount.Exponent,
                Value = amount.Value
            };
        }

        public static SOLVEFEN.TimApi.Protocol.Sixml.AmountGross convertAmountGross(Amount amount)
        {
            return new SOLVEFEN.TimApi.Protocol.Sixml.AmountGross {
                Currency = amount.Currency,
                Value = amount.Value,
                Exponent = amount.Exponent
            };
        }

        public static SOLVEFEN.TimApi.Protocol.Sixml.UnitAmountDiscount convertUnitAmountDiscount(Amount amount)
        {
            return new SOLVEFEN.TimApi.Protocol.Sixml.UnitAmountDiscount {
                Currency = amount.Currency,
                Value = amount.Value,
                Exponent = amount.Exponent
            };
        }

        public static SOLVEFEN.TimApi.Protocol.Sixml.UnitAmountGross convertUnitAmountGross(Amount amount)
        {
            return new SOLVEFEN.TimApi.Protocol.Sixml.UnitAmountGross {
                Currency = amount.Currency,
                Value = amount.Value,
                Exponent = amount.Exponent
            };
        }

        /// <summary>
        /// Converts each merchant option in order. An exception from converting any single option
        /// is replaced by an ArgumentException naming its type and value, and conversion stops at
        /// the first bad option.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.MerchantOptionList convertMerchantOptions(List<MerchantOption> options)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.MerchantOptionList list = new SOLVEFEN.TimApi.Protocol.Sixml.MerchantOptionList();
            foreach (MerchantOption option in options) {
                try {
                    SOLVEFEN.TimApi.Protocol.Sixml.MerchantOption item = new SOLVEFEN.TimApi.Protocol.Sixml.MerchantOption();
                    item.MerchantOptionType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.MerchantOptionType.convert(option.MerchantOptionType);
                    item.Value = option.MerchantOptionValue;
                    list.MerchantOption.Add(item);
                } catch {
                    throw new System.ArgumentException(string.Format("Invalid MerchantOption '{0}:{1}'!", option.MerchantOptionType, option.MerchantOptionValue));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns null for a null input. Otherwise it copies AccessibilityMode and converts each
        /// option's type, keeping values and order.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.AccessibilityOptionList convertAccessibilityOptionList(AccessibilityOptionList accessibilityOptionList)
        {
            if (accessibilityOptionList == null)
            {
                return null;
            }
            SOLVEFEN.TimApi.Protocol.Sixml.AccessibilityOptionList list = new SOLVEFEN.TimApi.Protocol.Sixml.AccessibilityOptionList();
            list.AccessibilityMode = accessibilityOptionList.AccessibilityMode;
            foreach (AccessibilityOption accessibilityOption in accessibilityOptionList.ListAccessibilityOptions) {
                SOLVEFEN.TimApi.Protocol.Sixml.AccessibilityOption item = new SOLVEFEN.TimApi.Protocol.Sixml.AccessibilityOption();
                item.AccessibilityOptionType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.AccessibilityOptionType.convert(accessibilityOption.AccessibilityOptionType);
                item.Value = accessibilityOption.AccessibilityOptionValue;
                list.AccessibilityOption.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Produces one item per dictionary entry, in the dictionary's enumeration order. Keys are
        /// mapped through CustomerDataType.convert and values copied as is.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.CustomerData convertCustomerData(Dictionary<Constants.CustomerDataType, string> customerData)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.CustomerData item = new SOLVEFEN.TimApi.Protocol.Sixml.CustomerData();
            foreach (KeyValuePair<Constants.CustomerDataType, string> kvp in customerData) {
                SOLVEFEN.TimApi.Protocol.Sixml.CustomerDataItem cdi = new SOLVEFEN.TimApi.Protocol.Sixml.CustomerDataItem();
                cdi.CustomerDataType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.CustomerDataType.convert(kvp.Key);
                cdi.Value = kvp.Value;
                item.CustomerDataItem.Add(cdi);
            }
            return item;
        }

        /// <summary>
        /// Keys become ItemTextcode unchanged and values are copied, one item per entry, so each
        /// text code appears at most once.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.AdditionalInfoList convertAdditionalInfoList(Dictionary<long, string> list)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.AdditionalInfoList item = new SOLVEFEN.TimApi.Protocol.Sixml.AdditionalInfoList();
            foreach (KeyValuePair<long, string> kvp in list) {
                SOLVEFEN.TimApi.Protocol.Sixml.AdditionalInfoItem aii = new SOLVEFEN.TimApi.Protocol.Sixml.AdditionalInfoItem();
                aii.ItemTextcode = kvp.Key;
                aii.Value = kvp.Value;
                item.AdditionalInfoItem.Add(aii);
            }
            return item;
        }

        /// <summary>
        /// Returns the highest protocol-side level that both sides can use, or 0 when none. With
        /// unknown terminal features, every library level that converts is considered. Otherwise
        /// only levels the terminal lists are considered. For example, if the terminal lists two
        /// levels converting to 2 and 4, the result is 4.
        /// </summary>
        public static int findMatchingProtocolLevel(Terminal terminal)
        {
            int max=0;
            if (terminal.Features == null)
            {
                // With no feature information, every value of the library's ProtocolLevel enum is
                // tried.
                System.Array values = Enum.GetValues(typeof(Constants.ProtocolLevel));
                foreach (Constants.ProtocolLevel value in values) {
                    try {
                        // Levels whose conversion throws are skipped, so enum members without a
                        // protocol counterpart do not stop the search.
                        max = Math.Max(max, SOLVEFEN.TimApi.Protocol.Constants.Sixml.ProtocolLevel.convert(value));
                    } catch {
                        // NOP
                    }
                }
            }
            else
            {
                // An empty level list returns 0 at once. The caller turns that into an
                // ApiFunctionDisallowed login failure.
                if (terminal.Features.Sixml.ProtocolLevels.Count == 0) {
                    // No protocol level supported !
                    return 0;
                }
                System.Array values = Enum.GetValues(typeof(Constants.ProtocolLevel));
                foreach( Constants.ProtocolLevel value in values){
                    if (!terminal.Features.Sixml.ProtocolLevels.Contains(value)) {
                        continue;
                    }
                    try {
                        max = Math.Max(max, SOLVEFEN.TimApi.Protocol.Constants.Sixml.ProtocolLevel.convert(value));
                    } catch {
                        // NOP
                    }
                }
            }
            // max can still be 0 when the terminal lists levels but none of them convert.
            return max;
        }

        /// <summary>
        /// Converts each basket item in order. Every optional amount and quantity is converted only
        /// when present, so a missing part stays absent rather than zero.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.Basket convertBasket(Basket basket)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.Basket usedBasket = new SOLVEFEN.TimApi.Protocol.Sixml.Basket();

            foreach (BasketItem item in basket.Items) {
                SOLVEFEN.TimApi.Protocol.Sixml.Item newItem = new SOLVEFEN.TimApi.Protocol.Sixml.Item();

                if (item.Amount != null) {
                    newItem.Amount = convertAmount(item.Amount);
                }

                if (item.AmountDiscount != null) {
                    newItem.AmountDiscount = convertAmountDiscount(item.AmountDiscount);
                }

                if (item.AmountTax != null) {
                    newItem.AmountTax = convertAmountTax(item.AmountTax);
                }

                if (item.AmountTotal != null) {
                    newItem.AmountTotal = convertAmountTotal(item.AmountTotal);
                }

                if (item.AmountGross != null) {
                    newItem.AmountGross = convertAmountGross(item.AmountGross);
                }

                if (item.UnitAmountDiscount != null) {
                    newItem.UnitAmountDiscount = convertUnitAmountDiscount(item.UnitAmountDiscount);
                }

                if (item.UnitAmountGross != null) {
                    newItem.UnitAmountGross = convertUnitAmountGross(item.UnitAmountGross);
                }

                // The per-item authorization result and item id are copied directly, even when
                // null.
                newItem.ItemAuthResult = item.AuthResult;
                newItem.ItemId = item.ItemId;

                if (item.ItemQuantity != null) {
                    newItem.ItemQuantity = convertItemQuantity(item.ItemQuantity);
                }
                newItem.LoyaltyId = item.LoyaltyId;
                newItem.ProdDescription = item.ProdDescription;

                // The pump number is widened to long only when set.
                if (item.PetrolPumpNumber.HasValue) {
                    newItem.PetrolPumpNumber = (long)item.PetrolPumpNumber.Value;
                }

                usedBasket.Item.Add(newItem);
            }

            // The basket-level loyalty result is read through the basket's getter after all items
            // are added.
            usedBasket.LoyaltyAuthResult = basket.getLoyaltyAuthResult();

            return usedBasket;
        }

        public static SOLVEFEN.TimApi.Protocol.Sixml.ItemQuantity convertItemQuantity(ItemQuantity itemQuantity)
        {
            // The quantity is cast to long. Exponent and type pass through unchanged.
            return new SOLVEFEN.TimApi.Protocol.Sixml.ItemQuantity {
                Value = (long)itemQuantity.getQuantity(),
                Exponent = itemQuantity.getExponent(),
                ItemQuantityType = itemQuantity.getQuantityType()
            };
        }

        /// <summary>
        /// Builds a signature capture request: a brand bar plus signature data. Language and
        /// watermark colour are set only when non-null, and the watermark list is attached only
        /// when it has at least one entry.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.Request_ShowSignatureCapture convertRequestShowSignatureCapture(ShowSignatureCaptureRequest request)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.Request_ShowSignatureCapture show = new SOLVEFEN.TimApi.Protocol.Sixml.Request_ShowSignatureCapture();
            show.BrandBar = convertBrandBar(request.BrandMode, request.BrandBar);
            SOLVEFEN.TimApi.Protocol.Sixml.SignatureData signatureData = new SOLVEFEN.TimApi.Protocol.Sixml.SignatureData();
            signatureData.BackgroundColor = request.BackgroundColor;
            signatureData.ImageFileFormat = ImageFileFormat.convert(request.ImageFileFormat);
            signatureData.ImageHeight = (long)request.ImageFileHeight;
            signatureData.ImageWidth = (long)request.ImageFileWidth;
            if (request.Language != null) {
                signatureData.Language = request.Language;
            }
            // Resource id and theme are converted even when defaults are in use. Timeout and image
            // dimensions are widened to long.
            signatureData.ResourceId = SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResourceId.convert(request.ResourceId);
            signatureData.SignatureColor = request.SignatureColor;
            signatureData.Theme = SOLVEFEN.TimApi.Protocol.Constants.Sixml.Theme.convert(request.Theme);
            signatureData.Timeout = (long)request.Timeout;
            if (request.WatermarkColor != null) {
                signatureData.WatermarkColor = request.WatermarkColor;
            }
            if (request.WatermarkItems.Count > 0) {
                SOLVEFEN.TimApi.Protocol.Sixml.WatermarkItemList watermarkItemList = new SOLVEFEN.TimApi.Protocol.Sixml.WatermarkItemList();
                foreach (String watermarkItem in request.WatermarkItems) {
                    watermarkItemList.WatermarkItem.Add(watermarkItem);
                }
                signatureData.WatermarkItemList = watermarkItemList;
            }
            show.SignatureData = signatureData;
            return show;
        }

        /// <summary>
        /// Creates the brand bar with its mode. The brand list text is filled only in Selected
        /// mode, so for other modes the brands argument is ignored.
        /// </summary>
        private static SOLVEFEN.TimApi.Protocol.Sixml.BrandBar convertBrandBar(Constants.BrandMode mode, List<Constants.BrandBarBrand> brands)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.BrandBar brandBar = new SOLVEFEN.TimApi.Protocol.Sixml.BrandBar();
            brandBar.BrandMode = SOLVEFEN.TimApi.Protocol.Constants.Sixml.BrandMode.convert(mode);
            if (mode == Constants.BrandMode.Selected) {
                StringBuilder sb = new StringBuilder();
                // The flag named first is false until the first brand is written, so the separator
                // goes before every brand except the first. Brands A and B give "A, B", and an
                // empty list gives an empty string.
                bool first = false;
                foreach (Constants.BrandBarBrand brand in brands) {
                    if (first) {
                        sb.Append(", ");
                    }
                    first = true;
                    sb.Append(SOLVEFEN.TimApi.Protocol.Constants.Sixml.BrandBarBrand.convert(brand));
                }
                brandBar.Value = sb.ToString();
            }
            return brandBar;
        }

        /// <summary>
        /// Builds a dialog request from the brand bar, resource data and optional parameter list.
        /// The placeholder and resource parameter lists are attached only when non-empty.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.Request_ShowDialog convertRequestShowDialog(ShowDialogRequest request)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.Request_ShowDialog show = new SOLVEFEN.TimApi.Protocol.Sixml.Request_ShowDialog();
            show.BrandBar = convertBrandBar(request.BrandMode, request.BrandBar);
            SOLVEFEN.TimApi.Protocol.Sixml.ResourceData resourceData = new SOLVEFEN.TimApi.Protocol.Sixml.ResourceData();
            resourceData.ResourceId = SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResourceId.convert(request.ResourceId);
            resourceData.Theme = SOLVEFEN.TimApi.Protocol.Constants.Sixml.Theme.convert(request.Theme);
            resourceData.Timeout = (long)request.Timeout;
            if (request.Language != null) {
                resourceData.Language = request.Language;
            }
            if (request.PlaceholderItems.Count > 0) {
                SOLVEFEN.TimApi.Protocol.Sixml.PlaceholderItemList placeholderItemList = new SOLVEFEN.TimApi.Protocol.Sixml.PlaceholderItemList();
                foreach (KeyValuePair<int, string> item in request.PlaceholderItems) {
                    SOLVEFEN.TimApi.Protocol.Sixml.PlaceholderItem placeItem = new SOLVEFEN.TimApi.Protocol.Sixml.PlaceholderItem();
                    // Placeholder numbers are widened from int to long. Entries follow the
                    // dictionary's enumeration order.
                    placeItem.PlaceholderNumber = (long)item.Key;
                    placeItem.Value = item.Value;
                    placeholderItemList.PlaceholderItem.Add(placeItem);
                }
                resourceData.PlaceholderItemList = placeholderItemList;
            }
            show.ResourceData = resourceData;
            if (request.ResourceParameters.Count > 0) {
                SOLVEFEN.TimApi.Protocol.Sixml.ResourceParameterList resourceParameterList = new SOLVEFEN.TimApi.Protocol.Sixml.ResourceParameterList();
                foreach (KeyValuePair<SOLVEFEN.TimApi.Constants.ResourceParameterType, string> resourceParameter in request.ResourceParameters) {
                    SOLVEFEN.TimApi.Protocol.Sixml.ResourceParameter resPara = new SOLVEFEN.TimApi.Protocol.Sixml.ResourceParameter();
                    resPara.ResourceParameterType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResourceParameterType.convert(resourceParameter.Key);
                    resPara.Value = resourceParameter.Value;
                    resourceParameterList.ResourceParameter.Add(resPara);
                }
                show.ResourceParameterList = resourceParameterList;
            }
            return show;
        }

        /// <summary>
        /// Builds a card command request. Language comes from the terminal's current transaction
        /// data when available, and each command becomes one entry in input order.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.Request_SendCardCommand convertRequestSendCardCommand(Terminal terminal, List<CommandRequest> commands)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.Request_SendCardCommand send = new SOLVEFEN.TimApi.Protocol.Sixml.Request_SendCardCommand();
            if (terminal.TransactionData != null) {
                send.Language = terminal.TransactionData.Language;
            }
            SOLVEFEN.TimApi.Protocol.Sixml.CommandRequestList commandRequestList = new SOLVEFEN.TimApi.Protocol.Sixml.CommandRequestList();
            foreach (CommandRequest commandRequest in commands) {
                SOLVEFEN.TimApi.Protocol.Sixml.CommandRequest apdu = new SOLVEFEN.TimApi.Protocol.Sixml.CommandRequest();
                apdu.OrderNumber = (long)commandRequest.Order;
                apdu.CardReader = SOLVEFEN.TimApi.Protocol.Constants.Sixml.CardReader.convert(commandRequest.CardReader);
                apdu.CardCommand = commandRequest.CardCommand;
                SOLVEFEN.TimApi.Protocol.Sixml.CommandResources commandResources = new SOLVEFEN.TimApi.Protocol.Sixml.CommandResources();
                // Each resource field is set only when its id is not Unknown. An empty
                // CommandResources object is still attached when all four are Unknown.
                if (commandRequest.PositiveResource != Constants.ResourceId.Unknown) {
                    commandResources.PositiveResource = (long)SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResourceId.convert(commandRequest.PositiveResource);
                }
                if (commandRequest.NegativeResource != Constants.ResourceId.Unknown) {
                    commandResources.NegativeResource = (long)SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResourceId.convert(commandRequest.NegativeResource);
                }
                if (commandRequest.ExecutionResource != Constants.ResourceId.Unknown) {
                    commandResources.ExecutionResource = (long)SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResourceId.convert(commandRequest.ExecutionResource);
                }
                if (commandRequest.PreResource != Constants.ResourceId.Unknown) {
                    commandResources.PreResource = (long)SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResourceId.convert(commandRequest.PreResource);
                }
                apdu.CommandResources = commandResources;

                // The positive answer list is attached only when the command has answers.
                // Otherwise the element is left null.
                if (commandRequest.PositiveAnswers.Count > 0) {
                    apdu.PositiveAnswerList = new SOLVEFEN.TimApi.Protocol.Sixml.PositiveAnswerList();
                    foreach (string positiveAnswer in commandRequest.PositiveAnswers) {
                        apdu.PositiveAnswerList.PositiveAnswer.Add(positiveAnswer);
                    }
                }
                commandRequestList.CommandRequest.Add(apdu);
            }
            send.CommandRequestList = commandRequestList;
            return send;
        }

        /// <summary>
        /// Converts each coupon, casting its amount to long as the value. A rejection reason is set
        /// only when it is not Unknown.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyCouponList convertLoyaltyCouponList(List<LoyaltyCoupon> loyaltyCouponList)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyCouponList list = new SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyCouponList();
            foreach (LoyaltyCoupon loyaltyCoupon in loyaltyCouponList) {
                SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyCoupon item = new SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyCoupon();
                item.Value = (long)loyaltyCoupon.Amount;
                item.CouponId = loyaltyCoupon.CouponId;
                if (loyaltyCoupon.CouponRejectionReason != Constants.CouponRejectionReason.Unknown) {
                    item.CouponRejectionReason = CouponRejectionReason.convert(loyaltyCoupon.CouponRejectionReason);
                }
                item.Currency = loyaltyCoupon.Currency;
                item.Exponent = loyaltyCoupon.Exponent;
                list.LoyaltyCoupon.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Copies each entry's value and type. The function type is set only when not Unknown, and
        /// the loyalty number only when not null.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyInformationList convertLoyaltyInformationList(List<LoyaltyInformation> loyaltyInformationList)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyInformationList list = new SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyInformationList();

            foreach (LoyaltyInformation loyaltyInformation in loyaltyInformationList)
            {
                SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyInformation item = new SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyInformation();
                item.Value = loyaltyInformation.Value;
                if (loyaltyInformation.LoyaltyFunctionType != Constants.LoyaltyFunctionType.Unknown) {
                    item.LoyaltyFunctionType = LoyaltyFunctionType.convert(loyaltyInformation.LoyaltyFunctionType);
                }
                item.LoyaltyInfoType = loyaltyInformation.LoyaltyInfoType;
                if (loyaltyInformation.LoyaltyNumber != null) {
                    item.LoyaltyNumber = loyaltyInformation.LoyaltyNumber;
                }
                list.LoyaltyInformation.Add(item);
            }

            return list;
        }

        public static SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyDiscount convertLoyaltyDiscount(LoyaltyDiscount discount)
        {
            // Copies currency, value, exponent and description with no null test on the discount
            // itself.
            return new SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyDiscount {
                Currency = discount.Currency,
                Value = discount.Value,
                Exponent = discount.Exponent,
                DiscountDescription = discount.DiscountDescription
            };
        }

        public static string convertColor(string color)
        {
            // Uppercases the colour with the current culture, for example "ff00aa" becomes
            // "FF00AA". A null colour throws NullReferenceException.
            return color.ToUpper();
        }

        public static SOLVEFEN.TimApi.Protocol.Sixml.DisplayProductInfo convertDisplayProductInfo(DisplayProductInfo displayProductInfo)
        {
            // The background colour goes through convertColor, so it is uppercased and must not be
            // null. Image dimensions are widened to long, and the image data becomes the element
            // value.
            return new SOLVEFEN.TimApi.Protocol.Sixml.DisplayProductInfo {
                BackgroundColor = convertColor(displayProductInfo.BackgroundColor),
                ImageFileFormat = ImageFileFormat.convert(displayProductInfo.ImageFileFormat),
                ImageHeight = (long)displayProductInfo.ImageFileHeight,
                ImageWidth = (long)displayProductInfo.ImageFileWidth,
                ProductDisplayName = displayProductInfo.ProductDisplayName,
                Value = displayProductInfo.ImageData
            };
        }

        /// <summary>
        /// Builds a loyalty item from id and description, then adds each optional part only when
        /// present. Discounts and coupons are attached only when their lists are non-empty.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyItem convertLoyaltyItem(LoyaltyItem item)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyItem loyaltyItem = new SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyItem {
                ItemId = item.ItemId,
                ProdDescription = item.ProdDescription
            };
            if (item.Amount != null) {
                loyaltyItem.Amount = convertAmount(item.Amount);
            }
            if (item.ItemQuantity != null) {
                loyaltyItem.ItemQuantity = convertItemQuantity(item.ItemQuantity);
            }
            if (item.AmountTotal != null) {
                loyaltyItem.AmountTotal = convertAmountTotal(item.AmountTotal);
            }
            if (item.LoyaltyDiscounts.Count > 0) {
                SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyDiscountList loyaltyDiscountList = new SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyDiscountList();
                foreach (LoyaltyDiscount discount in item.LoyaltyDiscounts) {
                    loyaltyDiscountList.LoyaltyDiscount.Add(convertLoyaltyDiscount(discount));
                }
                loyaltyItem.LoyaltyDiscountList = loyaltyDiscountList;
            }
            if (item.LoyaltyCoupons.Count > 0) {
                loyaltyItem.LoyaltyCouponList = convertLoyaltyCouponList(item.LoyaltyCoupons);
            }
            if (item.DisplayProductInfo != null) {
                loyaltyItem.DisplayProductInfo = convertDisplayProductInfo(item.DisplayProductInfo);
            }
            return loyaltyItem;
        }

        /// <summary>
        /// Maps each sub-transaction's function to its protocol name. Only Purchase, Giro and
        /// CashAdvance are accepted; any other type throws ArgumentException, so one bad entry
        /// fails the whole list.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.SubTransactionList convertSubTransactionList(List<SubTransaction> list)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.SubTransactionList subList = new SOLVEFEN.TimApi.Protocol.Sixml.SubTransactionList();
            foreach (SubTransaction subTransaction in list) {
                SOLVEFEN.TimApi.Protocol.Sixml.SubTransaction item = new SOLVEFEN.TimApi.Protocol.Sixml.SubTransaction();
                switch (subTransaction.Function) {
                    case Constants.TransactionType.Purchase:
                        item.Function = "Purchase";
                        break;
                    case Constants.TransactionType.Giro:
                        item.Function = "Giro";
                        break;
                    case Constants.TransactionType.CashAdvance:
                        item.Function = "CashAdvance";
                        break;
                    default:
                        throw new System.ArgumentException();
                }
                // Each sub-transaction amount goes through convertAmount and so must not be null.
                // Rate and its exponent are copied unchanged.
                item.Amount = convertAmount(subTransaction.Amount);
                item.Rate = subTransaction.Rate;
                item.RateExponent = subTransaction.RateExponent;
                subList.SubTransaction.Add(item);
            }
            return subList;
        }

        /// <summary>
        /// Converts the list type and each dictionary entry's key through the VAS constant mappers,
        /// copying values in enumeration order.
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Sixml.VasInformationList convertVasInformationList(VasInformationList list)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.VasInformationList vasList = new SOLVEFEN.TimApi.Protocol.Sixml.VasInformationList();
            vasList.VasInfoListType = VasInfoListType.convert(list.VasInfoListType);
            foreach (KeyValuePair<Constants.VasInfoType, string> item in list.VasInformation) {
                SOLVEFEN.TimApi.Protocol.Sixml.VasInformation info = new SOLVEFEN.TimApi.Protocol.Sixml.VasInformation();
                info.VasInfoType = VasInfoType.convert(item.Key);
                info.Value = item.Value;
                vasList.VasInformation.Add(info);
            }
            return vasList;
        }

        public static SOLVEFEN.TimApi.Protocol.Sixml.MobileTopupValue convertMobileTopupValue(MobileTopupValue tim)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.MobileTopupValue six = new SOLVEFEN.TimApi.Protocol.Sixml.MobileTopupValue();
            six.AppExpirationDate = tim.AppExpirationDate;
            six.IssuerName = tim.IssuerName;
            six.CardRef = tim.CardRef;
            // A null amount list leaves the protocol list as created, and each present amount is
            // converted in order.
            if (tim.Amount != null) {
                foreach (Amount amount in tim.Amount) {
                    six.Amount.Add(convertAmount(amount));
                }
            }
            return six;
        }
        public static SOLVEFEN.TimApi.Protocol.Sixml.ReconfigParameters convertReconfigParameters(ReconfigParameters parameters)
        {
            SOLVEFEN.TimApi.Protocol.Sixml.ReconfigParameters six = new SOLVEFEN.TimApi.Protocol.Sixml.ReconfigParameters();
            six.ReconfigMode = SOLVEFEN.TimApi.Protocol.Constants.Sixml.ReconfigMode.convert(parameters.ReconfigMode);
            // An acquirer id of 0 is treated as absent, so the field is left unset.
            if (parameters.AcqId != 0) {
                six.AcqId = parameters.AcqId;
            }
            return six;
        }

        /// <summary>
        /// Without a dialog, returns 0 when the card insertion timeout setting is 0 and null
        /// otherwise. With a dialog that has a positive timeout, adds 10, so a timeout of 30 yields
        /// 40. A zero or negative dialog timeout yields 0.
        /// </summary>
        public static int? customRequestTimeout(ShowDialogRequest dialog, ImmutableTerminalSettings settings)
        {
            if (dialog == null) {
                if (settings.CardInsertionTimeout == 0) {
                    return 0;
                }
                return null;
            }
            if (dialog.Timeout > 0) {
                return 10 + dialog.Timeout;
            }
            return 0;
        }

        /// <summary>
        /// Same rule for signature capture: a positive timeout gets 10 added, so 45 becomes 55, and
        /// anything else returns 0.
        /// </summary>
        public static int customRequestTimeout(ShowSignatureCaptureRequest dialog)
        {
            if (dialog.Timeout > 0) {
                return 10 + dialog.Timeout;
            }
            return 0;
        }

        /// <summary>
        /// Overload without settings: a positive dialog timeout plus 10, otherwise 0. A null dialog
        /// throws NullReferenceException because there is no null test.
        /// </summary>
        public static int customRequestTimeout(ShowDialogRequest dialog)
        {
            if (dialog.Timeout > 0) {
                return 10 + dialog.Timeout;
            }
            return 0;
        }
    }
}
