/*
 * Converts between hardware type constants and the protocol's string names in both directions,
 * using two tables filled once by the static constructor. The strict convert overloads index the
 * tables directly and throw for anything missing. convertIfValid checks that a string is present
 * first and otherwise returns Unknown, which has no table entry of its own and so cannot be
 * converted back into a string.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class HardwareType
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.HardwareType, String> timApi2Protocol =
            new Dictionary<SOLVEFEN.TimApi.Constants.HardwareType, String>();

        private static Dictionary<String, SOLVEFEN.TimApi.Constants.HardwareType> protocol2TimApi =
            new Dictionary<String, SOLVEFEN.TimApi.Constants.HardwareType>();

        /// <summary>
        /// Each protocol string is spelled the same as its constant's member name. New types must
        /// be added to both tables with matching text; a repeated key makes Add throw and the type
        /// fail to initialize.
        /// </summary>
        static HardwareType()
        {
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.HardwareType.Terminal, "Terminal");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.HardwareType.EftApplication, "EftApplication");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.HardwareType.PinPad, "PinPad");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.HardwareType.ContactReader, "ContactReader");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.HardwareType.ContactlessReader,
                "ContactlessReader");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.HardwareType.MagStripeReader, "MagStripeReader");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.HardwareType.WifiAdapter, "WifiAdapter");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.HardwareType.LanAdapter, "LanAdapter");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.HardwareType.BluetoothAdapter, "BluetoothAdapter");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.HardwareType.MobileAdapter, "MobileAdapter");
            // This table must mirror timApi2Protocol, or a constant would convert in only one
            // direction.
            protocol2TimApi.Add("Terminal", SOLVEFEN.TimApi.Constants.HardwareType.Terminal);
            protocol2TimApi.Add("EftApplication", SOLVEFEN.TimApi.Constants.HardwareType.EftApplication);
            protocol2TimApi.Add("PinPad", SOLVEFEN.TimApi.Constants.HardwareType.PinPad);
            protocol2TimApi.Add("ContactReader", SOLVEFEN.TimApi.Constants.HardwareType.ContactReader);
            protocol2TimApi.Add("ContactlessReader",
                SOLVEFEN.TimApi.Constants.HardwareType.ContactlessReader);
            protocol2TimApi.Add("MagStripeReader", SOLVEFEN.TimApi.Constants.HardwareType.MagStripeReader);
            protocol2TimApi.Add("WifiAdapter", SOLVEFEN.TimApi.Constants.HardwareType.WifiAdapter);
            protocol2TimApi.Add("LanAdapter", SOLVEFEN.TimApi.Constants.HardwareType.LanAdapter);
            protocol2TimApi.Add("BluetoothAdapter", SOLVEFEN.TimApi.Constants.HardwareType.BluetoothAdapter);
            protocol2TimApi.Add("MobileAdapter", SOLVEFEN.TimApi.Constants.HardwareType.MobileAdapter);
        }

        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The value does not exist</exception>
        public static String convert(SOLVEFEN.TimApi.Constants.HardwareType value)
        {
            // A plain indexer lookup, so any constant without an entry, Unknown included, throws
            // KeyNotFoundException.
            return timApi2Protocol[value];
        }

        /// <exception cref="T:System.ArgumentNullException">value is null</exception>
        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The value does not exist</exception>
        public static SOLVEFEN.TimApi.Constants.HardwareType convert(String value)
        {
            // Matching uses the default string comparer, so it is exact and case-sensitive:
            // "PinPad" converts, while "pinpad" throws.
            return protocol2TimApi[value];
        }

        /// <summary>
        /// If the given string value is convertable to a TimApi constant, the converted value is returned, otherwise the unknown
        /// value is returned.
        /// <param name="value">value to convert (can be null)</param>
        /// <returns>converted TimApi constant</returns>
        /// <since>3.22.0</since>
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.HardwareType convertIfValid(String value)
        {
            // The null test has to come before ContainsKey, which throws ArgumentNullException for
            // a null key. Example: "LanAdapter" returns LanAdapter, while "Lan" returns Unknown.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                // Callers must check for Unknown before passing the result to
                // convert(HardwareType), because that call throws for it.
                return SOLVEFEN.TimApi.Constants.HardwareType.Unknown;
            }
            // The key was just confirmed to be present, so this lookup cannot throw.
            return protocol2TimApi[value];
        }
    }
}
