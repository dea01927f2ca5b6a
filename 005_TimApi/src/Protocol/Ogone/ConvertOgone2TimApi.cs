using System;
using System.Collections.Generic;

using SOLVEFEN.TimApi;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Utility;
using SOLVEFEN.TimApi.Backends;
using SOLVEFEN.TimApi.Protocol.Ogone;
using SOLVEFEN.TimApi.StateMachine;
using System.Globalization;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	/// Convert OgoneAccept data into TimApi data
	/// </summary>
	internal class ConvertOgone2TimApi
	{
		/// <summary>
		/// Filled lazily by EnglishCulture and read only there.
		/// </summary>
		private static CultureInfo _EnglishCulture;
		/// <summary>
		/// Convert AmountOfMoney into TimApi Amount
		/// </summary>
		internal static Amount convertAmount(AmountOfMoney amount)
		{
			// Ogone amounts are in minor units with a fixed exponent of 2, so 1250 in EUR becomes
			// 12.50 EUR.
			return new Amount(Convert.ToInt64(amount.Amount), amount.CurrencyCode, 2);
		}

		/// <summary>
		/// Get PAN mask
		/// </summary>
		internal static string getMaskPAN(Card card)
		{
			// Every character before the last four becomes 'X' except '.', which is dropped. For
			// example, "4111.1111.1111.1111" gives "XXXXXXXXXXXX1111". A card number shorter than
			// four characters makes Substring throw ArgumentOutOfRangeException.
			string PAN = card.CardNumber;
			string mask = "";
			foreach (char c in PAN.Substring(0, PAN.Length - 4))
			{
				if (c != '.')
				{
					mask += 'X';
				}
			}
			// The last 4 characters are visible
			mask += PAN.Substring(PAN.Length - 4);

			return mask;
		}

		/// <summary>
		/// Create the transaction information out of the response
		/// </summary>
		/// <param name="date"> transaction date </param>
		/// <param name="transactionId"> transaction Id </param>
		internal static TransactionInformation createTransactionInformation(DateTime? date, String transactionId)
		{
			// Only the date and the transaction id come from the caller. The entry mode is always
			// Ecommerce with no CVM, and every other field is empty, zero or Unknown.
			return new TransactionInformation(
					PosEntryMode.Ecommerce,
					Cvm.NoCvm,
					MerchantAction.None,
					null,
					date,
					null, // transactionRetryCounter = null;
					null,
					0,    // responseTimeMs
					null, // cardholderApprovalMethod = null;
					null, // isVoiceAuthorisation = false;
					null, // cardAcceptorSettlementData
					null, // referenceRetrievalNumber
					null, // acquirerIdentification
					null, // authorisationIdentificationResponse
					null, // applicationCryptogram
					0,    // applicationCryptogramType
					null, // otherData (transaction info)
					false, // completionReferenceChange
					transactionId,
					null,  // currencyConversionInformation
					SOLVEFEN.TimApi.Constants.AgeCheckResult.Unknown,
					null);
		}

		public static CardData convertCardData(OgoneTransaction storedTransaction)
		{
			// Without a GetPayment response nothing is known about the card, so only the entry
			// mode is set. The track and EMV collections are empty but never null.
			if (storedTransaction.responseGetPayment == null)
			{
				return new CardData(
					PosEntryMode.Ecommerce,	// CardData(PosEntryMode posEM, String posEMRelatedData, CvmData pinData, String pinBlock, String track2Pan, String pan, String panSequenceNo, int panSequenceLength, Calendar expDate, String track2Data, String track3Data, List<CardTrackData> trackData, Map<String, byte[]> emvSpecifcData, String iccSequenceNumber, ProcessingDisposition iccProcessingDisposition, String iccChipConditionCode, int iccTerminalVerificationResult, int iccTerminalVerificationResultLength, String itu201AdditionalData, String secondAlternativeAdditionalData, CardProductType cardProductType, Long cardKeyId, String aid, AccountType accountType, String panOrToken, String issuerScriptResult, TokenPanType tokenPanType, String lastUsedCardService, String lastUsedEmvCertificateSerialNumber)
					null, // String posEMRelatedData,
					null, // CvmData pinData,
					null, // String pinBlock,
					null, // String track2Pan,
					null, // String pan
					null, // String panSequenceNo,
					0, // int panSequenceLength
					null, // Calendar expDate,
					null, // String track2Data,
					null, // String track3Data,
					new List<CardTrackData>(), // default list, List<CardTrackData> trackData,
					new Dictionary<string, byte[]>(), // default list, Map<String, byte[]> emvSpecifcData,
					null, // String iccSequenceNumber,
					ProcessingDisposition.Unknown, // ProcessingDisposition iccProcessingDisposition,
					null, // String iccChipConditionCode,
					0, // int iccTerminalVerificationResult,
					0, // int iccTerminalVerificationResultLength
					null, // String itu201AdditionalData,
					null, // String secondAlternativeAdditionalData,
					CardProductType.Unknown, // CardProductType cardProductType,
					null, // Long cardKeyId,
					null, // String aid,
					AccountType.Unknown, // AccountType accountType,
					null, // String panOrToken,
					null, // String issuerScriptResult,
					TokenPanType.Unknown, // TokenPanType tokenPanType,
					null, // String lastUsedCardService,
					null // String lastUsedEmvCertificateSerialNumber
				);
			}
			// Parse Expiry date (not nice so far)
			DateTime expDate = DateTime.ParseExact(storedTransaction.responseGetPayment.PaymentOutput.CardPaymentMethodSpecificOutput.Card.ExpiryDate, "MMyy", EnglishCulture, System.Globalization.DateTimeStyles.None);
			// The expiry above is parsed as "MMyy", so the day is always 1 and the two-digit year
			// follows the calendar's two-digit-year rule. Any other shape throws FormatException.
			// The card number fills both track2Pan and pan.
			return new CardData(
				PosEntryMode.Ecommerce,	// CardData(PosEntryMode posEM, String posEMRelatedData, CvmData pinData, String pinBlock, String track2Pan, String pan, String panSequenceNo, int panSequenceLength, Calendar expDate, String track2Data, String track3Data, List<CardTrackData> trackData, Map<String, byte[]> emvSpecifcData, String iccSequenceNumber, ProcessingDisposition iccProcessingDisposition, String iccChipConditionCode, int iccTerminalVerificationResult, int iccTerminalVerificationResultLength, String itu201AdditionalData, String secondAlternativeAdditionalData, CardProductType cardProductType, Long cardKeyId, String aid, AccountType accountType, String panOrToken, String issuerScriptResult, TokenPanType tokenPanType, String lastUsedCardService, String lastUsedEmvCertificateSerialNumber)
				null, // String posEMRelatedData,
				null, // CvmData pinData,
				null, // String pinBlock,
				storedTransaction.responseGetPayment.PaymentOutput.CardPaymentMethodSpecificOutput.Card.CardNumber, // String track2Pan,
				storedTransaction.responseGetPayment.PaymentOutput.CardPaymentMethodSpecificOutput.Card.CardNumber, // String pan
				null, // String panSequenceNo,
				0, // int panSequenceLength
				expDate, // Calendar expDate,
				null, // String track2Data,
				null, // String track3Data,
				new List<CardTrackData>(), // default list, List<CardTrackData> trackData,
				new Dictionary<string, byte[]>(), // default list, Map<String, byte[]> emvSpecifcData,
				null, // String iccSequenceNumber,
				ProcessingDisposition.Unknown, // ProcessingDisposition iccProcessingDisposition,
				null, // String iccChipConditionCode,
				0, // int iccTerminalVerificationResult,
				0, // int iccTerminalVerificationResultLength
				null, // String itu201AdditionalData,
				null, // String secondAlternativeAdditionalData,
				CardProductType.Unknown, // CardProductType cardProductType,
				null, // Long cardKeyId,
				null, // String aid,
				AccountType.Unknown, // AccountType accountType,
				null, // String panOrToken,
				null, // String issuerScriptResult,
				TokenPanType.Unknown, // TokenPanType tokenPanType,
				null, // String lastUsedCardService,
				null // String lastUsedEmvCertificateSerialNumber
			);
		}

		/// <summary>
		/// Builds the same items for the cardholder first and then the merchant; only the item type
		/// of the masked card number differs per recipient. Amount, card and date items are added
		/// only when supplied. The two reference items are always added, even when their values are
		/// null.
		/// </summary>
		public static ReceiptItems createReceiptItems(ReceiptType receiptType, Card card, AmountOfMoney amount, string transactionId, string origineTransactionId, DateTime? date)
		{
			List<ReceiptItem> receiptItems = new List<ReceiptItem>();

			// For Merchant & Cardholder
			foreach (Recipient rec in new Recipient[]{Recipient.Cardholder, Recipient.Merchant})
			{
				if (amount != null)
				{
					String currency = amount.CurrencyCode;
					receiptItems.Add(new ReceiptItem(ReceiptItemType.Amount, rec, formatAmount(amount)));
					receiptItems.Add(new ReceiptItem(ReceiptItemType.Currency, rec, amount.CurrencyCode));
					// The exponent is fixed at "2" because formatAmount prints minor units without
					// a decimal point.
					receiptItems.Add(new ReceiptItem(ReceiptItemType.Exponent, rec, "2"));
				}
				if (card != null)
				{
					if (rec == Recipient.Merchant)
					{
						receiptItems.Add(new ReceiptItem(ReceiptItemType.CardNumberPrintableMerchant, rec, getMaskPAN(card)));
					}
					else
					{
						receiptItems.Add(new ReceiptItem(ReceiptItemType.CardNumberPrintableCardholder, rec, getMaskPAN(card)));
					}
				}
				if (date != null)
				{
					DateTime tm = date ?? DateTime.Now;
					// Day and month are zero-padded to two digits and the year to four. For
					// example, day 5 of month 3 gives "05.03." followed by the four-digit year,
					// and 9:05:07 gives "09:05:07".
					receiptItems.Add(new ReceiptItem(ReceiptItemType.TimeStampDate, rec, String.Format("{0:D2}.{1:D2}.{2:D4}", tm.Day, tm.Month, tm.Year)));
					receiptItems.Add(new ReceiptItem(ReceiptItemType.TimeStampTime, rec, String.Format("{0:D2}:{1:D2}:{2:D2}", tm.Hour, tm.Minute, tm.Second)));
				}

				receiptItems.Add(new ReceiptItem(SOLVEFEN.TimApi.Constants.ReceiptItemType.TrxRefNum, rec, transactionId));
				receiptItems.Add(new ReceiptItem(SOLVEFEN.TimApi.Constants.ReceiptItemType.OriginalTransRef, rec, origineTransactionId));
			}

			ReceiptItems items = new ReceiptItems(receiptType, receiptItems);
			return items;
		}

		public static string formatAmount(AmountOfMoney amount)
		{
			// Prints the raw minor-unit value, so 1250 gives "1250" and not "12.50".
			return String.Format("{0}", amount.Amount);
		}

		public static CultureInfo EnglishCulture
		{
			get
			{
				// Resolved once and then cached. Concurrent first calls may each assign, but they
				// always assign the same culture. Falls back to InvariantCulture when "en-us"
				// cannot be created.
				if (_EnglishCulture == null)
				{
					try
					{
						_EnglishCulture = CultureInfo.GetCultureInfo("en-us");
					}
					catch
					{
						_EnglishCulture = CultureInfo.InvariantCulture;
					}
				}
				return _EnglishCulture;
			}
		}
	}
}
