/*
 * Converts Protocol.Saferpay objects into the program's Amount, AmountDcc, CardData,
 * TransactionInformation and ReceiptItems types through static helpers that share no state. Each
 * OrNull variant returns null for a null input and otherwise delegates to the plain converter,
 * which reads the members it needs without its own null check. Fields the protocol objects do not
 * supply are filled with null, zero, empty collections or Unknown values, and the entry mode is
 * fixed to Ecommerce. The receipt builders append ReceiptItem entries in a fixed order and wrap
 * them in a ReceiptItems of the given type, or of Purchase.
 */
using SOLVEFEN.TimApi.Backends;
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.StateMachine.Saferpay
{
    class ConvertSaferpay2TimApi
    {
        /// <summary>
        /// Has no state to set up; every member used for conversion is static.
        /// </summary>
        public ConvertSaferpay2TimApi()
        {
        }

        internal static Amount convertAmountOrNull(Protocol.Saferpay.Amount amount)
        {
            // A null amount yields null, so optional amounts can be passed straight through.
            return (amount != null) ? convertAmount(amount) : null;
        }

        internal static Amount convertAmount(Protocol.Saferpay.Amount amount)
        {
            // The value goes through Convert.ToInt64, which throws rather than returning a value
            // that does not fit a long. The currency code is copied as is.
            return new Amount(Convert.ToInt64(amount.Value), amount.CurrencyCode);
        }

        internal static AmountDcc convertAmountDccOrNull(Protocol.Saferpay.Dcc dcc)
        {
            // A missing Dcc block gives a null AmountDcc instead of an exception.
            return (dcc != null) ? convertAmountDcc(dcc) : null;
        }

        internal static AmountDcc convertAmountDcc(Protocol.Saferpay.Dcc dcc)
        {
            // Only the payer amount and its currency are taken from the Dcc. The eight remaining
            // AmountDcc arguments are all passed as zero.
            return new AmountDcc(Convert.ToInt64(dcc.PayerAmount.Value), dcc.PayerAmount.CurrencyCode, 0, 0, 0, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Builds ecommerce card data from whichever Card and Brand parts are present. A missing
        /// Card leaves both PAN fields and the expiry null, and a missing Brand leaves both brand
        /// fields null.
        /// </summary>
        public static CardData convertCardData(Protocol.Saferpay.PaymentMeans paymentMeans)
        {
            DateTime? cardExpDate = null;
            string cardPanEntry = null;
            string cardPanPrintable = null;
            if (paymentMeans.Card != null)
            {
                Protocol.Saferpay.Card xlCard = paymentMeans.Card;
                // The masked number serves as both the entry PAN and the printable PAN.
                cardPanEntry = xlCard.MaskedNumber;
                cardPanPrintable = xlCard.MaskedNumber;
                // The expiry becomes day 1 of ExpMonth in ExpYear; a month outside 1 to 12 makes
                // the DateTime constructor throw.
                cardExpDate = new DateTime((int)xlCard.ExpYear, (int)xlCard.ExpMonth, 1);
            }
            string cardBrand = null;
            string cardBrandName = null;
            
            if (paymentMeans.Brand != null)
            {
                // The brand name fills both the brand and the brand-name field.
                cardBrand = paymentMeans.Brand.Name;
                cardBrandName = paymentMeans.Brand.Name;
            }
            // Only the entry mode, the masked PAN, the expiry and the brand come from the input;
            // each other argument is a neutral value such as null, 0, an empty list or dictionary,
            // or Unknown.
            return new CardData(Constants.PosEntryMode.Ecommerce //PosEntryMode posEntryMode
                            , null                  //string panPosEntry
                            , null                  //string cardholder
                            , null                  //string issuerInfo
                            , cardPanEntry            //string panEntry
                            , cardPanPrintable        //string panPrintable		
                            , null                  //string track2Entry
                            , 0                     //int entityIndex
                            , cardExpDate           //System.DateTime cardExpDate
                            , cardBrand             //string cardBrand
                            , cardBrandName         //string cardBrandName
                            , new List<CardTrackData>() //List<CardTrackData> trackData
                            , new Dictionary<string, byte[]>()    //Map<string, byte[]> applicationInfo
                            , null                  //RespCodeRetailerInsightAdd respCodeRetailerInsightAdd
                            , Constants.ProcessingDisposition.Unknown //ProcessingDisposition processingDisposition         
                            , null                  //string creationInfo
                            , 0                     //int ecomIndicator
                            , 0                     //int cardAssocationIndicator
                            , null                  //string zip
                            , null                  //string address
                            , Constants.CardProductType.Unknown //CardProductType cardProductType
                            , null                  //Long cardSequenceNumber
                            , null                  //string cardServiceCode
                            , Constants.AccountType.Unknown //AccountType accountType		
                            , null                  //string accountInfo
                            , null                  //string paySystem
                            , Constants.TokenPanType.Unknown //TokenPanType tokenPanType
                            , null                  //TransactionDevice transactionDevice
                            , null
                            );
        }

        public static CardData convertCardDataOrNull(Protocol.Saferpay.PaymentMeans paymentMeans)
        {
            // A null paymentMeans yields null; otherwise convertCardData still handles a null Card
            // or Brand inside it.
            return (paymentMeans != null) ? convertCardData(paymentMeans) : null;
        }


        public static TransactionInformation createTransactionInformation(DateTime? date, string transactionId)
        {
            // Uses Ecommerce with no CVM and no merchant action, and derives two fields from
            // transactionId. The auth code has 1 padded to two digits, then 0 padded to eleven
            // digits, then the ID, so the ID "abc" gives "0100000000000abc". The acquirer
            // reference is the string form of a SixTransactionReference built from the same ID.
            return new TransactionInformation(Constants.PosEntryMode.Ecommerce //PosEntryMode posEntryMode
                            , Constants.Cvm.NoCvm           //Cvm cvm
                            , Constants.MerchantAction.None //MerchantAction merchantAction
                            , null
                            , date                   //DateTime? transactionTime
                            , null                  //Long? authStan
                            , null                  //Long?
                            , 0                     //long transactionCounter
                            , null                  //string merchantReference
                            , null                  //string cvvIndicator
                            , string.Format("{0:D2}{1:D11}{2}", 01, 0, transactionId) //string authCode
                            , new SixTransactionReference(SixTransactionReference.SourceID.SOURCE_SPECIAL, 0, SixTransactionReference.ReferenceType.REFTYPE_SAFERPAY, transactionId).ToString() //string acquirerReference
                            , null                  //string merchantName
                            , null                  //string merchantCategoryCode
                            , null                  //string paymentType
                            , 0                     //long originalTransactionCounter
                            , null                  //string originalAcquirerReference
                            , false                 //bool originalCompletionDeferred
                            , null                  //string crAdviceIndicator
                            , null                  //string issuerProgramData
                            , Constants.AgeCheckResult.Unknown //AgeCheckResult ageCheckResult
                            , null                  //int? ageCheckFlags
                            );
        }

        /// <summary>
        /// Groups are appended in this order: amount, DCC amount, brand, expiry and masked number,
        /// date and time. Each group is skipped when its input is null. The transaction ID and
        /// terminal ID are always added last, and every item carries the same recipient.
        /// </summary>
        public static ReceiptItems
        createReceiptItems(Constants.ReceiptType receiptType, Constants.Recipient recipient
                            , string terminalId
                            , Protocol.Saferpay.Amount amount, Protocol.Saferpay.Amount amountDcc
                            , string transactionId, DateTime? date
                            , Protocol.Saferpay.PaymentMeans paymentMeans
                            )
        {
            List<ReceiptItem> list = new List<ReceiptItem>();
            {
                if (amount != null)
                {
                    string currencyCode = amount.CurrencyCode;
                    // The amount text is Value as formatAmount renders it, and the exponent item
                    // is the ToString of CurrencyFunctions.getExp for the same currency code.
                    list.Add(new ReceiptItem(Constants.ReceiptItemType.Amount, recipient, formatAmount(amount)));
                    list.Add(new ReceiptItem(Constants.ReceiptItemType.Currency, recipient, amount.CurrencyCode));
                    list.Add(new ReceiptItem(Constants.ReceiptItemType.Exponent, recipient, CurrencyFunctions.getExp(currencyCode).ToString()));
                }
                // The DCC group mirrors the amount group using the Dcc item types.
                if (amountDcc != null)
                {
                    string currencyCodeDcc = amountDcc.CurrencyCode;
                    list.Add(new ReceiptItem(Constants.ReceiptItemType.AmountDcc, recipient, formatAmount(amountDcc)));
                    list.Add(new ReceiptItem(Constants.ReceiptItemType.CurrencyDcc, recipient, currencyCodeDcc));
                    list.Add(new ReceiptItem(Constants.ReceiptItemType.ExponentDcc, recipient, CurrencyFunctions.getExp(currencyCodeDcc).ToString()));
                }
            }

            if (paymentMeans != null)
            {
                if (paymentMeans.Brand != null)
                {
                    list.Add(new ReceiptItem(Constants.ReceiptItemType.BrandName, recipient, paymentMeans.Brand.Name));
                }

                {
                    Protocol.Saferpay.Card xlCard = paymentMeans.Card;
                    if (xlCard != null)
                    {
                        // The expiry is printed as two-digit month, slash, two-digit year, with
                        // the year reduced modulo 100: month 3 and year 2027 give "03/27".
                        list.Add(new ReceiptItem(
                                        Constants.ReceiptItemType.CardExpiryDate, recipient
                                        , string.Format("{0:D2}/{1:D2}", xlCard.ExpMonth, xlCard.ExpYear % 100)
                                        ));
                        list.Add(new ReceiptItem(Constants.ReceiptItemType.CardNumberPrintableCardholder, recipient, xlCard.MaskedNumber));
                    }
                }
            }
            if (date != null)
            {
                // Unwraps the nullable; date is known to be non-null inside this branch.
                DateTime date2 = date ?? DateTime.Now;
                // The date is written as zero-padded day and month followed by a four-digit year,
                // joined by dots.
                list.Add(new ReceiptItem(Constants.ReceiptItemType.TimeStampDate, recipient,
                    string.Format("{0:D2}.{1:D2}.{2:D4}"
                            , date2.Day, date2.Month, date2.Year
                            )));
                // The time is written as hours, minutes and seconds joined by dots here, whereas
                // the balance and activation receipts join them with colons.
                list.Add(new ReceiptItem(Constants.ReceiptItemType.TimeStampTime, recipient
                            , string.Format("{0:D2}.{1:D2}.{2:D2}"
                            , date2.Hour, date2.Minute, date2.Second
                            )));
            }

            // Both identifiers are added without a null check, so a null ID still produces an
            // item.
            list.Add(new ReceiptItem(Constants.ReceiptItemType.TrxSeqCnt, recipient, transactionId));
            list.Add(new ReceiptItem(Constants.ReceiptItemType.TrmId, recipient, terminalId));
            return new ReceiptItems(receiptType, list);
        }


        /// <summary>
        /// Builds a merchant-only receipt of type Purchase with date, time and terminal ID. The
        /// time uses colons, so 9 h 5 min 3 s gives "09:05:03".
        /// </summary>
        public static ReceiptItems createReceiptItemsBalance(string terminalId, DateTime timestamp)
        {
            List<ReceiptItem> itemList = new List<ReceiptItem>();

            itemList.Add(new ReceiptItem(Constants.ReceiptItemType.TimeStampDate, Constants.Recipient.Merchant,
                    string.Format("{0:D2}.{1:D2}.{2:D4}"
                            , timestamp.Day, timestamp.Month, timestamp.Year
                            )));
            itemList.Add(new ReceiptItem(Constants.ReceiptItemType.TimeStampTime, Constants.Recipient.Merchant,
                    string.Format("{0:D2}:{1:D2}:{2:D2}"
                            , timestamp.Hour, timestamp.Minute, timestamp.Second
                            )));

            itemList.Add(new ReceiptItem(Constants.ReceiptItemType.TrmId, Constants.Recipient.Merchant, terminalId));

            return new ReceiptItems(Constants.ReceiptType.Purchase, itemList);
        }

        /// <summary>
        /// Carries the same three items as the balance receipt plus the activation ID, which the
        /// plain {0} format writes as decimal text, for example 42 as "42".
        /// </summary>
        public static ReceiptItems createReceiptItemsActivate(string terminalId, DateTime timestamp, int actId)
        {
            List<ReceiptItem> itemList = new List<ReceiptItem>();

            itemList.Add(new ReceiptItem(Constants.ReceiptItemType.TimeStampDate, Constants.Recipient.Merchant,
                    string.Format("{0:D2}.{1:D2}.{2:D4}"
                            , timestamp.Day, timestamp.Month, timestamp.Year
                            )));
            itemList.Add(new ReceiptItem(Constants.ReceiptItemType.TimeStampTime, Constants.Recipient.Merchant,
                    string.Format("{0:D2}:{1:D2}:{2:D2}"
                            , timestamp.Hour, timestamp.Minute, timestamp.Second
                            )));

            itemList.Add(new ReceiptItem(Constants.ReceiptItemType.TrmId, Constants.Recipient.Merchant, terminalId));

            itemList.Add(new ReceiptItem(Constants.ReceiptItemType.ActId, Constants.Recipient.Merchant, string.Format("{0}",actId)));

            return new ReceiptItems(Constants.ReceiptType.Purchase, itemList);
        }

        /// <summary>
        /// Plain {0} formatting of Value, so the result is Value's ToString under the current
        /// culture, with no scaling or padding.
        /// </summary>
        public static string formatAmount(Protocol.Saferpay.Amount amount)
        {
            return string.Format("{0}", amount.Value);
        }
    }
}
