namespace SOLVEFEN.TimApi.Constants {
    /// <summary>
    /// Explains the reason that lead to the return code ResultCode.FAILED
    /// </summary>
    /// <remarks>
    /// Each API function has its specific sub set of possible failure causes which are
    /// 1) all communication errors
    /// 2) all reasons relevant to the specific function
    /// 
    /// The communication related ones are:
    /// - ApiTimeout* (server / terminal side)
    /// - ApiConnect* (server / terminal side)
    /// - ApiConnectionLost* (server / terminal side)
    /// 
    /// - Server* (invalid request, disabled feature, persistency problem...)
    /// 
    /// - Issue* (terminal side issues impairing the function success)
    /// - TrxDeclined* (issues within the payment where the issuer... has declined the card, ...)
    /// </remarks>
    public enum ResultCode {
#pragma warning disable format
        /// <summary>
        /// Zero is what an unset ResultCode field holds, so a fresh result reads Unknown and never
        /// passes as success.
        /// </summary>
        Unknown                                          =   0,  //!< No result code yet

        /// <summary>
        /// Success is 1, not 0, so a result that was never assigned cannot be mistaken for Ok.
        /// </summary>
        Ok                                               =   1,  //!< No error    

        ApiCancelEcr                                     =   2,  //!< Function is canceled with ECR function (internal state is unknown: TIM could be busy with disconnecting)

        /// <summary>
        /// Api* codes 3 to 6 have Server* counterparts 15 to 18 with similar names; they are
        /// separate values.
        /// </summary>
        ApiInvalidAnswer                                 =   3,  //!< Response invalid (mainly used when server is not compatible to TIM version)

        ApiDisabledFeature                               =   4,  //!< The requested feature is not available

        ApiFunctionDisallowed                            =   5,  //!< The function is not allowed by the server (mainly user role related...)

        ApiPersistencyProblem                            =   6,  //!< An error occurred on the server related to data persistence

        /// <summary>
        /// Connect, connection-lost and timeout codes come in server/terminal pairs. Per the enum
        /// remarks, they form the communication set that every API function may return.
        /// </summary>
        ApiConnectFailServer                             =   7,  //!< Initial connection failed (server is the problem)
        ApiConnectFailTerminal                           =   8,  //!< Initial connection failed (terminal is the problem)

        ApiConnectionLostServer                          =   9,  //!< Established connection is broken (server is the problem)
        ApiConnectionLostTerminal                        =  10,  //!< Established connection is broken (terminal is the problem)

        /// <summary>
        /// EthernetDisconnected and Rs232Disconnected name the link type rather than the side,
        /// unlike the paired codes around them.
        /// </summary>
        EthernetDisconnected                             =  11,  //!< Ethernet connection to terminal is lost
        Rs232Disconnected                                =  12,  //!< RS232 connection to terminal is lost

        ApiTimeoutServer                                 =  13,  //!< Timeout on server side while communicating with terminal
        ApiTimeoutTerminal                               =  14,  //!< Timeout on terminal side while handling HTTP/Xml request/response

        /// <summary>
        /// Numbering jumps from 14 to 56 here, and 15 to 55 are declared further down. Values are
        /// explicit, so source order does not affect them.
        /// </summary>
        TimTimeoutEcr                                    =  56,  //!< Timeout while communicating with ECR (internal state unknown)
        TimConnectFailPaymentHost                        =  57, //!< Connecting to the hosts failed.
        TimConnectionLostPaymentHost                     =  58, //!< Connection with the host is lost.
        TimTimeoutAnswerRs232                            =  59, //!< Rs232 timeout waiting for answer of ecr system, but command should have been execute correctly

        TimCommunicationFailure                          =  60, //!< Other general communication failure..
        TimConfigFailure                                 =  61,  //!< Problem with the TIM Config.
        TimInitFailure                                   =  62,  //!< Problem with initialising the TIM.

        /// <summary>
        /// 151 comes before 150, and 152 sits near the end. C# accepts duplicate enum values
        /// silently, so check the whole enum before taking a free number.
        /// </summary>
        HostTimeoutOutcomeUnknown                        = 151,  //!< Host timout.

        ThirdPartyAppNotAvailable                        = 150,  //!< Third party app is not available

        UnsupportedReferenceAge                          = 153,  //!< The specified reference (for example, to voucher or account transfer) is too old to be supported (example: TWINT 180 days)

        /// <summary>
        /// Server* codes 15 to 21 are reported from the server side. 19 to 21 mirror the Api*
        /// terminal codes 8, 10 and 14.
        /// </summary>
        ServerInvalidAnswer                              =  15,  //!< Server answer is invalid (invalid XML message or wrong HTTP protocol...)
        ServerInvalidRequest                             =  16,  //!< Server request was invalid (invalid XML message or wrong HTTP protocol...)
        ServerDisabledFeature                            =  17,  //!< Used (server side) HW feature is not available

        ServerPersistencyProblem                         =  18,  //!< Problems internally on the terminal side were reported to the server but some functions rely upon it. Error was reported on server side (which is not installed/adapted well)
        ServerConnectFailTerminal                        =  19,  //!< Initial connection failed (terminal side problem) - only on server side
        ServerConnectionLostTerminal                     =  20,  //!< Established connection is broken (terminal side problem) - only on server side
        ServerTimeoutTerminal                            =  21,  //!< Timeout on server side while communicating with terminal (terminal side problem) - only on server side

        /// <summary>
        /// Codes 22 to 28 report device parts that are not ready, as opposed to errors raised while
        /// reading a card (32 onward).
        /// </summary>
        CcrUnavailable                                   =  22, //!< Contactless card scanner not ready correctly
        McrUnavailable                                   =  23, //!< Magnetic card scanner or chip reader not ready correctly
        NfcUnavailable                                   =  24, //!< NFC reader for contactless cards not ready correctly
        DisplayUnavailable                               =  25, //!< Terminal on board display not ready correctly
        PinPadUnavailable                                =  26, //!< Terminal on board keypad not ready correctly
        Rs232Unavailable                                 =  27, //!< RS232 used by interconnection not ready correctly
        Rs232NotConfigured                               =  28, //!< RS232 interconnection is not configured

        SwInstallationFailed                             =  29, //!< Loading software to any SW destination is impossible
        SwVersionNotSuitable                             =  30, //!< Connected server does not allow this version
        SwAuthenticationFailed                           =  31, //!< Software blocks can't be authorised / authenticated

        /// <summary>
        /// Reader and card errors come as Ccr/Mcr/Nfc triples, so the reader type is part of the
        /// code: 32 to 34 and 35 to 37.
        /// </summary>
        CardReaderErrorCcr                               =  32, //!< Error occurred while reading contactless card
        CardReaderErrorMcr                               =  33, //!< Error occurred while reading magnetic card stripe or chip
        CardReaderErrorNfc                               =  34, //!< Error occurred while reading NFC

        CardErrorCcr                                     =  35, //!< A general card error occurred while reading contactless card
        CardErrorMcr                                     =  36, //!< A general card error occurred while reading magnetic card stripe or chip
        CardErrorNfc                                     =  37, //!< A general card error occurred while reading NFC

        /// <summary>
        /// Codes 38 to 40 carry no reader suffix; per their comments they concern the chip card.
        /// </summary>
        CardReadError                                    =  38,  //!< A read error occurred (chip card)
        CardReadTimeout                                  =  39,  //!< A read timeout occurred (chip card)
        CardInsertionTimeout                             =  40,  //!< A timeout after successful open reader (chip card)
        CardReaderKeysLost                               =  41,  //!< Card reader keys lost
        CardReaderSecurityError                          =  42,  //!< Card reader security error
        CardTimeout                                      =  43,  //!< Card exchange has been interrupted - multiple timeout
        /// <summary>
        /// CardNotReadable covers the two finer causes named in its comment, so a caller sees one
        /// value for both.
        /// </summary>
        CardNotReadable                                  =  44,  //!< Magnetic stripe could not be read, even after changing mode from swipe to contact. Global value, covering TrxNotPossChAppIncomplete and TrxNotPossChAppAppErr described in TrxNotPoss error case
        CardInvalidData                                  =  45,  //!< Specified error even though card is readable (refer to status word in detail) -> nearly never; e.g. no data on the card 
        CardFunctionNotFound                             =  46,  //!< Typically card with multiple authentication even though data received equals to general error (video title: non-EMV card)
        CardFunctionNotAllowed                           =  47,  //!< Card does not allow the function, card can be processed by POI (video title: card not allowed)

        CardUnexpectedlyPresentInReader                  =  48,  //!< Card was present while calling a function which needs no card to be in the reader

        /// <summary>
        /// PinPad security codes 49 to 51 stand apart from the readiness code PinPadUnavailable
        /// (26).
        /// </summary>
        PinPadSecurityError                              =  49,  //!< Security issue at PED (PIN entry device -> entire device)
        PinPadTampered                                   =  50, //!< PIN pad security compromised
        PinPadKeysLost                                   =  51, //!< Security keys of the PIN pad were deleted / unavailable after power failure

        SerialNumberMismatch                             =  52, //!< Device serial number of a function call does not correspond to the one of the device

        /// <summary>
        /// 53 to 55 stem from cardholder behaviour at the terminal rather than from devices or
        /// hosts.
        /// </summary>
        CardholderStop                                   =  53, //!< Cardholder stopped the transaction at on board keypad
        CardholderTimeout                                =  54, //!< Cardholder did not perform cardholder interaction in time
        CardRemoved                                      =  55, //!< Cardholder removed the card even though it was needed further-on (on host level) -> "Retry now"; result code is responsible for resource release only

        /// <summary>
        /// Sixml* codes 63 to 72 concern the SIXML protocol exchange. Busy* and RequestPending
        /// share that range.
        /// </summary>
        SixmlGeneralError                                =  63, //!< SIXML protocol error
        SixmlInvalidRequest                              =  64, //!< Invalid SIXML request
        SixmlWrongCashier                                =  65, //!< Wrong POS ID or HardwareID
        SixmlWrongEcrId                                  =  66, //!< Unknown ECR identification
        SixmlUnknownReferenceNumber                      =  67, //!< Reference number is unknown
        SixmlWrongState                                  =  68, //!< Wrong state for initialize transaction
        /// <summary>
        /// Busy codes mean TIM is occupied with other work, not that the request itself was wrong.
        /// </summary>
        BusyOtherController                              =  69, //!< TIM is performing an activity for another controller
        BusyMaintenance                                  =  70, //!< TIM is in maintenance/update mode
        RequestPending                                   =  71, //!< Transaction already in selection mode after initTransactionWithDialog
        SixmlUnsupportedRequest                          =  72, //!< Unsupported SIXML request

        TerminalWakeupFailure                            =  73, //!< The cardholder does not approve the terminal to wakeup

        /// <summary>
        /// From 74 on, the codes describe the payment outcome itself. Per the enum remarks, these
        /// are the TrxDeclined group.
        /// </summary>
        TrxNoCommonApplications                          =  74,  //!< Basic failure: no common applications

        TrxLimitExceeded                                 =  75,  //!< Limit processing (non online ok)

        TrxNoCommonCvm                                   =  76,  //!< CVM processing (nothing matching was found)

        DeclinedCvmFailed                                =  77, //!< Data authentication failed OR cardholder verification failed OR terminal risk management failed OR ...

        TrxReferral                                      =  78,  //!< Internal, not forwarded the premium way
        TrxInvalidAuthResponse                           =  79,  //!< Internal, not forwarded the premium way (ARPC failed)

        /// <summary>
        /// Declined* codes span 80 to 118. Their neighbours 89 to 96 use other prefixes but sit in
        /// the same range.
        /// </summary>
        DeclinedGeneric                                  =  80,  //!< Issuer direct D and specific cause unknown

        DeclinedSaldoTooLow                              =  81, //!< Balance of the account is insufficient (so far code 57)
        DeclinedWrongPin                                 =  82, //!< PIN wrong OR tried multiple times
        DeclinedCardBlocked                              =  83, //!< Card blocked by host / card has a non processible state (12.04 TCG update)

        DeclinedSecurityIssue                            =  84, //!< Portfolio / segment related reason not to approve transaction
        DeclinedUsageControl                             =  85, //!< Usage control

        DeclinedDoubleTransaction                        =  86, //!< Checks against double transaction, e.g. duplicate reference number within given time frame; e.g. Denied or skiing card with same amount and merchant components / POS ID on the same acceptance, e.g. post office

        DeclinedGenericFirstAc                           =  87, //!< Offline declined in first AC (currently unknown whether used)
        DeclinedGenericSecondAc                          =  88, //!< Offline declined in second AC

        TrxCommitTimeout                                 =  89,  //!< No commit was performed within allowed time

        TrxRollbackImpossible                            =  90,  //!< No roll back was possible (depends on POS system behavior because answer not forwarded correctly)

        /// <summary>
        /// Cashback limits are reported as two codes, so the caller knows which bound was crossed.
        /// </summary>
        CashbackAmountTooLow                             =  91, //!< Designated amount out of range (too low)
        CashbackAmountTooHigh                            =  92, //!< Designated amount out of range (too high)

        BasketDeclined                                   =  93, //!< Current basket reference was declined (in general)
        NoTrxInGroupExceeded                             =  94, //!< Maximum number of transactions of a certain group was exceeded

        UnsupportedCharactersInMessage                   =  95, //!< Unsupported characters in context message (e.g. to loyalty system)

        LoyaltyCheckInPending                            =  96, //!< Opened basket was not yet closed (regular way)

        DeclinedCardError                                = 97, //!< Approval was impossible because of a chip card error occurred
        DeclinedCardExpired                              = 98, //!< Expiration date of the card is outdated
        DeclinedTrxInvalid                               = 99, //!< Transaction is impossible (general)

        DeclinedTryLater                                 = 100, //!< Retry
        DeclinedTryAnotherInterface                      = 101, //!< Repeat transaction with another card
        DeclinedInvalidMerchant                          = 102, //!< Payment transaction is impossible (general; current assumption: merchant identification was not accepted by issuer)

        DeclinedRestrictionDeclined                      = 103, //!< Probably card related restrictions or system usage restrictions

        DeclinedWrongCurrency                            = 104, //!< Second currency declined
        DeclinedAutoreversalPending                      = 105, //!< Reason is currently unknown
        DeclinedWrongCardNumber                          = 106, //!< Card number is invalid
        DeclinedWrongCardExpiryDate                      = 107, //!< Expiration date is invalid
        DeclinedRetryTemporaryUnavailable                = 108, //!< Reason is currently unknown

        DeclinedServiceNotAllowed                        = 109, //!< Payment service is currently not available

        //! CaptureCard with all required data (not the referral), which is consequently mapped as "Card will be captured" with transaction result "CaptureCardInfoToClient" to the TPE as well as to the ECR in XML (client output is done by the clerk)
        DeclinedCardholderInformationIssue               = 110, //!< Usage control like 3rd time wrong PIN or card specific restrictions (expired card) -> after transaction pop up on client display "Card will be captured" and display on POI "capture card"; result forwarded to ECR as DECLINED_CARDHOLDER_INFORMATION_ISSUE [110]; consequently transaction result top-level CaptureCardInfoToClient with reason 110

        //! Mapped to issuer (CaptureCardOrderToClient) together with <FlowStatus>TrxDeclinedCaptureCard</FlowStatus>
        DeclinedReferralWrongAuthCode                    = 111, //!< Capture card with "Please contact clerk" -> clerk has to verify customer card and code with his current display to prevent fraud; wrong auth code 
        DeclinedReferralWrongAmount                      = 112, //!< Reason is currently unknown
        DeclinedReferralOtherReason                      = 113, //!< Reason is currently unknown

        /// <summary>
        /// The capture-card family 114 to 117 differs in who captures the card: the terminal (115),
        /// the ECR or cashier (116), or a timeout on removal (117).
        /// </summary>
        DeclinedCaptureCardGeneric                       = 114, //!< CaptureCard (will be forwarded to ECR as such or mapped to it if reason is 110)

        DeclinedCaptureCardInfoToClient                  = 115, //!< As 114 - but additional end of transaction POS display info: this tells that the card will be captured on TPE (physical)

        DeclinedCaptureCardOrderToClient                 = 116, //!< CaptureCard order is given to the ECR / Cashier (mapped to 90), because TPE cannot order capture

        DeclinedCaptureCardTimeoutRemovingCard           = 117, //!< CaptureCard, because the customer did not take the card (refund, balance with MCR)
        

        DeclinedNotSupported                             = 118, //!< The device does not support the requested functionality or combination of functionalities
        ValueOutOfRangeInThisContext                     = 119, //!< One of the given processing amounts is out off range (generic - not yet finally clear whether it is a real device not functionality been existing yet)

#pragma warning restore format
        VoucherTypeNotAvailable                          = 120, //!< Original voucher is not available for a cancellation for example

        // Using of unknown card, replacing NOT_SUPPORTED.
        UnknownCard                                      = 158,

        // Different trx as request, replacing NOT_SUPPORTED.
        TransactionMismatch                              = 121,

        // Voucher can not be reversed/cancelled, replacing NOT_SUPPORTED's EC.
        VoucherCannotBeReversed                          = 122,

        /// <summary>
        /// Numbers 120 to 138 run without gaps. UnknownCard (158) sits among them in source only.
        /// </summary>
        DeclinedAmountInvalid                            = 123,

        /// <summary>
        /// Moc* codes 124 to 135, including CardBlacklisted, apply to Moneta cards only, per their
        /// comments.
        /// </summary>
        MocProductsNotAllowed                            = 124, //!< Moneta card: wrong product code
        MocIncorrectMileage                              = 125, //!< Moneta card: wrong mileage
        MocIncorrectCarNumber                            = 126, //!< Moneta card: wrong vehicule number
        MocIncorrectDriverCode                           = 127, //!< Moneta card: wrong driver code
        MocIncorrectFleetId                              = 128, //!< Moneta card: wrong fleet id
        MocIncorrectAdditionalInfo                       = 129, //!< Moneta card: wrong additional information
        MocIncorrectEmployeeNumber                       = 130, //!< Moneta card: wrong employee id
        MocIncorrectCostCentre                           = 131, //!< Moneta card: wrong cost centre
        MocIncorrectProjectNumber                        = 132, //!< Moneta card: wrong project number
        MocIncorrectLicensePlate                         = 133, //!< Moneta card: wrong license plate
        MocIncorrectReference                            = 134, //!< Moneta card: wrong reference
        CardBlacklisted                                  = 135, //!< Moneta card: vehicle has been blacklisted

        /// <summary>
        /// 136 to 138 are Unzer-specific, per their comments.
        /// </summary>
        ProductNotSupported                              = 136, //!< Unzer: product not supported

        NoAccountSelectableWithGivenRestrictions         = 137, //!< Unzer: no account is selectable with the given restrictions like ConsumerCurrencyCode

        TransactionTypeNotAllowedForSelectedAccount      = 138, //!< Unzer: wrong account

        /// <summary>
        /// 152 is declared here and 151 and 153 near the top, so the 150s are spread over the enum.
        /// </summary>
        ActionNotAllowedOnTheTransaction                 = 152, //!< Executing the action is not supported on the transaction, so far used for cancel executions.

        /// <summary>
        /// 154 to 157 have no descriptions. Take their meaning from the names only.
        /// </summary>
        AuthorisationDeclinedDifferentCardUsed           = 154,
        AuthorisationDeclinedPanKeyEntryNotAllowed       = 155,
        AuthorisationDeclinedCvc2EntryNotAllowed         = 156,
        ResultUnknownAcquirerSpecific                    = 157,

        // TWINT only.
        // There are errors in the twint transaction, the QR code cannot be interpreted by the TWINT app.
        InvalidTransactionReferenceNo                    = 159,

        // TWINT only.
        // The own risk transaction log is full.
        OwnRiskTransactionLogFull                        = 160,

        // The blacklist match has no specific reason and thus cannot be explained better
        GenericBlacklistMatch                            = 161,

        // The request is already being processed by the terminal from a pressed payment button.
        DuplicateRequestInProgress                       = 162
    }
}
