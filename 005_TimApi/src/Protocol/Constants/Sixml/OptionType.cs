/*
 * Translates between a local enum of SIXml option types and the prefixed option names used on the
 * wire, such as "sixml:AutoCommit". A static constructor fills two dictionaries, one for each
 * direction, and the conversion methods only read from them. The two strict lookups throw when a
 * key is missing. The lenient lookup maps anything unrecognised to Unknown. When an option is
 * added, both tables must gain matching entries, or one direction of the conversion will fail.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class OptionType
    {
        /// <summary>
        /// Unknown comes first, so it is the enum's default value 0. It has no protocol name in
        /// either table.
        /// </summary>
        public enum Enum
        {
            Unknown,
            SixmlAutoCommit,
            SixmlProtocolLevel,
            SixmlCommitTimeout,
            SixmlProceedTimeout,
            SixmlGuides,
            SixmlCardInsertionTimeout,
            SixmlCardRemovalTimeout,
            SixmlAutoShiftManagement,
            SixmlAutoShutterManagement,
            SixmlPartialApproval,
            SixmlDcc,
            SixmlTip,
            SixmlPartialCommit,
            SixmlProceedRequired,
            SixmlAllowClosedCardInsert,
            SixmlQrctimeout,
            SixmlLateCheckinTimeout,
            SixmlFastNtfMode,
            SixmlPersistentState,
            SixmlThirdPartyApps
        };

        /// <summary>
        /// Its keys are the enum values, and every member except Unknown is present.
        /// </summary>
        private static Dictionary<Enum, string> timApi2Protocol;
        /// <summary>
        /// Holds the reverse of timApi2Protocol. String keys use the default ordinal,
        /// case-sensitive comparer.
        /// </summary>
        private static Dictionary<string, Enum> protocol2TimApi;

        /// <summary>
        /// The runtime runs this once, before the first use of the class. A duplicate Add would
        /// throw here, leaving the whole class unusable through TypeInitializationException.
        /// </summary>
        static OptionType()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.SixmlAutoCommit, "sixml:AutoCommit");
            timApi2Protocol.Add(Enum.SixmlProtocolLevel, "sixml:ProtocolLevel");
            timApi2Protocol.Add(Enum.SixmlCommitTimeout, "sixml:CommitTimeout");
            timApi2Protocol.Add(Enum.SixmlProceedTimeout, "sixml:ProceedTimeout");
            timApi2Protocol.Add(Enum.SixmlGuides, "sixml:Guides");
            timApi2Protocol.Add(Enum.SixmlCardInsertionTimeout, "sixml:CardInsertionTimeout");
            timApi2Protocol.Add(Enum.SixmlCardRemovalTimeout, "sixml:CardRemovalTimeout");
            timApi2Protocol.Add(Enum.SixmlAutoShiftManagement, "sixml:AutoShiftManagement");
            timApi2Protocol.Add(Enum.SixmlAutoShutterManagement, "sixml:AutoShutterManagement");
            timApi2Protocol.Add(Enum.SixmlPartialApproval, "sixml:PartialApproval");
            timApi2Protocol.Add(Enum.SixmlDcc, "sixml:Dcc");
            timApi2Protocol.Add(Enum.SixmlTip, "sixml:Tip");
            timApi2Protocol.Add(Enum.SixmlPartialCommit, "sixml:PartialCommit");
            timApi2Protocol.Add(Enum.SixmlProceedRequired, "sixml:ProceedRequired");
            timApi2Protocol.Add(Enum.SixmlAllowClosedCardInsert, "sixml:AllowClosedCardInsert");
            // The wire name uses the capitals "QRCTimeout" even though the enum member is spelled
            // Qrctimeout, and the reverse table needs exactly this casing.
            timApi2Protocol.Add(Enum.SixmlQrctimeout, "sixml:QRCTimeout");
            timApi2Protocol.Add(Enum.SixmlLateCheckinTimeout, "sixml:LateCheckinTimeout");
            timApi2Protocol.Add(Enum.SixmlFastNtfMode, "sixml:FastNtfMode");
            timApi2Protocol.Add(Enum.SixmlPersistentState, "sixml:PersistentState");
            timApi2Protocol.Add(Enum.SixmlThirdPartyApps, "sixml:ThirdPartyApps");

            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("sixml:AutoCommit", Enum.SixmlAutoCommit);
            protocol2TimApi.Add("sixml:ProtocolLevel", Enum.SixmlProtocolLevel);
            protocol2TimApi.Add("sixml:CommitTimeout", Enum.SixmlCommitTimeout);
            protocol2TimApi.Add("sixml:ProceedTimeout", Enum.SixmlProceedTimeout);
            protocol2TimApi.Add("sixml:Guides", Enum.SixmlGuides);
            protocol2TimApi.Add("sixml:CardInsertionTimeout", Enum.SixmlCardInsertionTimeout);
            protocol2TimApi.Add("sixml:CardRemovalTimeout", Enum.SixmlCardRemovalTimeout);
            protocol2TimApi.Add("sixml:AutoShiftManagement", Enum.SixmlAutoShiftManagement);
            protocol2TimApi.Add("sixml:AutoShutterManagement", Enum.SixmlAutoShutterManagement);
            protocol2TimApi.Add("sixml:PartialApproval", Enum.SixmlPartialApproval);
            protocol2TimApi.Add("sixml:Dcc", Enum.SixmlDcc);
            protocol2TimApi.Add("sixml:Tip", Enum.SixmlTip);
            protocol2TimApi.Add("sixml:PartialCommit", Enum.SixmlPartialCommit);
            protocol2TimApi.Add("sixml:ProceedRequired", Enum.SixmlProceedRequired);
            protocol2TimApi.Add("sixml:AllowClosedCardInsert", Enum.SixmlAllowClosedCardInsert);
            protocol2TimApi.Add("sixml:QRCTimeout", Enum.SixmlQrctimeout);
            protocol2TimApi.Add("sixml:LateCheckinTimeout", Enum.SixmlLateCheckinTimeout);
            protocol2TimApi.Add("sixml:FastNtfMode", Enum.SixmlFastNtfMode);
            protocol2TimApi.Add("sixml:PersistentState", Enum.SixmlPersistentState);
            protocol2TimApi.Add("sixml:ThirdPartyApps", Enum.SixmlThirdPartyApps);
        }

        /// <summary>
        /// Throws KeyNotFoundException for Unknown or for any integer cast to Enum that has no
        /// entry.
        /// </summary>
        public static String convert(Enum value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Throws ArgumentNullException on null and KeyNotFoundException on unlisted names. Because
        /// matching is case-sensitive, "sixml:autocommit" fails.
        /// </summary>
        public static Enum convert(String value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Never throws for a missing key. For example, "sixml:Tip" gives SixmlTip, while "Tip" or
        /// null gives Unknown.
        /// </summary>
        public static Enum convertIfValid(String value)
        {
            // The null test comes first because Dictionary.ContainsKey throws on a null key.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return Enum.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
