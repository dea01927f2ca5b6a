/*
 * Translates between the library's status-function enum and the protocol's integer bit mask, in
 * both directions. The static constructor fills two mirror dictionaries, one per direction. Each
 * of the fourteen entries owns a distinct power-of-two bit, so any set of functions packs into one
 * int and unpacks back. The two convert overloads only read these tables and never change them.
 */
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class StatusFunctions
    {
        /// <summary>
        /// Maps each enum value to its bit. The protocol2TimApi table must hold the exact inverse
        /// of every pair here, or packing and unpacking will disagree.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.StatusFunctions, int> timApi2Protocol;
        private static Dictionary<int, SOLVEFEN.TimApi.Constants.StatusFunctions> protocol2TimApi;
        static StatusFunctions()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.StatusFunctions, int>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.FeatureRequest, 1);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.TerminalStatus, 4);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.SystemInformation, 8);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.ApplicationInformation, 16);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.HardwareInformation, 32);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.KeepAlive, 2);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.LicenseChanged, 64);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.VasInfo, 128);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.Error, 256);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.ChangeLanguage, 512);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.KeyPress, 1024);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.ConfigurationChanged, 2048);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.WakeUp, 4096);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.StatusFunctions.TransactionInfoRequest, 8192);
            protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Constants.StatusFunctions>();
            protocol2TimApi.Add(1, SOLVEFEN.TimApi.Constants.StatusFunctions.FeatureRequest);
            protocol2TimApi.Add(4, SOLVEFEN.TimApi.Constants.StatusFunctions.TerminalStatus);
            protocol2TimApi.Add(8, SOLVEFEN.TimApi.Constants.StatusFunctions.SystemInformation);
            protocol2TimApi.Add(16, SOLVEFEN.TimApi.Constants.StatusFunctions.ApplicationInformation);
            protocol2TimApi.Add(32, SOLVEFEN.TimApi.Constants.StatusFunctions.HardwareInformation);
            protocol2TimApi.Add(2, SOLVEFEN.TimApi.Constants.StatusFunctions.KeepAlive);
            protocol2TimApi.Add(64, SOLVEFEN.TimApi.Constants.StatusFunctions.LicenseChanged);
            protocol2TimApi.Add(128, SOLVEFEN.TimApi.Constants.StatusFunctions.VasInfo);
            protocol2TimApi.Add(256, SOLVEFEN.TimApi.Constants.StatusFunctions.Error);
            protocol2TimApi.Add(512, SOLVEFEN.TimApi.Constants.StatusFunctions.ChangeLanguage);
            protocol2TimApi.Add(1024, SOLVEFEN.TimApi.Constants.StatusFunctions.KeyPress);
            protocol2TimApi.Add(2048, SOLVEFEN.TimApi.Constants.StatusFunctions.ConfigurationChanged);
            protocol2TimApi.Add(4096, SOLVEFEN.TimApi.Constants.StatusFunctions.WakeUp);
            protocol2TimApi.Add(8192, SOLVEFEN.TimApi.Constants.StatusFunctions.TransactionInfoRequest);
        }
        
        /// <summary>
        /// Builds the mask by OR-ing each element's bit; for example, TerminalStatus and KeepAlive
        /// give 4 | 2 = 6. Duplicates change nothing, an empty list yields 0, a null list throws,
        /// and an enum value with no table entry throws KeyNotFoundException.
        /// </summary>
        public static int convert(List<SOLVEFEN.TimApi.Constants.StatusFunctions> value)
        {
            int result = 0;
            foreach (SOLVEFEN.TimApi.Constants.StatusFunctions element in value)
            {
                result |= timApi2Protocol[element];
            }
            return result;
        }
        
        /// <summary>
        /// Unpacks the mask by testing every table bit, so 6 returns TerminalStatus and KeepAlive,
        /// and 0 returns an empty list. Bits with no entry, such as 16384, are dropped, while -1
        /// sets every bit and returns all fourteen values.
        /// </summary>
        public static List<SOLVEFEN.TimApi.Constants.StatusFunctions> convert(int value)
        {
            List<SOLVEFEN.TimApi.Constants.StatusFunctions> result = new List<SOLVEFEN.TimApi.Constants.StatusFunctions>();
            // The result follows the dictionary's enumeration order, not ascending bit order. A
            // list-to-int-to-list round trip therefore loses duplicates and the caller's original
            // ordering.
            foreach (var protocolValue in protocol2TimApi)
            {
                if ((value & protocolValue.Key) != 0)
                {
                    result.Add(protocolValue.Value);
                }
            }
            return result;
        }
    }
}
