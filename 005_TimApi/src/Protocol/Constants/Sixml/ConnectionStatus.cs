/*
 * Converts between SS.ConnectionStatus and the Sixml connection-state names "Disconnected",
 * "LoggedOut" and "LoggedIn", via two dictionaries built once by the static constructor.
 * convertIfValid is the non-throwing variant for received text.
 */
using SS = SOLVEFEN.TimApi.Constants;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    /// <summary>
    /// Provides static methods for conversion between the internal and the protocol representation of different constants.
    /// </summary>
    public static class ConnectionStatus
    {
        /// <summary>
        /// Unknown has no name, so convert(SS.ConnectionStatus.Unknown) throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<SS.ConnectionStatus, string> timApi2Protocol;
        private static Dictionary<string, SS.ConnectionStatus> protocol2TimApi;

        static ConnectionStatus()
        {
            timApi2Protocol = new Dictionary<SS.ConnectionStatus, string>();
            timApi2Protocol.Add(SS.ConnectionStatus.Disconnected, "Disconnected");
            timApi2Protocol.Add(SS.ConnectionStatus.LoggedOut, "LoggedOut");
            timApi2Protocol.Add(SS.ConnectionStatus.LoggedIn, "LoggedIn");

            protocol2TimApi = new Dictionary<string, SS.ConnectionStatus>();
            protocol2TimApi.Add("Disconnected", SS.ConnectionStatus.Disconnected);
            protocol2TimApi.Add("LoggedOut", SS.ConnectionStatus.LoggedOut);
            protocol2TimApi.Add("LoggedIn", SS.ConnectionStatus.LoggedIn);
        }

        public static string convert(SS.ConnectionStatus value)
        {
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Names must match exactly. Null throws ArgumentNullException and any other unlisted name
        /// throws KeyNotFoundException.
        /// </summary>
        public static SS.ConnectionStatus convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// For example, "LoggedIn" gives LoggedIn, while "Logged In" or null gives Unknown.
        /// </summary>
        public static SS.ConnectionStatus convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SS.ConnectionStatus.Unknown;
            }
            return protocol2TimApi[value];
        }
    }
}
