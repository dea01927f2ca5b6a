/*
 * Translates receipt item identifiers between values of SOLVEFEN.TimApi.Constants.ReceiptItemType
 * and the strings that stand for them in the protocol. It uses two dictionaries that the static
 * constructor fills once. The forward table serves outgoing conversion through convert(value), and
 * the reverse table serves incoming conversion through convert(string) and convertIfValid. The
 * reverse table holds the same pairs turned around, and nothing in the class writes to either
 * table after the constructor. Both convert overloads throw on anything not listed, while
 * convertIfValid maps unlisted or null input to ReceiptItemType.Unknown.
 */
using System.Collections.Generic;

using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml 
{
    /// <summary>
    /// The class is static, so it has no instances. Inside this namespace the simple name
    /// ReceiptItemType binds to this class rather than to the constants type, even though
    /// SOLVEFEN.TimApi.Constants is imported. That is why every reference to the constants type is
    /// written with its full namespace.
    /// </summary>
    public static class ReceiptItemType
    {
        /// <summary>
        /// This is the outgoing table: each constants value maps to exactly one protocol string. It
        /// is assigned only in the static constructor and only read afterwards.
        /// </summary>
        private static Dictionary<SOLVEFEN.TimApi.Constants.ReceiptItemType, string> timApi2Protocol;
        /// <summary>
        /// This is the incoming table, keyed by the protocol string with the default string
        /// comparer, which is ordinal and case-sensitive. So "amount" or "AMOUNT" does not find the
        /// "Amount" entry.
        /// </summary>
        private static Dictionary<string, SOLVEFEN.TimApi.Constants.ReceiptItemType> protocol2TimApi;

        /// <summary>
        /// The runtime runs this once, before the first use of any member of the class, and runs it
        /// only once even if several threads touch the class at the same moment. If any Add below
        /// throws, the type initializer fails and every later call into the class throws
        /// TypeInitializationException. A single duplicate key here therefore breaks all
        /// conversions, not just one lookup.
        /// </summary>
        static ReceiptItemType()
        {
            // Dictionary.Add throws ArgumentException for a key that is already present, so each
            // constants value may appear only once in this block. Two values could still share one
            // string here; only the mirrored Add in the reverse block would then throw.
            timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ReceiptItemType, string>();

            // For most entries the string is spelled exactly like the member name; for example,
            // ActId gives "ActId". The table is still needed because a few entries differ from
            // their member names in letter case, as shown further down.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.ActId, "ActId");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AccPer, "AccPer");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AcqId, "AcqId");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.Aid, "Aid");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.Amount, "Amount");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountDcc, "AmountDcc");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountOther, "AmountOther");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountReservation, "AmountReservation");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountSaldo, "AmountSaldo");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountTip, "AmountTip");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AuthCode, "AuthCode");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AuthReslt, "AuthReslt");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AuthRespC, "AuthRespC");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AuthRespTextC, "AuthRespTextC");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.BrandName, "BrandName");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.Currency, "Currency");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.CurrencyDcc, "CurrencyDcc");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.DccDisclaimer, "DccDisclaimer");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.Disclaimer, "Disclaimer");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.Exponent, "Exponent");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.ExponentDcc, "ExponentDcc");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.MarkupDcc, "MarkupDcc");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.MarkupExponentDcc, "MarkupExponentDcc");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.CardNumberPrintableMerchant, "CardNumberPrintableMerchant");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.CardNumberPrintableCardholder, "CardNumberPrintableCardholder");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.RateDcc, "RateDcc");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.RateExponentDcc, "RateExponentDcc");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.TimeStampDate, "TimeStampDate");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.TimeStampTime, "TimeStampTime");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.TrmId, "TrmId");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.TrxRefNum, "TrxRefNum");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.TrxSeqCnt, "TrxSeqCnt");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.PosEntryMode, "PosEntryMode");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.CardExpiryDate, "CardExpiryDate");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.CardNumberEnc, "CardNumberEnc");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.EcrSeqCounter, "EcrSeqCounter");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.PanReceiptDol, "PanReceiptDol");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.PanReceiptDolIndex, "PanReceiptDolIndex");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.PreAuthorizationExpDate, "PreAuthorizationExpDate");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.TenderName, "TenderName");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.NumberOfInstallments, "NumberOfInstallments");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.InstallmentDisclaimer, "InstallmentDisclaimer");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalAid, "OriginalAid");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalCardNumberPrintable, "OriginalCardNumberPrintable");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalBrandName, "OriginalBrandName");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalCardCountryCode, "OriginalCardCountryCode");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalTenderName, "OriginalTenderName");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalTransRef, "OriginalTransRef");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountInstallmentFee, "AmountInstallmentFee");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountInstallmentTotal, "AmountInstallmentTotal");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountInstallmentFirst, "AmountInstallmentFirst");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountInstallmentOne, "AmountInstallmentOne");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.InterestInstallment, "InterestInstallment");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.MarkupDccRegulated, "MarkupDccRegulated");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.MarkupExponentDccRegulated, "MarkupExponentDccRegulated");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.RateDccRegulated, "RateDccRegulated");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.RateExponentDccRegulated, "RateExponentDccRegulated");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.KeyPanReceiptIndex, "KeyPanReceiptIndex");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AdditionalMerchantData, "AdditionalMerchantData");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.MultiAccountIndex, "MultiAccountIndex");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.MultiContractIndex, "MultiContractIndex");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.MerchantTid, "MerchantTid");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.ClerkIdentifier, "ClerkIdentifier");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.FuelDispenserNumber, "FuelDispenserNumber");
            // The protocol text differs in case from the member name: Posdnumber is sent as
            // "POSDNumber". Calling ToString on the value would produce a different text from this
            // one.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.Posdnumber, "POSDNumber");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.ReceiptNumber, "ReceiptNumber");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.ShiftNumber, "ShiftNumber");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.CardProductType, "CardProductType");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AccountType, "AccountType");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.SurchargeAmount, "SurchargeAmount");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalTrxRefNum, "OriginalTrxRefNum");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.SignatureLine, "SignatureLine");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalTransSeq, "OriginalTransSeq");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.BalanceExpDate, "BalanceExpDate");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountOfGoods, "AmountOfGoods");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountDue, "AmountDue");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountTotal, "AmountTotal");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.HostCardholderText, "HostCardholderText");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.HostMerchantText, "HostMerchantText");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.TrxOk, "TrxOk");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.VerifiedByDevice, "VerifiedByDevice");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.PfaEvtSeqCnt, "PfaEvtSeqCnt");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.TransactionType, "TransactionType");
            // The case differs again here: Last4digitsOfPan becomes "Last4DigitsOfPan", with a
            // capital D.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.Last4digitsOfPan, "Last4DigitsOfPan");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.OrderId, "OrderId");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.LanguageCardholder, "LanguageCardholder");
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ReceiptItemType.LanguageMerchant, "LanguageMerchant");

            // This table is built from the same pairs with key and value swapped. Adding a new
            // item type needs a pair in both blocks; otherwise the conversion in one direction
            // throws KeyNotFoundException for it while the other direction still works.
            protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.ReceiptItemType>();

            // The entries follow the same order as the forward block, so each pair can be checked
            // against its mirror line by line. The order itself has no effect on lookups.
            protocol2TimApi.Add("ActId", SOLVEFEN.TimApi.Constants.ReceiptItemType.ActId);
            protocol2TimApi.Add("AccPer", SOLVEFEN.TimApi.Constants.ReceiptItemType.AccPer);
            protocol2TimApi.Add("AcqId", SOLVEFEN.TimApi.Constants.ReceiptItemType.AcqId);
            protocol2TimApi.Add("Aid", SOLVEFEN.TimApi.Constants.ReceiptItemType.Aid);
            protocol2TimApi.Add("Amount", SOLVEFEN.TimApi.Constants.ReceiptItemType.Amount);
            protocol2TimApi.Add("AmountDcc", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountDcc);
            protocol2TimApi.Add("AmountOther", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountOther);
            protocol2TimApi.Add("AmountReservation", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountReservation);
            protocol2TimApi.Add("AmountSaldo", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountSaldo);
            protocol2TimApi.Add("AmountTip", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountTip);
            protocol2TimApi.Add("AuthCode", SOLVEFEN.TimApi.Constants.ReceiptItemType.AuthCode);
            protocol2TimApi.Add("AuthReslt", SOLVEFEN.TimApi.Constants.ReceiptItemType.AuthReslt);
            protocol2TimApi.Add("AuthRespC", SOLVEFEN.TimApi.Constants.ReceiptItemType.AuthRespC);
            protocol2TimApi.Add("AuthRespTextC", SOLVEFEN.TimApi.Constants.ReceiptItemType.AuthRespTextC);
            protocol2TimApi.Add("BrandName", SOLVEFEN.TimApi.Constants.ReceiptItemType.BrandName);
            protocol2TimApi.Add("Currency", SOLVEFEN.TimApi.Constants.ReceiptItemType.Currency);
            protocol2TimApi.Add("CurrencyDcc", SOLVEFEN.TimApi.Constants.ReceiptItemType.CurrencyDcc);
            protocol2TimApi.Add("DccDisclaimer", SOLVEFEN.TimApi.Constants.ReceiptItemType.DccDisclaimer);
            protocol2TimApi.Add("Disclaimer", SOLVEFEN.TimApi.Constants.ReceiptItemType.Disclaimer);
            protocol2TimApi.Add("Exponent", SOLVEFEN.TimApi.Constants.ReceiptItemType.Exponent);
            protocol2TimApi.Add("ExponentDcc", SOLVEFEN.TimApi.Constants.ReceiptItemType.ExponentDcc);
            protocol2TimApi.Add("MarkupDcc", SOLVEFEN.TimApi.Constants.ReceiptItemType.MarkupDcc);
            protocol2TimApi.Add("MarkupExponentDcc", SOLVEFEN.TimApi.Constants.ReceiptItemType.MarkupExponentDcc);
            protocol2TimApi.Add("CardNumberPrintableMerchant", SOLVEFEN.TimApi.Constants.ReceiptItemType.CardNumberPrintableMerchant);
            protocol2TimApi.Add("CardNumberPrintableCardholder", SOLVEFEN.TimApi.Constants.ReceiptItemType.CardNumberPrintableCardholder);
            protocol2TimApi.Add("RateDcc", SOLVEFEN.TimApi.Constants.ReceiptItemType.RateDcc);
            protocol2TimApi.Add("RateExponentDcc", SOLVEFEN.TimApi.Constants.ReceiptItemType.RateExponentDcc);
            protocol2TimApi.Add("TimeStampDate", SOLVEFEN.TimApi.Constants.ReceiptItemType.TimeStampDate);
            protocol2TimApi.Add("TimeStampTime", SOLVEFEN.TimApi.Constants.ReceiptItemType.TimeStampTime);
            protocol2TimApi.Add("TrmId", SOLVEFEN.TimApi.Constants.ReceiptItemType.TrmId);
            protocol2TimApi.Add("TrxRefNum", SOLVEFEN.TimApi.Constants.ReceiptItemType.TrxRefNum);
            protocol2TimApi.Add("TrxSeqCnt", SOLVEFEN.TimApi.Constants.ReceiptItemType.TrxSeqCnt);
            protocol2TimApi.Add("PosEntryMode", SOLVEFEN.TimApi.Constants.ReceiptItemType.PosEntryMode);
            protocol2TimApi.Add("CardExpiryDate", SOLVEFEN.TimApi.Constants.ReceiptItemType.CardExpiryDate);
            protocol2TimApi.Add("CardNumberEnc", SOLVEFEN.TimApi.Constants.ReceiptItemType.CardNumberEnc);
            protocol2TimApi.Add("EcrSeqCounter", SOLVEFEN.TimApi.Constants.ReceiptItemType.EcrSeqCounter);
            protocol2TimApi.Add("PanReceiptDol", SOLVEFEN.TimApi.Constants.ReceiptItemType.PanReceiptDol);
            protocol2TimApi.Add("PanReceiptDolIndex", SOLVEFEN.TimApi.Constants.ReceiptItemType.PanReceiptDolIndex);
            protocol2TimApi.Add("PreAuthorizationExpDate", SOLVEFEN.TimApi.Constants.ReceiptItemType.PreAuthorizationExpDate);
            protocol2TimApi.Add("TenderName", SOLVEFEN.TimApi.Constants.ReceiptItemType.TenderName);
            protocol2TimApi.Add("NumberOfInstallments", SOLVEFEN.TimApi.Constants.ReceiptItemType.NumberOfInstallments);
            protocol2TimApi.Add("InstallmentDisclaimer", SOLVEFEN.TimApi.Constants.ReceiptItemType.InstallmentDisclaimer);
            protocol2TimApi.Add("OriginalAid", SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalAid);
            protocol2TimApi.Add("OriginalCardNumberPrintable", SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalCardNumberPrintable);
            protocol2TimApi.Add("OriginalBrandName", SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalBrandName);
            protocol2TimApi.Add("OriginalCardCountryCode", SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalCardCountryCode);
            protocol2TimApi.Add("OriginalTenderName", SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalTenderName);
            protocol2TimApi.Add("OriginalTransRef", SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalTransRef);
            protocol2TimApi.Add("AmountInstallmentFee", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountInstallmentFee);
            protocol2TimApi.Add("AmountInstallmentTotal", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountInstallmentTotal);
            protocol2TimApi.Add("AmountInstallmentFirst", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountInstallmentFirst);
            protocol2TimApi.Add("AmountInstallmentOne", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountInstallmentOne);
            protocol2TimApi.Add("InterestInstallment", SOLVEFEN.TimApi.Constants.ReceiptItemType.InterestInstallment);
            protocol2TimApi.Add("MarkupDccRegulated", SOLVEFEN.TimApi.Constants.ReceiptItemType.MarkupDccRegulated);
            protocol2TimApi.Add("MarkupExponentDccRegulated", SOLVEFEN.TimApi.Constants.ReceiptItemType.MarkupExponentDccRegulated);
            protocol2TimApi.Add("RateDccRegulated", SOLVEFEN.TimApi.Constants.ReceiptItemType.RateDccRegulated);
            protocol2TimApi.Add("RateExponentDccRegulated", SOLVEFEN.TimApi.Constants.ReceiptItemType.RateExponentDccRegulated);
            protocol2TimApi.Add("KeyPanReceiptIndex", SOLVEFEN.TimApi.Constants.ReceiptItemType.KeyPanReceiptIndex);
            protocol2TimApi.Add("AdditionalMerchantData", SOLVEFEN.TimApi.Constants.ReceiptItemType.AdditionalMerchantData);
            protocol2TimApi.Add("MultiAccountIndex", SOLVEFEN.TimApi.Constants.ReceiptItemType.MultiAccountIndex);
            protocol2TimApi.Add("MultiContractIndex", SOLVEFEN.TimApi.Constants.ReceiptItemType.MultiContractIndex);
            protocol2TimApi.Add("MerchantTid", SOLVEFEN.TimApi.Constants.ReceiptItemType.MerchantTid);
            protocol2TimApi.Add("ClerkIdentifier", SOLVEFEN.TimApi.Constants.ReceiptItemType.ClerkIdentifier);
            protocol2TimApi.Add("FuelDispenserNumber", SOLVEFEN.TimApi.Constants.ReceiptItemType.FuelDispenserNumber);
            // Matching is exact, so an incoming "PosdNumber" or "POSDNUMBER" finds no entry. In
            // that case convert(string) throws and convertIfValid returns Unknown.
            protocol2TimApi.Add("POSDNumber", SOLVEFEN.TimApi.Constants.ReceiptItemType.Posdnumber);
            protocol2TimApi.Add("ReceiptNumber", SOLVEFEN.TimApi.Constants.ReceiptItemType.ReceiptNumber);
            protocol2TimApi.Add("ShiftNumber", SOLVEFEN.TimApi.Constants.ReceiptItemType.ShiftNumber);
            protocol2TimApi.Add("CardProductType", SOLVEFEN.TimApi.Constants.ReceiptItemType.CardProductType);
            protocol2TimApi.Add("AccountType", SOLVEFEN.TimApi.Constants.ReceiptItemType.AccountType);
            protocol2TimApi.Add("SurchargeAmount", SOLVEFEN.TimApi.Constants.ReceiptItemType.SurchargeAmount);
            protocol2TimApi.Add("OriginalTrxRefNum", SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalTrxRefNum);
            protocol2TimApi.Add("SignatureLine", SOLVEFEN.TimApi.Constants.ReceiptItemType.SignatureLine);
            protocol2TimApi.Add("OriginalTransSeq", SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalTransSeq);
            protocol2TimApi.Add("BalanceExpDate", SOLVEFEN.TimApi.Constants.ReceiptItemType.BalanceExpDate);
            protocol2TimApi.Add("AmountOfGoods", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountOfGoods);
            protocol2TimApi.Add("AmountDue", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountDue);
            protocol2TimApi.Add("AmountTotal", SOLVEFEN.TimApi.Constants.ReceiptItemType.AmountTotal);
            protocol2TimApi.Add("HostCardholderText", SOLVEFEN.TimApi.Constants.ReceiptItemType.HostCardholderText);
            protocol2TimApi.Add("HostMerchantText", SOLVEFEN.TimApi.Constants.ReceiptItemType.HostMerchantText);
            protocol2TimApi.Add("TrxOk", SOLVEFEN.TimApi.Constants.ReceiptItemType.TrxOk);
            protocol2TimApi.Add("VerifiedByDevice", SOLVEFEN.TimApi.Constants.ReceiptItemType.VerifiedByDevice);
            protocol2TimApi.Add("PfaEvtSeqCnt", SOLVEFEN.TimApi.Constants.ReceiptItemType.PfaEvtSeqCnt);
            protocol2TimApi.Add("TransactionType", SOLVEFEN.TimApi.Constants.ReceiptItemType.TransactionType);
            // Only "Last4DigitsOfPan", with the capital D, maps to Last4digitsOfPan. The
            // member-name spelling is not a key in this table.
            protocol2TimApi.Add("Last4DigitsOfPan", SOLVEFEN.TimApi.Constants.ReceiptItemType.Last4digitsOfPan);
            protocol2TimApi.Add("OrderId", SOLVEFEN.TimApi.Constants.ReceiptItemType.OrderId);
            protocol2TimApi.Add("LanguageCardholder", SOLVEFEN.TimApi.Constants.ReceiptItemType.LanguageCardholder);
            protocol2TimApi.Add("LanguageMerchant", SOLVEFEN.TimApi.Constants.ReceiptItemType.LanguageMerchant);
        }

        /// <summary>
        /// This is a plain indexer lookup, so a value without an entry throws KeyNotFoundException
        /// instead of returning null. Unknown is one such value because it is never added to the
        /// forward table. As a result, the Unknown returned by convertIfValid cannot be passed back
        /// through this overload.
        /// </summary>
        public static string convert(SOLVEFEN.TimApi.Constants.ReceiptItemType value)
        {
            // For example, TrmId gives "TrmId" and Posdnumber gives "POSDNumber".
            return timApi2Protocol[value];
        }

        /// <summary>
        /// This is the strict form of the incoming conversion. An unlisted string throws
        /// KeyNotFoundException and null throws ArgumentNullException, so use it only where the
        /// text is already known to be one of the listed strings.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ReceiptItemType convert(string value)
        {
            // For example, "AuthCode" gives AuthCode. Because the tables mirror each other,
            // converting a listed value to its string and back returns the same value.
            return protocol2TimApi[value];
        }

        /// <summary>
        /// This is the lenient form of the incoming conversion, for text that may be missing or
        /// unrecognised. For example, "Amount" gives Amount, while "Foo", "amount" and null all
        /// give Unknown.
        /// </summary>
        public static SOLVEFEN.TimApi.Constants.ReceiptItemType convertIfValid(string value)
        {
            // The null test has to come first because ContainsKey throws ArgumentNullException for
            // a null key. The short-circuiting || returns Unknown before ContainsKey is reached.
            if ((value == null) || (!protocol2TimApi.ContainsKey(value)))
                return SOLVEFEN.TimApi.Constants.ReceiptItemType.Unknown;
            // This line is reached only after ContainsKey has confirmed the key, so the indexer
            // cannot throw here.
            return protocol2TimApi[value];
        }
    }
}
