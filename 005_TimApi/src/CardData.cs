using System;
using System.Collections.Generic;
using System.Text;
using AccountType = SOLVEFEN.TimApi.Constants.AccountType;
using CardProductType = SOLVEFEN.TimApi.Constants.CardProductType;
using PosEntryMode = SOLVEFEN.TimApi.Constants.PosEntryMode;
using ProcessingDisposition = SOLVEFEN.TimApi.Constants.ProcessingDisposition;
using TokenPanType = SOLVEFEN.TimApi.Constants.TokenPanType;

namespace SOLVEFEN.TimApi
{
    /// <summary> Describes card data captured during a payment. </summary>
    public class CardData
    {
        /// <summary>
        /// Arguments are not checked, and nulls are stored as given. Arrays, the track list and the
        /// loyalty dictionary are stored as passed, not copied, so later changes by the caller show
        /// through.
        /// </summary>
        public CardData(PosEntryMode posEntryMode, string aid, string acc, string cardNumber,
             string cardNumberPrintable, string cardNumberPrintableCardholder, byte[] cardNumberEnc, int cardNumberEncKeyIndex, DateTime? cardExpiryDate,
             string brandName, string tenderName, List<CardTrackData> cardTrackDatas,
             Dictionary<string, byte[]> loyaltyInformation, string cardRef, ProcessingDisposition processingDisposition,
             string language, int cardCountryCode, int terminalCountryCode, string uid, byte[] asrpd,
             CardProductType cardProductType, long? cardType, string cardholder, AccountType accountType, string emvPar, string tokenPan,
             TokenPanType tokenPanType, string additionalCardData, byte[] surrogatePanSecondary)
        {
            PosEntryMode = posEntryMode;
            Aid = aid;
            Acc = acc;
            CardNumber = cardNumber;
            CardNumberPrintable = cardNumberPrintable;
            // The parameter cardNumberPrintableCardholder feeds CardNumberPrintableCh.
            CardNumberPrintableCh = cardNumberPrintableCardholder;
            CardNumberEnc = cardNumberEnc;
            CardNumberEncKeyIndex = cardNumberEncKeyIndex;
            // Null means no expiry date was captured. ToString passes it to
            // ConversionHelper.ToString rather than formatting it directly.
            CardExpiryDate = cardExpiryDate;
            BrandName = brandName;
            TenderName = tenderName;
            CardTrackDatas = cardTrackDatas;
            LoyaltyInformation = loyaltyInformation;
            CardRef = cardRef;
            ProcessingDisposition = processingDisposition;
            Language = language;
            CardCountryCode = cardCountryCode;
            TerminalCountryCode = terminalCountryCode;
            Uid = uid;
            Asrpd = asrpd;
            CardProductType = cardProductType;
            CardType = cardType;
            Cardholder = cardholder;
            AccountType = accountType;
            EmvPar = emvPar;
            TokenPan = tokenPan;
            TokenPanType = tokenPanType;
            AdditionalCardData = additionalCardData;
            SurrogatePanSecondary = surrogatePanSecondary;
        }

        /// <summary> Card number (PAN) up to 19 digits. </summary>
        public string CardNumber { get; }

        /// <summary> Card number (PAN) up to 19 digits limited to the same number of irst and last digits as the NSIHost when storing thePAN for a credit. Character other than digits are fixed to 'x'. </summary>
        /// <remarks>
        ///  		For security reasons it is not recommended to display/print cardNumber.<br/>
        ///  		Use this field for display purposes.
        ///  	</remarks>
        public string CardNumberPrintable { get; }

        /// <summary> Card number (PAN) up to 19 digits limited to the same number of irst and last digits as the NSIHost when storing thePAN for a credit. Character other than digits are fixed to 'x'. </summary>
        /// <remarks>
        ///  		For security reasons it is not recommended to display/print cardNumber.<br/>
        ///  		Use this field for display purposes.
        ///  	</remarks>
        public string CardNumberPrintableCh { get; }

        /// <summary> Card number (PAN), encrypted. </summary>
        public byte[] CardNumberEnc { get; }

        /// <summary> Encryption key index used for CardNumberEnc. </summary>
        public int CardNumberEncKeyIndex { get; }

        /// <summary> Card expiry date (may be <code>null</code>). </summary>
        public DateTime? CardExpiryDate { get; }

        /// <summary> Card brand, e.g. VISA. </summary>
        public string BrandName { get; }

        /// <summary> Card's tender name. </summary>
        public string TenderName { get; }

        /// <summary> Card's entry mode. </summary>
        public PosEntryMode PosEntryMode { get; }

        /// <summary> Card's application ID. </summary>
        public string Aid { get; }

        /// <summary> Acc. </summary>
        public string Acc { get; }

        /// <summary> Magnetic track data. If multiple tracks have been read, they will be in increasing track order. </summary>
        public List<CardTrackData> CardTrackDatas { get; }

        public Dictionary<string, byte[]> LoyaltyInformations { get; }

        /// <summary> Loyalty information. </summary>
        public Dictionary<string, byte[]> LoyaltyInformation { get; }

        /// <summary> Reference of the card. </summary>
        public string CardRef { get; }

        /// <summary> Result processing disposition. </summary>
        public ProcessingDisposition ProcessingDisposition { get; }

        /// <summary> Distributed as 2-letter lowercase codeset A ISO 639. </summary>
        public string Language { get; }

        /// <summary> Acquirers Card Country Code ISO 3166 </summary>
        public int CardCountryCode { get; }

        /// <summary> Acquirers Terminal Country Code ISO 3166 </summary>
        public int TerminalCountryCode { get; }

        /// <summary> UID of a chip card (ISO 14443-3). </summary>
        public string Uid { get; }

        /// <summary> ASRPD, EMV card, emv-non-torn tag 9F10, used for signature validation. </summary>
        public byte[] Asrpd { get; }

        /// <summary> Card product type: e.g. debit-, credit-, loyalty-, proprietary- or primary card. </summary>
        public CardProductType CardProductType { get; }

        /// <summary> Card type (primary account, American Express ID 1, proprietary ID 2 etc.): The primary account is used if the value is <code>null</code>. </summary>
        public long? CardType { get; }

        /// <summary> Card holder's name (may be <code>null</code>) </summary>
        public string Cardholder { get; }

        /// <summary> Account type, e.g. debit or credit. </summary>
        public AccountType AccountType { get; }

        /// <summary> EMV parameters, emv-non-torn tag 9F7C. </summary>
        public string EmvPar { get; }

        /// <summary> Token Primary Account Number up to 19 digits. </summary>
        public string TokenPan { get; }

        /// <summary> Type of Token Primary Account Number. </summary>
        public TokenPanType TokenPanType { get; }

        /// <summary> Additional card holder information. </summary>
        public string AdditionalCardData { get; }

        /// <summary> Surrogate Primary Account Number for use cases that provide a substitute for the PAN originally read from the card. </summary>
        public byte[] SurrogatePanSecondary { get; }

        /// <summary>
        /// Builds a single line in the form "CardData(Name=value Name=value ...)". String values go
        /// through ConversionHelper.QuotedOrNull, and byte arrays are shown as hex.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder("CardData(");
            // The clear PAN is never written out. Each character becomes 'x' and only the length
            // is kept, so a 16-digit number prints as 16 x's. A null number stays null.
            strBuilder.Append("CardNumber=").Append(ConversionHelper.QuotedOrNull(this.CardNumber == null ? null : new string('x', this.CardNumber.Length)));
            strBuilder.Append(" CardNumberPrintable=").Append(ConversionHelper.QuotedOrNull(this.CardNumberPrintable));
            strBuilder.Append(" CardNumberPrintableCh=").Append(ConversionHelper.QuotedOrNull(this.CardNumberPrintableCh));
            // Only the encrypted PAN bytes are printed, as hex. Its key index follows so the value
            // can be matched to its key.
            strBuilder.Append(" CardNumberEnc=").Append(ConversionHelper.byteOrNullToHexString(this.CardNumberEnc));
            strBuilder.Append(" CardNumberEncKeyIndex=").Append((int)this.CardNumberEncKeyIndex);
            strBuilder.Append(" CardExpiryDate=").Append(ConversionHelper.ToString(this.CardExpiryDate));
            strBuilder.Append(" BrandName=").Append(ConversionHelper.QuotedOrNull(this.BrandName));
            strBuilder.Append(" TenderName=").Append(ConversionHelper.QuotedOrNull(this.TenderName));
            strBuilder.Append(" CardTrackDatas=").Append(ConversionHelper.ToStringOrNull(this.CardTrackDatas));
            // This prints the loyalty dictionary that the constructor sets.
            strBuilder.Append(" LoyaltyInformation=").Append(ConversionHelper.ToStringOrNull(LoyaltyInformation));
            strBuilder.Append(" CardRef=").Append(ConversionHelper.QuotedOrNull(this.CardRef));
            strBuilder.Append(" ProcessingDisposition=").Append(this.ProcessingDisposition);
            strBuilder.Append(" Language=").Append(ConversionHelper.QuotedOrNull(this.Language));
            strBuilder.Append(" CardCountryCode=").Append((int)this.CardCountryCode);
            strBuilder.Append(" TerminalCountryCode=").Append((int)this.TerminalCountryCode);
            strBuilder.Append(" Uid=").Append(ConversionHelper.QuotedOrNull(this.Uid));
            strBuilder.Append(" Asrpd=").Append(ConversionHelper.byteOrNullToHexString(this.Asrpd));
            strBuilder.Append(" CardProductType=").Append(this.CardProductType);
            strBuilder.Append(" CardType=").Append(ConversionHelper.ToString(CardType));
            strBuilder.Append(" Cardholder=").Append(ConversionHelper.QuotedOrNull(Cardholder));
            strBuilder.Append(" AccountType=").Append(AccountType);
            strBuilder.Append(" AdditionalCardData=").Append(this.AdditionalCardData);
            strBuilder.Append(" SurrogatePanSecondary=").Append(this.SurrogatePanSecondary);
            strBuilder.Append(")");

            return strBuilder.ToString();
        }
    }
}
