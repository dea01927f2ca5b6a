/*
 * Translates between the library's ResourceId enum and the integer resource codes carried by the
 * protocol, in both directions, using two dictionaries that the static constructor fills once. One
 * table is keyed by enum member and is used to encode outgoing values. The other is keyed by code
 * and is used to decode incoming values. Both are filled with the same pairs in opposite
 * directions, so a value converted one way converts back to itself. convert(ResourceId) encodes,
 * convert(int) decodes and throws on an unmapped code, and convertIfValid decodes but returns
 * ResourceId.Unknown for an unmapped code.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// This class maps all the resource IDs possible in the SIXML protocol.
    /// </summary>
    public static class ResourceId
    {
        /// <summary>
        /// Encoding table, keyed by enum member and read only by convert(ResourceId).
        /// ResourceId.Unknown is never added here, so Unknown can come out of decoding but can't be
        /// encoded. For example, EnterMileage looks up 100.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.ResourceId, int> timApi2Protocol;
        /// <summary>
        /// Decoding table, keyed by protocol code and read by convert(int) and convertIfValid.
        /// Codes that fall between the listed values, such as 136, 609 or 2001, have no entry.
        /// Those are exactly the inputs on which the two int-based methods behave differently.
        /// </summary>
        private static Dictionary<int, SOLVEFEN.TimApi.Constants.ResourceId> protocol2TimApi;

        /// <summary>
        /// The runtime runs this once, before the first call to any convert method. Dictionary.Add
        /// throws ArgumentException when a key is already present. So a member listed twice in the
        /// first block, or a code listed twice in the second, makes this constructor fail. The
        /// runtime then reports TypeInitializationException, and every later use of the class fails
        /// the same way. A new resource needs one Add in each block. If it goes into only one,
        /// encoding and decoding disagree for that value.
        /// </summary>
        static ResourceId()
        {
            // The encoding table is filled first. The order of the two blocks has no effect,
            // because neither block reads the other table.
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ResourceId, int>();
            // Codes 100 to 135 follow one after another with no gaps, one per member from
            // EnterMileage to WorkOrderPoNo, which makes 36 entries. So convert(EnterMileage)
            // returns 100 and convert(WorkOrderPoNo) returns 135.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.EnterMileage, 100); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.EnterCarNumber, 101); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.EnterDriverCode, 102); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.EnterFleetId, 103); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.SelectPump, 104); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.SelectWashingStation, 105); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.SelectProgram, 106); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.SelectProduct, 107); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.LoadCard, 108); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.ReadCode, 109); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.CheckCode, 110); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.EnterAdditionalInformation, 111); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.EnterCostCenter, 112); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.EnterEmployeeNumber, 113); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.EnterLicensePlate, 114); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.EnterProjectNumber, 115); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPrintReceipt, 116); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolRemoveCard, 117); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolOutOfOrder, 118); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolInvalidEntry, 119); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolRefuelAtPump, 120); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolSeeOtherScreen, 121); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPleaseRefuel, 122); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPleaseRefuelForAmt, 123); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolInsertCard, 124); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPleaseWait, 125); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolLastCodeTry, 126); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCodeTriesLeft, 127); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolNoCodeTriesLeft, 128); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCodeIncorrect, 129); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolLastTankcodeTry, 130); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolTankcodeTriesLeft, 131); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolNoMoreTankcodeTriesLeft, 132); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolTankcodeIncorrect, 133); 
            // UnencryptedIdNo and WorkOrderPoNo take 134 and 135, continuing the same run rather
            // than starting a new block.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.UnencryptedIdNo, 134); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.WorkOrderPoNo, 135); 
            // The next code is 601; nothing from 136 to 600 is assigned. Inside the 601 to 620
            // run, 609 is skipped. PetrolCardRefusedByHost gets 608 and the next member,
            // PetrolCardWithoutPaymentFunction, gets 610. The block therefore holds 19 members,
            // not 20.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardInverted, 601); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardOutOfOrder, 602); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardNotAuthorised, 603); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardUnknown, 604); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardExpired, 605); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardBlocked, 606); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardRefused, 607); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardRefusedByHost, 608); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardWithoutPaymentFunction, 610); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardOperationAborted, 611); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardProductNotAllowed, 612); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardProductNotAvailable, 613); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardAmountTooLow, 614); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardTransctionStillInProgress, 615); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardLimitReached, 616); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardPersonalisationCard, 617); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardDualCardSystem, 618); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardInsertSecondCard, 619); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardDualCardSystemInsertSecondCard, 620); 
            // This run uses 651 to 657 without gaps, leaving 621 to 650 unassigned.
            // PetrolPumpPressOk at 657 is the last code below 700.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpNotAvailable, 651); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpNoPumpFree, 652); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpStoppedRefueling, 653); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpRefuelingInProgress, 654); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpProductNotAvailable, 655); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpRefuelingAborted, 656); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpPressOk, 657); 
            // Four members take 701 to 704. Codes 658 to 700 have no entry, so a peer sending one
            // of them hits the unmapped path on decode.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolWelcomeClosed, 701); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolWelcome, 702); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolWelcomeShopOpen, 703); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolWelcomeInsertCardReceiptNotAvailable, 704); 
            // 751 to 761 form an unbroken run of eleven. The last three members, the
            // receipt-language ones, share that run instead of starting a new block.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteInsertBanknote, 751); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteCreditAmount, 752); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteCreditAmountInsertBanknote, 753); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteNoCredit, 754); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteOrCards, 755); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteOnly, 756); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteCardsOnly, 757); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteCreditAmountPumpPressOk, 758); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolTrxBanknoteReceiptLanguage, 759); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolTrxReceiptLanguage, 760); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolInsertCardReceiptLanguage, 761); 
            // 801 to 805. The member names here use the spelling PetrolPaymen, and the entries
            // must match the enum exactly as spelled for this to compile.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPaymentInShop, 801); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPaymentInShopPressBtn, 802); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPaymentAtPumpPressBtn, 803); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPaymenSelectShopPump, 804); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPaymenSeeOtherDisplay, 805); 
            // 851 to 854, four contiguous codes.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPrintReceiptNotAvailable, 851); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPrintPressKeyForSafeReceipt, 852); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPrintOutOfOrder, 853); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolPrintReceiptInPrint, 854); 
            // 901 to 914 form the largest contiguous run after the 100-based block, fourteen
            // members with no gap.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVas, 901); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasAmountCheckingScancode, 902); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasWaitCheckingScancode, 903); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasVoucherUsedUp, 904); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasVoucherInvalidBlocked, 905); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasVoucherExpired, 906); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasVoucherCannotBeEvaluated, 907); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasCumulusScanned, 908); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasDiscountBonScanned, 909); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasEnterScancode, 910); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasDiscountVoucherNotActive, 911); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasClubsmartScanned, 912); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasGiftcardAlreadyActive, 913); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasGiftcardNotPossible, 914); 
            // 951 to 955 close the three-digit range. The next assigned code is 1000.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolMaintenanceServiceRequired, 951); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolMaintenanceTechnicalProblem, 952); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolMaintenanceDoorOpen, 953); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolMaintenanceCommFailure, 954); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PetrolMaintenanceHostOutOfOrder, 955); 
            // Codes become four digits from here. The int key type covers them with no special
            // handling. 1000 to 1021 run without a gap, including DangerousGoods at 1021, whose
            // name doesn't share the prefix of its neighbours.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostNoRechargeCard, 1000); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostShowPhoneNumberWithAmount, 1001); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostEnterPhoneOrPrepaidNumber, 1002); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostPhoneNumberTooLong, 1003); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostPhoneNumberTooShort, 1004); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostEnterPhoneNumber, 1005); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostPleaseWait, 1006); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostProcessingDeclined, 1007); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostProcessingOk, 1008); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostRegisterCard, 1009); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostWelcomeCard, 1010); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostShowPhoneNumber, 1011); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostInterAccountTransfer, 1012); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostInterAccountTransferConfirmation, 1013); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostDisbursementFromAccount, 1014); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostDepositOwnAccount, 1015); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostEmptyDialog, 1016); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostPacketAcknowledgement, 1017); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostPinEntry, 1018); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostConfirmCostsForUseCase, 1019); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PostQrcodeConfirmation, 1020); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.DangerousGoods, 1021); 
            // 1100 to 1105, six contiguous codes. 1022 to 1099 are unassigned.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.BankingInsertCard, 1100); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.BankingPinCheck, 1101); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.BankingShowSaldo, 1102); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.BankingConfirmAmount, 1103); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.BankingRemoveCard, 1104); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.BankingWelcome, 1105); 
            // 2000 is a single entry with no neighbours. Everything from 1106 to 1999 and from
            // 2001 to 2999 decodes as unmapped.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.MdbActivatePayment, 2000); 
            // These six Adds arrive in the order 3001, 3005, 3000, 3002, 3003, 3004. Dictionary
            // lookup does not depend on insertion order, so the result is the same as sorted
            // order. Together the six cover 3000 to 3005 with no gap.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.CommonPleaseWait, 3001); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.CommonRemoveCard, 3005); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.CommonRegular, 3000); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.CommonDataSaved, 3002); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.CommonCardInitialized, 3003); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.CommonCardDeinitialized, 3004); 
            // 4000 to 4003, four contiguous codes.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.BlikEnterCode, 4000); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.BlikInvalidCode, 4001); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.BlikTransactionAccepted, 4002); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.BlikTransactionDeclined, 4003); 
            // The remaining blocks are added out of numeric order: 4500 to 4504, then 4600 to
            // 4602, then 4100 to 4101. As with the 3000 block, only the key and value of each pair
            // matter, not where the Add sits. The member name MigrosPassodeOk is used exactly as
            // the enum spells it.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.MigrosGkkpinCheck, 4500); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.MigrosPasscodeIncorrectRetry, 4501); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.MigrosPasscodeIncorrectLastTry, 4502); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.MigrosPasscodeIncorrectAbort, 4503); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.MigrosPassodeOk, 4504); 
            // 4600 to 4602, three contiguous codes.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PaybackReadCode, 4600); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PaybackShowBalance, 4601); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PaybackSpendPoints, 4602); 
            // These two come last in the list, although numerically they lie between 4003 and
            // 4500. In total the encoding table ends with 154 entries.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.PresentSpecificCard, 4100); 
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResourceId.SpecificCardReadOk, 4101); 
            // The decoding table is built from the same pairs, with key and value swapped. The two
            // tables catch different mistakes when entries are edited. A code accidentally given
            // to two members passes the encoding block but throws here on the second Add. One
            // member given two codes throws in the encoding block instead.
            protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Constants.ResourceId>();
            // Round trip example: convert(100) returns EnterMileage, and convert(EnterMileage)
            // returns 100. The entries here follow the encoding block one for one.
            protocol2TimApi.Add(100, SOLVEFEN.TimApi.Constants.ResourceId.EnterMileage); 
            protocol2TimApi.Add(101, SOLVEFEN.TimApi.Constants.ResourceId.EnterCarNumber); 
            protocol2TimApi.Add(102, SOLVEFEN.TimApi.Constants.ResourceId.EnterDriverCode); 
            protocol2TimApi.Add(103, SOLVEFEN.TimApi.Constants.ResourceId.EnterFleetId); 
            protocol2TimApi.Add(104, SOLVEFEN.TimApi.Constants.ResourceId.SelectPump); 
            protocol2TimApi.Add(105, SOLVEFEN.TimApi.Constants.ResourceId.SelectWashingStation); 
            protocol2TimApi.Add(106, SOLVEFEN.TimApi.Constants.ResourceId.SelectProgram); 
            protocol2TimApi.Add(107, SOLVEFEN.TimApi.Constants.ResourceId.SelectProduct); 
            protocol2TimApi.Add(108, SOLVEFEN.TimApi.Constants.ResourceId.LoadCard); 
            protocol2TimApi.Add(109, SOLVEFEN.TimApi.Constants.ResourceId.ReadCode); 
            protocol2TimApi.Add(110, SOLVEFEN.TimApi.Constants.ResourceId.CheckCode); 
            protocol2TimApi.Add(111, SOLVEFEN.TimApi.Constants.ResourceId.EnterAdditionalInformation); 
            protocol2TimApi.Add(112, SOLVEFEN.TimApi.Constants.ResourceId.EnterCostCenter); 
            protocol2TimApi.Add(113, SOLVEFEN.TimApi.Constants.ResourceId.EnterEmployeeNumber); 
            protocol2TimApi.Add(114, SOLVEFEN.TimApi.Constants.ResourceId.EnterLicensePlate); 
            protocol2TimApi.Add(115, SOLVEFEN.TimApi.Constants.ResourceId.EnterProjectNumber); 
            protocol2TimApi.Add(116, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPrintReceipt); 
            protocol2TimApi.Add(117, SOLVEFEN.TimApi.Constants.ResourceId.PetrolRemoveCard); 
            protocol2TimApi.Add(118, SOLVEFEN.TimApi.Constants.ResourceId.PetrolOutOfOrder); 
            protocol2TimApi.Add(119, SOLVEFEN.TimApi.Constants.ResourceId.PetrolInvalidEntry); 
            protocol2TimApi.Add(120, SOLVEFEN.TimApi.Constants.ResourceId.PetrolRefuelAtPump); 
            protocol2TimApi.Add(121, SOLVEFEN.TimApi.Constants.ResourceId.PetrolSeeOtherScreen); 
            protocol2TimApi.Add(122, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPleaseRefuel); 
            protocol2TimApi.Add(123, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPleaseRefuelForAmt); 
            protocol2TimApi.Add(124, SOLVEFEN.TimApi.Constants.ResourceId.PetrolInsertCard); 
            protocol2TimApi.Add(125, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPleaseWait); 
            protocol2TimApi.Add(126, SOLVEFEN.TimApi.Constants.ResourceId.PetrolLastCodeTry); 
            protocol2TimApi.Add(127, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCodeTriesLeft); 
            protocol2TimApi.Add(128, SOLVEFEN.TimApi.Constants.ResourceId.PetrolNoCodeTriesLeft); 
            protocol2TimApi.Add(129, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCodeIncorrect); 
            protocol2TimApi.Add(130, SOLVEFEN.TimApi.Constants.ResourceId.PetrolLastTankcodeTry); 
            protocol2TimApi.Add(131, SOLVEFEN.TimApi.Constants.ResourceId.PetrolTankcodeTriesLeft); 
            protocol2TimApi.Add(132, SOLVEFEN.TimApi.Constants.ResourceId.PetrolNoMoreTankcodeTriesLeft); 
            protocol2TimApi.Add(133, SOLVEFEN.TimApi.Constants.ResourceId.PetrolTankcodeIncorrect); 
            protocol2TimApi.Add(134, SOLVEFEN.TimApi.Constants.ResourceId.UnencryptedIdNo); 
            // After 135 the decoding table has nothing until 601. A received 136 or 500 finds no
            // key, so convert(int) throws and convertIfValid returns Unknown.
            protocol2TimApi.Add(135, SOLVEFEN.TimApi.Constants.ResourceId.WorkOrderPoNo); 
            // In the card run, 609 is missing here as well. Decoding 609 takes the unmapped path,
            // while 608 and 610 decode to their members.
            protocol2TimApi.Add(601, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardInverted); 
            protocol2TimApi.Add(602, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardOutOfOrder); 
            protocol2TimApi.Add(603, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardNotAuthorised); 
            protocol2TimApi.Add(604, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardUnknown); 
            protocol2TimApi.Add(605, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardExpired); 
            protocol2TimApi.Add(606, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardBlocked); 
            protocol2TimApi.Add(607, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardRefused); 
            protocol2TimApi.Add(608, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardRefusedByHost); 
            protocol2TimApi.Add(610, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardWithoutPaymentFunction); 
            protocol2TimApi.Add(611, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardOperationAborted); 
            protocol2TimApi.Add(612, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardProductNotAllowed); 
            protocol2TimApi.Add(613, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardProductNotAvailable); 
            protocol2TimApi.Add(614, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardAmountTooLow); 
            protocol2TimApi.Add(615, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardTransctionStillInProgress); 
            protocol2TimApi.Add(616, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardLimitReached); 
            protocol2TimApi.Add(617, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardPersonalisationCard); 
            protocol2TimApi.Add(618, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardDualCardSystem); 
            protocol2TimApi.Add(619, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardInsertSecondCard); 
            protocol2TimApi.Add(620, SOLVEFEN.TimApi.Constants.ResourceId.PetrolCardDualCardSystemInsertSecondCard); 
            // 651 to 657 as in the encoding table; 621 to 650 decode as unmapped.
            protocol2TimApi.Add(651, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpNotAvailable); 
            protocol2TimApi.Add(652, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpNoPumpFree); 
            protocol2TimApi.Add(653, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpStoppedRefueling); 
            protocol2TimApi.Add(654, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpRefuelingInProgress); 
            protocol2TimApi.Add(655, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpProductNotAvailable); 
            protocol2TimApi.Add(656, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpRefuelingAborted); 
            protocol2TimApi.Add(657, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPumpPressOk); 
            protocol2TimApi.Add(701, SOLVEFEN.TimApi.Constants.ResourceId.PetrolWelcomeClosed); 
            protocol2TimApi.Add(702, SOLVEFEN.TimApi.Constants.ResourceId.PetrolWelcome); 
            protocol2TimApi.Add(703, SOLVEFEN.TimApi.Constants.ResourceId.PetrolWelcomeShopOpen); 
            protocol2TimApi.Add(704, SOLVEFEN.TimApi.Constants.ResourceId.PetrolWelcomeInsertCardReceiptNotAvailable); 
            protocol2TimApi.Add(751, SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteInsertBanknote); 
            protocol2TimApi.Add(752, SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteCreditAmount); 
            protocol2TimApi.Add(753, SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteCreditAmountInsertBanknote); 
            protocol2TimApi.Add(754, SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteNoCredit); 
            protocol2TimApi.Add(755, SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteOrCards); 
            protocol2TimApi.Add(756, SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteOnly); 
            protocol2TimApi.Add(757, SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteCardsOnly); 
            protocol2TimApi.Add(758, SOLVEFEN.TimApi.Constants.ResourceId.PetrolBanknoteCreditAmountPumpPressOk); 
            protocol2TimApi.Add(759, SOLVEFEN.TimApi.Constants.ResourceId.PetrolTrxBanknoteReceiptLanguage); 
            protocol2TimApi.Add(760, SOLVEFEN.TimApi.Constants.ResourceId.PetrolTrxReceiptLanguage); 
            protocol2TimApi.Add(761, SOLVEFEN.TimApi.Constants.ResourceId.PetrolInsertCardReceiptLanguage); 
            protocol2TimApi.Add(801, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPaymentInShop); 
            protocol2TimApi.Add(802, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPaymentInShopPressBtn); 
            protocol2TimApi.Add(803, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPaymentAtPumpPressBtn); 
            protocol2TimApi.Add(804, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPaymenSelectShopPump); 
            protocol2TimApi.Add(805, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPaymenSeeOtherDisplay); 
            protocol2TimApi.Add(851, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPrintReceiptNotAvailable); 
            protocol2TimApi.Add(852, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPrintPressKeyForSafeReceipt); 
            protocol2TimApi.Add(853, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPrintOutOfOrder); 
            protocol2TimApi.Add(854, SOLVEFEN.TimApi.Constants.ResourceId.PetrolPrintReceiptInPrint); 
            // 901 to 914 mirror the encoding entries. For example, convert(906) returns
            // PetrolVasVoucherExpired.
            protocol2TimApi.Add(901, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVas); 
            protocol2TimApi.Add(902, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasAmountCheckingScancode); 
            protocol2TimApi.Add(903, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasWaitCheckingScancode); 
            protocol2TimApi.Add(904, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasVoucherUsedUp); 
            protocol2TimApi.Add(905, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasVoucherInvalidBlocked); 
            protocol2TimApi.Add(906, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasVoucherExpired); 
            protocol2TimApi.Add(907, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasVoucherCannotBeEvaluated); 
            protocol2TimApi.Add(908, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasCumulusScanned); 
            protocol2TimApi.Add(909, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasDiscountBonScanned); 
            protocol2TimApi.Add(910, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasEnterScancode); 
            protocol2TimApi.Add(911, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasDiscountVoucherNotActive); 
            protocol2TimApi.Add(912, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasClubsmartScanned); 
            protocol2TimApi.Add(913, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasGiftcardAlreadyActive); 
            protocol2TimApi.Add(914, SOLVEFEN.TimApi.Constants.ResourceId.PetrolVasGiftcardNotPossible); 
            protocol2TimApi.Add(951, SOLVEFEN.TimApi.Constants.ResourceId.PetrolMaintenanceServiceRequired); 
            protocol2TimApi.Add(952, SOLVEFEN.TimApi.Constants.ResourceId.PetrolMaintenanceTechnicalProblem); 
            protocol2TimApi.Add(953, SOLVEFEN.TimApi.Constants.ResourceId.PetrolMaintenanceDoorOpen); 
            protocol2TimApi.Add(954, SOLVEFEN.TimApi.Constants.ResourceId.PetrolMaintenanceCommFailure); 
            protocol2TimApi.Add(955, SOLVEFEN.TimApi.Constants.ResourceId.PetrolMaintenanceHostOutOfOrder); 
            // Four-digit codes start here. 1000 to 1021 are contiguous, so any code from 1022 up
            // to 1099 is unmapped.
            protocol2TimApi.Add(1000, SOLVEFEN.TimApi.Constants.ResourceId.PostNoRechargeCard); 
            protocol2TimApi.Add(1001, SOLVEFEN.TimApi.Constants.ResourceId.PostShowPhoneNumberWithAmount); 
            protocol2TimApi.Add(1002, SOLVEFEN.TimApi.Constants.ResourceId.PostEnterPhoneOrPrepaidNumber); 
            protocol2TimApi.Add(1003, SOLVEFEN.TimApi.Constants.ResourceId.PostPhoneNumberTooLong); 
            protocol2TimApi.Add(1004, SOLVEFEN.TimApi.Constants.ResourceId.PostPhoneNumberTooShort); 
            protocol2TimApi.Add(1005, SOLVEFEN.TimApi.Constants.ResourceId.PostEnterPhoneNumber); 
            protocol2TimApi.Add(1006, SOLVEFEN.TimApi.Constants.ResourceId.PostPleaseWait); 
            protocol2TimApi.Add(1007, SOLVEFEN.TimApi.Constants.ResourceId.PostProcessingDeclined); 
            protocol2TimApi.Add(1008, SOLVEFEN.TimApi.Constants.ResourceId.PostProcessingOk); 
            protocol2TimApi.Add(1009, SOLVEFEN.TimApi.Constants.ResourceId.PostRegisterCard); 
            protocol2TimApi.Add(1010, SOLVEFEN.TimApi.Constants.ResourceId.PostWelcomeCard); 
            protocol2TimApi.Add(1011, SOLVEFEN.TimApi.Constants.ResourceId.PostShowPhoneNumber); 
            protocol2TimApi.Add(1012, SOLVEFEN.TimApi.Constants.ResourceId.PostInterAccountTransfer); 
            protocol2TimApi.Add(1013, SOLVEFEN.TimApi.Constants.ResourceId.PostInterAccountTransferConfirmation); 
            protocol2TimApi.Add(1014, SOLVEFEN.TimApi.Constants.ResourceId.PostDisbursementFromAccount); 
            protocol2TimApi.Add(1015, SOLVEFEN.TimApi.Constants.ResourceId.PostDepositOwnAccount); 
            protocol2TimApi.Add(1016, SOLVEFEN.TimApi.Constants.ResourceId.PostEmptyDialog); 
            protocol2TimApi.Add(1017, SOLVEFEN.TimApi.Constants.ResourceId.PostPacketAcknowledgement); 
            protocol2TimApi.Add(1018, SOLVEFEN.TimApi.Constants.ResourceId.PostPinEntry); 
            protocol2TimApi.Add(1019, SOLVEFEN.TimApi.Constants.ResourceId.PostConfirmCostsForUseCase); 
            protocol2TimApi.Add(1020, SOLVEFEN.TimApi.Constants.ResourceId.PostQrcodeConfirmation); 
            protocol2TimApi.Add(1021, SOLVEFEN.TimApi.Constants.ResourceId.DangerousGoods); 
            // 1100 to 1105. For example, convert(1102) returns BankingShowSaldo.
            protocol2TimApi.Add(1100, SOLVEFEN.TimApi.Constants.ResourceId.BankingInsertCard); 
            protocol2TimApi.Add(1101, SOLVEFEN.TimApi.Constants.ResourceId.BankingPinCheck); 
            protocol2TimApi.Add(1102, SOLVEFEN.TimApi.Constants.ResourceId.BankingShowSaldo); 
            protocol2TimApi.Add(1103, SOLVEFEN.TimApi.Constants.ResourceId.BankingConfirmAmount); 
            protocol2TimApi.Add(1104, SOLVEFEN.TimApi.Constants.ResourceId.BankingRemoveCard); 
            protocol2TimApi.Add(1105, SOLVEFEN.TimApi.Constants.ResourceId.BankingWelcome); 
            // 2000 is the only key between 1106 and 2999.
            protocol2TimApi.Add(2000, SOLVEFEN.TimApi.Constants.ResourceId.MdbActivatePayment); 
            // The order matches the encoding block's 3001, 3005, 3000 sequence, which lets the two
            // lists be compared pair by pair. Lookups are unaffected by it.
            protocol2TimApi.Add(3001, SOLVEFEN.TimApi.Constants.ResourceId.CommonPleaseWait); 
            protocol2TimApi.Add(3005, SOLVEFEN.TimApi.Constants.ResourceId.CommonRemoveCard); 
            protocol2TimApi.Add(3000, SOLVEFEN.TimApi.Constants.ResourceId.CommonRegular); 
            protocol2TimApi.Add(3002, SOLVEFEN.TimApi.Constants.ResourceId.CommonDataSaved); 
            protocol2TimApi.Add(3003, SOLVEFEN.TimApi.Constants.ResourceId.CommonCardInitialized); 
            protocol2TimApi.Add(3004, SOLVEFEN.TimApi.Constants.ResourceId.CommonCardDeinitialized); 
            // 4000 to 4003 decode to the four members listed in the same order as the encoding
            // block.
            protocol2TimApi.Add(4000, SOLVEFEN.TimApi.Constants.ResourceId.BlikEnterCode); 
            protocol2TimApi.Add(4001, SOLVEFEN.TimApi.Constants.ResourceId.BlikInvalidCode); 
            protocol2TimApi.Add(4002, SOLVEFEN.TimApi.Constants.ResourceId.BlikTransactionAccepted); 
            protocol2TimApi.Add(4003, SOLVEFEN.TimApi.Constants.ResourceId.BlikTransactionDeclined); 
            // 4500 to 4504, then 4600 to 4602, then 4100 and 4101, in the same out-of-order
            // sequence as above. A code such as 4505 or 4102 finds no key.
            protocol2TimApi.Add(4500, SOLVEFEN.TimApi.Constants.ResourceId.MigrosGkkpinCheck); 
            protocol2TimApi.Add(4501, SOLVEFEN.TimApi.Constants.ResourceId.MigrosPasscodeIncorrectRetry); 
            protocol2TimApi.Add(4502, SOLVEFEN.TimApi.Constants.ResourceId.MigrosPasscodeIncorrectLastTry); 
            protocol2TimApi.Add(4503, SOLVEFEN.TimApi.Constants.ResourceId.MigrosPasscodeIncorrectAbort); 
            protocol2TimApi.Add(4504, SOLVEFEN.TimApi.Constants.ResourceId.MigrosPassodeOk); 
            protocol2TimApi.Add(4600, SOLVEFEN.TimApi.Constants.ResourceId.PaybackReadCode); 
            protocol2TimApi.Add(4601, SOLVEFEN.TimApi.Constants.ResourceId.PaybackShowBalance); 
            protocol2TimApi.Add(4602, SOLVEFEN.TimApi.Constants.ResourceId.PaybackSpendPoints); 
            protocol2TimApi.Add(4100, SOLVEFEN.TimApi.Constants.ResourceId.PresentSpecificCard); 
            // This is the final pair. After it neither table is changed again, since both fields
            // are private and no method in the class calls Add, Remove or Clear.
            protocol2TimApi.Add(4101, SOLVEFEN.TimApi.Constants.ResourceId.SpecificCardReadOk); 
        }

        /// <summary>
        /// Convert from <see cref="SOLVEFEN.TimApi.Constants.ResourceId"/> to protocol value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The protocol value.</returns>
        public static int convert(SOLVEFEN.TimApi.Constants.ResourceId value)
        {
            // The indexer throws KeyNotFoundException for any member with no entry, and there is
            // no fallback code. That includes ResourceId.Unknown and any enum value produced by
            // casting an integer that matches no listed member. Example: PetrolCardExpired returns
            // 605, and CommonRegular returns 3000. An int argument binds to the other overload,
            // because int is an exact match for it.
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Convert from protocol to <see cref="SOLVEFEN.TimApi.Constants.ResourceId"/> value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The <see cref="SOLVEFEN.TimApi.Constants.ResourceId"/> value.</returns>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException" />
        public static SOLVEFEN.TimApi.Constants.ResourceId convert(int value)
        {
            // Strict decode with no membership check. A code not in the table, for example 0, 136,
            // 609 or 2001, throws KeyNotFoundException. A caller that may receive codes outside
            // the table must catch that exception or call convertIfValid instead. Example: 1102
            // returns BankingShowSaldo.
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Convert from protocol to <see cref="SOLVEFEN.TimApi.Constants.ResourceId"/> value without exception handling.
        /// If the value doesn't exist in the protocol, the function returns the TimApi enum value 
        /// <see cref="SOLVEFEN.TimApi.Constants.ResourceId.Unknown"/>.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The <see cref="SOLVEFEN.TimApi.Constants.ResourceId"/> value.</returns>
        public static SOLVEFEN.TimApi.Constants.ResourceId convertIfValid(int value)
        {
            // Checks membership first, so an unmapped code never reaches the indexer. This turns
            // the exception that convert(int) would raise into an ordinary return value. Example:
            // 609 is absent, so the check fails and the method returns Unknown.
            if (!protocol2TimApi.ContainsKey(value))
            {
                // Unknown is not a key in the encoding table. So if a caller passes this result to
                // convert(ResourceId) to echo it back, that call throws KeyNotFoundException; an
                // unmapped code can't be encoded again through this class.
                return SOLVEFEN.TimApi.Constants.ResourceId.Unknown;
            }

            // Reached only after ContainsKey confirmed the key, so this indexer can't throw here.
            // Example: 3000 passes the check and returns CommonRegular.
            return protocol2TimApi[value];
        }
    }
}
