/*
 * Translates the Reason enum to and from the strings carried in protocol messages. The static
 * constructor fills two dictionaries with the same fourteen pairs, one table per direction, and
 * every method only reads them. convert in either direction indexes directly and throws when a
 * value is missing, while convertIfValid guards incoming strings and substitutes Unknown.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class Reason
    {
        /// <summary>
        /// Forward table, keyed by enum member; Unknown is absent, so it cannot be converted to a
        /// string.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.Reason, string> timApi2Protocol;
        /// <summary>
        /// Reverse table, keyed by the exact protocol string using the default case-sensitive
        /// comparer.
        /// </summary>
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.Reason> protocol2TimApi;

        /// <summary>
        /// Adding a reason means one line in each table with identical spelling. If the reverse
        /// entry is misspelt, that reason comes back as Unknown from convertIfValid. A repeated key
        /// makes the constructor throw, so the class fails to initialise.
        /// </summary>
        static Reason()
        {
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.Reason, string>();
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.Ok,"Ok");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.Corr,"Corr");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.Stop,"Stop");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.CardReader,"CardReader");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.AutoConfirm,"AutoConfirm");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.Timeout,"Timeout");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.CodeOk,"CodeOk");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.CodeNok,"CodeNok");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.PinOk,"PinOk");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.PinNok,"PinNok");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.F1,"F1");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.F2,"F2");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.F3,"F3");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.Reason.OtherKey,"OtherKey");

            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.Reason>();
            protocol2TimApi.Add("Ok",SOLVEFEN.TimApi.Constants.Reason.Ok);
            protocol2TimApi.Add("Corr",SOLVEFEN.TimApi.Constants.Reason.Corr);
            protocol2TimApi.Add("Stop",SOLVEFEN.TimApi.Constants.Reason.Stop);
            protocol2TimApi.Add("CardReader",SOLVEFEN.TimApi.Constants.Reason.CardReader);
            protocol2TimApi.Add("AutoConfirm",SOLVEFEN.TimApi.Constants.Reason.AutoConfirm);
            protocol2TimApi.Add("Timeout",SOLVEFEN.TimApi.Constants.Reason.Timeout);
            protocol2TimApi.Add("CodeOk",SOLVEFEN.TimApi.Constants.Reason.CodeOk);
            protocol2TimApi.Add("CodeNok",SOLVEFEN.TimApi.Constants.Reason.CodeNok);
            protocol2TimApi.Add("PinOk",SOLVEFEN.TimApi.Constants.Reason.PinOk);
            protocol2TimApi.Add("PinNok",SOLVEFEN.TimApi.Constants.Reason.PinNok);
            protocol2TimApi.Add("F1",SOLVEFEN.TimApi.Constants.Reason.F1);
            protocol2TimApi.Add("F2",SOLVEFEN.TimApi.Constants.Reason.F2);
            protocol2TimApi.Add("F3",SOLVEFEN.TimApi.Constants.Reason.F3);
            protocol2TimApi.Add("OtherKey",SOLVEFEN.TimApi.Constants.Reason.OtherKey);
        }

        public static string convert(SOLVEFEN.TimApi.Constants.Reason value)
        {
            return timApi2Protocol[value];
        }

        public static SOLVEFEN.TimApi.Constants.Reason convert(string value)
        {
            return protocol2TimApi[value];
        }

        /// <summary>
        /// For example, "PinNok" returns PinNok, while "pinnok" and null both return Unknown,
        /// because the null check comes before ContainsKey and comparison is ordinal.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.Reason convertIfValid(string value)
        {
            if (value == null || !protocol2TimApi.ContainsKey(value)) {
                return SOLVEFEN.TimApi.Constants.Reason.Unknown;
            } else {
                return protocol2TimApi[value];
            }
        }
    }
}
