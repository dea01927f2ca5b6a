/*
 * Converts between the Enum and two-letter lower-case language codes, such as De and "de", using
 * two dictionaries that the static constructor fills with the same 23 pairs. Going from Enum to
 * text uses convert(Enum). Incoming text goes through convert(string), which throws for anything
 * not listed, or through convertIfValid, which returns Unknown instead. Both tables are only read
 * after construction.
 */
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Constants.Saferpay
{
    public static class LanguageCode
    {
        /// <summary>
        /// Each member name is its code with the first letter capitalised. Unknown is declared
        /// first, has the value 0 and has no code.
        /// </summary>
        public enum Enum
        {
            Unknown,
            De,
            En,
            Fr,
            Da,
            Cs,
            Es,
            Hr,
            It,
            Hu,
            Nl,
            No,
            Pl,
            Pt,
            Ru,
            Ro,
            Sk,
            Sl,
            Fi,
            Sv,
            Tr,
            El,
            Ja,
            Zh
        };
        private static Dictionary<Enum, string> timApi2Protocol;
        private static Dictionary<string, Enum> protocol2TimApi;

        static LanguageCode()
        {
            // Adding a language needs a new Enum member plus one entry in each table. If the entry
            // is missing from either table, that direction throws KeyNotFoundException for the new
            // language.
            timApi2Protocol = new Dictionary<Enum, string>();
            timApi2Protocol.Add(Enum.De, "de");
            timApi2Protocol.Add(Enum.En, "en");
            timApi2Protocol.Add(Enum.Fr, "fr");
            timApi2Protocol.Add(Enum.Da, "da");
            timApi2Protocol.Add(Enum.Cs, "cs");
            timApi2Protocol.Add(Enum.Es, "es");
            timApi2Protocol.Add(Enum.Hr, "hr");
            timApi2Protocol.Add(Enum.It, "it");
            timApi2Protocol.Add(Enum.Hu, "hu");
            timApi2Protocol.Add(Enum.Nl, "nl");
            timApi2Protocol.Add(Enum.No, "no");
            timApi2Protocol.Add(Enum.Pl, "pl");
            timApi2Protocol.Add(Enum.Pt, "pt");
            timApi2Protocol.Add(Enum.Ru, "ru");
            timApi2Protocol.Add(Enum.Ro, "ro");
            timApi2Protocol.Add(Enum.Sk, "sk");
            timApi2Protocol.Add(Enum.Sl, "sl");
            timApi2Protocol.Add(Enum.Fi, "fi");
            timApi2Protocol.Add(Enum.Sv, "sv");
            timApi2Protocol.Add(Enum.Tr, "tr");
            timApi2Protocol.Add(Enum.El, "el");
            timApi2Protocol.Add(Enum.Ja, "ja");
            timApi2Protocol.Add(Enum.Zh, "zh");

            // Keys are exact and case-sensitive, so "DE" or "de-CH" do not resolve to De. Nothing
            // here normalises case or region suffixes.
            protocol2TimApi = new Dictionary<string, Enum>();
            protocol2TimApi.Add("de", Enum.De);
            protocol2TimApi.Add("en", Enum.En);
            protocol2TimApi.Add("fr", Enum.Fr);
            protocol2TimApi.Add("da", Enum.Da);
            protocol2TimApi.Add("cs", Enum.Cs);
            protocol2TimApi.Add("es", Enum.Es);
            protocol2TimApi.Add("hr", Enum.Hr);
            protocol2TimApi.Add("it", Enum.It);
            protocol2TimApi.Add("hu", Enum.Hu);
            protocol2TimApi.Add("nl", Enum.Nl);
            protocol2TimApi.Add("no", Enum.No);
            protocol2TimApi.Add("pl", Enum.Pl);
            protocol2TimApi.Add("pt", Enum.Pt);
            protocol2TimApi.Add("ru", Enum.Ru);
            protocol2TimApi.Add("ro", Enum.Ro);
            protocol2TimApi.Add("sk", Enum.Sk);
            protocol2TimApi.Add("sl", Enum.Sl);
            protocol2TimApi.Add("fi", Enum.Fi);
            protocol2TimApi.Add("sv", Enum.Sv);
            protocol2TimApi.Add("tr", Enum.Tr);
            protocol2TimApi.Add("el", Enum.El);
            protocol2TimApi.Add("ja", Enum.Ja);
            protocol2TimApi.Add("zh", Enum.Zh);
        }
        /// <summary>
        /// Unknown is not a key, so convert(Enum.Unknown) throws.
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
            // For example, convertIfValid("it") gives It and convertIfValid("IT") gives Unknown,
            // while a null value throws ArgumentNullException from ContainsKey.
            if (!protocol2TimApi.ContainsKey(value)) return LanguageCode.Enum.Unknown;
            return protocol2TimApi[value];
        }
    }
}
