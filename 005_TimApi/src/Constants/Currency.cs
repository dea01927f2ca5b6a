/*
 * Defines a closed table of currencies, each an immutable object pairing a three-letter code with
 * a display name, an exponent and a numeric code. Callers either use a static field such as EUR
 * directly or resolve a code string at run time with withCode. withCode finds entries by
 * reflecting over the class's own public static fields, so the table itself is the lookup source
 * and needs no separate registry. Because the constructor is private, the instances in the table
 * are the only ones that exist, and withCode hands back those same shared objects.
 */
#pragma warning disable 1591

namespace SOLVEFEN.TimApi.Constants
{
/// <summary>
/// The code-analysis suppression only quiets the complexity rule for this long list of field
/// initializers; it has no run-time effect.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage(
  "Microsoft.Maintainability",
  "CA1502:AvoidExcessiveComplexity",
  Justification="The class is nicely readable and does not need to be modified or refactored.")]
public class Currency
{
    /// <summary>
    /// Three-letter key matched by withCode with plain string equality, so its case and exact
    /// spelling decide whether a lookup succeeds; each entry in the table uses a distinct
    /// upper-case value.
    /// </summary>
    public readonly string code;
    /// <summary>
    /// Human-readable label only; it is never compared, and two entries (BYN and BYR) share the
    /// same text, so it cannot serve as a key.
    /// </summary>
    public readonly string name;
    /// <summary>
    /// Per-currency exponent as given in the table: 2 for most entries, 0 for several, 3 for a
    /// handful and 4 for CLF alone; nothing in this class uses it in arithmetic.
    /// </summary>
    public readonly int exponent;
    /// <summary>
    /// Numeric code stored alongside the letters; lookup never uses it, and PTS carries 0 here, the
    /// only entry with that value.
    /// </summary>
    public readonly int number;

    /// <summary>
    /// Private so that the static fields below are the complete set of instances; combined with
    /// withCode returning those same objects, reference comparison between two Currency values is
    /// equivalent to comparing codes.
    /// </summary>
    private Currency(string code, string name, int exponent, int number)
    {
        this.code = code;
        this.name = name;
        this.exponent = exponent;
        this.number = number;
    }

    /// <summary>
    /// Resolves a code string to its shared table entry, for example withCode("CHF") returns the
    /// very object stored in Currency.CHF. The match is exact and case-sensitive, so
    /// withCode("chf") finds nothing. Calling this static method runs the type initializer first,
    /// so every field is already populated when the loop reads it. Each call scans all fields again
    /// by reflection, so cost grows linearly with the table and nothing is cached.
    /// </summary>
    public static Currency withCode(string code) {
        // Public, Static and DeclaredOnly together select exactly the table fields declared on
        // Currency; instance fields such as code are excluded because they are not static. The
        // order reflection returns fields in is not relied upon, which is only sound while every
        // code in the table stays unique.
        foreach (System.Reflection.FieldInfo field in
                       typeof(Currency).GetFields(System.Reflection.BindingFlags.Public
                                                    | System.Reflection.BindingFlags.Static
                                                    | System.Reflection.BindingFlags.DeclaredOnly))
        {
            // GetValue takes null because the fields are static. The cast assumes every public
            // static field of the class is a Currency, so adding any other public static member of
            // a different type would make this line throw InvalidCastException for lookups that
            // reach it.
            Currency currency = (Currency)field.GetValue(null);
            // String == compares by value and ordinally, so a null argument or one with
            // surrounding spaces never matches any entry and falls through to the exception below.
            if (currency.code == code) {
                return currency;
            }
        }
        // Thrown with no message or parameter name whenever the scan ends without a match,
        // including for null, empty or lower-case input; callers that accept user input must catch
        // it.
        throw new System.ArgumentException();
    }

    /// <summary>
    /// Table entries start here, listed alphabetically by code; each argument order is code, name,
    /// exponent, number, matching the private constructor, and each new entry becomes visible to
    /// withCode automatically as long as it is public and static.
    /// </summary>
    public static readonly Currency AED = new Currency("AED", "UAE Dirham", 2, 784);
    public static readonly Currency AFN = new Currency("AFN", "Afghani", 2, 971);
    public static readonly Currency ALL = new Currency("ALL", "Lek", 2, 8);
    public static readonly Currency AMD = new Currency("AMD", "Armenian Dram", 2, 51);
    public static readonly Currency ANG = new Currency("ANG", "Netherlands Antillean Guilder", 2, 532);
    public static readonly Currency AOA = new Currency("AOA", "Kwanza", 2, 973);
    public static readonly Currency ARS = new Currency("ARS", "Argentine Peso", 2, 32);
    public static readonly Currency AUD = new Currency("AUD", "Australian Dollar", 2, 36);
    public static readonly Currency AWG = new Currency("AWG", "Aruban Florin", 2, 533);
    public static readonly Currency AZN = new Currency("AZN", "Azerbaijanian Manat", 2, 944);
    public static readonly Currency BAM = new Currency("BAM", "Convertible Mark", 2, 977);
    public static readonly Currency BBD = new Currency("BBD", "Barbados Dollar", 2, 52);
    public static readonly Currency BDT = new Currency("BDT", "Taka", 2, 50);
    public static readonly Currency BGN = new Currency("BGN", "Bulgarian Lev", 2, 975);
    /// <summary>
    /// One of the entries with exponent 3, alongside IQD, JOD, KWD, LYD, OMR and TND; code that
    /// formats amounts from the exponent has to handle three places, not just two.
    /// </summary>
    public static readonly Currency BHD = new Currency("BHD", "Bahraini Dinar", 3, 48);
    /// <summary>
    /// Exponent 0 entries like this one appear throughout the table, so any code deriving a divisor
    /// from the exponent must allow ten to the power zero, which is 1.
    /// </summary>
    public static readonly Currency BIF = new Currency("BIF", "Burundi Franc", 0, 108);
    public static readonly Currency BMD = new Currency("BMD", "Bermudian Dollar", 2, 60);
    public static readonly Currency BND = new Currency("BND", "Brunei Dollar", 2, 96);
    public static readonly Currency BOB = new Currency("BOB", "Boliviano", 2, 68);
    public static readonly Currency BOV = new Currency("BOV", "Mvdol", 2, 984);
    public static readonly Currency BRL = new Currency("BRL", "Brazilian Real", 2, 986);
    public static readonly Currency BSD = new Currency("BSD", "Bahamian Dollar", 2, 44);
    public static readonly Currency BTN = new Currency("BTN", "Ngultrum", 2, 64);
    public static readonly Currency BWP = new Currency("BWP", "Pula", 2, 72);
    /// <summary>
    /// BYN and the following BYR share the same name but differ in code, exponent and number, so a
    /// lookup by code is the only way to tell them apart.
    /// </summary>
    public static readonly Currency BYN = new Currency("BYN", "Belarusian Ruble", 2, 933);
    public static readonly Currency BYR = new Currency("BYR", "Belarusian Ruble", 0, 974);
    public static readonly Currency BZD = new Currency("BZD", "Belize Dollar", 2, 84);
    public static readonly Currency CAD = new Currency("CAD", "Canadian Dollar", 2, 124);
    public static readonly Currency CDF = new Currency("CDF", "Congolese Franc", 2, 976);
    public static readonly Currency CHE = new Currency("CHE", "WIR Euro", 2, 947);
    public static readonly Currency CHF = new Currency("CHF", "Swiss Franc", 2, 756);
    public static readonly Currency CHW = new Currency("CHW", "WIR Franc", 2, 948);
    /// <summary>
    /// The single entry with exponent 4 in the table, the widest value any consumer of the exponent
    /// field has to accommodate.
    /// </summary>
    public static readonly Currency CLF = new Currency("CLF", "Unidad de Fomento", 4, 990);
    public static readonly Currency CLP = new Currency("CLP", "Chilean Peso", 0, 152);
    public static readonly Currency CNY = new Currency("CNY", "Yuan Renminbi", 2, 156);
    public static readonly Currency COP = new Currency("COP", "Colombian Peso", 2, 170);
    public static readonly Currency COU = new Currency("COU", "Unidad de Valor Real", 2, 970);
    public static readonly Currency CRC = new Currency("CRC", "Costa Rican Colon", 2, 188);
    public static readonly Currency CUC = new Currency("CUC", "Peso Convertible", 2, 931);
    public static readonly Currency CUP = new Currency("CUP", "Cuban Peso", 2, 192);
    public static readonly Currency CVE = new Currency("CVE", "Cabo Verde Escudo", 2, 132);
    public static readonly Currency CZK = new Currency("CZK", "Czech Koruna", 2, 203);
    public static readonly Currency DJF = new Currency("DJF", "Djibouti Franc", 0, 262);
    public static readonly Currency DKK = new Currency("DKK", "Danish Krone", 2, 208);
    public static readonly Currency DOP = new Currency("DOP", "Dominican Peso", 2, 214);
    public static readonly Currency DZD = new Currency("DZD", "Algerian Dinar", 2, 12);
    public static readonly Currency EGP = new Currency("EGP", "Egyptian Pound", 2, 818);
    public static readonly Currency ERN = new Currency("ERN", "Nakfa", 2, 232);
    public static readonly Currency ETB = new Currency("ETB", "Ethiopian Birr", 2, 230);
    public static readonly Currency EUR = new Currency("EUR", "Euro", 2, 978);
    public static readonly Currency FJD = new Currency("FJD", "Fiji Dollar", 2, 242);
    public static readonly Currency FKP = new Currency("FKP", "Falkland Islands Pound", 2, 238);
    public static readonly Currency GBP = new Currency("GBP", "Pound Sterling", 2, 826);
    public static readonly Currency GEL = new Currency("GEL", "Lari", 2, 981);
    public static readonly Currency GHS = new Currency("GHS", "Ghana Cedi", 2, 936);
    public static readonly Currency GIP = new Currency("GIP", "Gibraltar Pound", 2, 292);
    public static readonly Currency GMD = new Currency("GMD", "Dalasi", 2, 270);
    public static readonly Currency GNF = new Currency("GNF", "Guinea Franc", 0, 324);
    public static readonly Currency GTQ = new Currency("GTQ", "Quetzal", 2, 320);
    public static readonly Currency GYD = new Currency("GYD", "Guyana Dollar", 2, 328);
    public static readonly Currency HKD = new Currency("HKD", "Hong Kong Dollar", 2, 344);
    public static readonly Currency HNL = new Currency("HNL", "Lempira", 2, 340);
    public static readonly Currency HRK = new Currency("HRK", "Kuna", 2, 191);
    public static readonly Currency HTG = new Currency("HTG", "Gourde", 2, 332);
    public static readonly Currency HUF = new Currency("HUF", "Forint", 2, 348);
    public static readonly Currency IDR = new Currency("IDR", "Rupiah", 2, 360);
    public static readonly Currency ILS = new Currency("ILS", "New Israeli Sheqel", 2, 376);
    public static readonly Currency INR = new Currency("INR", "Indian Rupee", 2, 356);
    public static readonly Currency IQD = new Currency("IQD", "Iraqi Dinar", 3, 368);
    public static readonly Currency IRR = new Currency("IRR", "Iranian Rial", 2, 364);
    public static readonly Currency ISK = new Currency("ISK", "Iceland Krona", 0, 352);
    public static readonly Currency JMD = new Currency("JMD", "Jamaican Dollar", 2, 388);
    public static readonly Currency JOD = new Currency("JOD", "Jordanian Dinar", 3, 400);
    public static readonly Currency JPY = new Currency("JPY", "Yen", 0, 392);
    public static readonly Currency KES = new Currency("KES", "Kenyan Shilling", 2, 404);
    public static readonly Currency KGS = new Currency("KGS", "Som", 2, 417);
    public static readonly Currency KHR = new Currency("KHR", "Riel", 2, 116);
    public static readonly Currency KMF = new Currency("KMF", "Comoro Franc", 0, 174);
    public static readonly Currency KPW = new Currency("KPW", "North Korean Won", 2, 408);
    public static readonly Currency KRW = new Currency("KRW", "Won", 0, 410);
    public static readonly Currency KWD = new Currency("KWD", "Kuwaiti Dinar", 3, 414);
    public static readonly Currency KYD = new Currency("KYD", "Cayman Islands Dollar", 2, 136);
    public static readonly Currency KZT = new Currency("KZT", "Tenge", 2, 398);
    public static readonly Currency LAK = new Currency("LAK", "Kip", 2, 418);
    public static readonly Currency LBP = new Currency("LBP", "Lebanese Pound", 2, 422);
    public static readonly Currency LKR = new Currency("LKR", "Sri Lanka Rupee", 2, 144);
    public static readonly Currency LRD = new Currency("LRD", "Liberian Dollar", 2, 430);
    public static readonly Currency LSL = new Currency("LSL", "Loti", 2, 426);
    public static readonly Currency LYD = new Currency("LYD", "Libyan Dinar", 3, 434);
    public static readonly Currency MAD = new Currency("MAD", "Moroccan Dirham", 2, 504);
    public static readonly Currency MDL = new Currency("MDL", "Moldovan Leu", 2, 498);
    public static readonly Currency MGA = new Currency("MGA", "Malagasy Ariary", 2, 969);
    public static readonly Currency MKD = new Currency("MKD", "Denar", 2, 807);
    public static readonly Currency MMK = new Currency("MMK", "Kyat", 2, 104);
    public static readonly Currency MNT = new Currency("MNT", "Tugrik", 2, 496);
    public static readonly Currency MOP = new Currency("MOP", "Pataca", 2, 446);
    public static readonly Currency MRO = new Currency("MRO", "Ouguiya", 2, 478);
    public static readonly Currency MUR = new Currency("MUR", "Mauritius Rupee", 2, 480);
    public static readonly Currency MVR = new Currency("MVR", "Rufiyaa", 2, 462);
    public static readonly Currency MWK = new Currency("MWK", "Malawi Kwacha", 2, 454);
    public static readonly Currency MXN = new Currency("MXN", "Mexican Peso", 2, 484);
    public static readonly Currency MXV = new Currency("MXV", "Mexican Unidad de Inversion (UDI)", 2, 979);
    public static readonly Currency MYR = new Currency("MYR", "Malaysian Ringgit", 2, 458);
    public static readonly Currency MZN = new Currency("MZN", "Mozambique Metical", 2, 943);
    public static readonly Currency NAD = new Currency("NAD", "Namibia Dollar", 2, 516);
    public static readonly Currency NGN = new Currency("NGN", "Naira", 2, 566);
    public static readonly Currency NIO = new Currency("NIO", "Cordoba Oro", 2, 558);
    public static readonly Currency NOK = new Currency("NOK", "Norwegian Krone", 2, 578);
    public static readonly Currency NPR = new Currency("NPR", "Nepalese Rupee", 2, 524);
    public static readonly Currency NZD = new Currency("NZD", "New Zealand Dollar", 2, 554);
    public static readonly Currency OMR = new Currency("OMR", "Rial Omani", 3, 512);
    public static readonly Currency PAB = new Currency("PAB", "Balboa", 2, 590);
    public static readonly Currency PEN = new Currency("PEN", "Sol", 2, 604);
    public static readonly Currency PGK = new Currency("PGK", "Kina", 2, 598);
    public static readonly Currency PHP = new Currency("PHP", "Philippine Peso", 2, 608);
    public static readonly Currency PKR = new Currency("PKR", "Pakistan Rupee", 2, 586);
    public static readonly Currency PLN = new Currency("PLN", "Zloty", 2, 985);
    /// <summary>
    /// Differs from its neighbours by carrying numeric code 0 and exponent 0; it is still found by
    /// withCode("PTS") like every other entry, since lookup ignores the number.
    /// </summary>
    public static readonly Currency PTS = new Currency("PTS", "VM Loyalty", 0, 0);
    public static readonly Currency PYG = new Currency("PYG", "Guarani", 0, 600);
    public static readonly Currency QAR = new Currency("QAR", "Qatari Rial", 2, 634);
    public static readonly Currency RON = new Currency("RON", "Romanian Leu", 2, 946);
    public static readonly Currency RSD = new Currency("RSD", "Serbian Dinar", 2, 941);
    public static readonly Currency RUB = new Currency("RUB", "Russian Ruble", 2, 643);
    public static readonly Currency RWF = new Currency("RWF", "Rwanda Franc", 0, 646);
    public static readonly Currency SAR = new Currency("SAR", "Saudi Riyal", 2, 682);
    public static readonly Currency SBD = new Currency("SBD", "Solomon Islands Dollar", 2, 90);
    public static readonly Currency SCR = new Currency("SCR", "Seychelles Rupee", 2, 690);
    public static readonly Currency SDG = new Currency("SDG", "Sudanese Pound", 2, 938);
    public static readonly Currency SEK = new Currency("SEK", "Swedish Krona", 2, 752);
    public static readonly Currency SGD = new Currency("SGD", "Singapore Dollar", 2, 702);
    public static readonly Currency SHP = new Currency("SHP", "Saint Helena Pound", 2, 654);
    public static readonly Currency SLL = new Currency("SLL", "Leone", 2, 694);
    public static readonly Currency SOS = new Currency("SOS", "Somali Shilling", 2, 706);
    public static readonly Currency SRD = new Currency("SRD", "Surinam Dollar", 2, 968);
    public static readonly Currency SSP = new Currency("SSP", "South Sudanese Pound", 2, 728);
    public static readonly Currency STD = new Currency("STD", "Dobra", 2, 678);
    public static readonly Currency SVC = new Currency("SVC", "El Salvador Colon", 2, 222);
    public static readonly Currency SYP = new Currency("SYP", "Syrian Pound", 2, 760);
    public static readonly Currency SZL = new Currency("SZL", "Lilangeni", 2, 748);
    public static readonly Currency THB = new Currency("THB", "Baht", 2, 764);
    public static readonly Currency TJS = new Currency("TJS", "Somoni", 2, 972);
    public static readonly Currency TMT = new Currency("TMT", "Turkmenistan New Manat", 2, 934);
    public static readonly Currency TND = new Currency("TND", "Tunisian Dinar", 3, 788);
    public static readonly Currency TOP = new Currency("TOP", "Pa’anga", 2, 776);
    public static readonly Currency TRY = new Currency("TRY", "Turkish Lira", 2, 949);
    public static readonly Currency TTD = new Currency("TTD", "Trinidad and Tobago Dollar", 2, 780);
    public static readonly Currency TWD = new Currency("TWD", "New Taiwan Dollar", 2, 901);
    public static readonly Currency TZS = new Currency("TZS", "Tanzanian Shilling", 2, 834);
    public static readonly Currency UAH = new Currency("UAH", "Hryvnia", 2, 980);
    public static readonly Currency UGX = new Currency("UGX", "Uganda Shilling", 0, 800);
    public static readonly Currency USD = new Currency("USD", "US Dollar", 2, 840);
    public static readonly Currency USN = new Currency("USN", "US Dollar (Next day)", 2, 997);
    public static readonly Currency UYI = new Currency("UYI", "Uruguay Peso en Unidades Indexadas (URUIURUI)", 0, 940);
    public static readonly Currency UYU = new Currency("UYU", "Peso Uruguayo", 2, 858);
    public static readonly Currency UZS = new Currency("UZS", "Uzbekistan Sum", 2, 860);
    public static readonly Currency VEF = new Currency("VEF", "Bolívar", 2, 937);
    public static readonly Currency VND = new Currency("VND", "Dong", 0, 704);
    public static readonly Currency VUV = new Currency("VUV", "Vatu", 0, 548);
    public static readonly Currency WST = new Currency("WST", "Tala", 2, 882);
    public static readonly Currency XAF = new Currency("XAF", "CFA Franc BEAC", 0, 950);
    /// <summary>
    /// XAG, XAU, XPD and XPT are stored with exponent 0, the same as the zero-exponent currencies
    /// above, so the field alone does not distinguish these entries from them.
    /// </summary>
    public static readonly Currency XAG = new Currency("XAG", "Silver", 0, 961);
    public static readonly Currency XAU = new Currency("XAU", "Gold", 0, 959);
    /// <summary>
    /// Split across several lines only for width; the arguments and their order are the same as in
    /// the single-line entries, and withCode treats it identically.
    /// </summary>
    public static readonly Currency XBA = new Currency(
      "XBA",
      "Bond Markets Unit European Composite Unit (EURCO)",
      0,
      955);
    public static readonly Currency XBB = new Currency("XBB", "Bond Markets Unit European Monetary Unit (E.M.U.-6)", 0, 956);
    public static readonly Currency XBC = new Currency("XBC", "Bond Markets Unit European Unit of Account 9 (E.U.A.-9)", 0, 957);
    public static readonly Currency XBD = new Currency("XBD", "Bond Markets Unit European Unit of Account 17 (E.U.A.-17)", 0, 958);
    public static readonly Currency XCD = new Currency("XCD", "East Caribbean Dollar", 2, 951);
    public static readonly Currency XDR = new Currency("XDR", "SDR (Special Drawing Right)", 0, 960);
    public static readonly Currency XOF = new Currency("XOF", "CFA Franc BCEAO", 0, 952);
    public static readonly Currency XPD = new Currency("XPD", "Palladium", 0, 964);
    public static readonly Currency XPF = new Currency("XPF", "CFP Franc", 0, 953);
    public static readonly Currency XPT = new Currency("XPT", "Platinum", 0, 962);
    public static readonly Currency XSU = new Currency("XSU", "Sucre", 0, 994);
    /// <summary>
    /// A regular entry like any other, returned by withCode("XTS") and not filtered out anywhere in
    /// this class.
    /// </summary>
    public static readonly Currency XTS = new Currency("XTS", "Codes specifically reserved for testing purposes", 0, 963);
    public static readonly Currency XUA = new Currency("XUA", "ADB Unit of Account", 0, 965);
    /// <summary>
    /// Also a normal table entry reachable through withCode("XXX"); it is not a default or
    /// fallback, because an unknown code still throws rather than resolving to this value.
    /// </summary>
    public static readonly Currency XXX = new Currency(
      "XXX",
      "The codes assigned for transactions where no currency is involved",
      0,
      999);
    public static readonly Currency YER = new Currency("YER", "Yemeni Rial", 2, 886);
    public static readonly Currency ZAR = new Currency("ZAR", "Rand", 2, 710);
    public static readonly Currency ZMW = new Currency("ZMW", "Zambian Kwacha", 2, 967);
    /// <summary>
    /// Last table field; withCode's failure path is reached only after this entry has been compared
    /// too, since the scan covers every declared static field before throwing.
    /// </summary>
    public static readonly Currency ZWL = new Currency("ZWL", "Zimbabwe Dollar", 2, 932);

}
}
