/*
 * Translates between the library's BrandBarBrand enum and the text names that the Sixml protocol
 * uses for brands. A static constructor fills two lookup tables once, before the class is first
 * used. One table maps enum to text and the other maps text back to enum. The string-typed convert
 * overload rejects input it does not recognise, while convertIfValid returns Unknown for it. The
 * enum is always written with its full namespace because the enclosing class has the same simple
 * name, so an unqualified BrandBarBrand here would refer to this static class.
 */
namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    using System.Collections.Generic;

    /// <summary>
    /// BrandBarBrand
    /// </summary>
    public static class BrandBarBrand
    {
        /// <summary>
        /// Maps each enum member to the exact text sent in the protocol; convert(enum) reads from
        /// it. Unknown has no entry, so convert(Unknown) throws KeyNotFoundException instead of
        /// producing a string.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.BrandBarBrand, string> timApi2Protocol;
        /// <summary>
        /// Maps protocol text back to enum members, using the default string comparer, which is
        /// ordinal and case-sensitive. For example, "TWINT" is found but "Twint" and "twint" are
        /// not, and neither is a value with extra whitespace.
        /// </summary>
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.BrandBarBrand> protocol2TimApi;

        /// <summary>
        /// Runs once, before the first access to any member. Both tables are filled here and never
        /// written to afterwards, so the lookup methods only read. If an Add call throws, the type
        /// fails to initialize, and every later call into this class throws
        /// TypeInitializationException.
        /// </summary>
        static BrandBarBrand()
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so listing an enum member
            // twice in this block makes class initialization fail instead of silently replacing
            // the earlier entry.
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.BrandBarBrand, string>();
            // Each line here pairs an enum member with its protocol text. A brand added to the
            // enum must also be added to the reverse table below with the same text, or it only
            // converts in one direction.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Alipay, "Alipay");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Amex, "Amex");
            // The protocol text may contain spaces and different capitals from the enum name, as
            // "ARAL Routex" does for AralRoutex. The string must be copied exactly, because the
            // reverse lookup matches it character by character.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.AralRoutex, "ARAL Routex");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Aurora, "Aurora");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.AustroCard, "AustroCard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Bancomat, "Bancomat");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Bcmc, "BCMC");
            // BoncardPay and BoncardPoints differ only in the part after the space. Each needs its
            // own entry in both tables.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.BoncardPay, "Boncard PAY");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.BoncardPoints, "Boncard POINTS");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Bonus, "BONUS");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Bonuscard, "Bonuscard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.BpRoutex, "BP Routex");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Brunschwig, "Brunschwig");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.BusinessCard, "BUSINESScard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Cash, "Cash");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Co2neutralCard, "CO2Neutral Card");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Conforama, "Conforama");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.CoopEkz, "Coop EKZ");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.CoopMobile, "CoopMobile");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.CoopProntoCard, "Coop Pronto Card");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.CosyCard, "COSY CARD");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Cup, "CUP");
            // Diners and DinerClub are separate enum members with separate strings. Each must keep
            // a distinct string, because giving both the same text would make the reverse table's
            // Add throw during initialization.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Diners, "Diners");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.DinerClub, "DinerClub");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Diplomatkarte, "Diplomatkarte");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Dkv, "DKV");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.EniRoutex, "ENI Routex");
            // The hyphen and lower-case first letter in "e-Shell Prepaid" are part of the key. A
            // received "E-Shell Prepaid" would not match it.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.EshellPrepaid, "e-Shell Prepaid");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Esso, "Esso");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.EuroShell, "euroShell");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Fnac, "Fnac");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.FreiUndFlott, "FreiUndFlott");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Giftc, "GIFTC");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.GiftCard, "GiftCard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.GroupCard, "GroupCard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.IpRoutex, "IP Routex");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Iq, "IQ");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Jcb, "Jcb");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.JelmoliPaycard, "Jelmoli Paycard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Jet, "Jet");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Jgeschenkkarte, "J-Geschenkkarte");
            // The slash and the spaces around it belong to the protocol text and appear unchanged
            // in the reverse table.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.JubinCardPetrol, "Jubin Card / Petrol");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Lebara, "Lebara");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Loeb, "Loeb");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.LogPay, "LogPay");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.LunchCheckCard, "Lunch-Check Card");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.LycaMobile, "LycaMobile");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Maestro, "Maestro");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.MaestroCh, "Maestro-CH");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.MasterCard, "MasterCard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.MbudgetMc, "MBudgetMc");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Mcard, "MCard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.MediaMarkt, "MediaMarkt");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.MergerCard, "Merger Card");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Migrolcard, "Migrolcard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Migros, "Migros");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Moveri, "Moveri");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.MscompanyCard, "M-S Company Card");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.MyOne, "MyOne");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Novofleet, "Novofleet");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.OmvRoutex, "OMV Routex");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Paycard, "Paycard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.PaycardF, "Paycard F");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.PaycardApp, "Paycard App");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.PayPal, "PayPal");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.PaySysGiftcard, "PaySys Giftcard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Pharmacard, "Pharmacard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Phonecard, "Phonecard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.PostCard, "PostCard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.PowerCard, "PowerCard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Reka, "Reka");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.RekaLunch, "Reka-Lunch");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.RekaRail, "Reka-Rail");
            // The trailing full stop in "Salt." is part of the text. A value of "Salt" without the
            // stop does not resolve to Salt.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Salt, "Salt.");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Sbbkarte, "SBB Karte");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.ShellMca, "Shell MCA");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Staedtekarte, "STAEDTEKARTE");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.StatoilRoutex, "Statoil Routex");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Sunrise, "Sunrise");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.SupercardPlus, "SupercardPlus");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.SupercardVisa, "Supercard VISA");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.SwissBonusCard, "Swiss Bonus Card");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Swisscom, "Swisscom");
            // The enum name is mixed case but the protocol text is all capitals. For example,
            // convert(Twint) returns "TWINT".
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Twint, "TWINT");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.UtaFullService, "UTA Full Service");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.UtaSelectCard, "UTA Select Card");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Valuemaster, "Valuemaster");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Visa, "Visa");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.VisaElectron, "VisaElectron");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.VorteilsCard, "VORTEILScard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Vpay, "VPay");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.WeChat, "WeChat");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.WirCard, "WirCard");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.Yallo, "Yallo");
            // This is the last forward entry. New entries can go anywhere in the block, because
            // dictionary lookup does not depend on the order of Add calls.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.BrandBarBrand.PostMobile, "PostMobile");

            // This table holds the same pairs as timApi2Protocol with key and value swapped, in
            // the same order. The round trip convert(convert(x)) returns x for every enum member
            // listed above.
            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.BrandBarBrand>();
            // Each key here must equal, character for character, the string paired with the same
            // member in the forward table above. A mismatch makes the enum's own output unreadable
            // on the way back.
            protocol2TimApi.Add("Alipay", SOLVEFEN.TimApi.Constants.BrandBarBrand.Alipay);
            protocol2TimApi.Add("Amex", SOLVEFEN.TimApi.Constants.BrandBarBrand.Amex);
            // This key matches the forward entry for AralRoutex, so convert("ARAL Routex") returns
            // AralRoutex.
            protocol2TimApi.Add("ARAL Routex", SOLVEFEN.TimApi.Constants.BrandBarBrand.AralRoutex);
            protocol2TimApi.Add("Aurora", SOLVEFEN.TimApi.Constants.BrandBarBrand.Aurora);
            protocol2TimApi.Add("AustroCard", SOLVEFEN.TimApi.Constants.BrandBarBrand.AustroCard);
            protocol2TimApi.Add("Bancomat", SOLVEFEN.TimApi.Constants.BrandBarBrand.Bancomat);
            protocol2TimApi.Add("BCMC", SOLVEFEN.TimApi.Constants.BrandBarBrand.Bcmc);
            protocol2TimApi.Add("Boncard PAY", SOLVEFEN.TimApi.Constants.BrandBarBrand.BoncardPay);
            protocol2TimApi.Add("Boncard POINTS", SOLVEFEN.TimApi.Constants.BrandBarBrand.BoncardPoints);
            protocol2TimApi.Add("BONUS", SOLVEFEN.TimApi.Constants.BrandBarBrand.Bonus);
            protocol2TimApi.Add("Bonuscard", SOLVEFEN.TimApi.Constants.BrandBarBrand.Bonuscard);
            protocol2TimApi.Add("BP Routex", SOLVEFEN.TimApi.Constants.BrandBarBrand.BpRoutex);
            protocol2TimApi.Add("Brunschwig", SOLVEFEN.TimApi.Constants.BrandBarBrand.Brunschwig);
            protocol2TimApi.Add("BUSINESScard", SOLVEFEN.TimApi.Constants.BrandBarBrand.BusinessCard);
            protocol2TimApi.Add("Cash", SOLVEFEN.TimApi.Constants.BrandBarBrand.Cash);
            protocol2TimApi.Add("CO2Neutral Card", SOLVEFEN.TimApi.Constants.BrandBarBrand.Co2neutralCard);
            protocol2TimApi.Add("Conforama", SOLVEFEN.TimApi.Constants.BrandBarBrand.Conforama);
            protocol2TimApi.Add("Coop EKZ", SOLVEFEN.TimApi.Constants.BrandBarBrand.CoopEkz);
            protocol2TimApi.Add("CoopMobile", SOLVEFEN.TimApi.Constants.BrandBarBrand.CoopMobile);
            protocol2TimApi.Add("Coop Pronto Card", SOLVEFEN.TimApi.Constants.BrandBarBrand.CoopProntoCard);
            protocol2TimApi.Add("COSY CARD", SOLVEFEN.TimApi.Constants.BrandBarBrand.CosyCard);
            // The three-letter upper-case key "CUP" only matches that exact spelling. "Cup", the
            // enum member's name, is not a key here.
            protocol2TimApi.Add("CUP", SOLVEFEN.TimApi.Constants.BrandBarBrand.Cup);
            protocol2TimApi.Add("Diners", SOLVEFEN.TimApi.Constants.BrandBarBrand.Diners);
            protocol2TimApi.Add("DinerClub", SOLVEFEN.TimApi.Constants.BrandBarBrand.DinerClub);
            protocol2TimApi.Add("Diplomatkarte", SOLVEFEN.TimApi.Constants.BrandBarBrand.Diplomatkarte);
            protocol2TimApi.Add("DKV", SOLVEFEN.TimApi.Constants.BrandBarBrand.Dkv);
            protocol2TimApi.Add("ENI Routex", SOLVEFEN.TimApi.Constants.BrandBarBrand.EniRoutex);
            protocol2TimApi.Add("e-Shell Prepaid", SOLVEFEN.TimApi.Constants.BrandBarBrand.EshellPrepaid);
            protocol2TimApi.Add("Esso", SOLVEFEN.TimApi.Constants.BrandBarBrand.Esso);
            protocol2TimApi.Add("euroShell", SOLVEFEN.TimApi.Constants.BrandBarBrand.EuroShell);
            protocol2TimApi.Add("Fnac", SOLVEFEN.TimApi.Constants.BrandBarBrand.Fnac);
            protocol2TimApi.Add("FreiUndFlott", SOLVEFEN.TimApi.Constants.BrandBarBrand.FreiUndFlott);
            protocol2TimApi.Add("GIFTC", SOLVEFEN.TimApi.Constants.BrandBarBrand.Giftc);
            protocol2TimApi.Add("GiftCard", SOLVEFEN.TimApi.Constants.BrandBarBrand.GiftCard);
            protocol2TimApi.Add("GroupCard", SOLVEFEN.TimApi.Constants.BrandBarBrand.GroupCard);
            protocol2TimApi.Add("IP Routex", SOLVEFEN.TimApi.Constants.BrandBarBrand.IpRoutex);
            protocol2TimApi.Add("IQ", SOLVEFEN.TimApi.Constants.BrandBarBrand.Iq);
            protocol2TimApi.Add("Jcb", SOLVEFEN.TimApi.Constants.BrandBarBrand.Jcb);
            protocol2TimApi.Add("Jelmoli Paycard", SOLVEFEN.TimApi.Constants.BrandBarBrand.JelmoliPaycard);
            protocol2TimApi.Add("Jet", SOLVEFEN.TimApi.Constants.BrandBarBrand.Jet);
            protocol2TimApi.Add("J-Geschenkkarte", SOLVEFEN.TimApi.Constants.BrandBarBrand.Jgeschenkkarte);
            protocol2TimApi.Add("Jubin Card / Petrol", SOLVEFEN.TimApi.Constants.BrandBarBrand.JubinCardPetrol);
            protocol2TimApi.Add("Lebara", SOLVEFEN.TimApi.Constants.BrandBarBrand.Lebara);
            protocol2TimApi.Add("Loeb", SOLVEFEN.TimApi.Constants.BrandBarBrand.Loeb);
            protocol2TimApi.Add("LogPay", SOLVEFEN.TimApi.Constants.BrandBarBrand.LogPay);
            protocol2TimApi.Add("Lunch-Check Card", SOLVEFEN.TimApi.Constants.BrandBarBrand.LunchCheckCard);
            protocol2TimApi.Add("LycaMobile", SOLVEFEN.TimApi.Constants.BrandBarBrand.LycaMobile);
            protocol2TimApi.Add("Maestro", SOLVEFEN.TimApi.Constants.BrandBarBrand.Maestro);
            protocol2TimApi.Add("Maestro-CH", SOLVEFEN.TimApi.Constants.BrandBarBrand.MaestroCh);
            protocol2TimApi.Add("MasterCard", SOLVEFEN.TimApi.Constants.BrandBarBrand.MasterCard);
            protocol2TimApi.Add("MBudgetMc", SOLVEFEN.TimApi.Constants.BrandBarBrand.MbudgetMc);
            protocol2TimApi.Add("MCard", SOLVEFEN.TimApi.Constants.BrandBarBrand.Mcard);
            protocol2TimApi.Add("MediaMarkt", SOLVEFEN.TimApi.Constants.BrandBarBrand.MediaMarkt);
            protocol2TimApi.Add("Merger Card", SOLVEFEN.TimApi.Constants.BrandBarBrand.MergerCard);
            protocol2TimApi.Add("Migrolcard", SOLVEFEN.TimApi.Constants.BrandBarBrand.Migrolcard);
            protocol2TimApi.Add("Migros", SOLVEFEN.TimApi.Constants.BrandBarBrand.Migros);
            protocol2TimApi.Add("Moveri", SOLVEFEN.TimApi.Constants.BrandBarBrand.Moveri);
            protocol2TimApi.Add("M-S Company Card", SOLVEFEN.TimApi.Constants.BrandBarBrand.MscompanyCard);
            protocol2TimApi.Add("MyOne", SOLVEFEN.TimApi.Constants.BrandBarBrand.MyOne);
            protocol2TimApi.Add("Novofleet", SOLVEFEN.TimApi.Constants.BrandBarBrand.Novofleet);
            protocol2TimApi.Add("OMV Routex", SOLVEFEN.TimApi.Constants.BrandBarBrand.OmvRoutex);
            protocol2TimApi.Add("Paycard", SOLVEFEN.TimApi.Constants.BrandBarBrand.Paycard);
            protocol2TimApi.Add("Paycard F", SOLVEFEN.TimApi.Constants.BrandBarBrand.PaycardF);
            protocol2TimApi.Add("Paycard App", SOLVEFEN.TimApi.Constants.BrandBarBrand.PaycardApp);
            protocol2TimApi.Add("PayPal", SOLVEFEN.TimApi.Constants.BrandBarBrand.PayPal);
            protocol2TimApi.Add("PaySys Giftcard", SOLVEFEN.TimApi.Constants.BrandBarBrand.PaySysGiftcard);
            protocol2TimApi.Add("Pharmacard", SOLVEFEN.TimApi.Constants.BrandBarBrand.Pharmacard);
            protocol2TimApi.Add("Phonecard", SOLVEFEN.TimApi.Constants.BrandBarBrand.Phonecard);
            protocol2TimApi.Add("PostCard", SOLVEFEN.TimApi.Constants.BrandBarBrand.PostCard);
            protocol2TimApi.Add("PowerCard", SOLVEFEN.TimApi.Constants.BrandBarBrand.PowerCard);
            protocol2TimApi.Add("Reka", SOLVEFEN.TimApi.Constants.BrandBarBrand.Reka);
            protocol2TimApi.Add("Reka-Lunch", SOLVEFEN.TimApi.Constants.BrandBarBrand.RekaLunch);
            protocol2TimApi.Add("Reka-Rail", SOLVEFEN.TimApi.Constants.BrandBarBrand.RekaRail);
            // The key keeps the trailing full stop, mirroring the forward entry for Salt.
            protocol2TimApi.Add("Salt.", SOLVEFEN.TimApi.Constants.BrandBarBrand.Salt);
            protocol2TimApi.Add("SBB Karte", SOLVEFEN.TimApi.Constants.BrandBarBrand.Sbbkarte);
            protocol2TimApi.Add("Shell MCA", SOLVEFEN.TimApi.Constants.BrandBarBrand.ShellMca);
            protocol2TimApi.Add("STAEDTEKARTE", SOLVEFEN.TimApi.Constants.BrandBarBrand.Staedtekarte);
            protocol2TimApi.Add("Statoil Routex", SOLVEFEN.TimApi.Constants.BrandBarBrand.StatoilRoutex);
            protocol2TimApi.Add("Sunrise", SOLVEFEN.TimApi.Constants.BrandBarBrand.Sunrise);
            protocol2TimApi.Add("SupercardPlus", SOLVEFEN.TimApi.Constants.BrandBarBrand.SupercardPlus);
            protocol2TimApi.Add("Supercard VISA", SOLVEFEN.TimApi.Constants.BrandBarBrand.SupercardVisa);
            protocol2TimApi.Add("Swiss Bonus Card", SOLVEFEN.TimApi.Constants.BrandBarBrand.SwissBonusCard);
            protocol2TimApi.Add("Swisscom", SOLVEFEN.TimApi.Constants.BrandBarBrand.Swisscom);
            // convertIfValid("TWINT") returns Twint, while convertIfValid("Twint") falls through
            // to Unknown because of the case difference.
            protocol2TimApi.Add("TWINT", SOLVEFEN.TimApi.Constants.BrandBarBrand.Twint);
            protocol2TimApi.Add("UTA Full Service", SOLVEFEN.TimApi.Constants.BrandBarBrand.UtaFullService);
            protocol2TimApi.Add("UTA Select Card", SOLVEFEN.TimApi.Constants.BrandBarBrand.UtaSelectCard);
            protocol2TimApi.Add("Valuemaster", SOLVEFEN.TimApi.Constants.BrandBarBrand.Valuemaster);
            protocol2TimApi.Add("Visa", SOLVEFEN.TimApi.Constants.BrandBarBrand.Visa);
            protocol2TimApi.Add("VisaElectron", SOLVEFEN.TimApi.Constants.BrandBarBrand.VisaElectron);
            protocol2TimApi.Add("VORTEILScard", SOLVEFEN.TimApi.Constants.BrandBarBrand.VorteilsCard);
            protocol2TimApi.Add("VPay", SOLVEFEN.TimApi.Constants.BrandBarBrand.Vpay);
            protocol2TimApi.Add("WeChat", SOLVEFEN.TimApi.Constants.BrandBarBrand.WeChat);
            protocol2TimApi.Add("WirCard", SOLVEFEN.TimApi.Constants.BrandBarBrand.WirCard);
            protocol2TimApi.Add("Yallo", SOLVEFEN.TimApi.Constants.BrandBarBrand.Yallo);
            // This is the last reverse entry and mirrors the last forward entry. Unknown never
            // appears as a value in this table, so a result of Unknown from convertIfValid always
            // means the text was not recognised.
            protocol2TimApi.Add("PostMobile", SOLVEFEN.TimApi.Constants.BrandBarBrand.PostMobile);
        }

        /// <summary>
        /// Convert from TimApi value to Protocol value
        /// </summary>
        /// <param name="value">TimApi value</param>
        /// <returns>Protocol value</returns>
        public static string convert(SOLVEFEN.TimApi.Constants.BrandBarBrand value)
        {
            // This overload is chosen when the argument is the enum. It throws
            // KeyNotFoundException for any member without a forward entry, which includes Unknown.
            return timApi2Protocol[value];
        }

        /// <summary>
        /// Convert from Protocol value to TimApi value
        /// </summary>
        /// <param name="value">Protocol value</param>
        /// <returns>TimApi value</returns>
        public static SOLVEFEN.TimApi.Constants.BrandBarBrand convert(string value)
        {
            // This overload is chosen for a string argument, including a bare null literal, since
            // an enum parameter cannot take null. A null argument makes the indexer throw
            // ArgumentNullException, and text missing from the table makes it throw
            // KeyNotFoundException. Callers that may receive unlisted text use convertIfValid
            // instead.
            return protocol2TimApi[value];
        }

        /// <summary>
        /// Convert from Protocol value to TimApi value. If the Protocol value is unknown in TimApi the method returns the value Unknown.
        /// </summary>
        /// <param name="value">Protocol value</param>
        /// <returns>TimApi value, or Unknown</returns>
        public static SOLVEFEN.TimApi.Constants.BrandBarBrand convertIfValid(string value)
        {
            // The null test must come first, because ContainsKey(null) throws
            // ArgumentNullException. Short-circuit evaluation skips ContainsKey when value is
            // null. An empty string reaches ContainsKey and is treated like any other unlisted
            // text.
            if (value == null || !protocol2TimApi.ContainsKey(value))
            {
                // This branch is reached for null, for the empty string, for text with different
                // case or spacing, and for any brand name not added in the constructor. All of
                // these give the same Unknown result, so the caller cannot tell them apart.
                return SOLVEFEN.TimApi.Constants.BrandBarBrand.Unknown;
            }
            else
            {
                // This branch is reached only after ContainsKey has confirmed the key, so this
                // indexer read does not throw. For example, "Reka-Lunch" returns RekaLunch.
                return protocol2TimApi[value];
            }
        }
    }
}
