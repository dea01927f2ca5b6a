/*
 * Maps the three named Enum legal forms to the strings "AG", "GmbH" and "Misc" and back, through
 * two dictionaries that the static constructor fills. Unknown has no string and is what
 * convertIfValid returns for text it cannot match.
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class LegalForm
    {
        public enum Enum
        {
            Unknown,
            Ag,
            GmbH,
            Misc
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static LegalForm()
        {
            timApi2Protocol = new Dictionary<Enum, string>();
            // The strings keep their mixed case and lookups are case-sensitive, so "Gmbh" or "AG "
            // do not match.
            timApi2Protocol.Add(Enum.Ag, "AG");
            timApi2Protocol.Add(Enum.GmbH, "GmbH");
            timApi2Protocol.Add(Enum.Misc, "Misc");

            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("AG", Enum.Ag);
            protocol2TimApi.Add("GmbH", Enum.GmbH);
            protocol2TimApi.Add("Misc", Enum.Misc);
        }
        /// <summary>
        /// Passing Enum.Unknown throws KeyNotFoundException.
        /// </summary>
        public static string convert(Enum value)
        {
            return timApi2Protocol[value];
        }
        public static Enum convert(string value)
        {
            return protocol2TimApi[value];
        }
        public static Enum convertIfValid(string value)
        {
            if (!protocol2TimApi.ContainsKey(value)) return LegalForm.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
