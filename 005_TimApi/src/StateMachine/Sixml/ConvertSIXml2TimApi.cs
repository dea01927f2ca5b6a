/*
 * Turns objects parsed from SIXml protocol messages into the TimApi's public model types through
 * static methods that keep no state between calls. Most source types have a pair of methods: a
 * convertX that expects a non-null input, and an OrNull or OrEmpty wrapper that turns a null input
 * into null or an empty dictionary before delegating. Enumerated strings go through the protocol
 * constant converters, usually with the rule that a missing value becomes Unknown and an
 * unrecognised one becomes Other, while missing numbers mostly default to 0 or -1. Receipt texts
 * get CRLF line endings, signature lines can be added to the raw print data before it is
 * converted, and transaction references are parsed from prefixed strings and rebuilt into them to
 * form a combined reference number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SOLVEFEN.TimApi.Protocol.Constants.Sixml;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.StateMachine.Sixml
{
    /// <summary>
    /// Holds only static conversion methods, so calls are independent and may run in any order,
    /// except that addSignatureReceiptItems must come before the print data conversion for its
    /// lines to appear.
    /// </summary>
    public class ConvertSIXml2TimApi
    {
        //-----------------------------------------------------------------
        public static PrintData convertPrintData( SOLVEFEN.TimApi.Protocol.Sixml.PrintData printData )
        {
            // Two parallel outputs are built: plain receipts and groups of receipt items. The
            // source print data is only read here; an empty Receipt or ReceiptItems collection
            // gives an empty list in the result, not null.
            var receipts = new List<SOLVEFEN.TimApi.Receipt>();
            var receiptItemsLists = new List<SOLVEFEN.TimApi.ReceiptItems>();

            // Each receipt keeps its recipient, mapped through the recipient converter, and its
            // text passes through convertReceipt, so LF line endings become CRLF and a null text
            // stays null.
            foreach ( var receipt in printData.Receipt )
            {
                receipts.Add( new SOLVEFEN.TimApi.Receipt(
                    SOLVEFEN.TimApi.Protocol.Constants.Sixml.Recipient.convert( receipt.Recipient ),
                    convertReceipt( receipt.Value ) ) );
            }
            // Exactly one output group is produced per source group, in the same order, even when
            // every item in it is dropped below, so the receipt type of each group is always kept.
            foreach ( var recItems in printData.ReceiptItems )
            {
                // Construct list of accepted receipt items:
                var items = new List<SOLVEFEN.TimApi.ReceiptItem>();
                foreach ( var item in recItems.ReceiptItem )
                {
                    // convertIfValid reports an unrecognised item type as Unknown instead of
                    // throwing. Such items are left out while the rest of the group is kept; for
                    // example, a group of three items with one unrecognised type becomes a group
                    // of two.
                    SOLVEFEN.TimApi.Constants.ReceiptItemType itemType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.ReceiptItemType.convertIfValid( item.ReceiptItemType );
                    if ( itemType != SOLVEFEN.TimApi.Constants.ReceiptItemType.Unknown )
                    {
                        items.Add( new SOLVEFEN.TimApi.ReceiptItem(
                            itemType,
                            SOLVEFEN.TimApi.Protocol.Constants.Sixml.Recipient.convert( item.Recipient ),
                            item.Value ) );
                    }
                    else
                    {
                        // ignore additional/unknown receipt item
                    }
                }
                // Add the parsed list to the output list:
                var list = new SOLVEFEN.TimApi.ReceiptItems(
                    SOLVEFEN.TimApi.Protocol.Constants.Sixml.ReceiptType.convert( recItems.ReceiptType ),
                    items );
                // The group is added with its receipt type converted separately from the item
                // types, so an empty item list still carries its type.
                receiptItemsLists.Add( list );
            }
            // Receipts and item groups stay separate here; merging items into formatted receipts
            // happens only in the overload that takes a Terminal.
            return new SOLVEFEN.TimApi.PrintData( receipts, receiptItemsLists );
        }

        /// <summary>
        /// Replaces &lt;LF&gt; line endings with &lt;CR&gt;&lt;LF&gt; line endings.
        /// </summary>
        /// <param name="receipt">receipt string to process</param>
        /// <returns>receipt with converted line endings</returns>
        internal static string convertReceipt( string receipt )
        {
            // Builds the result by splitting on LF and appending CRLF after every piece, then
            // trimming the final CRLF.
            string convRec = null;
            // A null receipt passes straight through as null, so callers can hand over an absent
            // text without checking.
            if ( null == receipt )
            {
                return null;
            }
            // XML character data has only 0x0a (10 = LF) for newlines.
            String[] lines = receipt.Split('\n');
            // Every piece is followed by CRLF, including the empty piece produced by a trailing
            // LF; for example "A\nB\n" splits into "A", "B" and "" and builds "A\r\nB\r\n\r\n".
            StringBuilder accuBuilder = new StringBuilder();
            foreach(var line in lines){
                accuBuilder.Append(line);
                accuBuilder.Append("\r\n");
            }
            convRec = accuBuilder.ToString();
            // remove the superfluous line break at the end
            if ( "" != convRec )
            {
                // Drops the two characters of the CRLF appended after the last piece. For example
                // "A\nB" builds "A\r\nB\r\n" and ends as "A\r\nB", and "A\nB\n" ends as
                // "A\r\nB\r\n". An empty input builds "\r\n" and ends as an empty string.
                convRec = convRec.Substring( 0, convRec.Length - 2 );
            }
            return convRec;
        }

        //-----------------------------------------------------------------
        public static PrintData convertPrintData(Terminal terminal, SOLVEFEN.TimApi.Protocol.Sixml.PrintData printData)
        {
            // Runs the plain conversion first, so receipt texts and the filtered item groups are
            // produced exactly as in the single-argument overload.
            SOLVEFEN.TimApi.PrintData pd = convertPrintData(printData);
            // Without item groups, the receipts that arrived as text are returned unchanged and
            // the terminal is not used.
            if (pd.ReceiptItems.Count == 0) {
                return pd;
            }

            // merge ReceiptItems to Receipt
            var receipts = new List<SOLVEFEN.TimApi.Receipt>();
            // When item groups exist, the terminal's ReceiptFormatter turns each group into
            // receipts, and only those formatted receipts make up the result. Receipts that
            // arrived as text in the print data are not carried over. Each group may yield any
            // number of receipts, and they are appended in group order.
            foreach (SOLVEFEN.TimApi.ReceiptItems ri in pd.ReceiptItems)
            {
                receipts.AddRange(terminal.ReceiptFormatter.formatReceipt(terminal, ri));
            }
            // The item groups are kept next to the formatted receipts, so callers still have the
            // raw items.
            return new SOLVEFEN.TimApi.PrintData( receipts, pd.ReceiptItems );
        }
        
        public static PrintData convertPrintDataOrNull( SOLVEFEN.TimApi.Protocol.Sixml.PrintData printData )
        {
            // A missing print data element maps to null before convertPrintData would read its
            // Receipt collection.
            if ( null == printData )
            {
                return null;
            }
            return convertPrintData( printData );
        }
        public static PrintData convertPrintDataOrNull(Terminal terminal, SOLVEFEN.TimApi.Protocol.Sixml.PrintData printData)
        {
            // Same null guard for the formatting overload; the terminal is not touched when the
            // print data is absent.
            if (null == printData)
            {
                return null;
            }
            return convertPrintData(terminal, printData );
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Add signature line info to the given receipt items.
        /// 
        /// This implements the following .NET specific rules:
        /// - If there already is an SignatureLine in the receipt items, do nothing / do not add a signature line.
        /// - If the TnI CVM is "Signature" or "PinSignature" and the Function is "Purchase" or 
        ///   "PurchaseForcedAcceptance" or "PurchaseWithCashback" or "PurchasePhoneAuthorized" or "CashAdvance", 
        ///   then add signature line for the merchant.
        /// - If the TnI MerchantAction is "Signature" and the Function 
        ///   is "Credit", then add signature line for the customer.
        /// </summary>
        /// <param name="function">function for current transaction</param>
        /// <param name="trxinfo">current transaction information</param>
        /// <param name="printData">receipt items of current transaction</param>
        /// <returns>updated print data</returns>
        public static SOLVEFEN.TimApi.Protocol.Sixml.PrintData addSignatureReceiptItems( SOLVEFEN.TimApi.Protocol.Constants.Sixml.Function.Enum function, SOLVEFEN.TimApi.Protocol.Sixml.TransactionInformation trxinfo, SOLVEFEN.TimApi.Protocol.Sixml.PrintData printData )
        {
            // Returns the input unchanged when there is no print data, no transaction information
            // to decide on, or no item group to attach a line to.
            if ( null == printData || null == trxinfo || 0 == printData.ReceiptItems.Count )
            {
                return printData;
            }
            var lists = printData.ReceiptItems;
            // check whether there already is a SignatureLine in the ReceiptItems lists.
            foreach ( var list in lists )
            {
                // The check covers every group: a single existing SignatureLine anywhere, for
                // either recipient, stops all additions. The comparison is ordinal and
                // case-sensitive.
                foreach ( var item in list.ReceiptItem )
                {
                    if ( "SignatureLine" == item.ReceiptItemType )
                    {
                        // a signature line is available -- do not add a new one.
                        return printData;
                    }
                }
            }
            // At most one of the two flags can become true, because each switch branch sets only
            // its own flag.
            bool merchantSign = false;
            bool customerSign = false;
            switch ( function )
            {
            // A Credit gets a cardholder line only when MerchantAction is exactly "Signature". A
            // null or differently cased value leaves the flag false.
            case Function.Enum.Credit:
                // check whether we want to add signature line for the customer
                customerSign = "Signature" == trxinfo.MerchantAction;
                break;
            // Every function in this purchase group shares one rule: a merchant line is added when
            // Cvm is "Signature" or "PinSignature". For example, a Purchase with any other Cvm
            // value adds nothing.
            case Function.Enum.CashAdvance:
            case Function.Enum.PurchaseForcedAcceptance:
            case Function.Enum.PurchaseWithCashback:
            case Function.Enum.PurchasePhoneAuthorized:
            case Function.Enum.Purchase:
                // check whether we want to add signature line for the merchant
                merchantSign = "Signature" == trxinfo.Cvm || "PinSignature" == trxinfo.Cvm;
                break;
            // All other functions leave both flags false, so the loop below changes nothing.
            default:
                // do not add signature lines. No signature here.
                break;
            }
            // The new line is appended at the end of every group, not just one. For example, a
            // Purchase with Cvm "Signature" and two item groups gives each group one Merchant
            // SignatureLine.
            foreach ( var list in lists )
            {
                if ( merchantSign )
                {
                    // Add a new signature line for the merchant:
                    SOLVEFEN.TimApi.Protocol.Sixml.ReceiptItem item = new SOLVEFEN.TimApi.Protocol.Sixml.ReceiptItem();
                    // Raw protocol strings are used because the item goes into the SIXml model.
                    // convertPrintData later passes them through the same converters as received
                    // items, and it drops any item whose type it does not recognise.
                    item.ReceiptItemType = "SignatureLine";
                    item.Recipient = "Merchant";
                    item.Value = "1";
                    list.ReceiptItem.Add( item );
                }
                if ( customerSign )
                {
                    // Add a new signature line for the customer:
                    SOLVEFEN.TimApi.Protocol.Sixml.ReceiptItem item = new SOLVEFEN.TimApi.Protocol.Sixml.ReceiptItem();
                    // The cardholder line uses the same type and value as the merchant line and
                    // differs only in its recipient string.
                    item.ReceiptItemType = "SignatureLine";
                    item.Recipient = "Cardholder";
                    item.Value = "1";
                    list.ReceiptItem.Add( item );
                }
            }
            // The same instance is returned and its lists are changed in place, so the caller's
            // print data carries the new lines even when the return value is ignored.
            return printData;
        }

        //-----------------------------------------------------------------
        public static Dictionary<long, string> convertAdditionalInfo(SOLVEFEN.TimApi.Protocol.Sixml.AdditionalInfoList list)
        {
            // Keys are the numeric text codes and values are the item texts.
            var acc = new Dictionary<long, string>();
            foreach ( var info in list.AdditionalInfoItem )
            {
                // Items without a text code are skipped. Dictionary.Add throws ArgumentException
                // when two items share a code, which ends the whole conversion.
                if ( info.ItemTextcode.HasValue )
                {
                    acc.Add( info.ItemTextcode.Value, info.Value );
                }
            }
            return acc;
        }

        public static Dictionary<long, string> convertAdditionalInfoOrEmpty( SOLVEFEN.TimApi.Protocol.Sixml.AdditionalInfoList list )
        {
            // A null list gives a new empty dictionary rather than null, so callers can look up
            // keys without a null check.
            if ( null == list )
            {
                return new Dictionary<long, string>();
            }
            return convertAdditionalInfo( list );
        }

        //-----------------------------------------------------------------
        public static Dictionary<String, String> convertAdditionalErrorInfo(SOLVEFEN.TimApi.Protocol.Sixml.AdditionalErrorInfoList list)
        {
            var acc = new Dictionary<String, String>();
            foreach ( var info in list.AdditionalErrorInfo )
            {
                // Keyed by the error info type string. A repeated type makes Dictionary.Add throw
                // ArgumentException, and a null type makes it throw ArgumentNullException.
                acc.Add( info.AdditionalErrorInfoType, info.Value );
            }
            return acc;
        }
        
        public static Dictionary<String, String> convertAdditionalErrorInfoOrEmpty( SOLVEFEN.TimApi.Protocol.Sixml.AdditionalErrorInfoList list )
        {
            // A null list gives an empty dictionary, matching convertAdditionalInfoOrEmpty.
            if (list == null) {
                return new Dictionary<String, String>();
            }
            return convertAdditionalErrorInfo( list );
        }

        //-----------------------------------------------------------------
        public static Basket convertBasket(SOLVEFEN.TimApi.Protocol.Sixml.Basket basket)
        {
            var items = new Basket();
            // LoyaltyAuthResult is copied as it is; the item list of the new basket is filled in
            // source order.
            items.LoyaltyAuthResult = basket.LoyaltyAuthResult;
            foreach ( var item in basket.Item )
            {
                var it = new BasketItem();
                // Each amount field goes through its null-tolerant converter, so an absent amount
                // stays null. The gross and unit amounts additionally require Value and Exponent
                // to be present when the element itself exists.
                it.Amount = convertAmountOrNull( item.Amount );
                it.AmountDiscount = convertAmountDiscountOrNull( item.AmountDiscount );
                it.AmountTax = convertAmountOrNull( item.AmountTax );
                it.AmountTotal = convertAmountOrNull( item.AmountTotal );
                it.AmountGross = convertAmountGrossOrNull( item.AmountGross );
                it.UnitAmountDiscount = convertUnitAmountDiscountOrNull( item.UnitAmountDiscount );
                it.UnitAmountGross = convertUnitAmountGrossOrNull( item.UnitAmountGross );
                // A missing ItemAuthResult becomes the default value of its type rather than null.
                it.AuthResult = item.ItemAuthResult.GetValueOrDefault();
                it.ItemId = item.ItemId;
                it.ItemQuantity = convertItemQuantityOrNull( item.ItemQuantity );
                it.LoyaltyId = item.LoyaltyId;
                it.ProdDescription = item.ProdDescription;
                // PetrolPumpNumber is assigned only when present, so otherwise the BasketItem
                // keeps its own initial value. The cast narrows the protocol number to int?.
                if (item.PetrolPumpNumber.HasValue) {
                    it.PetrolPumpNumber = (int?) item.PetrolPumpNumber.Value;
                }
                items.Items.Add( it );
            }
            return items;
        }

        public static Basket convertBasketOrNull( SOLVEFEN.TimApi.Protocol.Sixml.Basket basket )
        {
            if ( null == basket )
            {
                return null;
            }
            else
            {
                // A null basket gives null; otherwise every item is converted.
                return convertBasket( basket );
            }
        }

        //-----------------------------------------------------------------
        public static ItemQuantity convertItemQuantity(SOLVEFEN.TimApi.Protocol.Sixml.ItemQuantity itemQuantity)
        {
            // A missing Value or Exponent becomes 0, and both are narrowed to int. The quantity
            // type string is passed on without conversion.
            return new ItemQuantity(
                (int)itemQuantity.Value.GetValueOrDefault(),
                (int)itemQuantity.Exponent.GetValueOrDefault(),
                itemQuantity.ItemQuantityType
                );
        }
        public static ItemQuantity convertItemQuantityOrNull( SOLVEFEN.TimApi.Protocol.Sixml.ItemQuantity itemQuantity )
        {
            if ( null == itemQuantity )
            {
                return null;
            }
            return convertItemQuantity( itemQuantity );
        }

        //-----------------------------------------------------------------
        public static CounterList convertCounters(SOLVEFEN.TimApi.Protocol.Sixml.Counters counters)
        {
            // Rebuilds the three nested levels, Counter, Total and TrxDetail, keeping the source
            // order at each level.
            var clist = new List<Counter>();
            foreach ( var counter in counters.Counter )
            {
                var tlist = new List<Total>();
                foreach ( var total in counter.Total )
                {
                    // The currency and exponent of a Total are shared by every amount built for
                    // that total and for its detail rows. A missing exponent becomes 0.
                    var currency = total.Currency;
                    var exponent = (int)(total.Exponent.HasValue ? total.Exponent.Value : 0);
                    var trxdetailList = new List<TrxDetail>();
                    // In each detail row a missing count or sum becomes 0, a missing DccFlag
                    // becomes false and a missing markup becomes 0. Missing tip and other sums
                    // become null rather than zero amounts, so absence stays distinguishable from
                    // zero.
                    foreach ( var trxdetail in total.TrxDetail )
                    {
                        trxdetailList.Add( new TrxDetail(
                            (trxdetail.DccFlag.HasValue ? trxdetail.DccFlag.Value : false),
                            SOLVEFEN.TimApi.Protocol.Constants.Sixml.TransactionType.convert( trxdetail.TransactionType ),
                            (int)(trxdetail.Count.HasValue ? trxdetail.Count.Value : 0),
                            new Amount( trxdetail.AmountSum.HasValue ? trxdetail.AmountSum.Value : 0, currency, exponent ),
                            trxdetail.AmountSumTip.HasValue ? new Amount( trxdetail.AmountSumTip.Value, currency, exponent ) : null,
                            trxdetail.AmountSumOther.HasValue ? new Amount( trxdetail.AmountSumOther.Value, currency, exponent ) : null,
                            trxdetail.Aid,
                            (trxdetail.Markup.HasValue ? trxdetail.Markup.Value : 0),
                            (trxdetail.MarkupExponent.HasValue ? trxdetail.MarkupExponent.Value : 0) ) );
                    }
                    // Totals use the same defaults as detail rows. The currency is passed both
                    // inside the amounts and as its own argument, together with the shared
                    // exponent.
                    tlist.Add( new Total(
                        (int)(total.Count.HasValue ? total.Count.Value : 0),
                        new Amount( total.AmountSum.HasValue ? total.AmountSum.Value : 0, currency, exponent ),
                        total.AmountSumTip.HasValue ? new Amount( total.AmountSumTip.Value, currency, exponent ) : null,
                        total.AmountSumOther.HasValue ? new Amount( total.AmountSumOther.Value, currency, exponent ) : null,
                        trxdetailList,
                        total.Currency,
                        exponent ) );
                }
                // The payment protocol becomes Other whenever convertIfValid reports Unknown, and
                // has no separate branch for a missing value. The card product type becomes
                // Unknown when missing, Other when unrecognised, and is converted otherwise. A
                // missing AcqId becomes -1, and missing counts become 0.
                clist.Add( new Counter(
                    counter.BrandName,
                    ((SOLVEFEN.TimApi.Protocol.Constants.Sixml.PaymentProtocol.convertIfValid( counter.PaymentProtocol ) != SOLVEFEN.TimApi.Constants.PaymentProtocol.Unknown)
                      ? SOLVEFEN.TimApi.Protocol.Constants.Sixml.PaymentProtocol.convert( counter.PaymentProtocol )
                      : SOLVEFEN.TimApi.Constants.PaymentProtocol.Other),
                    ((counter.CardProductType != null) 
                      ? ((SOLVEFEN.TimApi.Protocol.Constants.Sixml.CardProductType.convertIfValid( counter.CardProductType ) != SOLVEFEN.TimApi.Constants.CardProductType.Unknown)
                        ? SOLVEFEN.TimApi.Protocol.Constants.Sixml.CardProductType.convert( counter.CardProductType )
                        : SOLVEFEN.TimApi.Constants.CardProductType.Other)
                      : SOLVEFEN.TimApi.Constants.CardProductType.Unknown),
                    (counter.AcqId.HasValue ? counter.AcqId.Value : -1),
                    (int)(counter.Count.HasValue ? counter.Count.Value : 0),
                    (int)(counter.CountDcc.HasValue ? counter.CountDcc.Value : 0),
                    (int)(counter.CountForeign.HasValue ? counter.CountForeign.Value : 0),
                    tlist ) );
            }
            // The sequence counter is ActSeqCounter when present, otherwise PeriodSeqCounter. For
            // example, Act missing and Period 17 gives 17. Reading .Value on the result throws
            // InvalidOperationException when both are absent.
            return new CounterList(
                 SOLVEFEN.TimApi.Protocol.Constants.Sixml.CounterType.convert( counters.CounterType ),
                 (int)(counters.ActSeqCounter.HasValue ? counters.ActSeqCounter.Value : counters.PeriodSeqCounter).Value,
                 clist );
        }
        public static CounterList convertCountersOrNull( SOLVEFEN.TimApi.Protocol.Sixml.Counters counters )
        {
            // A null counters element gives null instead of failing on its Counter collection.
            if ( null == counters )
            {
                return null;
            }
            return convertCounters( counters );
        }

        //-----------------------------------------------------------------
        public static CardData convertCardData(SOLVEFEN.TimApi.Protocol.Sixml.CardData cardData)
        {
            // Track data keeps its order; a missing track number becomes 0.
            var cdt = new List<CardTrackData>();
            foreach ( var trackdata in cardData.CardTrackData )
            {
                cdt.Add( new CardTrackData( (int)(trackdata.TrackNum.HasValue ? trackdata.TrackNum.Value : 0 ), trackdata.Value ) );
            }
            var loyaltyInformationDict = new Dictionary<String, byte[]>();
            // A missing loyalty information list leaves the dictionary empty, not null. A repeated
            // LoyaltyInfoType makes Dictionary.Add throw ArgumentException.
            if ( null != cardData.LoyaltyInformationList )
            {
                foreach ( var loyaltyInformation in cardData.LoyaltyInformationList.LoyaltyInformation )
                {
                    loyaltyInformationDict.Add( loyaltyInformation.LoyaltyInfoType, loyaltyInformation.Value );
                }
            }

            // Arguments are positional and many adjacent ones are strings, so their order must
            // match the CardData constructor exactly; swapping two still compiles. A missing
            // PosEntryMode becomes 0 before convertIfValid. A null ProcessingDisposition or
            // AccountType becomes an empty string before conversion. CardProductType and
            // TokenPanType become Unknown when null and Other when unrecognised. A missing key
            // index or country code becomes 0.
            return new CardData(
                    Protocol.Constants.Sixml.PosEntryMode.convertIfValid( cardData.PosEntryMode.HasValue ? cardData.PosEntryMode.Value : 0 ),
                    cardData.Aid,
                    cardData.Acc,
                    cardData.CardNumber,
                    cardData.CardNumberPrintable,
                    cardData.CardNumberPrintableCardholder,
                    cardData.CardNumberEnc,
                    (cardData.CardNumberEncKeyIndex.HasValue ? (int)cardData.CardNumberEncKeyIndex.Value : 0),
                    cardData.CardExpiryDate,
                    cardData.BrandName,
                    cardData.TenderName,
                    cdt,
                    loyaltyInformationDict,
                    cardData.CardRef,
                    Protocol.Constants.Sixml.ProcessingDisposition.convertIfValid( cardData.ProcessingDisposition == null ? "" : cardData.ProcessingDisposition ),
                    cardData.Language,
                    (int)(cardData.CardCountryCode.HasValue ? cardData.CardCountryCode.Value : 0),
                    (int)(cardData.TerminalCountryCode.HasValue ? cardData.TerminalCountryCode.Value : 0),
                    cardData.Uid,
                    cardData.Asrpd,
                    ((cardData.CardProductType != null)
                      ? ((SOLVEFEN.TimApi.Protocol.Constants.Sixml.CardProductType.convertIfValid( cardData.CardProductType ) != SOLVEFEN.TimApi.Constants.CardProductType.Unknown)
                        ? SOLVEFEN.TimApi.Protocol.Constants.Sixml.CardProductType.convert( cardData.CardProductType )
                        : SOLVEFEN.TimApi.Constants.CardProductType.Other)
                      : SOLVEFEN.TimApi.Constants.CardProductType.Unknown),
                    cardData.CardType,
                    cardData.Cardholder,
                    SOLVEFEN.TimApi.Protocol.Constants.Sixml.AccountType.convertIfValid( cardData.AccountType == null ? "" : cardData.AccountType ),
                    cardData.EmvPar,
                    cardData.TokenPan,
                    ((cardData.TokenPanType != null) 
                      ? ((SOLVEFEN.TimApi.Protocol.Constants.Sixml.TokenPanType.convertIfValid( cardData.TokenPanType ) != SOLVEFEN.TimApi.Constants.TokenPanType.Unknown)
                        ? SOLVEFEN.TimApi.Protocol.Constants.Sixml.TokenPanType.convert( cardData.TokenPanType )
                        : SOLVEFEN.TimApi.Constants.TokenPanType.Other)
                      : SOLVEFEN.TimApi.Constants.TokenPanType.Unknown),
                    cardData.AdditionalCardData,
                    cardData.SurrogatePanSecondary);
        }
        public static CardData convertCardDataOrNull( SOLVEFEN.TimApi.Protocol.Sixml.CardData cardData )
        {
            if ( null == cardData )
            {
                return null;
            }
            // A null card data element gives null.
            return convertCardData( cardData );
        }

        //-----------------------------------------------------------------
        public static Amount convertAmount(SOLVEFEN.TimApi.Protocol.Sixml.Amount amount)
        {
            // For the generic amount, a missing Value and a missing Exponent both become 0.
            return new Amount(
                amount.Value.HasValue ? amount.Value.Value : 0,
                amount.Currency,
                (int)(amount.Exponent.HasValue ? amount.Exponent.Value : 0) );
        }
        public static Amount convertAmount( SOLVEFEN.TimApi.Protocol.Sixml.AmountDue amount )
        {
            // The due amount defaults a missing Value to 0 but requires an Exponent;
            // Nullable.Value throws InvalidOperationException when it is absent.
            return new Amount(
                amount.Value.HasValue ? amount.Value.Value : 0,
                amount.Currency,
                (int)amount.Exponent.Value );
        }
        public static Amount convertAmount( SOLVEFEN.TimApi.Protocol.Sixml.AmountOther amount )
        {
            // Same rule as the due amount: Value defaults to 0 and Exponent must be present.
            return new Amount(
                amount.Value.HasValue ? amount.Value.Value : 0,
                amount.Currency,
                (int)amount.Exponent.Value );
        }
        public static Amount convertAmount( SOLVEFEN.TimApi.Protocol.Sixml.AmountTax amount )
        {
            // The tax amount also requires an Exponent while defaulting a missing Value to 0.
            return new Amount(
                amount.Value.HasValue ? amount.Value.Value : 0,
                amount.Currency,
                (int)amount.Exponent.Value );
        }
        public static Amount convertAmount( SOLVEFEN.TimApi.Protocol.Sixml.AmountTotal amount )
        {
            // The total amount defaults both Value and Exponent to 0, like the generic amount.
            return new Amount(
                amount.Value.HasValue ? amount.Value.Value : 0,
                amount.Currency,
                (int)(amount.Exponent.HasValue ? amount.Exponent.Value : 0) );
        }
        public static Amount convertAmount( SOLVEFEN.TimApi.Protocol.Sixml.AmountSaldo amount )
        {
            // The saldo amount defaults both Value and Exponent to 0.
            return new Amount(
                amount.Value.HasValue ? amount.Value.Value : 0,
                amount.Currency,
                (int)(amount.Exponent.HasValue ? amount.Exponent.Value : 0) );
        }
        /// <summary>
        /// The overload is chosen from the argument's compile-time type, so each SIXml amount type
        /// reaches its matching converter and its exponent rule.
        /// </summary>
        public static Amount convertAmountOrNull( SOLVEFEN.TimApi.Protocol.Sixml.Amount amount )
        {
            if ( null == amount )
            {
                return null;
            }
            return convertAmount( amount );
        }
        public static Amount convertAmountOrNull( SOLVEFEN.TimApi.Protocol.Sixml.AmountDue amount )
        {
            if ( null == amount ) 
            {
                return null;
            }
            return convertAmount( amount );
        }
        public static Amount convertAmountOrNull( SOLVEFEN.TimApi.Protocol.Sixml.AmountOther amount )
        {
            if ( null == amount )
            {
                return null;
            }
            return convertAmount( amount );
        }
        public static Amount convertAmountOrNull( SOLVEFEN.TimApi.Protocol.Sixml.AmountSaldo amount )
        {
            if ( null == amount )
            {
                return null;
            }
            return convertAmount( amount );
        }
        public static Amount convertAmountOrNull( SOLVEFEN.TimApi.Protocol.Sixml.AmountTax amount )
        {
            if ( null == amount )
            {
                return null;
            }
            return convertAmount( amount );
        }
        public static Amount convertAmountOrNull( SOLVEFEN.TimApi.Protocol.Sixml.AmountTotal amount )
        {
            if ( null == amount )
            {
                return null;
            }
            return convertAmount( amount );
        }

        //-----------------------------------------------------------------
        public static AmountDcc convertAmountDcc(SOLVEFEN.TimApi.Protocol.Sixml.AmountDcc amount)
        {
            // All ten numeric parts default to 0 independently, so a missing Rate with
            // RateExponent 4 gives rate 0 with exponent 4. The regulated rate and markup are
            // carried separately from the plain ones.
            return new AmountDcc(
                amount.Value.HasValue ? amount.Value.Value : 0,
                amount.Currency,
                (int)(amount.Exponent.HasValue ? amount.Exponent.Value : 0),
                (int)(amount.Rate.HasValue ? amount.Rate.Value : 0),
                (int)(amount.RateExponent.HasValue ? amount.RateExponent.Value : 0),
                (int)(amount.Markup.HasValue ? amount.Markup.Value : 0),
                (int)(amount.MarkupExponent.HasValue ? amount.MarkupExponent.Value : 0),
                (int)(amount.RateRegulated.HasValue ? amount.RateRegulated.Value : 0),
                (int)(amount.RateExponentRegulated.HasValue ? amount.RateExponentRegulated.Value : 0),
                (int)(amount.MarkupRegulated.HasValue ? amount.MarkupRegulated.Value : 0),
                (int)(amount.MarkupExponentRegulated.HasValue ? amount.MarkupExponentRegulated.Value : 0) );
        }
        public static AmountDcc convertAmountDccOrNull(SOLVEFEN.TimApi.Protocol.Sixml.AmountDcc amount)
        {
            // A null DCC amount gives null.
            if ( null == amount ) {
                return null;
            }
            return convertAmountDcc(amount);
        }

        //-----------------------------------------------------------------
        public static Amount convertAmountTip(SOLVEFEN.TimApi.Protocol.Sixml.AmountTip amount)
        {
            // The tip is a plain Amount, with Value and Exponent both defaulting to 0.
            return new Amount(
                amount.Value.HasValue ? amount.Value.Value : 0,
                amount.Currency,
                (int)(amount.Exponent.HasValue ? amount.Exponent.Value : 0) );
        }
        public static Amount convertAmountTipOrNull( SOLVEFEN.TimApi.Protocol.Sixml.AmountTip amount )
        {
            if ( amount == null ) {
                return null;
            }
            return convertAmountTip( amount );
        }

        //-----------------------------------------------------------------
        public static Amount convertAmountGross( SOLVEFEN.TimApi.Protocol.Sixml.AmountGross amount )
        {
            // The gross amount has no defaults: a missing Value or Exponent throws
            // InvalidOperationException.
            return new Amount(
                amount.Value.Value,
                amount.Currency,
                (int)amount.Exponent.Value);
        }
        public static Amount convertAmountGrossOrNull( SOLVEFEN.TimApi.Protocol.Sixml.AmountGross amount )
        {
            if ( null == amount )
            {
                return null;
            }
            return convertAmountGross( amount );
        }

        //-----------------------------------------------------------------
        public static Amount convertUnitAmountDiscount( SOLVEFEN.TimApi.Protocol.Sixml.UnitAmountDiscount amount )
        {
            // The unit discount, like the gross amount, requires both Value and Exponent.
            return new Amount(
                amount.Value.Value,
                amount.Currency,
                (int)amount.Exponent.Value);
        }
        public static Amount convertUnitAmountDiscountOrNull( SOLVEFEN.TimApi.Protocol.Sixml.UnitAmountDiscount amount )
        {
            if ( null == amount )
            {
                return null;
            }
            return convertUnitAmountDiscount( amount );
        }

        //-----------------------------------------------------------------
        public static Amount convertUnitAmountGross( SOLVEFEN.TimApi.Protocol.Sixml.UnitAmountGross amount )
        {
            // The unit gross amount requires both Value and Exponent as well.
            return new Amount(
                amount.Value.Value,
                amount.Currency,
                (int)amount.Exponent.Value);
        }
        public static Amount convertUnitAmountGrossOrNull( SOLVEFEN.TimApi.Protocol.Sixml.UnitAmountGross amount )
        {
            if ( null == amount )
            {
                return null;
            }
            return convertUnitAmountGross( amount );
        }

        //-----------------------------------------------------------------
        public static AmountFinal convertAmount( SOLVEFEN.TimApi.Protocol.Sixml.FinalAmount amount )
        {
            // Value, Exponent and AdjustmentResult are all required; any of them missing throws
            // InvalidOperationException.
            return new AmountFinal(
                amount.Value.Value,
                amount.Currency,
                (int)amount.Exponent.Value,
                SOLVEFEN.TimApi.Protocol.Constants.Sixml.AdjustmentResult.convert( amount.AdjustmentResult.Value ) );
        }
        public static AmountFinal convertAmountOrNull( SOLVEFEN.TimApi.Protocol.Sixml.FinalAmount amount )
        {
            if ( null == amount )
            {
                return null;
            }
            return convertAmount( amount );
        }

        //-----------------------------------------------------------------
        public static Amount convertAmount( SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyCashbackAmount amount )
        {
            // The loyalty cashback amount requires both Value and Exponent.
            return new Amount(
                amount.Value.Value,
                amount.Currency,
                (int)amount.Exponent.Value );
        }
        public static Amount convertAmountOrNull( SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyCashbackAmount amount )
        {
            if ( null == amount )
            {
                return null;
            }
            return convertAmount( amount );
        }

        //-----------------------------------------------------------------
        public static Amount convertAmountSurcharge(SOLVEFEN.TimApi.Protocol.Sixml.AmountSurcharge amount)
        {
            // The surcharge defaults a missing Value and Exponent to 0.
            return new Amount(
                amount.Value.HasValue ? amount.Value.Value : 0,
                amount.Currency,
                (int)(amount.Exponent.HasValue ? amount.Exponent.Value : 0) );
        }
        public static Amount convertAmountSurchargeOrNull( SOLVEFEN.TimApi.Protocol.Sixml.AmountSurcharge amount )
        {
            // The same null guard as the other OrNull methods, written as a conditional
            // expression.
            return (amount != null) ? convertAmountSurcharge( amount ) : null;
        }

        //-----------------------------------------------------------------

        public static string createSolvefenRefNum( String terminalId, SOLVEFEN.TimApi.Protocol.Sixml.TransactionInformation info )
        {
            // Derives an acquirer part and a terminal part from the transaction references, then
            // picks the reference type from whichever parts exist.
            String refNum = null;
            String trmRefNum = null;
            // acqId stays -1 unless AcqId is given or the "01" reference form below supplies one.
            long acqId = -1;

            if ( info.AcqId != null )
            {
                acqId = info.AcqId.Value;
            }

            // An acquirer reference shorter than two characters is treated as absent, so TransRef
            // is used instead.
            if ( info.AcqTransRef != null && info.AcqTransRef.Length >= 2  )
            {
                // parse AcqTransRef
                switch ( info.AcqTransRef.Substring( 0, 2 ) )
                {
                case "01" : 
                    // The "01" form holds an 11-digit acquirer id followed by the reference. For
                    // example "0100000000042789" gives acqId 42 and refNum "789", overriding
                    // info.AcqId. Int64.Parse throws FormatException when those 11 characters are
                    // not a number.
                    if( info.AcqTransRef.Length >= 13 ) {
                        acqId = System.Int64.Parse( info.AcqTransRef.Substring( 2, 11 ) );
                        refNum = info.AcqTransRef.Substring( 13 );
                    }
                    else
                    {
                        // An "01" reference too short to hold the acquirer id falls back to the
                        // TransRef number as text.
                        refNum = info.TransRef.ToString();
                    }
                    break;
                case "09" :
                    // The "09" form carries the reference directly after the prefix, and acqId is
                    // left as it was.
                    refNum = info.AcqTransRef.Substring( 2 );
                    break;
                default :
                    // Any other prefix stops the build with an ArgumentException that quotes the
                    // value.
                    throw new ArgumentException( String.Format( "AcqTransRef: Invalid format: '{0}'", info.AcqTransRef ) );
                }
            }
            else
            {
                // Without a usable acquirer reference, the TransRef number is used as text.
                refNum = info.TransRef.ToString();
            }

            if ( info.TrmTransRef != null && info.TrmTransRef.Length >= 2 )
            {
                 // parse TrmTransRef
                switch ( info.TrmTransRef.Substring( 0, 2 ) ) {
                case "00" :
                    // The "00" form is the prefix, an 8-character terminal field, then the
                    // sequence, which is the layout convertTransactionInformation builds.
                    // Substring(10) skips the prefix and terminal field, so "00    123456" gives
                    // "56". A value shorter than ten characters throws
                    // ArgumentOutOfRangeException.
                    trmRefNum = info.TrmTransRef.Substring( 10 );
                    break;
                case "09" :
                    // The "09" form leaves the terminal part null, and TransSeq is not consulted,
                    // so only the acquirer part can form the reference.
                    break;
                default :
                    throw new ArgumentException( String.Format( "TrmTransRef: Invalid format: '{0}'", info.TrmTransRef ) );
                }
            }
            else if ( info.TransSeq != null )
            {
                // Without a usable terminal reference, the sequence number is used when present.
                trmRefNum = info.TransSeq.ToString();
            }
            
            if ( refNum != null && trmRefNum != null )
            {
                // Combined form: terminalId right-aligned in 8 characters, the terminal part in 8,
                // then the acquirer part. Every space, including any inside the values, becomes
                // '0'. For example "1234", "56" and "789" give "0000123400000056789". Values
                // longer than 8 characters are not cut.
                return new SOLVEFEN.TimApi.Backends.SixTransactionReference(
                    SOLVEFEN.TimApi.Backends.SixTransactionReference.SourceID.SOURCE_EP2, acqId,
                    SOLVEFEN.TimApi.Backends.SixTransactionReference.ReferenceType.REFTYPE_COMBINED,
                    String.Format( "{0,8}{1,8}{2}", terminalId, trmRefNum, refNum ).Replace( ' ', '0' ) ).ToString();
            }
            else if ( refNum != null )
            {
                // With only the acquirer part, it is used as it is under the reference-number
                // type.
                return new SOLVEFEN.TimApi.Backends.SixTransactionReference(
                    SOLVEFEN.TimApi.Backends.SixTransactionReference.SourceID.SOURCE_EP2, acqId,
                    SOLVEFEN.TimApi.Backends.SixTransactionReference.ReferenceType.REFTYPE_REF_NUM, refNum ).ToString();
            }
            else if ( trmRefNum != null )
            {
                // With only the terminal part, the result is terminalId padded to 8 followed by
                // the part; for example "1234" and "56" give "0000123456".
                return new SOLVEFEN.TimApi.Backends.SixTransactionReference(
                    SOLVEFEN.TimApi.Backends.SixTransactionReference.SourceID.SOURCE_EP2, acqId,
                    SOLVEFEN.TimApi.Backends.SixTransactionReference.ReferenceType.REFTYPE_TID_SEQ_CNT,
                    String.Format( "{0,8}{1}", terminalId, trmRefNum ).Replace( ' ', '0' ) ).ToString();
            }
            else
            {
                // With neither part, an ArgumentException without a message is thrown.
                throw new ArgumentException();
            }
        }
        
        public static TransactionInformation convertTransactionInformation( String terminalId, SOLVEFEN.TimApi.Protocol.Sixml.TransactionInformation info, bool withSolvefenRefNum, SOLVEFEN.TimApi.Protocol.Sixml.CardData hackTnl18 )
        {
            // Starts from the references as received; each is rebuilt below only when it is
            // missing.
            var trmTransRef = info.TrmTransRef;
            var acqTransRef = info.AcqTransRef;
            long? transRef = null;
            long? transSeq = null;
            long acqId = 0;
            String solvefenRefNum = null;

            // The reference number is computed from the original info, before any reference is
            // rebuilt below. Its ArgumentException propagates, so the flag should be set only when
            // the references have one of the accepted forms.
            if (withSolvefenRefNum) {
                solvefenRefNum = createSolvefenRefNum( terminalId, info );
            }
            if ( info.TransRef != null )
            {
                transRef = info.TransRef;
            }
            if ( info.TransSeq != null )
            {
                transSeq = info.TransSeq;
            }
            // The acquirer id comes from AcqId first, then from the 11 digits of an "01" acquirer
            // reference, and is otherwise 0, not the -1 used in createSolvefenRefNum.
            if ( info.AcqId != null )
            {
                acqId = info.AcqId.Value;
            }
            else if ( info.AcqTransRef != null && info.AcqTransRef.Length >= 13 && info.AcqTransRef.StartsWith( "01" ) )
            {
                acqId = System.Int64.Parse( info.AcqTransRef.Substring( 2, 11 ) );
            }

            if ( info.TrmTransRef == null && transSeq != null )
            {
                // The rebuilt terminal reference pads terminalId with spaces, not zeros. For
                // example "1234" and sequence 56 give "00    123456", which the "00" branch of
                // createSolvefenRefNum reads back as "56".
                trmTransRef = String.Format( "00{0,8}{1}", terminalId, transSeq.GetValueOrDefault() );
            }
            if ( info.AcqTransRef == null && transRef != null )
            {
                // The rebuilt acquirer reference zero-pads acqId to 11 digits. For example acqId
                // 42 and TransRef 789 give "0100000000042789", the same layout the acquirer id is
                // parsed from above.
                acqTransRef = String.Format( "01{0:D11}{1}", acqId, transRef.GetValueOrDefault() );
            }

            // A missing PosEntryMode is passed as -1 here, unlike the 0 used for card data, and a
            // missing AgeCheckResult is also -1. Cvm becomes Unknown when null and Other when
            // unrecognised. A null MerchantAction becomes an empty string before conversion. From
            // hackTnl18 only Cardholder is taken, and it is null when that argument is null. A
            // missing PersonOid becomes 0.
            return new TransactionInformation(
                SOLVEFEN.TimApi.Protocol.Constants.Sixml.PosEntryMode.convertIfValid( info.PosEntryMode.HasValue ? info.PosEntryMode.Value : -1 ),
                ((info.Cvm != null )
                  ? ((SOLVEFEN.TimApi.Protocol.Constants.Sixml.Cvm.convertIfValid( info.Cvm ) != SOLVEFEN.TimApi.Constants.Cvm.Unknown)
                    ? SOLVEFEN.TimApi.Protocol.Constants.Sixml.Cvm.convert( info.Cvm )
                    : SOLVEFEN.TimApi.Constants.Cvm.Other)
                  : SOLVEFEN.TimApi.Constants.Cvm.Unknown),
                SOLVEFEN.TimApi.Protocol.Constants.Sixml.MerchantAction.convertIfValid( info.MerchantAction == null ? "" : info.MerchantAction ),
                info.AuthCode,
                info.TimeStamp,
                transRef,
                transSeq,
                acqId,
                convertSignatureInformationOrNull( info.SignatureInformation ),
                trmTransRef,
                acqTransRef,
                solvefenRefNum,
                ((hackTnl18 != null) ? hackTnl18.Cardholder : null),
                info.ClientIdentifier,
                info.AccountNumber,
                info.PersonOid.HasValue ? info.PersonOid.Value : 0,
                info.CardId,
                info.NGVUsedFlag.GetValueOrDefault(),
                info.OmnichannelPaymentId,
                info.SchemeTrxId,
                Protocol.Constants.Sixml.AgeCheckResult.convertIfValid( info.AgeCheckResult.HasValue ? info.AgeCheckResult.Value : -1 ),
                info.OwnRisk2Outcome);
        }
        public static TransactionInformation convertTransactionInformationOrNull( String terminalId, SOLVEFEN.TimApi.Protocol.Sixml.TransactionInformation info, bool withSolvefenRefNum, SOLVEFEN.TimApi.Protocol.Sixml.CardData hackTnl18 )
        {
            // A null transaction information element gives null, and no reference number is built.
            if ( null == info )
            {
                return null;
            }
            return convertTransactionInformation( terminalId, info, withSolvefenRefNum, hackTnl18 );
        }

        //-----------------------------------------------------------------
        public static AmountDiscount convertAmountDiscount(SOLVEFEN.TimApi.Protocol.Sixml.AmountDiscount amount)
        {
            // The discount keeps its DiscountId, with Value and Exponent defaulting to 0.
            return new AmountDiscount(
                amount.Value.HasValue ? amount.Value.Value : 0,
                amount.Currency,
                (int)(amount.Exponent.HasValue ? amount.Exponent.Value : 0),
                amount.DiscountId);
        }
        public static AmountDiscount convertAmountDiscountOrNull(SOLVEFEN.TimApi.Protocol.Sixml.AmountDiscount amount)
        {
            if ( null == amount ) {
                return null;
            }
            return convertAmountDiscount( amount );
        }

        //-----------------------------------------------------------------
        public static SignatureInformation convertSignatureInformation(SOLVEFEN.TimApi.Protocol.Sixml.SignatureInformation info)
        {
            // The image format goes through convert with no Unknown fallback. A missing width or
            // height becomes 0, and the image value is passed on as it is.
            return new SignatureInformation(
                SOLVEFEN.TimApi.Protocol.Constants.Sixml.ImageFileFormat.convert( info.ImageFileFormat ),
                (int)(info.ImageWidth.HasValue ? info.ImageWidth.Value : 0),
                (int)(info.ImageHeight.HasValue ? info.ImageHeight.Value : 0),
                info.Value );
        }
        public static SignatureInformation convertSignatureInformationOrNull(SOLVEFEN.TimApi.Protocol.Sixml.SignatureInformation info)
        {
            if ( null == info ) {
                return null;
            }
            return convertSignatureInformation( info );
        }

        //-----------------------------------------------------------------
        public static NativeError convertNativeErrorOrNull( SOLVEFEN.TimApi.Protocol.Sixml.NativeError nativeError )
        {
            // A null native error gives null before ErrorCode is read.
            if ( null == nativeError )
            {
                return null;
            }
            return convertNativeError( nativeError );
        }
        public static NativeError convertNativeError( SOLVEFEN.TimApi.Protocol.Sixml.NativeError nativeError )
        {
            // ErrorCode is required: a missing code throws InvalidOperationException, while the
            // message and source may be null.
            return new NativeError(
                nativeError.ErrorMessage,
                nativeError.ErrorSource,
                (int)nativeError.ErrorCode.Value );
        }

        //-----------------------------------------------------------------
        public static PpInfo convertPpInfoOrNull( SOLVEFEN.TimApi.Protocol.Sixml.PpInfo ppInfo )
        {
            // A null PpInfo element gives null.
            if ( null == ppInfo )
            {
                return null;
            }
            return convertPpInfo( ppInfo );
        }
        
        public static PpInfo convertPpInfo( SOLVEFEN.TimApi.Protocol.Sixml.PpInfo ppInfo )
        {
            // The payment protocol becomes Unknown when null and Other when unrecognised. The EP2
            // fields are passed through unchanged.
            return new PpInfo(
                ((ppInfo.PaymentProtocol != null)
                  ? ((SOLVEFEN.TimApi.Protocol.Constants.Sixml.PaymentProtocol.convertIfValid( ppInfo.PaymentProtocol ) != SOLVEFEN.TimApi.Constants.PaymentProtocol.Unknown)
                    ? SOLVEFEN.TimApi.Protocol.Constants.Sixml.PaymentProtocol.convert( ppInfo.PaymentProtocol )
                    : SOLVEFEN.TimApi.Constants.PaymentProtocol.Other)
                  : SOLVEFEN.TimApi.Constants.PaymentProtocol.Unknown),
                ppInfo.PpEp2TransSeqCntOrig,
                ppInfo.PpEp2TransSeqCnt,
                ppInfo.PpEp2AuthReslt,
                ppInfo.PpEp2AuthRespC );
        }

        //-----------------------------------------------------------------
        public static List<CommandResponse> convertCommandResponseList( SOLVEFEN.TimApi.Protocol.Sixml.CommandResponseList commandResponseList )
        {
            var resultList = new List<CommandResponse>();

            // Responses keep their list order. OrderNumber is required and narrowed to int, and
            // ResponseType goes through convert with no Unknown fallback.
            for ( int i = 0; i < commandResponseList.CommandResponse.Count; ++i )
            {
                resultList.Add( new CommandResponse(
                    (int)commandResponseList.CommandResponse[i].OrderNumber.Value,
                    SOLVEFEN.TimApi.Protocol.Constants.Sixml.ResponseType.convert(commandResponseList.CommandResponse[i].ResponseType),
                    commandResponseList.CommandResponse[i].CardResponse,
                    commandResponseList.CommandResponse[i].Uid,
                    commandResponseList.CommandResponse[i].ATR ) );
            }
            return resultList;
        }
        
        //-----------------------------------------------------------------
        public static LoyaltyCoupon convertLoyaltyCoupon( SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyCoupon coupon )
        {
            // A missing Value or Exponent becomes 0. The rejection reason becomes Unknown when
            // null and Other when unrecognised.
            return new LoyaltyCoupon(
                (int)coupon.Value.GetValueOrDefault(),
                coupon.CouponId,
                ((coupon.Currency != null) ? coupon.Currency : null),
                (int)coupon.Exponent.GetValueOrDefault(),
                ((coupon.CouponRejectionReason != null)
                  ? ((SOLVEFEN.TimApi.Protocol.Constants.Sixml.CouponRejectionReason.convertIfValid( coupon.CouponRejectionReason ) != SOLVEFEN.TimApi.Constants.CouponRejectionReason.Unknown)
                    ? SOLVEFEN.TimApi.Protocol.Constants.Sixml.CouponRejectionReason.convert( coupon.CouponRejectionReason )
                    : SOLVEFEN.TimApi.Constants.CouponRejectionReason.Other)
                  : SOLVEFEN.TimApi.Constants.CouponRejectionReason.Unknown) );
        }

        //-----------------------------------------------------------------
        public static LoyaltyInformation convertLoyaltyInformation( SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyInformation information )
        {
            // The function type goes through convertIfValid; value, info type and loyalty number
            // are passed on as they are.
            return new LoyaltyInformation(
                information.Value,
                information.LoyaltyInfoType,
                SOLVEFEN.TimApi.Protocol.Constants.Sixml.LoyaltyFunctionType.convertIfValid( information.LoyaltyFunctionType ),
                information.LoyaltyNumber );
        }

        //-----------------------------------------------------------------
        public static VasInformationList convertVasInformationList( SOLVEFEN.TimApi.Protocol.Sixml.VasInformationList list )
        {
            Dictionary<SOLVEFEN.TimApi.Constants.VasInfoType, string> vasInfo = new Dictionary<SOLVEFEN.TimApi.Constants.VasInfoType, string>();
            // An unknown list type returns null before any entry is read, so its entries are
            // discarded.
            SOLVEFEN.TimApi.Constants.VasInfoListType type = SOLVEFEN.TimApi.Protocol.Constants.Sixml.VasInfoListType.convertIfValid( list.VasInfoListType );
            if ( type == SOLVEFEN.TimApi.Constants.VasInfoListType.Unknown )
            {
                return null;
            }
            foreach ( var info in list.VasInformation )
            {
                SOLVEFEN.TimApi.Constants.VasInfoType infoType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.VasInfoType.convertIfValid( info.VasInfoType );
                // Entries with an unknown info type are skipped. A second entry of the same known
                // type makes Dictionary.Add throw ArgumentException.
                if ( infoType == SOLVEFEN.TimApi.Constants.VasInfoType.Unknown )
                {
                    continue;
                }
                vasInfo.Add( infoType, info.Value );
            }
            return new VasInformationList( type, vasInfo );
        }

        //-----------------------------------------------------------------
        public static VasCheckoutInformation convertCheckoutInformation( SOLVEFEN.TimApi.Protocol.Sixml.VasCheckoutInformation information )
        {
            // Each optional list stays null when its source list is absent, so absence is
            // distinguishable from an empty list.
            List<LoyaltyCoupon> coupons = null;
            if ( null != information.LoyaltyCouponList )
            {
                coupons = new List<LoyaltyCoupon>();
                foreach ( var coupon in information.LoyaltyCouponList.LoyaltyCoupon )
                {
                    coupons.Add( convertLoyaltyCoupon( coupon ) );
                }
            }

            List<LoyaltyInformation> informations = null;
            if ( null != information.LoyaltyInformationList )
            {
                informations = new List<LoyaltyInformation>();
                foreach ( var info in information.LoyaltyInformationList.LoyaltyInformation )
                {
                    informations.Add( convertLoyaltyInformation( info ) );
                }
            }
            List<VasInformationList> vasInformation = null;
            if ( null != information.VasInformationList )
            {
                vasInformation = new List<VasInformationList>();
                // A VAS list whose type is unknown converts to null, and that null is kept as an
                // element of this list.
                foreach ( var info in information.VasInformationList )
                {
                    vasInformation.Add( convertVasInformationList( info ) );
                }
            }

            // A missing ProvideBasketFlag becomes the default value of its type.
            return new VasCheckoutInformation(
                coupons,
                informations,
                information.ProvideBasketFlag.GetValueOrDefault(),
                vasInformation );
        }

        //-----------------------------------------------------------------
        public static LoyaltyDiscount convertLoyaltyDiscount( SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyDiscount discount )
        {
            // A missing Value or Exponent becomes 0; the currency and description are passed on.
            return new LoyaltyDiscount(
                discount.Value.GetValueOrDefault(),
                discount.Currency,
                (int)discount.Exponent.GetValueOrDefault(),
                discount.DiscountDescription );
        }

        //-----------------------------------------------------------------
        public static LoyaltyItem convertLoyaltyItem( SOLVEFEN.TimApi.Protocol.Sixml.LoyaltyItem item )
        {
            // Amounts and quantity go through null-tolerant converters. Discounts and coupons are
            // appended to the result's own collections only when their source lists exist.
            LoyaltyItem result = new LoyaltyItem();
            result.ItemId = item.ItemId;
            result.ProdDescription = item.ProdDescription;
            result.Amount = convertAmountOrNull( item.Amount );
            result.ItemQuantity = convertItemQuantityOrNull( item.ItemQuantity );
            result.AmountTotal = convertAmountOrNull( item.AmountTotal );
            if ( null != item.LoyaltyDiscountList )
            {
                foreach ( var discount in item.LoyaltyDiscountList.LoyaltyDiscount )
                {
                    result.LoyaltyDiscounts.Add( convertLoyaltyDiscount( discount ) );
                }
            }
            if ( null != item.LoyaltyCouponList )
            {
                foreach ( var coupon in item.LoyaltyCouponList.LoyaltyCoupon )
                {
                    result.LoyaltyCoupons.Add( convertLoyaltyCoupon( coupon ) );
                }
            }
            return result;
        }
        
        //-----------------------------------------------------------------
        public static MobileTopupValue convertMobileTopupValue( SOLVEFEN.TimApi.Protocol.Sixml.MobileTopupValue sixml )
        {
            // Issuer, expiry date and card reference are copied. Amounts are appended only when
            // the source collection exists, each through the convertAmount overload that matches
            // its element type.
            MobileTopupValue timapi = new MobileTopupValue();
            timapi.IssuerName = sixml.IssuerName;
            timapi.AppExpirationDate = sixml.AppExpirationDate;
            timapi.CardRef = sixml.CardRef;
            if ( null != sixml.Amount )
            {
                foreach ( var entry in sixml.Amount )
                {
                    timapi.Amount.Add( convertAmount( entry ) );
                }
            }
            return timapi;
        }

        //-----------------------------------------------------------------
        public static SOLVEFEN.TimApi.Backends.LogProvider convertLogProviders( SOLVEFEN.TimApi.Protocol.Sixml.LogProviders providers )
        {
            // Providers are checked in order, and the first one whose type converts to Timapi is
            // the only one used. Any other type is skipped, and null is returned when none
            // matches.
            foreach ( var provider in providers.LogProvider )
            {
                SOLVEFEN.TimApi.Protocol.Constants.Sixml.LogProviderType.Enum logProviderType = SOLVEFEN.TimApi.Protocol.Constants.Sixml.LogProviderType.convert( provider.LogProviderType );
                switch ( logProviderType )
                {
                case Protocol.Constants.Sixml.LogProviderType.Enum.Timapi:
                    SOLVEFEN.TimApi.Backends.LogProvider candidate = new Backends.LogProvider(
                        provider.LogProviderUrl,
                        provider.LogProviderCertificateFingerprint,
                        provider.TraceStart,
                        provider.TraceEnd);
                    // parse TraceLogActSetup for ALL flag
                    String[] flags = provider.TraceLogActSetup.Split ( Char.Parse( @" " ) );
                    // TraceLogActSetup is split on single spaces, so repeated spaces give empty
                    // tokens that match nothing. Every token starting with "ALL:" sets LevelAll
                    // from the text after those four characters, and the last such token wins.
                    // Without one, LevelAll keeps the value the LogProvider was created with.
                    foreach (String flag in flags)
                    {
                        if ( flag.StartsWith( "ALL:" ) )
                        {
                            candidate.LevelAll = SOLVEFEN.TimApi.Utility.Logger.Logger.LevelFromString( flag.Substring(4) );
                        }
                    }
                    // Returns at once, so providers after the first Timapi one are never examined.
                    return candidate;
                default:
                    break;
                }
            }
            return null;
        }
    }
}
