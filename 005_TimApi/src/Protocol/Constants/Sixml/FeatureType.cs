/*
 * Maps terminal feature identifiers between a TimApi enumeration and the string names used in the
 * sixml protocol. A static constructor fills two dictionaries once, one for each direction. The
 * two convert overloads are plain lookups into those dictionaries, so convert(Enum.Ep2Dcc) gives
 * "ep2:Dcc" and convert("ep2:Dcc") gives Ep2Dcc. The tables are kept as mirror images by hand. A
 * member added to the enumeration needs an entry in both tables, or the direction without an entry
 * throws on lookup.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class FeatureType
    {
        /// <summary>
        /// Members take implicit values counting up from zero in declaration order: Unknown is 0,
        /// AccessibilityOptions is 1, and so on. Inserting a member anywhere but the end changes
        /// the number of every member after it. Unknown has no protocol name in either table, so it
        /// can't be converted in either direction.
        /// </summary>
        public enum Enum
        {
            Unknown,
            AccessibilityOptions,
            ConfiguredFinancialTransactions,
            CredentialOnFile,
            CtapAvailable,
            DeferredAuthorisation,
            Ep2AgeCheck,
            Ep2Available,
            Ep2CredentialOnFile,
            Ep2Dcc,
            Ep2DeclinedReceipts,
            Ep2DeferredAuthorisation,
            Ep2GiftcardFunctions,
            Ep2Installment,
            Ep2MultiAccountSelection,
            Ep2MultiContractSelection,
            Ep2ReferencedTransactions,
            HardwareDisplayCardholderInstalled,
            HardwareDisplayMerchantInstalled,
            HardwareListSupportedDisplayLanguages,
            HardwarePrinterInstalled,
            HardwareSettingDisplayBrightness,
            HardwareSettingDisplayContrast,
            HardwareSettingPowerManagementMode,
            HardwareSettingTonesAlert,
            HardwareSettingTonesKeypad,
            LicenseBitmap,
            OwnRisk2Transactions,
            PaymentAccountSelection,
            PaymentDcc,
            PaymentDeclinedReceipts,
            PaymentMcr,
            PaymentPartialApproval,
            PaymentPartialCommit,
            PaymentSurcharge,
            SixmlAdminFunctions,
            SixmlAllowClosedCardInsertion,
            SixmlAutoCommit,
            SixmlAutoShiftManagement,
            SixmlAutoShutterManagement,
            SixmlCustomInitTransactionScreen,
            SixmlDialogFunctions,
            SixmlFastNotificationMode,
            SixmlFinancialTransactions,
            SixmlGuides,
            SixmlLongEcrInfoSupported,
            SixmlNonFinancialTransactions,
            SixmlPersistentState,
            SixmlProtocolLevel,
            SixmlRemoteFunctions,
            SixmlRequestRepetition,
            SixmlSleepTimer,
            SixmlStatusFunctions,
            SixmlSwUpdateInformation,
            SixmlWakeUp,
            ThirdPartyApps
        };

        /// <summary>
        /// Enum-to-string table used by convert(Enum). It holds every member except Unknown.
        /// Protocol names are either bare, such as "LicenseBitmap", or carry a group prefix before
        /// a colon, such as "hardware:" or "payment:".
        /// </summary>
        private static Dictionary<Enum, string> timApi2Protocol;
        /// <summary>
        /// String-to-enum table used by convert(string). Its keys are exactly the values of
        /// timApi2Protocol. The default string comparer is used, so lookups are case-sensitive and
        /// "EP2:Dcc" doesn't match "ep2:Dcc".
        /// </summary>
        private static Dictionary<string, Enum> protocol2TimApi;

        /// <summary>
        /// Runs once, before the first use of the class. Dictionary.Add throws on a duplicate key,
        /// so repeating a member or a name here makes the type initializer fail. After that, every
        /// later access to FeatureType throws TypeInitializationException.
        /// </summary>
        static FeatureType()
        {
            // The two tables are built independently; neither block reads the other, so their
            // relative order has no effect.
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.AccessibilityOptions, "AccessibilityOptions");
            timApi2Protocol.Add(Enum.ConfiguredFinancialTransactions, "ConfiguredFinancialTransactions");
            timApi2Protocol.Add(Enum.CredentialOnFile, "CredentialOnFile");
            timApi2Protocol.Add(Enum.CtapAvailable, "CtapAvailable");
            timApi2Protocol.Add(Enum.DeferredAuthorisation, "DeferredAuthorisation");
            // Prefixed names follow the enum name with the prefix lowercased and a colon inserted,
            // so Ep2AgeCheck becomes "ep2:AgeCheck" and HardwarePrinterInstalled becomes
            // "hardware:PrinterInstalled".
            timApi2Protocol.Add(Enum.Ep2AgeCheck, "ep2:AgeCheck");
            timApi2Protocol.Add(Enum.Ep2Available, "ep2:Available");
            timApi2Protocol.Add(Enum.Ep2CredentialOnFile, "ep2:CredentialOnFile");
            timApi2Protocol.Add(Enum.Ep2Dcc, "ep2:Dcc");
            timApi2Protocol.Add(Enum.Ep2DeclinedReceipts, "ep2:DeclinedReceipts");
            timApi2Protocol.Add(Enum.Ep2DeferredAuthorisation, "ep2:DeferredAuthorisation");
            timApi2Protocol.Add(Enum.Ep2GiftcardFunctions, "ep2:GiftcardFunctions");
            timApi2Protocol.Add(Enum.Ep2Installment, "ep2:Installment");
            timApi2Protocol.Add(Enum.Ep2MultiAccountSelection, "ep2:MultiAccountSelection");
            timApi2Protocol.Add(Enum.Ep2MultiContractSelection, "ep2:MultiContractSelection");
            timApi2Protocol.Add(Enum.Ep2ReferencedTransactions, "ep2:ReferencedTransactions");
            timApi2Protocol.Add(Enum.HardwareDisplayCardholderInstalled, "hardware:DisplayCardholderInstalled");
            timApi2Protocol.Add(Enum.HardwareDisplayMerchantInstalled, "hardware:DisplayMerchantInstalled");
            timApi2Protocol.Add(Enum.HardwareListSupportedDisplayLanguages, "hardware:ListSupportedDisplayLanguages");
            timApi2Protocol.Add(Enum.HardwarePrinterInstalled, "hardware:PrinterInstalled");
            timApi2Protocol.Add(Enum.HardwareSettingDisplayBrightness, "hardware:SettingDisplayBrightness");
            timApi2Protocol.Add(Enum.HardwareSettingDisplayContrast, "hardware:SettingDisplayContrast");
            timApi2Protocol.Add(Enum.HardwareSettingPowerManagementMode, "hardware:SettingPowerManagementMode");
            timApi2Protocol.Add(Enum.HardwareSettingTonesAlert, "hardware:SettingTonesAlert");
            timApi2Protocol.Add(Enum.HardwareSettingTonesKeypad, "hardware:SettingTonesKeypad");
            timApi2Protocol.Add(Enum.LicenseBitmap, "LicenseBitmap");
            timApi2Protocol.Add(Enum.OwnRisk2Transactions, "ownrisk2:Transactions");
            timApi2Protocol.Add(Enum.PaymentAccountSelection, "payment:AccountSelection");
            timApi2Protocol.Add(Enum.PaymentDcc, "payment:Dcc");
            timApi2Protocol.Add(Enum.PaymentDeclinedReceipts, "payment:DeclinedReceipts");
            timApi2Protocol.Add(Enum.PaymentMcr, "payment:Mcr");
            timApi2Protocol.Add(Enum.PaymentPartialApproval, "payment:PartialApproval");
            timApi2Protocol.Add(Enum.PaymentPartialCommit, "payment:PartialCommit");
            timApi2Protocol.Add(Enum.PaymentSurcharge, "payment:Surcharge");
            timApi2Protocol.Add(Enum.SixmlAdminFunctions, "sixml:AdminFunctions");
            timApi2Protocol.Add(Enum.SixmlAllowClosedCardInsertion, "sixml:AllowClosedCardInsertion");
            timApi2Protocol.Add(Enum.SixmlAutoCommit, "sixml:AutoCommit");
            timApi2Protocol.Add(Enum.SixmlAutoShiftManagement, "sixml:AutoShiftManagement");
            timApi2Protocol.Add(Enum.SixmlAutoShutterManagement, "sixml:AutoShutterManagement");
            timApi2Protocol.Add(Enum.SixmlCustomInitTransactionScreen, "sixml:CustomInitTransactionScreen");
            timApi2Protocol.Add(Enum.SixmlDialogFunctions, "sixml:DialogFunctions");
            timApi2Protocol.Add(Enum.SixmlFastNotificationMode, "sixml:FastNotificationMode");
            timApi2Protocol.Add(Enum.SixmlFinancialTransactions, "sixml:FinancialTransactions");
            timApi2Protocol.Add(Enum.SixmlGuides, "sixml:Guides");
            timApi2Protocol.Add(Enum.SixmlLongEcrInfoSupported, "sixml:LongEcrInfoSupported");
            timApi2Protocol.Add(Enum.SixmlNonFinancialTransactions, "sixml:NonFinancialTransactions");
            timApi2Protocol.Add(Enum.SixmlPersistentState, "sixml:PersistentState");
            timApi2Protocol.Add(Enum.SixmlProtocolLevel, "sixml:ProtocolLevel");
            timApi2Protocol.Add(Enum.SixmlRemoteFunctions, "sixml:RemoteFunctions");
            timApi2Protocol.Add(Enum.SixmlRequestRepetition, "sixml:RequestRepetition");
            timApi2Protocol.Add(Enum.SixmlSleepTimer, "sixml:SleepTimer");
            timApi2Protocol.Add(Enum.SixmlStatusFunctions, "sixml:StatusFunctions");
            timApi2Protocol.Add(Enum.SixmlSwUpdateInformation, "sixml:SwUpdateInformation");
            timApi2Protocol.Add(Enum.SixmlWakeUp, "sixml:WakeUp");
            // Like AccessibilityOptions and LicenseBitmap, this name has no prefix and is the enum
            // name unchanged.
            timApi2Protocol.Add(Enum.ThirdPartyApps, "ThirdPartyApps");

            // Each key here must be the exact string paired with the same member above. A typo on
            // either side breaks the round trip for that feature only, and shows up as a
            // KeyNotFoundException in one direction.
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("AccessibilityOptions", Enum.AccessibilityOptions);
            protocol2TimApi.Add("ConfiguredFinancialTransactions", Enum.ConfiguredFinancialTransactions);
            protocol2TimApi.Add("CredentialOnFile", Enum.CredentialOnFile);
            protocol2TimApi.Add("CtapAvailable", Enum.CtapAvailable);
            protocol2TimApi.Add("DeferredAuthorisation", Enum.DeferredAuthorisation);
            protocol2TimApi.Add("ep2:AgeCheck", Enum.Ep2AgeCheck);
            protocol2TimApi.Add("ep2:Available", Enum.Ep2Available);
            protocol2TimApi.Add("ep2:CredentialOnFile", Enum.Ep2CredentialOnFile);
            protocol2TimApi.Add("ep2:Dcc", Enum.Ep2Dcc);
            protocol2TimApi.Add("ep2:DeclinedReceipts", Enum.Ep2DeclinedReceipts);
            protocol2TimApi.Add("ep2:DeferredAuthorisation", Enum.Ep2DeferredAuthorisation);
            protocol2TimApi.Add("ep2:GiftcardFunctions", Enum.Ep2GiftcardFunctions);
            protocol2TimApi.Add("ep2:Installment", Enum.Ep2Installment);
            protocol2TimApi.Add("ep2:MultiAccountSelection", Enum.Ep2MultiAccountSelection);
            protocol2TimApi.Add("ep2:MultiContractSelection", Enum.Ep2MultiContractSelection);
            protocol2TimApi.Add("ep2:ReferencedTransactions", Enum.Ep2ReferencedTransactions);
            protocol2TimApi.Add("hardware:DisplayCardholderInstalled", Enum.HardwareDisplayCardholderInstalled);
            protocol2TimApi.Add("hardware:DisplayMerchantInstalled", Enum.HardwareDisplayMerchantInstalled);
            protocol2TimApi.Add("hardware:ListSupportedDisplayLanguages", Enum.HardwareListSupportedDisplayLanguages);
            protocol2TimApi.Add("hardware:PrinterInstalled", Enum.HardwarePrinterInstalled);
            protocol2TimApi.Add("hardware:SettingDisplayBrightness", Enum.HardwareSettingDisplayBrightness);
            protocol2TimApi.Add("hardware:SettingDisplayContrast", Enum.HardwareSettingDisplayContrast);
            protocol2TimApi.Add("hardware:SettingPowerManagementMode", Enum.HardwareSettingPowerManagementMode);
            protocol2TimApi.Add("hardware:SettingTonesAlert", Enum.HardwareSettingTonesAlert);
            protocol2TimApi.Add("hardware:SettingTonesKeypad", Enum.HardwareSettingTonesKeypad);
            protocol2TimApi.Add("LicenseBitmap", Enum.LicenseBitmap);
            protocol2TimApi.Add("ownrisk2:Transactions", Enum.OwnRisk2Transactions);
            protocol2TimApi.Add("payment:AccountSelection", Enum.PaymentAccountSelection);
            protocol2TimApi.Add("payment:Dcc", Enum.PaymentDcc);
            protocol2TimApi.Add("payment:DeclinedReceipts", Enum.PaymentDeclinedReceipts);
            protocol2TimApi.Add("payment:Mcr", Enum.PaymentMcr);
            protocol2TimApi.Add("payment:PartialApproval", Enum.PaymentPartialApproval);
            protocol2TimApi.Add("payment:PartialCommit", Enum.PaymentPartialCommit);
            protocol2TimApi.Add("payment:Surcharge", Enum.PaymentSurcharge);
            protocol2TimApi.Add("sixml:AdminFunctions", Enum.SixmlAdminFunctions);
            protocol2TimApi.Add("sixml:AllowClosedCardInsertion", Enum.SixmlAllowClosedCardInsertion);
            protocol2TimApi.Add("sixml:AutoCommit", Enum.SixmlAutoCommit);
            protocol2TimApi.Add("sixml:AutoShiftManagement", Enum.SixmlAutoShiftManagement);
            protocol2TimApi.Add("sixml:AutoShutterManagement", Enum.SixmlAutoShutterManagement);
            protocol2TimApi.Add("sixml:CustomInitTransactionScreen", Enum.SixmlCustomInitTransactionScreen);
            protocol2TimApi.Add("sixml:DialogFunctions", Enum.SixmlDialogFunctions);
            protocol2TimApi.Add("sixml:FastNotificationMode", Enum.SixmlFastNotificationMode);
            protocol2TimApi.Add("sixml:FinancialTransactions", Enum.SixmlFinancialTransactions);
            protocol2TimApi.Add("sixml:Guides", Enum.SixmlGuides);
            protocol2TimApi.Add("sixml:LongEcrInfoSupported", Enum.SixmlLongEcrInfoSupported);
            protocol2TimApi.Add("sixml:NonFinancialTransactions", Enum.SixmlNonFinancialTransactions);
            protocol2TimApi.Add("sixml:PersistentState", Enum.SixmlPersistentState);
            protocol2TimApi.Add("sixml:ProtocolLevel", Enum.SixmlProtocolLevel);
            protocol2TimApi.Add("sixml:RemoteFunctions", Enum.SixmlRemoteFunctions);
            protocol2TimApi.Add("sixml:RequestRepetition", Enum.SixmlRequestRepetition);
            protocol2TimApi.Add("sixml:SleepTimer", Enum.SixmlSleepTimer);
            protocol2TimApi.Add("sixml:StatusFunctions", Enum.SixmlStatusFunctions);
            protocol2TimApi.Add("sixml:SwUpdateInformation", Enum.SixmlSwUpdateInformation);
            protocol2TimApi.Add("sixml:WakeUp", Enum.SixmlWakeUp);
            protocol2TimApi.Add("ThirdPartyApps", Enum.ThirdPartyApps);
        }

        /// <summary>
        /// Throws KeyNotFoundException for Enum.Unknown, or for any member without an entry in
        /// timApi2Protocol; it never returns null.
        /// </summary>
        public static string convert(Enum value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// A protocol name that isn't in the table, including one that differs only in case, throws
        /// KeyNotFoundException rather than yielding Unknown. A null argument throws
        /// ArgumentNullException.
        /// </summary>
        public static Enum convert(string value)
        {
            return protocol2TimApi[value];
        }
    }
}
