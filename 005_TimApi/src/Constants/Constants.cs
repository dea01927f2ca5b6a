using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Constants
{
    /// <summary>
    /// Volume is the only defined option besides Unknown.
    /// </summary>
    public enum AccessibilityOptionType
    {
        /// <summary>
        /// Both directions use these numbers.
        /// </summary>
        Unknown = 0,            //ECR -> Terminal | Terminal -> ECR
        Volume = 1,
    }

    /// <summary>
    /// AccountType and AllowedAccounts use the same numbers (Cheque 1, Savings 2, Credit 3), so an
    /// integer cast between them keeps the meaning.
    /// </summary>
    public enum AccountType
    {
        Unknown = 0,            //ECR <- Terminal
        Cheque = 1,
        Savings = 2,
        Credit = 3
    }

    public enum AdditionalInfoItem
    {
        /// <summary>
        /// There is no Unknown member, so default(AdditionalInfoItem) is Mileage. The values run 0
        /// to 9 without gaps, giving ten positions. Renumbering would move an item to another
        /// position for any code that uses the number as an index.
        /// </summary>
        Mileage = 0,    //For whichever reason in a fixed order  These values are filled at mileage dialog 
        CarNumber = 1,  //These values are filled at Car number dialog 
        DriverCode = 2, //These values are filled at Driver code dialog  
        FleetId = 3, //This value is filled at WebFSM fleet id dialog  
        AdditionalInformation = 4, //This value is filled at Additional information dialog  
        EmployeeNo = 5, //This value is filled at  employee number dialog  
        CostCenter = 6, //This value is filled at cost center dialog  
        ProjectNo = 7,  //This value is filled at project no dialog  
        LicensePlate = 8, //This value is filled at license plate dialog  
        Reference = 9 //This value is filled at reference number dialog  
    }

    /// <summary>
    /// The possible results of an adjustment transaction
    /// </summary>
    public enum AdjustmentResult
    {
        /// <summary>
        /// Not present or unknown
        /// </summary>
        Unknown = 0,        //ECR <- Terminal
        /// <summary>
        /// Reservation was adjusted
        /// </summary>
        Ok = 1,
        /// <summary>
        /// Time till authorization exceeded
        /// </summary>
        FailRequestToLate = 2,
        /// <summary>
        /// Maximum allowed amount adjustment exceeded (see PreAuthorization-Adjustment)
        /// </summary>
        FailAmountToHigh = 3
    }
    /// <summary>
    /// The type of service or function used by the Eft changer
    /// </summary>
    public enum AdminFunctions
    {
        /// <summary>
        /// Values run 0 to 24 without gaps. Unknown is the value in the direction from the EFT to
        /// the ECR.
        /// </summary>
        Unknown = 0,               //ECR <- EFT
        Login = 1,              //Login procedure
        Logout = 2,             //Logout procedure
        Reconfig = 3,           //Loads device configuration
        Reboot = 4,             //Reboots the payment system
        SoftwareUpdate = 5,     //Initiates a software update procedure
        /// <summary>
        /// Activate and Deactivate apply after a parameter download and are marked for test
        /// purposes only.
        /// </summary>
        Activate = 6,           //Activates the device after parameter download (test purposes only)
        Deactivate = 7,         //Deactivates the device after parameter download (test purposes only)
        CounterRequest = 8,     //Request for various counters
        Reconciliation = 9,     //Triggers a reconciliation
        Balance = 10,           //Requests a balance
        /// <summary>
        /// OpenDialogMode (11) and CloseDialogMode (12) form a pair. Close returns to the normal
        /// operating mode.
        /// </summary>
        OpenDialogMode = 11,    //Initiates a switch to dialogue mode.  In this mode the EFT application is available for other clients
        CloseDialogMode = 12,   //Initiates a switch back to the normal operating mode.
        TransmitLog = 13,       //Transmits a log.  Only the TerM2 will return a log-file.
        StartReaderCleaning = 14,//Starts the card reader cleaning procedure   
        DccRates = 15,          //This function returns the list of all DCC exchange rates    
        ChangeSettings = 16,    //This function sets some functional settings    
        ReceiptRequest = 17,     //This function returns the last receipt if stored in the cache -> ecrCoreB09- 3.17.0     
        /// <summary>
        /// CloseReader (18) is numbered before OpenReader (19), the reverse of the dialog and
        /// maintenance-window pairs.
        /// </summary>
        CloseReader = 18,       //Closes the Reader device in the PinPad 
        OpenReader = 19,            //Open the Reader device in the PinPad 
        EjectCard = 20,         //(CX only) Eject card if present 
        /// <summary>
        /// OpenMaintenanceWindow (21) and CloseMaintenanceWindow (22) form a pair, like
        /// OpenDialogMode and CloseDialogMode.
        /// </summary>
        OpenMaintenanceWindow = 21, //Opens the maintenance window of the CX
        CloseMaintenanceWindow = 22, //Closes the maintenance window of the CX
        ActivateServiceMenu = 23, //Initiates the test window to be opened
        MobileTopupIssuerInfo = 24 //Get the telco issuer info

    }
    public enum AgeCheckResult
    {
        /// <summary>
        /// Not present or unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// National age limit met
        /// </summary>
        Ok = 1,
        /// <summary>
        /// National age limit not met
        /// </summary>
        Nok = 2,
        /// <summary>
        /// No check because product is not age relevant
        /// </summary>
        NoAgeCheckPerformed = 3,
        /// <summary>
        /// Check not possible because bank does not support that service
        /// </summary>
        NotSupportedByBank = 4
    }

    /// <summary>
    /// These are the account types that a shopper can access for an Account inquiry
    /// </summary>
    public enum AllowedAccounts
    {
        /// <summary>
        /// Not present or un- known
        /// </summary>
        Unknown = 0,    // ECR -> Terminal
        /// <summary>
        /// Shopper's checking account
        /// </summary>
        Cheque = 1,
        /// <summary>
        /// Shopper's saving account
        /// </summary>
        Savings = 2,
        /// <summary>
        /// Shopper's credit account
        /// </summary>
        Credit = 3
    }


    /// <summary>
    /// Brand IDs
    /// </summary>
    public enum BrandBarBrand
    {
        /// <summary>
        /// Not present or unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Alipay
        /// </summary>
        Alipay = 1,
        /// <summary>
        /// American Express
        /// </summary>
        Amex = 2,
        /// <summary>
        /// BrandBarBrand numbers follow alphabetical order up to Yallo = 94, and PostMobile = 95 is
        /// placed after it. Adding a brand in its alphabetical slot would force renumbering of the
        /// brands after it. Diners (23) and DinerClub (24) share one description but are distinct
        /// values.
        /// </summary>
        AralRoutex = 3,
        /// <summary>
        /// Aurora
        /// </summary>
        Aurora = 4,
        /// <summary>
        /// AustroCard
        /// </summary>
        AustroCard = 5,
        /// <summary>
        /// Bancomat
        /// </summary>
        Bancomat = 6,
        /// <summary>
        /// Bcmc
        /// </summary>
        Bcmc = 7,
        /// <summary>
        /// BoncardPay
        /// </summary>
        BoncardPay = 8,
        /// <summary>
        /// BoncardPoints
        /// </summary>
        BoncardPoints = 9,
        /// <summary>
        /// Bonus
        /// </summary>
        Bonus = 10,
        /// <summary>
        /// Bonuscard
        /// </summary>
        Bonuscard = 11,
        /// <summary>
        /// This and the other Routex brands (Aral 3, Eni 27, Ip 36, Omv 61, Statoil 78) are
        /// separate values. They are not spread out by a common offset.
        /// </summary>
        BpRoutex = 12,
        /// <summary>
        /// Brunschwig
        /// </summary>
        Brunschwig = 13,
        /// <summary>
        /// Business Card
        /// </summary>
        BusinessCard = 14,
        /// <summary>
        /// Cash
        /// </summary>
        Cash = 15,
        /// <summary>
        /// Co2neutral Card
        /// </summary>
        Co2neutralCard = 16,
        /// <summary>
        /// Conforama
        /// </summary>
        Conforama = 17,
        /// <summary>
        /// Coop Ekz
        /// </summary>
        CoopEkz = 18,
        /// <summary>
        /// Coop Mobile
        /// </summary>
        CoopMobile = 19,
        /// <summary>
        /// Coop ProntoCard
        /// </summary>
        CoopProntoCard = 20,
        /// <summary>
        /// COSY-CARD
        /// </summary>
        CosyCard = 21,
        /// <summary>
        /// CUP
        /// </summary>
        Cup = 22,
        /// <summary>
        /// Diners Club
        /// </summary>
        Diners = 23,
        /// <summary>
        /// Diners Club
        /// </summary>
        DinerClub = 24,
        /// <summary>
        /// Diplomatkarte
        /// </summary>
        Diplomatkarte = 25,
        /// <summary>
        /// DKV
        /// </summary>
        Dkv = 26,
        /// <summary>
        /// ENI
        /// </summary>
        EniRoutex = 27,
        /// <summary>
        /// ESHELLPREPAID
        /// </summary>
        EshellPrepaid = 28,
        /// <summary>
        /// ESSO
        /// </summary>
        Esso = 29,
        /// <summary>
        /// EUROSHELL
        /// </summary>
        EuroShell = 30,
        /// <summary>
        /// FNAC
        /// </summary>
        Fnac = 31,
        /// <summary>
        /// Frei und Flott
        /// </summary>
        FreiUndFlott = 32,
        /// <summary>
        /// GIFTC
        /// </summary>
        Giftc = 33,
        /// <summary>
        /// GIFTCARD
        /// </summary>
        GiftCard = 34,
        /// <summary>
        /// GROUPCard
        /// </summary>
        GroupCard = 35,
        /// <summary>
        /// IP
        /// </summary>
        IpRoutex = 36,
        /// <summary>
        /// IQ FUEL
        /// </summary>
        Iq = 37,
        /// <summary>
        /// JCB
        /// </summary>
        Jcb = 38,
        /// <summary>
        /// Jelmoli Paycard
        /// </summary>
        JelmoliPaycard = 39,
        /// <summary>
        /// JET
        /// </summary>
        Jet = 40,
        /// <summary>
        /// J-Geschenkkarte
        /// </summary>
        Jgeschenkkarte = 41,
        /// <summary>
        /// JUBIN CARD PETROL
        /// </summary>
        JubinCardPetrol = 42,
        /// <summary>
        /// Lebara
        /// </summary>
        Lebara = 43,
        /// <summary>
        /// Loeb
        /// </summary>
        Loeb = 44,
        /// <summary>
        /// LogPay
        /// </summary>
        LogPay = 45,
        /// <summary>
        /// LunchCheckCard
        /// </summary>
        LunchCheckCard = 46,
        /// <summary>
        /// Lyca Mobile
        /// </summary>
        LycaMobile = 47,
        /// <summary>
        /// Maestro
        /// </summary>
        Maestro = 48,
        /// <summary>
        /// MaestroCh
        /// </summary>
        MaestroCh = 49,
        /// <summary>
        /// MasterCard
        /// </summary>
        MasterCard = 50,
        /// <summary>
        /// Mbudget Mc
        /// </summary>
        MbudgetMc = 51,
        /// <summary>
        /// M-Card
        /// </summary>
        Mcard = 52,
        /// <summary>
        /// Media Markt
        /// </summary>
        MediaMarkt = 53,
        /// <summary>
        /// Merger Card
        /// </summary>
        MergerCard = 54,
        /// <summary>
        /// Migrolcard
        /// </summary>
        Migrolcard = 55,
        /// <summary>
        /// Migros Cumulus
        /// </summary>
        Migros = 56,
        /// <summary>
        /// Moveri
        /// </summary>
        Moveri = 57,
        /// <summary>
        /// MS Company Card
        /// </summary>
        MscompanyCard = 58,
        /// <summary>
        /// My One
        /// </summary>
        MyOne = 59,
        /// <summary>
        /// Novofleet
        /// </summary>
        Novofleet = 60,
        /// <summary>
        /// OMV
        /// </summary>
        OmvRoutex = 61,
        /// <summary>
        /// PayCard
        /// </summary>
        Paycard = 62,
        /// <summary>
        /// Paycard Frei
        /// </summary>
        PaycardF = 63,
        /// <summary>
        /// Paycard
        /// </summary>
        PaycardApp = 64,
        /// <summary>
        /// PayPal
        /// </summary>
        PayPal = 65,
        /// <summary>
        /// Paysys Giftcard
        /// </summary>
        PaySysGiftcard = 66,
        /// <summary>
        /// PharmaCard
        /// </summary>
        Pharmacard = 67,
        /// <summary>
        /// Phone Card
        /// </summary>
        Phonecard = 68,
        /// <summary>
        /// PostCard
        /// </summary>
        PostCard = 69,
        /// <summary>
        /// Power Card
        /// </summary>
        PowerCard = 70,
        /// <summary>
        /// REKA
        /// </summary>
        Reka = 71,
        ///<summary>
        /// REKA LUNCHCHECK
        /// </summary>
        RekaLunch = 72,
        ///<summary>
        /// REKA RAIL
        /// </summary>
        RekaRail = 73,
        /// <summary>
        /// Salt
        /// </summary>
        Salt = 74,
        /// <summary>
        /// SBB ABO
        /// </summary>
        Sbbkarte = 75,
        /// <summary>
        /// ShellMca
        /// </summary>
        ShellMca = 76,
        ///<summary>
        /// Staedte Karte
        /// </summary>
        Staedtekarte = 77,
        /// <summary>
        /// Statoil
        /// </summary>
        StatoilRoutex = 78,
        /// <summary>
        /// Sunrise
        /// </summary>
        Sunrise = 79,
        /// <summary>
        /// Supercard Plus
        /// </summary>
        SupercardPlus = 80,
        /// <summary>
        /// Supercard VISA
        /// </summary>
        SupercardVisa = 81,
        /// <summary>
        /// Swiss Bonus Card
        /// </summary>
        SwissBonusCard = 82,
        /// <summary>
        /// Swisscom
        /// </summary>
        Swisscom = 83,
        /// <summary>
        /// TWINT
        /// </summary>
        Twint = 84,
        /// <summary>
        /// UTA-FULLSERVICE
        /// </summary>
        UtaFullService = 85,
        /// <summary>
        /// UTA-SELECTCARD
        /// </summary>
        UtaSelectCard = 86,
        /// <summary>
        /// Valuemaster
        /// </summary>
        Valuemaster = 87,
        /// <summary>
        /// Visa
        /// </summary>
        Visa = 88,
        /// <summary>
        /// Visa Electron
        /// </summary>
        VisaElectron = 89,
        /// <summary>
        /// VorteilsCard
        /// </summary>
        VorteilsCard = 90,
        /// <summary>
        /// Vpay
        /// </summary>
        Vpay = 91,
        /// <summary>
        /// WeChat
        /// </summary>
        WeChat = 92,
        /// <summary>
        /// WIR
        /// </summary>
        WirCard = 93,
        /// <summary>
        /// YALLO
        /// </summary>
        Yallo = 94,
        /// <summary>
        /// PostMobile
        /// </summary>
        PostMobile = 95
    }
    public enum BrandMode
    {
        /// <summary>
        /// Unknown is the value expected when the ECR sends a mode it does not know.
        /// </summary>
        Unknown = 0, //Default in case a new mode is introduced in the future (ECR -> Terminal)
        All = 1, //Accept all payment brands   
        /// <summary>
        /// Selected still excludes brands configured as OnRequest, so it is narrower than All.
        /// </summary>
        Selected = 2, //Accept all payment brands which are configured with brand bar on. Brands which are configured with OnRequest are still excluded.
        Off = 3    //No Brand Bar   
    }
    public enum CardProductType
    {
        /// <summary>
        /// Unknown (0) means the product type is not present. Other (5) is an actual product type
        /// such as VPay.
        /// </summary>
        Unknown = 0,    //ECR <- Terminal
        Debit = 1,
        Credit = 2,
        Commercial = 3,
        Prepaid = 4,
        /// <summary>
        /// e.g. VPay
        /// </summary>
        Other = 5
    }
    /// <summary>
    /// Unknown (0) means no reader was reported. The other three name the reader type used.
    /// </summary>
    public enum CardReader
    {
        Unknown = 0,
        Icc = 1,
        Cl = 2,
        Ms = 3
    }

    /// <summary>
    /// CardReaderEmpty (6) is a reported state, while Unknown (0) means no state was reported.
    /// </summary>
    public enum CardReaderStatus
    {
        Unknown = 0,
        CardReaderClosed = 1,
        CardManuallyEntered = 2,
        CardSwiped = 3,
        CardNotRemoved = 4,
        CardPresented = 5,
        CardReaderEmpty = 6,
        CardInserted = 7,
        CardEjected = 8
    }

    /// <summary>
    /// BROADCAST is 0, so an unset ConnectionMode selects broadcast discovery. The members are
    /// upper case, so ToString and Enum.Parse work with those upper-case spellings.
    /// </summary>
    public enum ConnectionMode
    {
        /// <summary>
        /// Method to discover terminal automatically in a network  by sending broadcast messages
        /// </summary>
        BROADCAST = 0,
        /// <summary>
        /// Method to connect to the terminal with a fixed IP address over  Ethernet
        /// </summary>
        ON_FIX_IP = 1,
        /// <summary>
        /// Method to connect to a desktop payment terminal over serial line (direct RS232 connection)
        /// </summary>
        SERIAL = 2,
        /// <summary>
        /// Method to connect to the card reader integrated in a printer.
        /// This is obsolete and should not be used anymore
        /// </summary>
        NONE = 3,
        /// <summary>
        /// PCL Mode: communicate with the PCL.
        /// </summary>
        PCL = 4
    }
    /// <summary>
    /// Enumerator for the connection status values
    /// </summary>
    public enum ConnectionStatus
    {
        /// <summary>
        /// Values rise with connection progress: Disconnected 1, LoggedOut 2, LoggedIn 3. Only
        /// LoggedIn is documented as allowing a transaction.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// stDisconnected: Not connected to a payment system
        /// </summary>
        Disconnected = 1,
        /// <summary>
        /// stDconnLoggedOut: connected to payment system, no active EFT interface
        /// </summary>
        LoggedOut = 2,
        /// <summary>
        /// stDconnLoggedIN: connected to payment system, active EFT interface (= transaction is possible)
        /// </summary>
        LoggedIn = 3
    }

    public enum CounterType
    {
        Unknown = 0, //Default
        /// <summary>
        /// for the actual shift
        /// </summary>
        Shift = 1,
        /// <summary>
        /// for the whole balance period
        /// </summary>
        Balance = 2
    }

    public enum CouponRejectionReason
    {
        /// <summary>
        /// Unknown is the optional default in the ECR-to-terminal direction. Other (5) is an actual
        /// rejection reason.
        /// </summary>
        Unknown = 0,            //ECR -> Terminal (optional)
        AlreadyRedeemed = 1,
        /// <summary>
        /// Article cannot be redeemed anymore
        /// </summary>
        ArticleDelisted = 2,
        CampaignExpired = 3,
        CampaignCancelled = 4,
        Other = 5
    }
    public enum CurrencyType
    {
        /// <summary>
        /// Unknown (0) is the default. Dcc (3) is kept apart from Foreign (2).
        /// </summary>
        Unknown = 0,
        Local = 1,
        Foreign = 2,
        Dcc = 3
    }

    public enum CustomerDataType
    {
        Unknown = 0,
        CustomerId = 1,
        LoyaltyBrandId = 2,
        FurtherInfo = 3
    }

    /// <summary>
    /// Cardholder verification method
    /// </summary>
    public enum Cvm 
    {
        /// <summary>
        /// Unknown (0) means no CVM was reported. Other (6) means a CVM was used that is none of
        /// the listed ones.
        /// </summary>
        Unknown = 0,                //ECR <- Terminal
        /// <summary>
        /// Online pin was selected
        /// </summary>
        Pin = 1,
        /// <summary>
        /// Online pin and signature for voice
        /// </summary>
        PinSignature = 2,
        /// <summary>
        /// Signature was selected
        /// </summary>
        Signature = 3,
        /// <summary>
        /// On device
        /// </summary>
        OnDevice = 4,
        /// <summary>
        /// NoCvm
        /// </summary>
        NoCvm = 5,
        /// <summary>
        /// CVM which is none of the explicitly addressed CVMs above (for future)
        /// </summary>
        Other = 6
    }
    /// <summary>
    /// <para>The value for the function within the Function element of a DialogRequest</para>
    /// </summary>
    public enum DialogFunctions
    {
        /// <summary>
        /// default
        /// </summary>
        Unknown = 0,            // ECR -> Terminal
        /// <summary>
        /// Capture a signature (only for PEDs with capability for it)
        /// </summary>
        ShowSignatureCapture = 1,
        /// <summary>
        /// Show the specified dialog
        /// </summary>
        ShowDialog = 2,
        /// <summary>
        /// Send an APDU to the ICC
        /// </summary>
        SendCardCommand = 3,
        /// <summary>
        /// Print the supplied text on the terminal's receipt printer (e.g. for barcode on terminal)
        /// </summary>
        PrintOnTerminal = 4
    }

    /// <summary>
    /// <para>Description of an ECR application, OS or protocol</para>
    /// </summary>
    public enum EcrInfoType
    {
        /// <summary>
        /// default
        /// </summary>
        Unknown = 0,            // ECR -> Terminal
        /// <summary>
        /// ECR operating system
        /// </summary>
        Os = 1,
        /// <summary>
        /// ECR application
        /// </summary>
        EcrApplication = 2,
        /// <summary>
        /// Protocol library (TimApi.dll)
        /// </summary>
        EftApi = 3,
        /// <summary>
        /// Payment system EFT application
        /// </summary>
        EftModule = 4
    }
    /// <summary>
    /// <para>Financial Transactions as defined in the protocol specification</para>
    /// </summary>
    public enum FinancialTransactions
    {
        /// <summary>
        /// default
        /// </summary>
        Unknown = 0,                    // ECR -> Terminal
        /// <summary>
        /// Declaration order is not numeric order. Commit (6) and Rollback (7) appear before
        /// PreAuthorization (4), and 13 is not assigned to any member. Enum.GetValues returns
        /// members sorted by number, so iterating yields Purchase, Credit, Reversal,
        /// PreAuthorization, CashAdvance, Commit and so on, not the order written here.
        /// </summary>
        Purchase = 1,
        Credit = 2,
        Reversal = 3,
        /// <summary>
        /// Commit and Rollback exist only in this enum. FunctionHint has no counterpart, so code
        /// translating a FinancialTransactions value into a FunctionHint needs a branch for these
        /// two.
        /// </summary>
        Commit = 6,
        Rollback = 7,
        PreAuthorization = 4,
        FinalizePurchase = 12,
        AmtAdjustment = 21,
        DebtRecovery = 29,
        CashAdvance = 5,
        PurchaseForcedAcceptance = 14,
        PurchaseWithCashback = 15,
        PurchasePhoneAuthorized = 16,
        PurchasePhoneOrdered = 22,
        PurchaseMailOrdered = 23,
        /// <summary>
        /// (SESC V2.2)
        /// </summary>
        Giro = 8,
        /// <summary>
        /// Any combination of the all other financial transactions in one transaction (SESC V2.2)
        /// </summary>
        Combined = 9,
        /// <summary>
        /// AuthorizeCredit (SESC V2.5) 
        /// </summary>
        AuthorizeCredit = 10,
        /// <summary>
        /// AuthorizeDeposit(SESC V2.5) 
        /// </summary>
        AuthorizeDeposit = 11,
        /// <summary>
        /// Hold amount with F1/F2 end-user selection (SESC v2.5)
        /// </summary>
        PurchaseReservation = 19,
        /// <summary>
        /// Hold amount with F1/F2 end-user selection (SESC v2.5)
        /// </summary>
        PurchaseReservationPhoneAuthorized = 20,
        /// <summary>
        /// LoadVoucher
        /// </summary>
        LoadVoucher = 17,
        /// <summary>
        /// CollectPoints
        /// </summary>
        CollectPoints = 18,
        /// <summary>
        /// Activate card
        /// </summary>
        ActivateCard = 24,
        /// <summary>
        /// Load
        /// </summary>
        Load = 25,
        /// <summary>
        /// Unload
        /// </summary>
        Unload = 26,
        /// <summary>
        /// Funding
        /// </summary>
        Funding = 27,
        /// <summary>
        /// Refunding
        /// </summary>
        Refunding = 28,
        /// <summary>
        /// The mobile top-up pair is 30 and 31 here but 0 and 1 in MobileTopupType. The two enums
        /// cannot be converted into each other by integer.
        /// </summary>
        MobileTopupPurchase = 30,
        MobileTopupReversal = 31
    }
    /// <summary>
    /// <para>Enumerates the kind of transaction used in a SelectCardRequest destinguishable from</para>
    /// FinancialTransactions in so far as there is no Commit or Rollback comprised.
    /// </summary> 
    public enum FunctionHint
    {
        /// <summary>
        /// The numbers here differ from FinancialTransactions for the same names. FinalizePurchase
        /// is 5 here but 12 there, and CashAdvance is 6 here but 5 there. Converting between the
        /// two by casting the integer therefore picks the wrong member, so match them by name.
        /// </summary>
        Unknown = 0,
        Purchase = 1,
        Credit = 2,
        Reversal = 3,
        PreAuthorization = 4,
        FinalizePurchase = 5,
        CashAdvance = 6,
        PurchaseForcedAcceptance = 7,
        PurchaseWithCashback = 8,
        PurchasePhoneAuthorized = 9,
        PurchasePhoneOrdered = 10,
        PurchaseMailOrdered = 11,
        /// <summary>
        /// AccountVerification is declared between PurchaseMailOrdered (11) and Giro (12) but
        /// numbered 21, and 20 is not assigned. Casting 20 to FunctionHint does not throw in C#; it
        /// yields an undefined value whose ToString is "20".
        /// </summary>
        AccountVerification = 21,
        Giro = 12,
        Combined = 13,
        AuthorizeCredit = 14,
        AuthorizeDeposit = 15,
        Reservation = 16,
        LoadVoucher = 17,
        CollectPoints = 18,
        Load = 19
    }
    /// <summary>
    /// Enumerates the predefined guides which describe inpending interface usage. Each guide hast to specify mandatory and optional messages, at least implicitly.
    /// Any message type which is not mentioned for the Retail guide is classified as "not part of the Retail guide".
    /// </summary>
    public enum Guides
    {
        /// <summary>
        /// Guides run 0 to 12 without gaps.
        /// </summary>
        Unknown = 0,
        Retail = 1,
        Unattended = 2,
        AdvancedRetail = 3,
        Banking = 4,
        Petrol = 5,
        Dialog = 6,
        Remote = 7,
        Gastro = 8,
        Hospitality = 9,
        ValueAddedServices = 10,
        AustrianUseCases = 11,
        Certification = 12
    }
    /// <summary>
    /// Enumerates the list of hardware types
    /// </summary>
    public enum HardwareType
    {
        /// <summary>
        /// default
        /// </summary>
        Unknown = 0, 
        /// <summary>
        /// The combination of all sub terminals which are represented physically in one housing
        /// </summary>
        Terminal = 1,
        /// <summary>
        /// The software which provides the EFT application interface and controls the communication
        /// with host and the internal sub terminals, readers etc.
        /// </summary>
        EftApplication = 2,
        /// <summary>
        /// The secure device which is part of the Terminal which features the PIN entry,
        /// the display, buttons and possibly a printer and the ICC reader and (not in the
        /// case of an external PIN-Pad) the contactless reader too.
        /// </summary>
        PinPad = 3,
        /// <summary>
        /// The chip card reader attached to the SAMs.
        /// </summary>
        ContactReader = 4,
        /// <summary>
        /// The reader as part of the PINPad which is capable of transmitting the entered PIN,
        /// in case of any outcome, in an encrypted form to the control line.
        /// </summary>
        ContactlessReader = 5,
        /// <summary>
        /// The mag.-stripe reader, which can read the card data and/or transmit it encrypted to
        /// the control line.
        /// </summary>
        MagStripeReader = 6,
        /// <summary>
        /// The WiFi adapter
        /// </summary>
        WifiAdapter = 7,
        /// <summary>
        /// The LAN adapter
        /// </summary>
        LanAdapter = 8,
        /// <summary>
        /// The Bluetooth adapter
        /// </summary>
        BluetoothAdapter = 9,
        /// <summary>
        /// The mobile adapter
        /// </summary>
        MobileAdapter = 10
    }
    public enum ImageFileFormat
    {
        Unknown = 0,
        Jpeg = 1,
        Png = 2,
        Bmp = 3
    }
    /// <summary>
    /// <para>Known kernel identifiers or types</para>
    /// </summary>
    public enum KernelType
    {
        Unknown = 0,            //ECR <- Terminal
        KernelPure = 1,
        EmvContact = 2,
        EntryPoint = 3,
        /// <summary>
        /// KernelN is numbered N + 3; for example, Kernel1 = 4 and Kernel8 = 11. Do not derive the
        /// number from the digit in the name.
        /// </summary>
        Kernel1 = 4,
        Kernel2 = 5,
        Kernel3 = 6,
        Kernel4 = 7,
        Kernel5 = 8,
        Kernel6 = 9,
        Kernel7 = 10,
        Kernel8 = 11
    }
    /// <summary>
    /// Enumerator for LoyaltyFunction types
    /// </summary>
    public enum LoyaltyFunctionType
    {
        Unknown = 0,
        Init = 1,
        Update = 2,
        Deinit = 3,
        Query = 4
    }
    public enum MaintenanceType
    {
        /// <summary>
        /// MaintenanceType is separate from AdminFunctions. CleanReaders (1) here is not the same
        /// number as StartReaderCleaning (14) there.
        /// </summary>
        Unknown = 0,
        CleanReaders = 1,
        CalibrateTouchScreen = 2,
        TransmitTeld = 3        //Transmit transaction log data
    }
    /// <summary>
    /// <para>The value for the dialog element in the DialogRequest.</para>
    /// <para>Only one of the manager can be active at a certain point in time. It breaks any other manager</para>
    /// <para>Closed is the default mode and leaves nothing for executing a function requested</para>
    /// </summary>
    public enum ManagementStatus
    {
        /// <summary>
        /// default
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Closed is the default mode and leaves nothing for executing a function requested
        /// </summary>
        Closed = 1,
        /// <summary>
        /// Well, not much available functionality, though a remote screenshot function can be
        /// requested
        /// </summary>
        Open = 2,
        /// <summary>
        /// all functionality which is not mode-dependent is available as in desktop mode
        /// </summary>
        Dialog = 3
    }
    /// <summary>
    /// Enumerator for merchant actions types
    /// </summary>
    public enum MerchantAction
    {
        /// <summary>
        /// None (2) is an explicit answer that no merchant action is needed, distinct from Unknown
        /// (0).
        /// </summary>
        Unknown = 0,
        Signature = 1,
        None = 2
    }

    /// <summary>
    /// Status or custom information about the current transaction, populated by the terminal
    /// </summary>
    public enum MerchantOptionType
    {
        /// <summary>
        /// These names recur in ReceiptItemType under other numbers: AdditionalMerchantData is 1
        /// here and 59 there, and OrderId is 18 here and 85 there. Converting between the two needs
        /// a name mapping.
        /// </summary>
        Unknown = 0,
        AdditionalMerchantData = 1,
        MultiAccountIndex = 2,
        MultiContractIndex = 3,
        MerchantTid = 4,
        ClerkIdentifier = 5,
        FuelDispenserNumber = 6,
        Posdnumber = 7,
        ReceiptNumber = 8,
        ShiftNumber = 9,
        AccountingDepartment = 10,
        AccountingPeriod = 11,
        DeviceType = 12,
        Ktucode = 13,
        StationCode = 14,
        Wsnumber = 15,
        VoucherId = 16,
        DspMsgSuppressFlag = 17,
        OrderId = 18
    }

    public enum MobileTopupType
    {
        /// <summary>
        /// MobileTopupType has no Unknown member, so default(MobileTopupType) and any unset field
        /// of this type read as Purchase.
        /// </summary>
        Purchase = 0,
        Reversal = 1
    }

    /// <summary>
    /// Indicates the NGV-Mode
    /// </summary>
    public enum NgvMode
    {
        /// <summary>
        /// Default
        /// </summary>
        Unknown = 0,        // ECR <- Terminal
        Mandatory = 1,
        AllowedWithFallback = 2,
        NotAllowed = 3
    }
    /// <summary>
    /// <para>Non-Financial Transaction Types as defined in the protocol specification</para>
    /// </summary>
    public enum NonFinancialTransactions
    {
        /// <summary>
        /// Reservation is 6 here, 16 in FunctionHint and 18 in ReceiptType. AccountVerification is
        /// 14 here, 21 in FunctionHint and 25 in ReceiptType. The same name never implies the same
        /// number across these enums.
        /// </summary>
        Unknown = 0,
        Cancel = 1,
        BalanceInquiry = 2,
        ClientIdentification = 3,
        InitTransaction = 4,
        HoldCommit = 5,
        Reservation = 6,
        AdjustReservation = 7,
        CancelReservation = 8,
        LoyaltyData = 9,
        StartCheckout = 10,
        FinishCheckout = 11,
        ProvideLoyaltyBasket = 12,
        ProvideVasResult = 13,
        AccountVerification = 14,
        ThirdPartyAppData = 15,
        AgeCheck = 16

    }
    
    /// <summary>
    /// Possible outcomes on every command within a basket.
    /// </summary>
    public enum Outcome
    {
        /// <summary>
        /// Unknown is only received from the terminal. The three outcomes are 1 to 3.
        /// </summary>
        Unknown = 0,    //ECR <- Terminal
        /// <summary>
        /// The command was successfully executed ("golden")
        /// </summary>
        Successful = 1,
        /// <summary>
        /// No card data is available, the whole basket failed then
        /// </summary>
        Failed = 2,
        /// <summary>
        /// Card data is available, but some of the post basket commands could not
        /// be executed, e.g. insufficient loyalty budget
        /// </summary>
        Partial = 3
    }

    public enum PaymentProtocol
    {
        /// <summary>
        /// Other (6) is a protocol that was reported but not listed, unlike Unknown (0), which
        /// means none was reported.
        /// </summary>
        Unknown = 0,    //ECR <- Terminal
        Ep2 = 1,
        Ev = 2,
        Vm = 3,
        v3cxml = 4,
        Ctap = 5,
        Other = 6
    }

    /// <summary>
    /// The mode which was used to present the ICC to the PED
    /// </summary>
    public enum PosEntryMode
    {
        /// <summary>
        /// Unknown (0) means the value is not present. Unspecified (1) is a value the terminal
        /// actually reports, so the two should not be merged.
        /// </summary>
        Unknown = 0,                //ECR <- Terminal
        Unspecified = 1,
        Manual = 2,
        MagStripeIncomplete = 3,
        BarCode = 4,
        Ocr = 5,
        Icc = 6,
        /// <summary>
        /// The variants that include the PAN are numbered last: IccPan is 20 and CtlessIccPan is
        /// 21, although they are declared next to their plain forms. Each number from 0 to 21 is
        /// used exactly once.
        /// </summary>
        IccPan = 20,//including PAN
        ReferenceBased = 7,
        BluetoothLowEnergy = 8,
        QrcOnTerminal = 9,
        QrcOnMobile = 10,
        TokenBasedEcommerce = 11,
        MagStripe = 12,
        MagStripeFallback = 13,
        MagStripeFallbackAgain = 14,
        MagStripeFallbackIccFail = 15,
        EmergencyDataEntry = 16,
        Ecommerce = 17,
        CtlessIcc = 18,
        CtlessMagStrige = 19,
        CtlessIccPan = 21//including PAN
    }
    /// <summary>
    /// Suppress the specified section of the receipt
    /// </summary>
    public enum PrintFlag
    {
        Unknown = 0,            //ECR -> Terminal
        /// <summary>
        /// These are plain sequence numbers, not bit flags. SuppressHeader | SuppressSignature
        /// gives 1 | 2 = 3, which reads as SuppressEcrInfo. Several suppressions therefore cannot
        /// be packed into one value.
        /// </summary>
        SuppressHeader = 1,
        SuppressSignature = 2,
        SuppressEcrInfo = 3,
        SuppressEftInfo = 4,
        SuppressFooter = 5
    }

    /// <summary>
    /// Printing format
    /// </summary>
    public enum PrintFormat
    {
        /// <summary>
        /// Both directions use the same numbers, so a value received from the terminal can be sent
        /// back unchanged.
        /// </summary>
        Unknown = 0,                //ECR -> Terminal | Terminal -> ECR
        NoPrint = 1,
        Normal = 2,
        OnDevice = 3,
        FieldsOnly = 4,
        OnDeviceWithReceipt = 5,
        OnDeviceWithFields = 6
    }

    /// <summary>
    /// Indicates if ECR or EFT processed the transaction
    /// </summary>
    public enum ProcessingDisposition
    {
        /// <summary>
        /// Unknown (0) means the terminal did not say whether the ECR or the EFT processed the
        /// transaction.
        /// </summary>
        Unknown = 0,            //ECR <- Terminal
        OnEcr = 1, //ECR performed all communication tasks with the card and the host
        OnEft = 2  //EFT performed all communication tasks with the card and the host         
    }

    /// <summary>
    /// <para>Known protocol levels</para>
    /// </summary>
    public enum ProtocolLevel
    {
        Unknown = 0,            //ECR <- Terminal
        /// <summary>
        /// Only one level besides Unknown is defined. Any other integer cast to this type is an
        /// undefined value, which C# allows without error.
        /// </summary>
        Sixml2_2 = 1
    }
    public enum ProtocolType
    {
        /// <summary>
        /// Sixml (1) is the only protocol type defined besides Unknown.
        /// </summary>
        Unknown = 0,            //ECR <- Terminal
        Sixml = 1
    }

    /// <summary>
    /// The reason for a transaction state
    /// </summary>
    public enum Reason
    {
        /// <summary>
        /// Ok (1), CodeOk (7) and PinOk (9) are distinct outcomes. A check for success must name
        /// the one it means.
        /// </summary>
        Unknown = 0,            //ECR <- Terminal
        Ok = 1,
        /// <summary>
        /// Corrected by user
        /// </summary>
        Corr = 2,
        /// <summary>
        /// Stop key was used
        /// </summary>
        Stop = 3,
        /// <summary>
        /// Abort from card reader
        /// </summary>
        CardReader = 4,
        /// <summary>
        /// Automatically accepted
        /// </summary>
        AutoConfirm = 5,
        /// <summary>
        /// Timeout (6) and CodeOk (7) have no description of their own and are numbered between
        /// AutoConfirm and CodeNok.
        /// </summary>
        Timeout = 6,
        CodeOk = 7,
        /// <summary>
        /// Bad tankcode was entered
        /// </summary>
        CodeNok = 8,
        /// <summary>
        /// Good PIN was entered
        /// </summary>
        PinOk = 9,
        /// <summary>
        /// Bad PIN was entered
        /// </summary>
        PinNok = 10,
        /// <summary>
        /// F1 key was used
        /// </summary>
        F1 = 11,
        /// <summary>
        /// F2 key was used
        /// </summary>
        F2 = 12,
        /// <summary>
        /// F3 key was used
        /// </summary>
        F3 = 13,
        /// <summary>
        /// Another key was used
        /// </summary>
        OtherKey = 14
    }
    public enum ReceiptItemType
    {
        Unknown = 0,            //ECR <- Terminal
        /// <summary>
        /// Terminal sequence number
        /// </summary>
        ActId = 1,
        /// <summary>
        /// Accounting period number
        /// </summary>
        AccPer = 2,
        /// <summary>
        /// Acquirer ID
        /// </summary>
        AcqId = 3,
        /// <summary>
        /// Application ID (value and label)
        /// </summary>
        Aid = 4,
        /// <summary>
        /// Transaction amount (value and label)
        /// </summary>
        Amount = 5,
        /// <summary>
        /// Transaction amount DCC (value and label)
        /// </summary>
        AmountDcc = 6,
        /// <summary>
        /// Active open balance amount (value and label)
        /// </summary>
        AmountOther = 7,
        /// <summary>
        /// Transaction reservation or pre-authorized amount (value and label)
        /// </summary>
        AmountReservation = 8,
        /// <summary>
        /// Probably the balance of a Prepaid/FlashCard (value and label)
        /// </summary>
        AmountSaldo = 9,
        /// <summary>
        /// Tip amount (value and label)
        /// </summary>
        AmountTip = 10,
        /// <summary>
        /// Approval code (value and label)
        /// </summary>
        AuthCode = 11,
        /// <summary>
        /// Authorization result
        /// </summary>
        AuthReslt = 12,
        /// <summary>
        /// AuthRespC (13) and AuthRespTextC (14) are separate items, each with its own number.
        /// </summary>
        AuthRespC = 13,
        AuthRespTextC = 14,
        /// <summary>
        /// Brand name (Visa, Mastercard, etc.) (value and label)
        /// </summary>
        BrandName = 15,
        /// <summary>
        /// Currency code (value and label)
        /// </summary>
        Currency = 16,
        /// <summary>
        /// DCC currency code (value and label)
        /// </summary>
        CurrencyDcc = 17,
        /// <summary>
        /// Currency rate disclaimer for DCC with truncated exponents
        /// </summary>
        DccDisclaimer = 18,
        /// <summary>
        /// Disclaimer (value only NO TRANSLATION!)
        /// </summary>
        Disclaimer = 19,
        /// <summary>
        /// Exponent (value only NO TRANSLATION!)
        /// </summary>
        Exponent = 20,
        /// <summary>
        /// DCC exponent (value and label)
        /// </summary>
        ExponentDcc = 21,
        /// <summary>
        /// Currency mark-up for DCC (regulated or unregulated) (value and label)
        /// </summary>
        MarkupDcc = 22,
        /// <summary>
        /// Currency mark-up exponent for DCC (regulated or unregulated) (value only NO TRANSLATION!)
        /// </summary>
        MarkupExponentDcc = 23,
        /// <summary>
        /// Transaction primary acount number from card using printable cardholder representation
        /// </summary>
        CardNumberPrintableMerchant = 24,
        /// <summary>
        /// Transaction primary account number from card using printable cardholder representation
        /// </summary>
        CardNumberPrintableCardholder = 25,
        /// <summary>
        /// Currency rate for DCC (regulated or unregulated) (value and label)
        /// </summary>
        RateDcc = 26,
        /// <summary>
        /// Currency rate exponent for DCC (regulated or unregulated) (value only NO TRANSLATION!)
        /// </summary>
        RateExponentDcc = 27,
        /// <summary>
        /// Terminal date (value only NO TRANSLATION!)
        /// </summary>
        TimeStampDate = 28,
        /// <summary>
        /// Terminal time (value only NO TRANSLATION!)
        /// </summary>
        TimeStampTime = 29,
        /// <summary>
        /// Terminal number (value and label)
        /// </summary>
        TrmId = 30,
        /// <summary>
        /// Retrieval reference number or global unique reference number (value and label)
        /// </summary>
        TrxRefNum = 31,
        /// <summary>
        /// Transaction sequence number (value and label)
        /// </summary>
        TrxSeqCnt = 32,
        /// <summary>
        /// PED detection of card insertion (value only NO TRANSLATION!)
        /// </summary>
        PosEntryMode = 33,
        /// <summary>
        /// Transaction primary account expiry date using merchant account reference
        /// </summary>
        CardExpiryDate = 34,
        /// <summary>
        /// PAN sequence number (value and label)
        /// </summary>
        CardNumberEnc = 35,
        /// <summary>
        /// Receipt sequence number query within sale system time (value and label)
        /// </summary>
        EcrSeqCounter = 36,
        /// <summary>
        /// Masked PAN (value and label)
        /// </summary>
        PanReceiptDol = 37,
        /// <summary>
        /// Index of used masked PAN (value only NO TRANSLATION!)
        /// </summary>
        PanReceiptDolIndex = 38,
        /// <summary>
        /// Pre-authorization date (value and label)
        /// </summary>
        PreAuthorizationExpDate = 39,
        /// <summary>
        /// Tender type (value and label)
        /// </summary>
        TenderName = 40,
        /// <summary>
        /// The installment items are split across two ranges: 41–42 here and 49–53 further down.
        /// </summary>
        NumberOfInstallments = 41,
        InstallmentDisclaimer = 42,
        /// <summary>
        /// Original Terminal Application Identifier
        /// </summary>
        OriginalAid = 43,
        /// <summary>
        /// The Original* items occupy 43 to 48. OriginalTrxRefNum (71) and OriginalTransSeq (73)
        /// are distinct members outside this block.
        /// </summary>
        OriginalCardNumberPrintable = 44,
        /// <summary>
        /// Original Brand Name
        /// </summary>
        OriginalBrandName = 45,
        OriginalCardCountryCode = 46,
        /// <summary>
        /// Original Tender Type
        /// </summary>
        OriginalTenderName = 47,
        /// <summary>
        /// OriginalTransRef (48) and OriginalTrxRefNum (71) are two different items; neither
        /// replaces the other.
        /// </summary>
        OriginalTransRef = 48,
        AmountInstallmentFee = 49,
        AmountInstallmentTotal = 50,
        AmountInstallmentFirst = 51,
        AmountInstallmentOne = 52,
        InterestInstallment = 53,
        /// <summary>
        /// The regulated DCC items (54–57) are separate from the unregulated ones: MarkupDcc 22,
        /// MarkupExponentDcc 23, RateDcc 26 and RateExponentDcc 27. Both sets can appear side by
        /// side.
        /// </summary>
        MarkupDccRegulated = 54,
        MarkupExponentDccRegulated = 55,
        RateDccRegulated = 56,
        RateExponentDccRegulated = 57,
        /// <summary>
        /// KeyPanReceiptIndex (58) is a different item from PanReceiptDolIndex (38).
        /// </summary>
        KeyPanReceiptIndex = 58,
        /// <summary>
        /// additional merchant data
        /// </summary>
        AdditionalMerchantData = 59,
        /// <summary>
        /// account id between 1…16 or 0 meaning the multi acquiring functionality is disabled as used in various
        /// use cases
        /// </summary>
        MultiAccountIndex = 60,
        /// <summary>
        /// contract id between 1…16 or 0 meaning the multi acquiring functionality is disabled as used in various
        /// </summary>
        MultiContractIndex = 61,
        /// <summary>
        /// merchant tid as used in petrol
        /// </summary>
        MerchantTid = 62,
        /// <summary>
        /// cashier number as used in petrol
        /// </summary>
        ClerkIdentifier = 63,
        /// <summary>
        /// dispenser number as used in petrol
        /// </summary>
        FuelDispenserNumber = 64,
        /// <summary>
        /// cash register number as used in petrol
        /// </summary>
        Posdnumber = 65,
        /// <summary>
        /// receipt number as used in petrol
        /// </summary>
        ReceiptNumber = 66,
        /// <summary>
        /// period as used in petrol
        /// </summary>
        ShiftNumber = 67,
        /// <summary>
        /// defines if it is a debit, a credit or a commercial card
        /// </summary>
        CardProductType = 68,
        /// <summary>
        /// defines the account type whether user wants to debit or credit
        /// </summary>
        AccountType = 69,
        /// <summary>
        /// used when scoring module from fleet card users
        /// </summary>
        SurchargeAmount = 70,
        /// <summary>
        /// original transaction reference number needed for refund and reversal 
        /// </summary>
        OriginalTrxRefNum = 71,
        /// <summary>
        /// <para>specifies the PED signature line information which could be in an encrypted format or in a string based
        /// format separated with semicolon token like “sha512:mvq8sCc57muR/34D6Oys9OMmoLtX995D7CmQ;
        /// LU:x;HU:159;R#x57;stxs3o54w60t;</para>
        /// <para>relevant for the petrol station where the terminal and the pump are connected to one signature device</para>
        /// </summary> 
        SignatureLine = 72,
        /// <summary>
        /// original transaction sequence counter which is used in the Vending but also to control the Refund, Cancel or 
        /// Reversal transaction if needed (value and label)
        /// </summary>
        OriginalTransSeq = 73,
        /// <summary>
        /// returns the balance of a prepaid card inserted and the customer did not hard keyed the balance earlier (value 
        /// and label)
        /// </summary>
        BalanceExpDate = 74,
        /// <summary>
        /// transaction amount of goods without service fee 
        /// </summary>
        AmountOfGoods = 75,
        /// <summary>
        /// due money to be returned as used in the Vending for the clearing department (value and label)
        /// </summary>
        AmountDue = 76,
        /// <summary>
        /// total amount as used in Vending for clearing department
        /// </summary>
        AmountTotal = 77,
        /// <summary>
        /// free text adjustment for cardholder (value and label)
        /// </summary>
        HostCardholderText = 78,
        /// <summary>
        /// free text adjustment for merchant (value and label)
        /// </summary>
        HostMerchantText = 79,
        /// <summary>
        /// signed status as used for TIM-FM
        /// </summary>
        TrxOk = 80,
        /// <summary>
        /// state whether PIN Check was successful or not
        /// </summary>
        VerifiedByDevice = 81,
        /// <summary>
        /// FPCBA sequence counter which is incremented with every sale transaction and returned as status
        /// within the receipt item of which the type is PfaEvtSeqCnt
        /// </summary>
        PfaEvtSeqCnt = 82,
        /// <summary>
        /// any of the above named financial transaction shortly described as GOODS (purchase), SERVICE 
        /// (cash advance / deposit), RETURN (credit / refund), CANCEL (reversal / cancellation)
        /// </summary>
        TransactionType = 83,
        /// <summary>
        /// primary account number from card message using last 4 digits in plaintext for cardholder and/or 
        /// masked for merchant (value and label)
        /// </summary>
        Last4digitsOfPan = 84,
        /// <summary>
        /// <para>Order ID or Hotel ID</para>
        /// <para>identifies the order or hotel which to be specified by the customer within the financial 
        /// transaction request message for the e-commerce use case only</para>
        /// </summary>
        OrderId = 85,
        /// <summary>
        /// any globally acknowledged locale to be used for the cardholder receipt printer
        /// </summary>
        LanguageCardholder = 86,
        /// <summary>
        /// any globally acknowledged locale to be used for the merchant receipt printer
        /// </summary>
        LanguageMerchant = 87
    }
    /// <summary>
    /// <para>The value for the RequestType element in the ReceiptRequest</para>
    /// <para>The ECR can either send the last receipt to be printed or a complete list of receipts</para>
    /// </summary>
    public enum ReceiptRequestType
    {
        /// <summary>
        /// Default
        /// </summary>
        Unknown = 0,        // ECR -> Terminal
        /// <summary>
        /// Reprint (1) asks for the last receipt, and List (2) asks for the complete list.
        /// </summary>
        Reprint = 1,
        List = 2
    }

    public enum ReceiptType
    {
        /// <summary>
        /// ReceiptType numbers do not match FinancialTransactions. Purchase is 11 here and 1 there,
        /// and Credit is 6 here and 2 there. Map receipt types by name.
        /// </summary>
        Unknown = 0,            //ECR -> Terminal
        ActivateCard = 1,
        AdjustReservation = 2,
        BalanceInquiry = 3,
        CashAdvance = 4,
        CancelReservation = 5,
        Credit = 6,
        ConfirmReservation = 7,
        FinalizePurchase = 8,
        Load = 9,
        PreAuthorization = 10,
        Purchase = 11,
        PurchaseForcedAcceptance = 12,
        PurchaseMailOrdered = 13,
        PurchasePhoneAuthorized = 14,
        PurchasePhoneOrdered = 15,
        PurchaseReservation = 16,
        PurchaseWithCashback = 17,
        Reservation = 18,
        Reversal = 19,
        /// <summary>
        /// (SESC V2.2)
        /// </summary>
        Giro = 20,
        /// <summary>
        /// (SESC V2.2)
        /// </summary>
        Combined = 21,
        /// <summary>
        /// (SESC V2.2)
        /// </summary>
        AuthorizeCredit = 22,
        /// <summary>
        /// (SESC V2.2)
        /// </summary>
        AuthorizeDeposit = 23,
        ClientIdRequest = 24,
        AccountVerification = 25,
        Funding = 26,
        Refunding = 27,
        Unload = 28
    }
    /// <summary>
    /// Enumerator for recipient types
    /// </summary>
    public enum Recipient
    {
        Unknown = 0,
        Merchant = 1,
        Cardholder = 2,
        /// <summary>
        /// Both (3) equals Merchant | Cardholder (1 | 2). A bit test such as (r &amp; Merchant) !=
        /// 0 is true for Both too, because 3 &amp; 1 = 1, while a test using == Merchant is not.
        /// </summary>
        Both = 3
    }
    /// <summary>
    /// <para>See ecrCore 3.26.1 for reconfig modes</para>
    /// </summary>
    public enum ReconfigMode
    {
        /// <summary>
        /// Default
        /// </summary>
        Unknown = 0,        // ECR -> Terminal
        /// <summary>
        /// Complete reconfiguration, including Tim and TrmI
        /// </summary>
        FullReconfig = 1,
        /// <summary>
        /// Only TRMI is reconfigured
        /// </summary>
        TrmConfig = 2,
        /// <summary>
        /// Only acquirer initialisation is done
        /// </summary>
        AcqInit = 3
    }
    public enum RemoteFunctions
    {
        Unknown = 0,
        Screenshot = 1,
        DeviceMaintenance = 2
    }

    /// <summary>
    /// <para>Resource identification as according to the CBR manual (as its SR-API points to it anyway)</para>
    /// </summary>
    public enum ResourceId
    {
        /// <summary>
        /// default
        /// </summary>
        Unknown = 0,            //ECR <- Terminal
        /// <summary>
        /// ASK_FOR_MILEAGE
        /// </summary>
        EnterMileage = 1,
        /// <summary>
        /// ASK_FOR_CAR_NUMBER
        /// </summary>
        EnterCarNumber = 2,
        /// <summary>
        /// ASK_FOR_DRIVERCODE
        /// </summary>
        EnterDriverCode = 3,
        /// <summary>
        /// ASK_FOR_FLEET_ID
        /// </summary>
        EnterFleetId = 4,
        /// <summary>
        /// ASK_FOR_PUMP_NR
        /// </summary>
        SelectPump = 5,
        /// <summary>
        /// ASK_FOR_WASH_NR
        /// </summary>
        SelectWashingStation = 6,
        /// <summary>
        /// ASK_FOR_PROGRAM_NR
        /// </summary>
        SelectProgram = 7,
        /// <summary>
        /// ASK_FOR_PRODUCT
        /// </summary>
        SelectProduct = 8,
        /// <summary>
        /// SHOW_LOAD_CARD
        /// </summary>
        LoadCard = 9,
        /// <summary>
        /// ASK_FOR_TANKCODE
        /// </summary>
        ReadCode = 10,
        /// <summary>
        /// CHECK_TANKCODE
        /// </summary>
        CheckCode = 11,
        /// <summary>
        /// ASK_FOR_ADDINFO
        /// </summary>
        EnterAdditionalInformation = 12,
        /// <summary>
        /// ASK_FOR_COSTCENTER
        /// </summary>
        EnterCostCenter = 13,
        /// <summary>
        /// ASK_FOR_EMPLOYEE_NO
        /// </summary>
        EnterEmployeeNumber = 14,
        /// <summary>
        /// ASK_FOR_LICENSE_PLATE
        /// </summary>
        EnterLicensePlate = 15,
        /// <summary>
        /// ASK_FOR_PROJECT_NO
        /// </summary>
        EnterProjectNumber = 16,
        /// <summary>
        /// PRINT_RECEIPT
        /// </summary>
        PetrolPrintReceipt = 17,
        /// <summary>
        /// REMOVE_CARD
        /// </summary>
        PetrolRemoveCard = 18,
        /// <summary>
        /// OUT_OF_ORDER
        /// </summary>
        PetrolOutOfOrder = 19,
        /// <summary>
        /// INVALID_ENTRY
        /// </summary>
        PetrolInvalidEntry = 20,
        /// <summary>
        /// REFUEL_AT_PUMP
        /// </summary>
        PetrolRefuelAtPump = 21,
        /// <summary>
        /// SEE_OTHER_SCREEN
        /// </summary>
        PetrolSeeOtherScreen = 22,
        /// <summary>
        /// PLEASE_REFUEL
        /// </summary>
        PetrolPleaseRefuel = 23,
        /// <summary>
        /// PLEASE_REFUEL_FOR_AMOUNT
        /// </summary>
        PetrolPleaseRefuelForAmt = 24,
        /// <summary>
        /// INSERT_CARD
        /// </summary>
        PetrolInsertCard = 25,
        /// <summary>
        /// PLEASE_WAIT
        /// </summary>
        PetrolPleaseWait = 26,
        /// <summary>
        /// CODE_LAST_TRY
        /// </summary>
        PetrolLastCodeTry = 27,
        /// <summary>
        /// CODE_TRIES_LEFT
        /// </summary>
        PetrolCodeTriesLeft = 28,
        /// <summary>
        /// NO_CODE_TRIES_LEFT
        /// </summary>
        PetrolNoCodeTriesLeft = 29,
        /// <summary>
        /// CODE_INCORRECT
        /// </summary>
        PetrolCodeIncorrect = 30,
        /// <summary>
        /// TANKCODE_LAST_TRY
        /// </summary>
        PetrolLastTankcodeTry = 31,
        /// <summary>
        /// TANKCODE_TRIES_LEFT
        /// </summary>
        PetrolTankcodeTriesLeft = 32,
        /// <summary>
        /// NO_MORE_TANKCODE_TRIES_LEFT
        /// </summary>
        PetrolNoMoreTankcodeTriesLeft = 33,
        /// <summary>
        /// TANKCODE_INCORRECT
        /// </summary>
        PetrolTankcodeIncorrect = 34,
        /// <summary>
        /// These two values (152, 153) sit among the petrol resources but belong to the top of the
        /// range. The highest member is DangerousGoods = 154, not the last declared one, so the
        /// maximum must be found by value, not by position.
        /// </summary>
        UnencryptedIdNo = 152,
        WorkOrderPoNo = 153,
        /// <summary>
        /// OBS_CARD_INVERTED
        /// </summary>
        PetrolCardInverted = 35,
        /// <summary>
        /// OBS_CARD_OUT_OF_ORDER
        /// </summary>
        PetrolCardOutOfOrder = 36,
        /// <summary>
        /// OBS_CARD_NOT_AUTHORISED
        /// </summary>
        PetrolCardNotAuthorised = 37,
        /// <summary>
        /// OBS_CARD_UNKNOWN
        /// </summary>
        PetrolCardUnknown = 38,
        /// <summary>
        /// OBS_CARD_EXPIRED
        /// </summary>
        PetrolCardExpired = 39,
        /// <summary>
        /// OBS_CARD_BLOCKED
        /// </summary>
        PetrolCardBlocked = 40,
        /// <summary>
        /// OBS_CARD_REFUSED
        /// </summary>
        PetrolCardRefused = 41,
        /// <summary>
        /// OBS_CARD_REFUSED_BY_HOST
        /// </summary>
        PetrolCardRefusedByHost = 42,
        /// <summary>
        /// OBS_CARD_WITHOUT_PAYMENT_FUNCTION
        /// </summary>
        PetrolCardWithoutPaymentFunction = 43,
        /// <summary>
        /// OBS_CARD_OPERATION_ABORTED
        /// </summary>
        PetrolCardOperationAborted = 44,
        /// <summary>
        /// OBS_CARD_PRODUCT_NOT_ALLOWED
        /// </summary>
        PetrolCardProductNotAllowed = 45,
        /// <summary>
        /// OBS_CARD_PRODUCT_NOT_AVAILABLE
        /// </summary>
        PetrolCardProductNotAvailable = 46,
        /// <summary>
        /// OBS_CARD_AMOUNT_TOO_LOW
        /// </summary>
        PetrolCardAmountTooLow = 47,
        /// <summary>
        /// OBS_CARD_TRANSACTION_STILL_IN_PROGRESS
        /// </summary>
        PetrolCardTransctionStillInProgress = 48,
        /// <summary>
        /// OBS_CARD_LIMIT_REACHED
        /// </summary>
        PetrolCardLimitReached = 49,
        /// <summary>
        /// OBS_CARD_PERSONALISATION_CARD
        /// </summary>
        PetrolCardPersonalisationCard = 50,
        /// <summary>
        /// OBS_CARD_DUAL_CARD_SYSTEM
        /// </summary>
        PetrolCardDualCardSystem = 51,
        /// <summary>
        /// OBS_CARD_INSERT_SECOND_CARD
        /// </summary>
        PetrolCardInsertSecondCard = 52,
        /// <summary>
        /// OBS_CARD_DUAL_CARD_SYSTEM_INSERT_SECOND_CARD
        /// </summary>
        PetrolCardDualCardSystemInsertSecondCard = 53,
        /// <summary>
        /// OBS_PUMP_NOT_AVAILABLE
        /// </summary>
        PetrolPumpNotAvailable = 54,
        /// <summary>
        /// OBS_PUMP_NO_PUMP_FREE
        /// </summary>
        PetrolPumpNoPumpFree = 55,
        /// <summary>
        /// OBS_PUMP_STOPPED_REFUELING
        /// </summary>
        PetrolPumpStoppedRefueling = 56,
        /// <summary>
        /// OBS_PUMP_REFUELING_IN_PROGRESS
        /// </summary>
        PetrolPumpRefuelingInProgress = 57,
        /// <summary>
        /// OBS_PUMP_PRODUCT_NOT_AVAILABLE
        /// </summary>
        PetrolPumpProductNotAvailable = 58,
        /// <summary>
        /// OBS_PUMP_REFUELING_ABORTED
        /// </summary>
        PetrolPumpRefuelingAborted = 59,
        /// <summary>
        /// OBS_PUMP_PRESS_OK
        /// </summary>
        PetrolPumpPressOk = 60,
        /// <summary>
        /// OBS_WELCOME_CLOSED
        /// </summary>
        PetrolWelcomeClosed = 61,
        /// <summary>
        /// OBS_WELCOME
        /// </summary>
        PetrolWelcome = 62,
        /// <summary>
        /// OBS_WELCOME_SHOP_OPEN
        /// </summary>
        PetrolWelcomeShopOpen = 63,
        /// <summary>
        /// OBS_WELCOME_INSERT_CARD_RECEIPT_NOT_AVAILABLE
        /// </summary>
        PetrolWelcomeInsertCardReceiptNotAvailable = 64,
        /// <summary>
        /// OBS_BANKNOTE_INSERT_BANKNOTE
        /// </summary>
        PetrolBanknoteInsertBanknote = 65,
        /// <summary>
        /// OBS_BANKNOTE_CREDIT_AMOUNT
        /// </summary>
        PetrolBanknoteCreditAmount = 66,
        /// <summary>
        /// OBS_BANKNOTE_CREDIT_AMOUNT_INSERT_BANKNOTE
        /// </summary>
        PetrolBanknoteCreditAmountInsertBanknote = 67,
        /// <summary>
        /// OBS_BANKNOTE_NO_CREDIT
        /// </summary>
        PetrolBanknoteNoCredit = 68,
        /// <summary>
        /// OBS_BANKNOTE_OR_CARDS
        /// </summary>
        PetrolBanknoteOrCards = 69,
        /// <summary>
        /// OBS_BANKNOTE_ONLY
        /// </summary>
        PetrolBanknoteOnly = 70,
        /// <summary>
        /// OBS_BANKNOTE_CARDS_ONLY
        /// </summary>
        PetrolBanknoteCardsOnly = 71,
        /// <summary>
        /// OBS_BANKNOTE_CREDIT_AMOUNT_PUMP_PRESS_OK 
        /// </summary>
        PetrolBanknoteCreditAmountPumpPressOk = 72,
        /// <summary>
        /// OBS_TRX_BANKNOTE_RECEIPT_LANGUAGE
        /// </summary>
        PetrolTrxBanknoteReceiptLanguage = 73,
        /// <summary>
        /// OBS_TRX_RECEIPT_LANGUAGE
        /// </summary>
        PetrolTrxReceiptLanguage = 74,
        /// <summary>
        /// OBS_INSERT_CARD_RECEIPT_LANGUAGE
        /// </summary>
        PetrolInsertCardReceiptLanguage = 75,
        /// <summary>
        /// OBS_PAYMENT_IN_SHOP
        /// </summary>
        PetrolPaymentInShop = 76,
        /// <summary>
        /// OBS_PAYMENT_IN_SHOP_PRESS_BTN
        /// </summary>
        PetrolPaymentInShopPressBtn = 77,
        /// <summary>
        /// OBS_PAYMENT_AT_PUMP_PRESS_BTN
        /// </summary>
        PetrolPaymentAtPumpPressBtn = 78,
        /// <summary>
        /// OBS_PAYMENT_SELECT_SHOP_PUMP
        /// </summary>
        PetrolPaymenSelectShopPump = 79,
        /// <summary>
        /// OBS_PAYMENT_SEE_OTHER_DISPLAY
        /// </summary>
        PetrolPaymenSeeOtherDisplay = 80,
        /// <summary>
        /// OBS_PRINT_RECEIPT_NOT_AVAILABLE
        /// </summary>
        PetrolPrintReceiptNotAvailable = 81,
        /// <summary>
        /// OBS_PRINT_PRESS_KEY_FOR_SAFE_RECEIPT
        /// </summary>
        PetrolPrintPressKeyForSafeReceipt = 82,
        /// <summary>
        /// OBS_PRINT_OUT_OF_ORDER
        /// </summary>
        PetrolPrintOutOfOrder = 83,
        /// <summary>
        /// OBS_PRINT_RECEIPT_IN_PRINT
        /// </summary>
        PetrolPrintReceiptInPrint = 84,
        /// <summary>
        /// OBS_VAS
        /// </summary>
        PetrolVas = 85,
        /// <summary>
        /// OBS_VAS_AMOUNT_CHECKING_SCANCODE
        /// </summary>
        PetrolVasAmountCheckingScancode = 86,
        /// <summary>
        /// OBS_VAS_WAIT_CHECKING_SCANCODE
        /// </summary>
        PetrolVasWaitCheckingScancode = 87,
        /// <summary>
        /// OBS_VAS_VOUCHER_USED_UP
        /// </summary>
        PetrolVasVoucherUsedUp = 88,
        /// <summary>
        /// OBS_VAS_VOUCHER_INVALID_BLOCKED
        /// </summary>
        PetrolVasVoucherInvalidBlocked = 89,
        /// <summary>
        /// OBS_VAS_VOUCHER_EXPIRED
        /// </summary>
        PetrolVasVoucherExpired = 90,
        /// <summary>
        /// OBS_VAS_VOUCHER_CANT_BE_EVALUATED
        /// </summary>
        PetrolVasVoucherCannotBeEvaluated = 91,
        /// <summary>
        /// OBS_VAS_CUMULUS_SCANNED
        /// </summary>
        PetrolVasCumulusScanned = 92,
        /// <summary>
        /// OBS_VAS_DISCOUNT_BON_SCANNED
        /// </summary>
        PetrolVasDiscountBonScanned = 93,
        /// <summary>
        /// OBS_VAS_ENTER_SCANCODE
        /// </summary>
        PetrolVasEnterScancode = 94,
        /// <summary>
        /// OBS_VAS_DISCOUNT_VOUCHER_NOT_ACTIVE
        /// </summary>
        PetrolVasDiscountVoucherNotActive = 95,
        /// <summary>
        /// OBS_VAS_CLUBSMART_SCANNED
        /// </summary>
        PetrolVasClubsmartScanned = 96,
        /// <summary>
        /// OBS_VAS_GIFTCARD_ALREADY_ACTIVE
        /// </summary>
        PetrolVasGiftcardAlreadyActive = 97,
        /// <summary>
        /// OBS_VAS_GIFTCARD_NOT_POSSIBLE
        /// </summary>
        PetrolVasGiftcardNotPossible = 98,
        /// <summary>
        /// OBS_SERVICE_REQUIRED
        /// </summary>
        PetrolMaintenanceServiceRequired = 99,
        /// <summary>
        /// OBS_TECHNICAL_PROBLEM
        /// </summary>
        PetrolMaintenanceTechnicalProblem = 100,
        /// <summary>
        /// OBS_DOOR_OPEN
        /// </summary>
        PetrolMaintenanceDoorOpen = 101,
        /// <summary>
        /// OBS_COMM_FAILURE
        /// </summary>
        PetrolMaintenanceCommFailure = 102,
        /// <summary>
        /// OBS_HOST_OUT_OF_ORDER
        /// </summary>
        PetrolMaintenanceHostOutOfOrder = 103,
        /// <summary>
        /// The Post resources are 104 to 122, plus 144 and 149, which are declared further down in
        /// this group.
        /// </summary>
        PostNoRechargeCard = 104,
        PostShowPhoneNumberWithAmount = 105,
        PostEnterPhoneOrPrepaidNumber = 106,
        PostPhoneNumberTooLong = 107,
        PostPhoneNumberTooShort = 108,
        PostEnterPhoneNumber = 109,
        PostPleaseWait = 110,
        PostProcessingDeclined = 111,
        PostProcessingOk = 112,
        PostRegisterCard = 113,
        PostWelcomeCard = 114,
        PostShowPhoneNumber = 115,
        PostInterAccountTransfer = 116,
        PostInterAccountTransferConfirmation = 117,
        PostDisbursementFromAccount = 118,
        PostDepositOwnAccount = 119,
        /// <summary>
        /// A use case has finished or for other reasons no dialog is wanted 
        /// </summary>
        PostEmptyDialog = 120,
        PostPacketAcknowledgement = 121,
        PostPinEntry = 122,
        /// <summary>
        /// 144 and 149 are declared with the Post group, although Payback ends at 143 and Blik
        /// takes 145 to 148. A new resource must take a number above 154, not the next number in
        /// its group.
        /// </summary>
        PostConfirmCostsForUseCase = 144,
        PostQrcodeConfirmation = 149,
        /// <summary>
        /// 154 is the largest value in ResourceId.
        /// </summary>
        DangerousGoods = 154,
        /// <summary>
        /// Banking resources are 123 to 128, and MdbActivatePayment follows at 129.
        /// </summary>
        BankingInsertCard = 123,
        BankingPinCheck = 124,
        BankingShowSaldo = 125,
        BankingConfirmAmount = 126,
        BankingRemoveCard = 127,
        BankingWelcome = 128,
        MdbActivatePayment = 129,
        /// <summary>
        /// display will be used to show a message which does not fit into another resource text (e.g. ESC menu)
        /// </summary>
        CommonPleaseWait = 130,
        /// <summary>
        /// end of card usage displayed only the card was attended
        /// </summary>
        CommonRemoveCard = 131,
        /// <summary>
        /// The Common resources are 130 to 135, counting CommonPleaseWait and CommonRemoveCard
        /// above.
        /// </summary>
        CommonRegular = 132,
        CommonDataSaved = 133,
        CommonCardInitialized = 134,
        CommonCardDeinitialized = 135,
        /// <summary>
        /// Blik (145–148) is declared before Migros (136–140) and Payback (141–143), so this
        /// group's numbers are not in declaration order.
        /// </summary>
        BlikEnterCode = 145,
        BlikInvalidCode = 146,
        BlikTransactionAccepted = 147,
        BlikTransactionDeclined = 148,
        /// <summary>
        /// Migros resources are 136 to 140, and Payback follows at 141 to 143.
        /// </summary>
        MigrosGkkpinCheck = 136,
        MigrosPasscodeIncorrectRetry = 137,
        MigrosPasscodeIncorrectLastTry = 138,
        MigrosPasscodeIncorrectAbort = 139,
        MigrosPassodeOk = 140,
        PaybackReadCode = 141,
        PaybackShowBalance = 142,
        PaybackSpendPoints = 143,
        /// <summary>
        /// PresentSpecificCard (150) and SpecificCardReadOk (151) form a pair and are numbered in
        /// sequence.
        /// </summary>
        PresentSpecificCard = 150,
        SpecificCardReadOk = 151
    }
    /// <summary>
    /// <para>The value of the parameter/type in a GetResourceRequest</para>
    /// </summary>
    public enum ResourceParameterType
    {
        /// <summary>
        /// Default
        /// </summary>
        Unknown = 0,        // ECR -> Terminal
        /// <summary>
        /// CodeCheckType, CodeCheckKeyId and CodeCheckData (1–3) describe one code check and are
        /// listed in that order.
        /// </summary>
        CodeCheckType = 1,
        CodeCheckKeyId = 2,
        /// <summary>
        /// Tankcode or PIN
        /// </summary>
        CodeCheckData = 3,
        /// <summary>
        /// RegularData:  regular shop data request
        /// </summary>
        RegularDataQueryType = 4,
        /// <summary>
        /// RegularData: complete data set
        /// </summary>
        RegularData = 5,
        /// <summary>
        /// The three petrol card data slots are 6, 7 and 8, one number per slot.
        /// </summary>
        PetrolCardData1 = 6,
        PetrolCardData2 = 7,
        PetrolCardData3 = 8,
        ActiveReaders = 9,
        Exponent = 10,
        /// <summary>
        /// KeyModeF1 to KeyModeF3 are 11 to 13, matching the F1 to F3 keys reported by Reason (11
        /// to 13).
        /// </summary>
        KeyModeF1 = 11,
        KeyModeF2 = 12,
        KeyModeF3 = 13,
        PinRetryCounter = 14,
        Aid = 15
    }

    /// <summary>
    /// The result of a function from the ECR
    /// </summary>
    public enum ResponseType
    {
        /// <summary>
        /// Unknown (0) is the default when the terminal reported no response type.
        /// </summary>
        Unknown = 0,    //ECR <- Terminal
        Positive = 1,
        Negative = 2,
        CardRemoval = 3,
        Timeout = 4
    }
}
