/*
 * Packs a list of SS.AdminFunctions into the single integer bit mask the Sixml protocol uses for
 * admin functions, and unpacks such a mask back into a list. Each of the 24 functions owns one
 * bit, from 0x1 for Login up to 0x800000 for MobileTopupIssuerInfo, and the static constructor
 * fills one dictionary for each direction. Packing ORs together the bits of the listed functions,
 * while unpacking tests every known bit against the mask. Unlike the single-value converters there
 * is no convertIfValid, and unknown bits are simply dropped.
 */
using SS = SOLVEFEN.TimApi.Constants;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class AdminFunctions
    {
        /// <summary>
        /// Each value must be a distinct single bit, because two functions sharing a bit could not
        /// be told apart when unpacking.
        /// </summary>
        private static Dictionary<SS.AdminFunctions, int> timApi2Protocol;
        /// <summary>
        /// Holds the same pairs inverted. Its entries, not those of timApi2Protocol, decide which
        /// bits convert(int) recognises.
        /// </summary>
        private static Dictionary<int, SS.AdminFunctions> protocol2TimApi;

        static AdminFunctions()
        {
            timApi2Protocol = new Dictionary<SS.AdminFunctions, int>();
            timApi2Protocol.Add(SS.AdminFunctions.Login, 0x00001);
            timApi2Protocol.Add(SS.AdminFunctions.Logout, 0x00002);
            timApi2Protocol.Add(SS.AdminFunctions.Reconfig, 0x00004);
            timApi2Protocol.Add(SS.AdminFunctions.Reboot, 0x00008);
            timApi2Protocol.Add(SS.AdminFunctions.SoftwareUpdate, 0x00010);
            timApi2Protocol.Add(SS.AdminFunctions.Activate, 0x00020);
            timApi2Protocol.Add(SS.AdminFunctions.Deactivate, 0x00040);
            timApi2Protocol.Add(SS.AdminFunctions.CounterRequest, 0x00080);
            timApi2Protocol.Add(SS.AdminFunctions.Reconciliation, 0x00100);
            timApi2Protocol.Add(SS.AdminFunctions.Balance, 0x00200);
            timApi2Protocol.Add(SS.AdminFunctions.OpenDialogMode, 0x00400);
            timApi2Protocol.Add(SS.AdminFunctions.CloseDialogMode, 0x00800);
            timApi2Protocol.Add(SS.AdminFunctions.TransmitLog, 0x01000);
            timApi2Protocol.Add(SS.AdminFunctions.StartReaderCleaning, 0x02000);
            timApi2Protocol.Add(SS.AdminFunctions.DccRates, 0x04000);
            timApi2Protocol.Add(SS.AdminFunctions.ChangeSettings, 0x08000);
            timApi2Protocol.Add(SS.AdminFunctions.ReceiptRequest, 0x10000);
            timApi2Protocol.Add(SS.AdminFunctions.CloseReader, 0x20000);
            timApi2Protocol.Add(SS.AdminFunctions.OpenReader, 0x40000);
            timApi2Protocol.Add(SS.AdminFunctions.EjectCard, 0x80000);
            timApi2Protocol.Add(SS.AdminFunctions.OpenMaintenanceWindow, 0x100000);
            timApi2Protocol.Add(SS.AdminFunctions.CloseMaintenanceWindow, 0x200000);
            timApi2Protocol.Add(SS.AdminFunctions.ActivateServiceMenu, 0x400000);
            timApi2Protocol.Add(SS.AdminFunctions.MobileTopupIssuerInfo, 0x800000);

            protocol2TimApi = new Dictionary<int, SS.AdminFunctions>();
            protocol2TimApi.Add(0x00001, SS.AdminFunctions.Login);
            protocol2TimApi.Add(0x00002, SS.AdminFunctions.Logout);
            protocol2TimApi.Add(0x00004, SS.AdminFunctions.Reconfig);
            protocol2TimApi.Add(0x00008, SS.AdminFunctions.Reboot);
            protocol2TimApi.Add(0x00010, SS.AdminFunctions.SoftwareUpdate);
            protocol2TimApi.Add(0x00020, SS.AdminFunctions.Activate);
            protocol2TimApi.Add(0x00040, SS.AdminFunctions.Deactivate);
            protocol2TimApi.Add(0x00080, SS.AdminFunctions.CounterRequest);
            protocol2TimApi.Add(0x00100, SS.AdminFunctions.Reconciliation);
            protocol2TimApi.Add(0x00200, SS.AdminFunctions.Balance);
            protocol2TimApi.Add(0x00400, SS.AdminFunctions.OpenDialogMode);
            protocol2TimApi.Add(0x00800, SS.AdminFunctions.CloseDialogMode);
            protocol2TimApi.Add(0x01000, SS.AdminFunctions.TransmitLog);
            protocol2TimApi.Add(0x02000, SS.AdminFunctions.StartReaderCleaning);
            protocol2TimApi.Add(0x04000, SS.AdminFunctions.DccRates);
            protocol2TimApi.Add(0x08000, SS.AdminFunctions.ChangeSettings);
            protocol2TimApi.Add(0x10000, SS.AdminFunctions.ReceiptRequest);
            protocol2TimApi.Add(0x20000, SS.AdminFunctions.CloseReader);
            protocol2TimApi.Add(0x40000, SS.AdminFunctions.OpenReader);
            protocol2TimApi.Add(0x80000, SS.AdminFunctions.EjectCard);
            protocol2TimApi.Add(0x100000, SS.AdminFunctions.OpenMaintenanceWindow);
            protocol2TimApi.Add(0x200000, SS.AdminFunctions.CloseMaintenanceWindow);
            protocol2TimApi.Add(0x400000, SS.AdminFunctions.ActivateServiceMenu);
            protocol2TimApi.Add(0x800000, SS.AdminFunctions.MobileTopupIssuerInfo);
        }

        /// <summary>
        /// An empty list gives 0, and a repeated function adds nothing because OR is idempotent.
        /// For example, Login and Reboot give 0x1 | 0x8 = 0x9. A function without a row throws
        /// KeyNotFoundException, and a null list throws NullReferenceException.
        /// </summary>
        public static int convert(List<SS.AdminFunctions> value)
        {
            int result = 0;
            foreach (var item in value)
            {
                result |= timApi2Protocol[item];
            }
            return result;
        }

        /// <summary>
        /// Returns a new list, which is empty for 0. Bits outside the table are ignored, so
        /// 0x1000009 gives Login and Reboot, while -1, with every bit set, gives all 24 functions.
        /// </summary>
        public static List<SS.AdminFunctions> convert(int value)
        {
            var result = new List<SS.AdminFunctions>();

            foreach (KeyValuePair<int, SS.AdminFunctions> pair in protocol2TimApi)
            {
                // A pair matches when its bit is set in value. Each key has exactly one bit, so a
                // nonzero AND means that function is present.
                if ((value & pair.Key) != 0)
                {
                    result.Add(pair.Value);
                }
            }

            return result;
        }
    }
}
