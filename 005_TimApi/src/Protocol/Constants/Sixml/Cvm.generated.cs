using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Maps Cvm constants to and from their protocol strings. Both tables must hold the same pairs,
    /// or a value would convert one way but not back.
    /// </summary>
    public static class Cvm
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.Cvm, String> timApi2Protocol =
            new Dictionary<SOLVEFEN.TimApi.Constants.Cvm, String>();

        private static Dictionary<String, SOLVEFEN.TimApi.Constants.Cvm> protocol2TimApi =
            new Dictionary<String, SOLVEFEN.TimApi.Constants.Cvm>();

        /// <summary>
        /// Adding a duplicate key throws here, so the type would fail to initialise on first use.
        /// The tables are only written in this constructor, so later concurrent reads do not race
        /// with writes.
        /// </summary>
        static Cvm()
        {
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Cvm.Pin, "Pin");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Cvm.PinSignature, "PinSignature");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Cvm.Signature, "Signature");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Cvm.OnDevice, "OnDevice");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Cvm.NoCvm, "NoCvm");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Cvm.Other, "Other");
            protocol2TimApi.Add("Pin", SOLVEFEN.TimApi.Constants.Cvm.Pin);
            protocol2TimApi.Add("PinSignature", SOLVEFEN.TimApi.Constants.Cvm.PinSignature);
            protocol2TimApi.Add("Signature", SOLVEFEN.TimApi.Constants.Cvm.Signature);
            protocol2TimApi.Add("OnDevice", SOLVEFEN.TimApi.Constants.Cvm.OnDevice);
            protocol2TimApi.Add("NoCvm", SOLVEFEN.TimApi.Constants.Cvm.NoCvm);
            protocol2TimApi.Add("Other", SOLVEFEN.TimApi.Constants.Cvm.Other);
        }

        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The value does not exist</exception>
        public static String convert(SOLVEFEN.TimApi.Constants.Cvm value)
        {
            // Unknown has no entry, so converting it throws KeyNotFoundException.
            return timApi2Protocol[value];
        }

        /// <exception cref="T:System.ArgumentNullException">value is null</exception>
        /// <exception cref="T:System.Collections.Generic.KeyNotFoundException">The value does not exist</exception>
        public static SOLVEFEN.TimApi.Constants.Cvm convert(String value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// If the given string value is convertable to a TimApi constant, the converted value is returned, otherwise the unknown
        /// value is returned.
        /// <param name="value">value to convert (can be null)</param>
        /// <returns>converted TimApi constant</returns>
        /// <since>3.22.0</since>
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.Cvm convertIfValid(String value)
        {
            // The null test must come first because ContainsKey throws on a null key. Matching is
            // case-sensitive, so "pin" yields Unknown.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Constants.Cvm.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
