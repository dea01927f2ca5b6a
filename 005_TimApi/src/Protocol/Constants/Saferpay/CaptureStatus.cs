/*
 * Translates capture states between the Enum below and upper-case protocol strings in both
 * directions. It uses two lookup tables that the static constructor fills once, before any first
 * use.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class CaptureStatus
    {
        public enum Enum : int
        {
            /// <summary>
            /// Unknown is in neither table, so convertIfValid can return it, but convert(Enum)
            /// throws KeyNotFoundException for it.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// Pending is 1 here but 3 in Status.Enum, so translate between the two through the
            /// string, not by casting the number.
            /// </summary>
            Pending = 1,
            Captured = 2,
        };

        private static Dictionary<Enum, string> timApi2Protocol;

        private static Dictionary<string, Enum> protocol2TimApi;

        static CaptureStatus()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.Pending, "PENDING");
            timApi2Protocol.Add(Enum.Captured, "CAPTURED");
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("PENDING", Enum.Pending);
            protocol2TimApi.Add("CAPTURED", Enum.Captured);
        }

        public static String convert(Enum value)
        {
            return timApi2Protocol[value];
        }

        public static Enum convert(String value)
        {
            return protocol2TimApi[value];
        }

        public static Enum convertIfValid(String value)
        {
            if (!protocol2TimApi.ContainsKey(value))
            {
                return Enum.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
