/*
 * Maps SS.CardReaderStatus to the Sixml status names, each spelled like its enum member, and back,
 * through two dictionaries filled once by the static constructor. Both directions hold the same
 * eight pairs. convert throws on a missing key, while convertIfValid returns Unknown.
 */
using System.Collections.Generic;
using SS = SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class CardReaderStatus
    {
        /// <summary>
        /// Holds eight rows. Unknown has none, so convert(SS.CardReaderStatus.Unknown) throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<SS.CardReaderStatus, string> timApi2Protocol;
        /// <summary>
        /// Must be the exact inverse of timApi2Protocol. A misspelt name here would leave the
        /// correct text unmatched, and convertIfValid would then return Unknown for it.
        /// </summary>
        private static Dictionary<string, SS.CardReaderStatus> protocol2TimApi;

        static CardReaderStatus()
        {
            timApi2Protocol = new Dictionary<SS.CardReaderStatus, string>();
            timApi2Protocol.Add(SS.CardReaderStatus.CardReaderClosed, "CardReaderClosed");
            timApi2Protocol.Add(SS.CardReaderStatus.CardManuallyEntered, "CardManuallyEntered");
            timApi2Protocol.Add(SS.CardReaderStatus.CardSwiped, "CardSwiped");
            timApi2Protocol.Add(SS.CardReaderStatus.CardNotRemoved, "CardNotRemoved");
            timApi2Protocol.Add(SS.CardReaderStatus.CardPresented, "CardPresented");
            timApi2Protocol.Add(SS.CardReaderStatus.CardReaderEmpty, "CardReaderEmpty");
            timApi2Protocol.Add(SS.CardReaderStatus.CardInserted, "CardInserted");
            timApi2Protocol.Add(SS.CardReaderStatus.CardEjected, "CardEjected");

            protocol2TimApi = new Dictionary<string, SS.CardReaderStatus>();
            protocol2TimApi.Add("CardReaderClosed", SS.CardReaderStatus.CardReaderClosed);
            protocol2TimApi.Add("CardManuallyEntered", SS.CardReaderStatus.CardManuallyEntered);
            protocol2TimApi.Add("CardSwiped", SS.CardReaderStatus.CardSwiped);
            protocol2TimApi.Add("CardNotRemoved", SS.CardReaderStatus.CardNotRemoved);
            protocol2TimApi.Add("CardPresented", SS.CardReaderStatus.CardPresented);
            protocol2TimApi.Add("CardReaderEmpty", SS.CardReaderStatus.CardReaderEmpty);
            protocol2TimApi.Add("CardInserted", SS.CardReaderStatus.CardInserted);
            protocol2TimApi.Add("CardEjected", SS.CardReaderStatus.CardEjected);
        }

        public static string convert(SS.CardReaderStatus value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// A null name throws ArgumentNullException and an unlisted one throws
        /// KeyNotFoundException.
        /// </summary>
        public static SS.CardReaderStatus convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// For example, "CardInserted" gives CardInserted, while "cardinserted" and null give
        /// Unknown.
        /// </summary>
        public static SS.CardReaderStatus convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SS.CardReaderStatus.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
