/*
 * Translates the PosEntryMode enum to and from the integer codes used in the protocol. Two
 * dictionaries, filled once by the static constructor, hold the same 21 pairs in opposite
 * directions. Outgoing values go through convert(enum). Incoming codes go through convert(int),
 * which throws on an unlisted code, or convertIfValid, which turns it into Unknown.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class PosEntryMode
    {
        /// <summary>
        /// Enum-to-code table; Unknown has no entry, so passing it to convert(enum) throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.PosEntryMode, int> timApi2Protocol;
        /// <summary>
        /// Code-to-enum table whose keys are not contiguous: 0 to 6, 20 to 24, 90 to 95 and 97 to
        /// 99 are mapped, leaving 7 to 19, 25 to 89 and 96 unmapped.
        /// </summary>
        private static Dictionary<int, SOLVEFEN.TimApi.Constants.PosEntryMode> protocol2TimApi;

        /// <summary>
        /// The two tables must stay exact inverses, so every code added below needs its twin above.
        /// Add throws on a repeated key, so a duplicate code or member would make type
        /// initialization fail for the whole class.
        /// </summary>
        static PosEntryMode()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.PosEntryMode, int>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.Unspecified,0);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.Manual,1);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.MagStripeIncomplete,2);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.BarCode,3);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.Ocr,4);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.Icc,5);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.IccPan,6);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.ReferenceBased,20);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.BluetoothLowEnergy,21);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.QrcOnTerminal,22);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.QrcOnMobile,23);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.TokenBasedEcommerce,24);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.MagStripe,90);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.MagStripeFallback,91);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.MagStripeFallbackAgain,92);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.MagStripeFallbackIccFail,93);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.EmergencyDataEntry,94);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.Ecommerce,95);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.CtlessIcc,97);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.CtlessMagStrige,98);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.PosEntryMode.CtlessIccPan,99);

            protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Constants.PosEntryMode>();
            protocol2TimApi.Add(0,SOLVEFEN.TimApi.Constants.PosEntryMode.Unspecified);
            protocol2TimApi.Add(1,SOLVEFEN.TimApi.Constants.PosEntryMode.Manual);
            protocol2TimApi.Add(2,SOLVEFEN.TimApi.Constants.PosEntryMode.MagStripeIncomplete);
            protocol2TimApi.Add(3,SOLVEFEN.TimApi.Constants.PosEntryMode.BarCode);
            protocol2TimApi.Add(4,SOLVEFEN.TimApi.Constants.PosEntryMode.Ocr);
            protocol2TimApi.Add(5,SOLVEFEN.TimApi.Constants.PosEntryMode.Icc);
            protocol2TimApi.Add(6,SOLVEFEN.TimApi.Constants.PosEntryMode.IccPan);
            protocol2TimApi.Add(20,SOLVEFEN.TimApi.Constants.PosEntryMode.ReferenceBased);
            protocol2TimApi.Add(21,SOLVEFEN.TimApi.Constants.PosEntryMode.BluetoothLowEnergy);
            protocol2TimApi.Add(22,SOLVEFEN.TimApi.Constants.PosEntryMode.QrcOnTerminal);
            protocol2TimApi.Add(23,SOLVEFEN.TimApi.Constants.PosEntryMode.QrcOnMobile);
            protocol2TimApi.Add(24,SOLVEFEN.TimApi.Constants.PosEntryMode.TokenBasedEcommerce);
            protocol2TimApi.Add(90,SOLVEFEN.TimApi.Constants.PosEntryMode.MagStripe);
            protocol2TimApi.Add(91,SOLVEFEN.TimApi.Constants.PosEntryMode.MagStripeFallback);
            protocol2TimApi.Add(92,SOLVEFEN.TimApi.Constants.PosEntryMode.MagStripeFallbackAgain);
            protocol2TimApi.Add(93,SOLVEFEN.TimApi.Constants.PosEntryMode.MagStripeFallbackIccFail);
            protocol2TimApi.Add(94,SOLVEFEN.TimApi.Constants.PosEntryMode.EmergencyDataEntry);
            protocol2TimApi.Add(95,SOLVEFEN.TimApi.Constants.PosEntryMode.Ecommerce);
            protocol2TimApi.Add(97,SOLVEFEN.TimApi.Constants.PosEntryMode.CtlessIcc);
            protocol2TimApi.Add(98,SOLVEFEN.TimApi.Constants.PosEntryMode.CtlessMagStrige);
            protocol2TimApi.Add(99,SOLVEFEN.TimApi.Constants.PosEntryMode.CtlessIccPan);
        }

        /// <summary>
        /// Outgoing direction; because the tables are built as mirror images, convert(convert(m))
        /// returns m for every mapped member.
        /// </summary>
        public static int convert(SOLVEFEN.TimApi.Constants.PosEntryMode value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Strict lookup for an incoming code: convert(22) returns QrcOnTerminal, while convert(96)
        /// throws KeyNotFoundException because 96 falls in a gap.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.PosEntryMode convert(int value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Lenient lookup that needs no null check, since an int cannot be null. convertIfValid(96)
        /// or any negative code returns Unknown, and convertIfValid(95) returns Ecommerce.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.PosEntryMode convertIfValid(int value)
        {
            if (!protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.PosEntryMode.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
