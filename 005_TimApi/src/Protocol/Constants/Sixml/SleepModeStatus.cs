/*
 * Converts the two-valued SleepModeStatus enum to and from protocol text, using forward and
 * reverse dictionaries populated once in the static constructor. The strict convert overloads
 * throw on anything outside the table, whereas convertIfValid folds null or unlisted text into
 * Unknown.
 */
using SOLVEFEN.TimApi.Constants;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class SleepModeStatus
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.SleepModeStatus, string> timApi2Protocol;
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.SleepModeStatus> protocol2TimApi;

        static SleepModeStatus()
        {
            // Each pair appears in both maps, so the two tables must be edited together.
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.SleepModeStatus, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SleepModeStatus.EnteringSleep, "EnteringSleep");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SleepModeStatus.WakingUp, "WakingUp");

            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.SleepModeStatus>();
            protocol2TimApi.Add("EnteringSleep", SOLVEFEN.TimApi.Constants.SleepModeStatus.EnteringSleep);
            protocol2TimApi.Add("WakingUp", SOLVEFEN.TimApi.Constants.SleepModeStatus.WakingUp);
        }

        public static string convert(SOLVEFEN.TimApi.Constants.SleepModeStatus value)
        {
            // Unknown is not in the table, so passing it here throws KeyNotFoundException.
            return timApi2Protocol[value];
        }

        public static SOLVEFEN.TimApi.Constants.SleepModeStatus convert(string value)
        {
            return protocol2TimApi[value];
        }

        public static SOLVEFEN.TimApi.Constants.SleepModeStatus convertIfValid(string value)
        {
            // Checking null before ContainsKey keeps the lenient path from throwing; for example
            // "Sleeping" returns Unknown.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                return SOLVEFEN.TimApi.Constants.SleepModeStatus.Unknown;
            }
            else
            {
                return protocol2TimApi[value];
            }
        }
    }
}
