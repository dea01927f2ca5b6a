/*
 * Turns the receipt items reported by a payment terminal into printable text receipts for the
 * cardholder and the merchant, laid out by configurable line templates. formatReceipt splits the
 * items by recipient and calls formatReceiptText once per receipt. That method emits optional
 * header lines, then each LineFormat of the recipient, then the saldo templates when a saldo
 * amount is present. Each template is resolved into left, center and right text while a per-line
 * Counters object records found and missing fields, its conditions are checked, and the
 * width-based overload pads and word-wraps each row in code points.
 */
using System;
using System.Collections.Generic;
using System.Text;

using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi.Receipts
{
    /// <summary>
    /// Templates are held per instance and reused by every formatReceipt call, so the set methods
    /// should run before formatting. With no templates a receipt contains only the automatic header
    /// lines; with no header lines either its text is empty and the receipt is left out.
    /// </summary>
    public class CustomReceiptFormatter : ReceiptFormatter
    {
        /// <summary>
        /// Templates for the cardholder receipt, rendered in list order; the list starts empty and
        /// changes only through setLineFormatsCardholder.
        /// </summary>
        private List<LineFormat> lineFormatsCardholder = new List<LineFormat>();
        /// <summary>
        /// Templates for the merchant receipt, rendered in list order; the list starts empty and
        /// changes only through setLineFormatsMerchant.
        /// </summary>
        private List<LineFormat> lineFormatsMerchant = new List<LineFormat>();
        /// <summary>
        /// Extra templates rendered on both receipts after the recipient's own lines, but only when
        /// that receipt's items include an AmountSaldo entry.
        /// </summary>
        private List<LineFormat> lineFormatsSaldo = new List<LineFormat>();

        /// <summary>
        /// Text printed in place of a field that is missing or empty; the amount, date and time
        /// resolvers return it too. Setting it to an empty string makes absent fields vanish from
        /// their column instead of printing a marker.
        /// </summary>
        public string EmptyValueString = "NA";

        /// <summary>
        /// When true, formatReceiptText prints the configured header lines at the top of each
        /// receipt unless the print flags suppress the header. Clearing it leaves header output to
        /// any RECEIPT_HEADER elements in the templates.
        /// </summary>
        protected bool AutoAddHeader = true;

        public CustomReceiptFormatter()
        {
        }

        /// <summary>
        /// Copies the given templates into the cardholder list, replacing earlier ones, so later
        /// changes to the caller's list do not reach the formatter; the LineFormat objects
        /// themselves stay shared. A null list throws when enumerated, after the old templates are
        /// already cleared.
        /// </summary>
        public void setLineFormatsCardholder(List<LineFormat> lines)
        {
            lineFormatsCardholder.Clear();
            foreach(LineFormat lineFormat in lines)
            {
                lineFormatsCardholder.Add(lineFormat);
            }
        }

        /// <summary>
        /// Same replace-by-copy behaviour as setLineFormatsCardholder, for the merchant receipt.
        /// </summary>
        public void setLineFormatsMerchant(List<LineFormat> lines)
        {
            lineFormatsMerchant.Clear();
            foreach (LineFormat lineFormat in lines)
            {
                lineFormatsMerchant.Add(lineFormat);
            }
        }

        /// <summary>
        /// Same replace-by-copy behaviour, for the saldo templates used on both receipts.
        /// </summary>
        public void setLineFormatsSaldo(List<LineFormat> lines)
        {
            lineFormatsSaldo.Clear();
            foreach (LineFormat lineFormat in lines)
            {
                lineFormatsSaldo.Add(lineFormat);
            }
        }

        /// <summary>
        /// Builds up to two receipts, cardholder first and merchant second, and returns them in
        /// that order. A receipt whose rendered text is empty is left out, so the list may hold
        /// zero, one or two entries. Items addressed to both recipients appear on both receipts;
        /// Cardholder and Merchant items appear only on their own receipt.
        /// </summary>
        public virtual List<Receipt> formatReceipt(Terminal terminal, ReceiptItems receiptItems)
        {
            List<ReceiptItem> cardholderReceiptItems;
            List<ReceiptItem> merchantReceiptItems;
            List<ReceiptItem> allReceiptItems;
            List<Receipt> receiptList = new List<Receipt>();

            // Despite its name, this list holds only the items addressed to both recipients. It is
            // the common base of the other two lists and decides which branch below runs.
            cardholderReceiptItems = filterRecipient(receiptItems, Constants.Recipient.Both);

            // Shared items followed by cardholder-only items, in that order, form the cardholder
            // receipt's input.
            allReceiptItems = new List<ReceiptItem>(cardholderReceiptItems);
            allReceiptItems.AddRange(filterRecipient(receiptItems, Constants.Recipient.Cardholder));

            // Shared items followed by merchant-only items form the merchant receipt's input.
            merchantReceiptItems = new List<ReceiptItem>(cardholderReceiptItems);
            merchantReceiptItems.AddRange(filterRecipient(receiptItems, Constants.Recipient.Merchant));

            ReceiptType receiptType = receiptItems.ReceiptType;

            // Without shared items, each receipt is produced only if its own list is non-empty, so
            // a transaction with only merchant items yields just a merchant receipt.
            if (cardholderReceiptItems.Count == 0)
            {
                if (allReceiptItems.Count > 0)
                {
                    StringBuilder receiptText = new StringBuilder();
                    // Width and flags come from the terminal's cardholder print options, and the
                    // cardholder templates drive the layout.
                    formatReceiptText(Constants.Recipient.Cardholder, receiptText, terminal, getPrintOption(terminal, Constants.Recipient.Cardholder).PrintWidth, getPrintOption(terminal, Constants.Recipient.Cardholder).PrintFlags, allReceiptItems, receiptType, lineFormatsCardholder);
                    String receiptTextString = receiptText.ToString();
                    // Empty text means no header line and no template line passed its checks; such
                    // a receipt is dropped rather than printed blank.
                    if (receiptTextString.Length > 0)
                    {
                        receiptList.Add(new Receipt(Recipient.Cardholder, receiptTextString));
                    }
                }

                if (merchantReceiptItems.Count > 0)
                {
                    StringBuilder receiptText = new StringBuilder();
                    // Same steps with the merchant print options and the merchant templates.
                    formatReceiptText(Constants.Recipient.Merchant, receiptText, terminal, getPrintOption(terminal, Constants.Recipient.Merchant).PrintWidth, getPrintOption(terminal, Constants.Recipient.Merchant).PrintFlags, merchantReceiptItems, receiptType, lineFormatsMerchant);
                    String receiptTextString = receiptText.ToString();
                    if (receiptTextString.Length > 0)
                    {
                        receiptList.Add(new Receipt(Recipient.Merchant, receiptTextString));
                    }
                }

            } else
            {
                // With shared items present, both lists are non-empty, so both receipts are
                // rendered; each is still dropped if its text comes out empty.
                StringBuilder receiptText = new StringBuilder();
                allReceiptItems.AddRange(cardholderReceiptItems);
                formatReceiptText(Constants.Recipient.Cardholder, receiptText, terminal, getPrintOption(terminal, Constants.Recipient.Cardholder).PrintWidth, getPrintOption(terminal, Constants.Recipient.Cardholder).PrintFlags, allReceiptItems, receiptType, lineFormatsCardholder);
                String receiptTextString = receiptText.ToString();
                if (receiptTextString.Length > 0)
                {
                    receiptList.Add(new Receipt(Recipient.Cardholder, receiptTextString));
                }

                // A separate builder keeps the merchant text apart from the cardholder text just
                // built.
                StringBuilder receiptText1 = new StringBuilder();
                merchantReceiptItems.AddRange(cardholderReceiptItems);
                formatReceiptText(Constants.Recipient.Merchant, receiptText1, terminal, getPrintOption(terminal, Constants.Recipient.Merchant).PrintWidth, getPrintOption(terminal, Constants.Recipient.Merchant).PrintFlags, merchantReceiptItems, receiptType, lineFormatsMerchant);
                String receiptTextString1 = receiptText1.ToString();
                if (receiptTextString1.Length > 0)
                {
                    receiptList.Add(new Receipt(Recipient.Merchant, receiptTextString1));
                }
            }

            return receiptList;
        }

        /// <summary>
        /// Appends one receipt's text to builder: the optional header, each template in order, then
        /// the saldo templates when an AmountSaldo item is present. Every template goes through the
        /// recipient-aware formatReceiptAddLine, which may emit nothing, one row or several wrapped
        /// rows. Nothing is returned; callers read the builder afterwards.
        /// </summary>
        protected void formatReceiptText(Constants.Recipient recipient, StringBuilder builder, Terminal terminal, int width, List<PrintFlag> flags, List<ReceiptItem> receiptItems, ReceiptType receiptType, List<LineFormat> lineFormats)
        {
            ConfigData configData;

            // ConfigData may be null; in that case the automatic header is skipped.
            configData = terminal.ConfigData;

            // Each header line goes into the left column alone, so the width-based overload pads
            // it with spaces to the full width, or wraps it when it is longer. An empty header
            // line becomes a row of width spaces.
            if (AutoAddHeader && configData != null && !flags.Contains(PrintFlag.SuppressHeader))
            {
                foreach (String headerLine in configData.ReceiptHeader)
                {
                    formatReceiptAddLine(builder, width, headerLine, "", "", ' ');
                }
            }

            foreach (LineFormat lineFormat in lineFormats)
            {
                formatReceiptAddLine(recipient, builder, terminal, width, flags, lineFormat, receiptItems, receiptType);
            }

            // The saldo block depends only on this receipt's items. A merchant-only saldo item
            // therefore shows it on the merchant receipt and not on the cardholder one.
            if(hasReceiptItemType(receiptItems, Constants.ReceiptItemType.AmountSaldo))
            {
                foreach (LineFormat lineFormat in lineFormatsSaldo)
                {
                    formatReceiptAddLine(recipient, builder, terminal, width, flags, lineFormat, receiptItems, receiptType);
                }
            }

            return;
        }

        /// <summary>
        /// Linear scan that returns true at the first item of the given type; an empty list yields
        /// false.
        /// </summary>
        protected bool hasReceiptItemType(List<ReceiptItem> receiptItems, Constants.ReceiptItemType type)
        {
            foreach (ReceiptItem receiptItem in receiptItems)
            {
                if (receiptItem.ReceiptItemType == type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a new list of the items whose Recipient equals the given value exactly, in their
        /// original order; an empty input gives an empty list.
        /// </summary>
        protected List<ReceiptItem> filterRecipient(ReceiptItems receiptItems, Constants.Recipient recipient)
        {
            List<ReceiptItem> filterReceiptItems = new List<ReceiptItem>();
            foreach (ReceiptItem receiptItem in receiptItems.ReceiptItem)
            {
                if (receiptItem.Recipient == recipient)
                {
                    filterReceiptItems.Add(receiptItem);
                }
            }
            return filterReceiptItems;
        }

        /// <summary>
        /// Only Cardholder and Merchant map to an option object. Any other recipient, such as Both,
        /// yields null, so callers pass one of those two.
        /// </summary>
        protected PrintOption getPrintOption(Terminal terminal, Constants.Recipient recipient)
        {
            if (recipient == Constants.Recipient.Cardholder)
            {
                return terminal.PrintOptions.Cardholder;
            }
            else if (recipient == Constants.Recipient.Merchant)
            {
                return terminal.PrintOptions.Merchant;
            }

            return null;
        }

        /// <summary>
        /// Renders a single template into zero or more rows. Each TextElement is resolved into text
        /// and appended to the column named by its alignment. The whole line is dropped when it has
        /// fields but none produced a value, or when none of its conditions holds. Surviving text
        /// is split on newlines into rows, and each row is laid out by the width-based overload.
        /// </summary>
        protected void formatReceiptAddLine(Recipient recipient,
                                            StringBuilder builder,
                                            Terminal terminal,
                                            int width,
                                            List<PrintFlag> flags,
                                            LineFormat lineFormat,
                                            List<ReceiptItem> receiptItems,
                                            ReceiptType receiptType)
        {
            // Fields counts field lookups, Values counts elements that yielded real data, and
            // ValidFields counts lookups that found a non-empty item. The object is fresh per
            // line, so counts never carry over between templates; the visibility rules after the
            // loop read all three.
            Counters counters = new Counters();
            String leftText = "";
            String centerText = "";
            String rightText = "";
            // Filled only by a TRANSACTION_TYPE element and not reset between elements, so a
            // second such element on the same line keeps the language already found.
            String language = "";
            String receiptText;

            foreach (TextElement textElement in lineFormat.getElements())
            {
                // Reset per element, so an element that produces nothing, such as an unknown type,
                // is caught by the null check after the switch.
                receiptText = null;

                // An element tied to a receipt type is ignored on receipts of any other type; an
                // element without one appears on every receipt. A skipped element adds nothing to
                // the counters, so it cannot cause the line to be hidden.
                if (textElement.ReceiptType != null)
                {
                    if (textElement.ReceiptType != receiptType)
                    {
                        continue;
                    }
                }

                // Most cases map a TextType to one ReceiptItemType and call resolveField, which
                // counts the lookup and returns the value or EmptyValueString. Amount types go
                // through resolveFieldAmount with matching currency and exponent types, so minor
                // units become a decimal string.
                switch (textElement.Type)
                {
                    case TextType.FIELD_ACC_PER:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.AccPer, counters);
                            break;
                        }
                    case TextType.FIELD_ACQ_ID:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.AcqId, counters);
                            break;
                        }

                    case TextType.FIELD_ACT_ID:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.ActId, counters);
                            break;
                        }

                    case TextType.FIELD_AID:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.Aid, counters);
                            break;
                        }

                    case TextType.FIELD_AMOUNT:
                        {
                            // The main amount uses the transaction currency and exponent items;
                            // the DCC variants use the DCC currency and their own exponent types.
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.Amount, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_DCC:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountDcc, Constants.ReceiptItemType.CurrencyDcc, Constants.ReceiptItemType.ExponentDcc, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_OTHER:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountOther, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_SALDO:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountSaldo, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }

                    case TextType.FIELD_AUTH_CODE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.AuthCode, counters);
                            break;
                        }
                    case TextType.FIELD_BRAND_NAME:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.BrandName, counters);
                            break;
                        }
                    case TextType.FIELD_CARD_EXPIRY_DATE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.CardExpiryDate, counters);
                            break;
                        }
                    case TextType.FIELD_CARD_NUMBER_ENC:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.CardNumberEnc, counters);
                            break;
                        }
                    case TextType.FIELD_CARD_NUMBER_PRINTABLE_CARDHOLDER:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.CardNumberPrintableCardholder, counters);
                            break;
                        }
                    case TextType.FIELD_CARD_NUMBER_PRINTABLE_MERCHANT:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.CardNumberPrintableMerchant, counters);
                            break;
                        }
                    case TextType.FIELD_CARD_PRODUCT_TYPE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.CardProductType, counters);
                            break;
                        }
                    case TextType.FIELD_CURRENCY:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.Currency, counters);
                            break;
                        }
                    case TextType.FIELD_CURRENCY_DCC:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.CurrencyDcc, counters);
                            break;
                        }
                    case TextType.FIELD_DCC_DISCLAIMER:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.DccDisclaimer, counters);
                            break;
                        }
                    case TextType.FIELD_DISCLAIMER:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.Disclaimer, counters);
                            break;
                        }
                    case TextType.FIELD_EXPONENT:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_EXPONENT_DCC:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.ExponentDcc, counters);
                            break;
                        }
                    case TextType.FIELD_MARKUP_DCC:
                        {
                            // Markup and rate values are scaled by their own exponent items; the
                            // DCC currency is consulted only when no such exponent item exists.
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.MarkupDcc, Constants.ReceiptItemType.CurrencyDcc, Constants.ReceiptItemType.MarkupExponentDcc, counters);
                            break;
                        }
                    case TextType.FIELD_MARKUP_EXPONENT_DCC:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.MarkupExponentDcc, counters);
                            break;
                        }
                    case TextType.FIELD_MARKUP_DCC_REGULATED:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.MarkupDccRegulated, Constants.ReceiptItemType.CurrencyDcc, Constants.ReceiptItemType.MarkupExponentDccRegulated, counters);
                            break;
                        }
                    case TextType.FIELD_MARKUP_EXPONENT_DCC_REGULATED:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.MarkupExponentDccRegulated, counters);
                            break;
                        }
                    case TextType.FIELD_POS_ENTRY_MODE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.PosEntryMode, counters);
                            break;
                        }
                    case TextType.FIELD_RATE_DCC:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.RateDcc, Constants.ReceiptItemType.CurrencyDcc, Constants.ReceiptItemType.RateExponentDcc, counters);
                            break;
                        }
                    case TextType.FIELD_RATE_EXPONENT_DCC:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.RateExponentDcc, counters);
                            break;
                        }
                    case TextType.FIELD_RATE_DCC_REGULATED:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.RateDccRegulated, Constants.ReceiptItemType.CurrencyDcc, Constants.ReceiptItemType.RateExponentDccRegulated, counters);
                            break;
                        }
                    case TextType.FIELD_RATE_EXPONENT_DCC_REGULATED:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.RateExponentDccRegulated, counters);
                            break;
                        }
                    case TextType.FIELD_TIME_STAMP_DATE:
                        {
                            // Dates and times have dedicated resolvers that reorder
                            // eight-character dates and insert colons into six-character times.
                            receiptText = resolveFieldDate(receiptItems, Constants.ReceiptItemType.TimeStampDate, counters);
                            break;
                        }
                    case TextType.FIELD_TIME_STAMP_TIME:
                        {
                            receiptText = resolveFieldTime(receiptItems, Constants.ReceiptItemType.TimeStampTime, counters);
                            break;
                        }
                    case TextType.FIELD_TRM_ID:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.TrmId, counters);
                            break;
                        }
                    case TextType.FIELD_TRX_REF_NUM:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.TrxRefNum, counters);
                            break;
                        }
                    case TextType.FIELD_TRX_SEQ_CNT:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.TrxSeqCnt, counters);
                            break;
                        }
                    case TextType.FIELD_ECR_SEQ_CNT:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.EcrSeqCounter, counters);
                            break;
                        }
                    case TextType.FIELD_NUMBER_OF_INSTALLMENTS:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.NumberOfInstallments, counters);
                            break;
                        }
                    case TextType.FIELD_INSTALLMENT_DISCLAIMER:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.InstallmentDisclaimer, counters);
                            break;
                        }
                    case TextType.FIELD_TENDER_NAME:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.TenderName, counters);
                            break;
                        }
                    case TextType.FIELD_TENDER_OR_BRAND_NAME:
                        {
                            // The snapshot shows whether the tender name lookup succeeded, because
                            // ValidFields rises only when a non-empty value is found. If it did
                            // not, the brand name is looked up as a second field. In that case
                            // this element adds two to Fields and at most one to ValidFields.
                            int validFieldCounter = counters.ValidFields;
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.TenderName, counters);
                            if (counters.ValidFields == validFieldCounter)
                            {
                                receiptText = resolveField(receiptItems, Constants.ReceiptItemType.BrandName, counters);
                            }
                            break;
                        }
                    case TextType.FIELD_ORIGINAL_TRANS_REF:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.OriginalTransRef, counters);
                            break;
                        }
                    case TextType.FIELD_KEY_PAN_RECEIPT_INDEX:
                        {
                            // Index values are left-padded with zeros to two characters, so a
                            // value of 7 prints as 07; longer values are kept as they are.
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.KeyPanReceiptIndex, counters, 2, '0');
                            break;
                        }
                    case TextType.FIELD_PAN_RECEIPT_DOL_INDEX:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.PanReceiptDolIndex, counters, 2, '0');
                            break;
                        }
                    case TextType.FIELD_AMOUNT_INSTALLMENT_FEE:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountInstallmentFee, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_INSTALLMENT_FIRST:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountInstallmentFirst, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_INSTALLMENT_ONE:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountInstallmentOne, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_INSTALLMENT_TOTAL:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountInstallmentTotal, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_RESERVATION:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountReservation, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_TIP:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountTip, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_DUE:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountDue, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_TOTAL:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountTotal, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_AUTH_RESLT:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.AuthReslt, counters);
                            break;
                        }
                    case TextType.FIELD_AUTH_RESP_C:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.AuthRespC, counters);
                            break;
                        }
                    case TextType.FIELD_AUTH_RESP_TEXT_C:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.AuthRespTextC, counters);
                            break;
                        }
                    case TextType.FIELD_CLERK_IDENTIFIER:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.ClerkIdentifier, counters);
                            break;
                        }
                    case TextType.FIELD_FUEL_DISPENSER_NUMBER:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.FuelDispenserNumber, counters);
                            break;
                        }
                    case TextType.FIELD_INTEREST_INSTALLMENT:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.InterestInstallment, counters);
                            break;
                        }
                    case TextType.FIELD_MERCHANT_TID:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.MerchantTid, counters);
                            break;
                        }
                    case TextType.FIELD_MULTI_ACCOUNT_INDEX:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.MultiAccountIndex, counters);
                            break;
                        }
                    case TextType.FIELD_MULTI_CONTRACT_INDEX:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.MultiContractIndex, counters);
                            break;
                        }
                    case TextType.FIELD_ORIGINAL_AID:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.OriginalAid, counters);
                            break;
                        }
                    case TextType.FIELD_ORIGINAL_BRAND_NAME:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.OriginalBrandName, counters);
                            break;
                        }
                    case TextType.FIELD_ORIGINAL_CARD_COUNTRY_CODE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.OriginalCardCountryCode, counters);
                            break;
                        }
                    case TextType.FIELD_ORIGINAL_CARD_NUMBER_PRINTABLE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.OriginalCardNumberPrintable, counters);
                            break;
                        }
                    case TextType.FIELD_ORIGINAL_TENDER_NAME:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.OriginalTenderName, counters);
                            break;
                        }
                    case TextType.FIELD_POSDNUMBER:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.Posdnumber, counters);
                            break;
                        }
                    case TextType.FIELD_PAN_RECEIPT_DOL:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.PanReceiptDol, counters);
                            break;
                        }
                    case TextType.FIELD_PRE_AUTHORIZATION_EXP_DATE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.PreAuthorizationExpDate, counters);
                            break;
                        }
                    case TextType.FIELD_RECEIPT_NUMBER:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.ReceiptNumber, counters);
                            break;
                        }
                    case TextType.FIELD_SHIFT_NUMBER:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.ShiftNumber, counters);
                            break;
                        }
                    case TextType.FIELD_ACCOUNT_TYPE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.AccountType, counters);
                            break;
                        }
                    case TextType.FIELD_SURCHARGE_AMOUNT:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.SurchargeAmount, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_ORIGINAL_TRANS_SEQ:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.OriginalTransSeq, counters);
                            break;
                        }
                    case TextType.FIELD_ORIGINAL_TRANS_SEQ_SEP:
                        {
                            // The separator form is produced only on reversal receipts. On other
                            // types receiptText stays null, and the element is dropped without
                            // touching the counters.
                            if (receiptType == ReceiptType.Reversal)
                            {
                                // Passing an empty string as the missing value lets the check
                                // below tell a found sequence from an absent one, so the prefix is
                                // never printed alone.
                                receiptText = resolveField(receiptItems, Constants.ReceiptItemType.OriginalTransSeq, counters, "");
                                if(receiptText != "")
                                {
                                    // The literal separator is placed in front of the found
                                    // sequence value.
                                    receiptText = "?" + receiptText;
                                }
                            }
                            break;
                        }
                    case TextType.FIELD_SIGNATURE_LINE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.SignatureLine, counters);
                            break;
                        }
                    case TextType.FIELD_BALANCE_EXP_DATE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.BalanceExpDate, counters);
                            break;
                        }
                    case TextType.FIELD_AMOUNT_OF_GOODS:
                        {
                            receiptText = resolveFieldAmount(receiptItems, Constants.ReceiptItemType.AmountOfGoods, Constants.ReceiptItemType.Currency, Constants.ReceiptItemType.Exponent, counters);
                            break;
                        }
                    case TextType.FIELD_TRX_OK:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.TrxOk, counters);
                            break;
                        }
                    case TextType.FIELD_VERIFIED_BY_DEVICE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.VerifiedByDevice, counters);
                            break;
                        }
                    case TextType.FIELD_LAST_4_DIGITS_OF_PAN:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.Last4digitsOfPan, counters);
                            break;
                        }
                    case TextType.FIELD_ORDER_ID:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.OrderId, counters);
                            break;
                        }

                    case TextType.FIELD_TRANSACTION_TYPE:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.TransactionType, counters);
                            break;
                        }
                    case TextType.FIELD_HOST_MERCHANT_TEXT:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.HostMerchantText, counters);
                            break;
                        }
                    case TextType.FIELD_HOST_CARDHOLDER_TEXT:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.HostCardholderText, counters);
                            break;
                        }
                    case TextType.FIELD_PFA_EVT_SEQ_CNT:
                        {
                            receiptText = resolveField(receiptItems, Constants.ReceiptItemType.PfaEvtSeqCnt, counters);
                            break;
                        }
                    case TextType.POS_ID:
                        {
                            // POS_ID counts as a value but not as a field. It keeps a line visible
                            // even when the POS id is empty and every other field on the line is
                            // missing.
                            receiptText = terminal.PosId;
                            counters.Values++;
                            break;
                        }
                    case TextType.TEXT:
                        {
                            // A translated element treats Text as a composite format string, with
                            // the translated label as argument {0}; for example, a format of
                            // '{0}:' with a label 'Total' gives 'Total:'. A TranslatedText missing
                            // from TranslationMap throws KeyNotFoundException, and stray braces in
                            // Text throw FormatException.
                            if (textElement.TranslatedText != null)
                            {
                                receiptText = String.Format(textElement.Text, InternalTranslations.GetString(TranslationMap[(TranslatedText)textElement.TranslatedText], terminal));
                            }
                            else
                            {
                                // Plain text is used verbatim and leaves the counters untouched,
                                // so labels alone never make a line count as having values.
                                receiptText = textElement.Text;
                            }
                            break;
                        }
                    case TextType.TRANSACTION_TYPE:
                        {
                            // Looks for the language item of this receipt's recipient and takes
                            // the first one with a non-empty value. The break leaves the item
                            // loop, not the switch.
                            foreach (ReceiptItem receiptItem in receiptItems)
                            {
                                if (recipient == Constants.Recipient.Cardholder)
                                {
                                    if (receiptItem.ReceiptItemType == ReceiptItemType.LanguageCardholder)
                                    {
                                        if (receiptItem.Value != null && receiptItem.Value != "")
                                        {
                                            language = receiptItem.Value;
                                            break;
                                        }
                                    }
                                } else if (recipient == Constants.Recipient.Merchant)
                                {
                                    if (receiptItem.ReceiptItemType == ReceiptItemType.LanguageMerchant)
                                    {
                                        if (receiptItem.Value != null && receiptItem.Value != "")
                                        {
                                            language = receiptItem.Value;
                                            break;
                                        }
                                    }
                                }
                            }

                            // Falls back to the terminal's configured language, or to 'en' when
                            // there is no config or it has no language.
                            if (language == null || language == "")
                            {
                                language = terminal.ConfigData?.Language ?? "en";
                            }

                            // Each listed receipt type maps to a translation key. Types not listed
                            // leave receiptText null, so the element prints nothing.
                            switch (receiptType)
                            {
                                case ReceiptType.Credit:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeCredit", language);
                                        break;
                                    }
                                case ReceiptType.Purchase:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypePurchase", language);
                                        break;
                                    }
                                case ReceiptType.Reversal:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeReversal", language);
                                        break;
                                    }
                                case ReceiptType.CashAdvance:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeCashAdvance", language);
                                        break;
                                    }
                                case ReceiptType.ConfirmReservation:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeConfirmReservation", language);
                                        break;
                                    }
                                case ReceiptType.PurchaseMailOrdered:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypePurchaseMailOrdered", language);
                                        break;
                                    }
                                case ReceiptType.PurchaseForcedAcceptance:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypePurchaseForcedAcceptance", language);
                                        break;
                                    }
                                case ReceiptType.PurchasePhoneAuthorized:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypePurchasePhoneAuthorized", language);
                                        break;
                                    }
                                case ReceiptType.PurchasePhoneOrdered:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypePurchasePhoneOrdered", language);
                                        break;
                                    }
                                case ReceiptType.PurchaseReservation:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypePurchaseReservation", language);
                                        break;
                                    }
                                case ReceiptType.AdjustReservation:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeAdjustReservation", language);
                                        break;
                                    }
                                case ReceiptType.Reservation:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeReservation", language);
                                        break;
                                    }
                                case ReceiptType.PurchaseWithCashback:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypePurchaseWithCashback", language);
                                        break;
                                    }
                                case ReceiptType.BalanceInquiry:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeBalanceInquiry", language);
                                        break;
                                    }
                                case ReceiptType.ActivateCard:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeActivateCard", language);
                                        break;
                                    }
                                case ReceiptType.Giro:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeGiro", language);
                                        break;
                                    }
                                case ReceiptType.ClientIdRequest:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeClientIdRequest", language);
                                        break;
                                    }
                                case ReceiptType.AuthorizeDeposit:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeAuthorizeDeposit", language);
                                        break;
                                    }
                                case ReceiptType.AuthorizeCredit:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeAuthorizeCredit", language);
                                        break;
                                    }
                                case ReceiptType.Combined:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeCombined", language);
                                        break;
                                    }
                                case ReceiptType.CancelReservation:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeCancelReservation", language);
                                        break;
                                    }
                                case ReceiptType.Load:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeLoad", language);
                                        break;
                                    }
                                case ReceiptType.AccountVerification:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeAccountVerification", language);
                                        break;
                                    }
                                case ReceiptType.FinalizePurchase:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeFinalizePurchase", language);
                                        break;
                                    }
                                case ReceiptType.PreAuthorization:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypePreAuthorization", language);
                                        break;
                                    }
                                case ReceiptType.Unload:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeUnload", language);
                                        break;
                                    }
                                case ReceiptType.Funding:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeFunding", language);
                                        break;
                                    }
                                case ReceiptType.Refunding:
                                    {
                                        receiptText = InternalTranslations.GetString("trxTypeRefunding", language);
                                        break;
                                    }
                                default:
                                    {
                                        // Nothing to do here
                                        break;
                                    }
                            }
                            // Counted as a value even when the receipt type had no label, so a
                            // line holding this element passes the fields-without-values check.
                            counters.Values++;
                            break;
                        }
                    case TextType.USER_ID:
                        {
                            // Concatenating with an empty string converts the numeric user id to
                            // text, so an id of 0 prints as 0. The ECR conditions below treat 0 as
                            // meaning no user id.
                            receiptText = "" + terminal.UserId;
                            counters.Values++;
                            break;
                        }
                    case TextType.DASHED_LINE:
                        {
                            // An array of width NUL characters is turned into width underscores;
                            // for example, a width of 32 gives 32 underscores. The rule counts as
                            // neither a field nor a value.
                            receiptText = new String(new char[width]).Replace('\0', '_');
                            break;
                        }
                    case TextType.RECEIPT_HEADER:
                        {
                            // Counted as a field before the config check. With no config, or with
                            // no header lines, the header is a missing field and can cause the
                            // line to be hidden.
                            counters.Fields++;

                            if (terminal.ConfigData != null)
                            {
                                StringBuilder receiptHeaderText = new StringBuilder();

                                foreach (String receiptHeaderLine in terminal.ConfigData.ReceiptHeader)
                                {
                                    receiptHeaderText.Append(receiptHeaderLine).Append('\n');
                                }

                                // With no header lines, continue moves on to the next element
                                // without adding text or a value.
                                if (receiptHeaderText.Length == 0)
                                {
                                    continue;
                                }

                                // The newline added after the last header line is cut off; the
                                // inner newlines are later split into separate rows.
                                receiptText = receiptHeaderText.ToString().Substring(0, receiptHeaderText.Length - 1);
                                counters.Values++;
                                counters.ValidFields++;
                            }
                            break;
                        }
                    default:
                        {
                            // Nothing to do here
                            break;
                        }
                }

                // Elements that produced no text, such as skipped separators or unknown types, add
                // nothing to any column.
                if (receiptText == null)
                {
                    continue;
                }

                // Texts with the same alignment are joined directly, with no space between them,
                // so templates must carry any spacing in their TEXT elements. An alignment outside
                // the three listed drops the text.
                switch (textElement.Alignment)
                {
                    case TextAlignment.CENTER:
                        {
                            centerText += receiptText;
                            break;
                        }
                    case TextAlignment.LEFT:
                        {
                            leftText += receiptText;
                            break;
                        }
                    case TextAlignment.RIGHT:
                        {
                            rightText += receiptText;
                            break;
                        }
                    default:
                        {
                            // Nothing to do here
                            break;
                        }
                }
            }

            // A line that looks up fields but gets no value from any of them is dropped; for
            // example, a label plus a missing auth code gives Fields 1 and Values 0. A line with
            // no field lookups, such as pure text, passes this check.
            if (counters.Fields > 0 && counters.Values == 0)
            {
                return;
            }

            // Conditions are combined with OR: the first condition that holds ends the loop and
            // the line is printed, and if none holds nothing is emitted. A line with an empty
            // condition list is printed once it passes the value check.
            if (lineFormat.conditions.Count > 0)
            {
                bool found = false;
                foreach (Condition condition in lineFormat.conditions)
                {
                    switch (condition)
                    {
                        case Condition.ECR_INFO:
                            {
                                // ECR info requires the flags to allow it and at least one of
                                // these: a non-zero user id, a non-empty POS id, or an ECR
                                // sequence item.
                                found = !(flags.Contains(PrintFlag.SuppressEcrInfo)) && (terminal.UserId != 0 || terminal.PosId.Length > 0 || hasField(receiptItems, Constants.ReceiptItemType.EcrSeqCounter));
                                break;
                            }
                        case Condition.ECR_INFO_WITH_TRANS_SEQ:
                            {
                                // Same as ECR_INFO, but also requires at least one resolved field
                                // on this line; a transaction sequence item also meets the data
                                // requirement.
                                found = !(flags.Contains(PrintFlag.SuppressEcrInfo)) && counters.ValidFields > 0 && (terminal.UserId != 0 || terminal.PosId.Length > 0 || hasField(receiptItems, Constants.ReceiptItemType.EcrSeqCounter) || hasField(receiptItems, Constants.ReceiptItemType.TrxSeqCnt));
                                break;
                            }
                        case Condition.EFT_INFO:
                            {
                                // EFT info requires every field on the line to have resolved and a
                                // transaction sequence item to exist. A line with no fields meets
                                // the first part, since 0 equals 0.
                                found = !(flags.Contains(PrintFlag.SuppressEftInfo)) && counters.ValidFields == counters.Fields && hasField(receiptItems, Constants.ReceiptItemType.TrxSeqCnt);
                                break;
                            }
                        case Condition.SIGNATURE:
                            {
                                // Uses the counter-free resolveField overload, so the check leaves
                                // the counters alone. The line shows only when the signature
                                // item's value is exactly 1; a missing item defaults to 0 and
                                // fails.
                                found = !(flags.Contains(PrintFlag.SuppressSignature)) && resolveField(receiptItems, Constants.ReceiptItemType.SignatureLine, "0") == "1";
                                break;
                            }
                        case Condition.HAS_VALUES:
                            {
                                found = counters.Values > 0;
                                break;
                            }
                        case Condition.HAS_VALUES_NO_INVALID_FIELD:
                            {
                                // At least one value, and no field that failed to resolve.
                                found = counters.Values > 0 && !(counters.ValidFields < counters.Fields);
                                break;
                            }
                        case Condition.HAS_ALL_VALUES:
                            {
                                // Also true for a line with no fields, since both counts are zero.
                                found = counters.ValidFields == counters.Fields;
                                break;
                            }
                        case Condition.INSTALLMENT:
                            {
                                found = hasField(receiptItems, Constants.ReceiptItemType.NumberOfInstallments);
                                break;
                            }
                        case Condition.DCC:
                            {
                                found = hasField(receiptItems, Constants.ReceiptItemType.AmountDcc);
                                break;
                            }
                        case Condition.HEADER:
                            {
                                // Header lines require the flags to allow them, a config, and at
                                // least one configured header line.
                                found = !(flags.Contains(PrintFlag.SuppressHeader)) && terminal.ConfigData != null && terminal.ConfigData.ReceiptHeader.Count > 0;
                                break;
                            }
                        case Condition.FOOTER:
                            {
                                found = !(flags.Contains(PrintFlag.SuppressFooter));
                                break;
                            }
                        case Condition.IS_REVERSAL:
                            {
                                found = ReceiptType.Reversal == receiptType;
                                break;
                            }
                        case Condition.PARTIAL_APPROVAL:
                            {
                                found = hasField(receiptItems, Constants.ReceiptItemType.AmountDue);
                                break;
                            }
                        case Condition.NO_PARTIAL_APPROVAL:
                            {
                                found = !hasField(receiptItems, Constants.ReceiptItemType.AmountDue);
                                break;
                            }
                        case Condition.HAS_ADDITIONAL_AMOUNTS:
                            {
                                // True when any of the other, tip or surcharge amount items
                                // exists, whatever its value.
                                found = hasField(receiptItems, Constants.ReceiptItemType.AmountOther) || hasField(receiptItems, Constants.ReceiptItemType.AmountTip) || hasField(receiptItems, Constants.ReceiptItemType.SurchargeAmount);
                                break;
                            }
                        case Condition.SIGNATURE_MERCHANT:
                            {
                                // Merchant signature lines show on credit receipts, or whenever a
                                // signature line item exists, unless signatures are suppressed.
                                // Unlike SIGNATURE, the item's value is not checked.
                                found = !(flags.Contains(PrintFlag.SuppressSignature)) && (receiptType == ReceiptType.Credit || hasField(receiptItems, Constants.ReceiptItemType.SignatureLine));
                                break;
                            }
                        case Condition.RESERVATION_ADJUSTMENT:
                            {
                                found = hasField(receiptItems, Constants.ReceiptItemType.AmountReservation);
                                break;
                            }
                        case Condition.NO_RESERVATION_ADJUSTMENT:
                            {
                                found = !hasField(receiptItems, Constants.ReceiptItemType.AmountReservation);
                                break;
                            }
                        case Condition.TRX_OK_OR_VERIFIED_BY_DEVICE:
                            {
                                found = hasField(receiptItems, Constants.ReceiptItemType.TrxOk) || hasField(receiptItems, Constants.ReceiptItemType.VerifiedByDevice);
                                break;
                            }
                        case Condition.NO_PARTIAL_APPROVAL_AND_NO_RESERVATION_ADJUSTMENT:
                            {
                                found = !hasField(receiptItems, Constants.ReceiptItemType.AmountDue) && !hasField(receiptItems, Constants.ReceiptItemType.AmountReservation);
                                break;
                            }
                        case Condition.FIELD_TRANSACTION_TYPE:
                            {
                                found = hasField(receiptItems, Constants.ReceiptItemType.TransactionType);
                                break;
                            }
                        case Condition.NO_FIELD_TRANSACTION_TYPE:
                            {
                                found = !hasField(receiptItems, Constants.ReceiptItemType.TransactionType);
                                break;
                            }
                        case Condition.NO_DCC_REGULATED:
                            {
                                // True only for a DCC markup without the regulated markup item.
                                found = hasField(receiptItems, Constants.ReceiptItemType.MarkupDcc) && !hasField(receiptItems, Constants.ReceiptItemType.MarkupDccRegulated);
                                break;
                            }
                        case Condition.TRX_OK:
                            {
                                found = hasField(receiptItems, Constants.ReceiptItemType.TrxOk);
                                break;
                            }
                        case Condition.VERIFIED_BY_DEVICE:
                            {
                                found = hasField(receiptItems, Constants.ReceiptItemType.VerifiedByDevice);
                                break;
                            }
                        case Condition.NO_TENDER_NAME:
                            {
                                found = !hasField(receiptItems, Constants.ReceiptItemType.TenderName);
                                break;
                            }
                        case Condition.CONTACTLESS:
                            {
                                // Compares the POS entry mode with two literal codes. A missing
                                // item defaults to 0, so the check is false without it.
                                found = resolveField(receiptItems, Constants.ReceiptItemType.PosEntryMode, "0") == "97" || resolveField(receiptItems, Constants.ReceiptItemType.PosEntryMode, "0") == "98";
                                break;
                            }
                        case Condition.NONE:
                            {
                                // NONE makes the line unconditional, even when it is combined with
                                // other conditions in the list.
                                found = true;
                                break;
                            }
                        // An unknown condition leaves found false, since any earlier true result
                        // has already ended the loop.
                        default:
                            {
                                // Nothing to do here
                                break;
                            }
                    }

                    if (found)
                    {
                        break;
                    }
                }

                if (!found)
                {
                    return;
                }
            }

            // Splitting each column on newlines turns multi-line values, such as a joined receipt
            // header, into rows; shorter columns are filled with empty strings. For example, left
            // 'A\nB' with right 'x' yields rows (A, '', x) and (B, '', '').
            List<String> leftLines = new List<String>(leftText.Split(new char[] { '\n' }));
            List<String> centerLines = new List<String>(centerText.Split(new char[] { '\n' }));
            List<String> rightLines = new List<String>(rightText.Split(new char[] { '\n' }));
            // The row count is the line count of the longest column.
            int count = Math.Max(Math.Max(Math.Max(leftLines.Count, centerLines.Count), rightLines.Count), 1);
            while (leftLines.Count < count) leftLines.Add("");
            while (centerLines.Count < count) centerLines.Add("");
            while (rightLines.Count < count) rightLines.Add("");
            // Each row is laid out on its own with the template's padding character, so wrapping
            // in one row does not shift the others.
            for (int i = 0; i < count; i++)
            {
                formatReceiptAddLine(builder, width, leftLines[i], centerLines[i], rightLines[i], lineFormat.getPadding());
            }
        }

        /// <summary>
        /// Shorthand with no padding, falling back to EmptyValueString for missing values.
        /// </summary>
        protected String resolveField(List<ReceiptItem> receiptItems, ReceiptItemType field, Counters counters)
        {
            return resolveField(receiptItems, field, counters, 0, ' ', EmptyValueString);
        }

        /// <summary>
        /// Shorthand with a caller-chosen missing value and no padding.
        /// </summary>
        protected String resolveField(List<ReceiptItem> receiptItems, ReceiptItemType field, Counters counters, String emptyValue)
        {
            return resolveField(receiptItems, field, counters, 0, ' ', emptyValue);
        }

        /// <summary>
        /// Shorthand with left padding, using EmptyValueString as the missing value.
        /// </summary>
        protected String resolveField(List<ReceiptItem> receiptItems, ReceiptItemType field, Counters counters, int padLen, char padChar)
        {
            return resolveField(receiptItems, field, counters, padLen, padChar, EmptyValueString);
        }

        /// <summary>
        /// Counts one field, then uses the first item of the given type; later items of that type
        /// are not consulted. A found item with a null or empty value returns emptyValue without
        /// counting a value, and no match also returns emptyValue. A non-empty value counts as both
        /// a value and a valid field.
        /// </summary>
        protected String resolveField(List<ReceiptItem> receiptItems, ReceiptItemType field, Counters counters, int padLen, char padChar, String emptyValue)
        {
            counters.Fields++;
            foreach (ReceiptItem receiptItem in receiptItems)
            {
                if (receiptItem.ReceiptItemType == field)
                {
                    if (receiptItem.Value == null || receiptItem.Value.Length == 0)
                    {
                        return emptyValue;
                    }

                    counters.Values++;
                    counters.ValidFields++;
                    String text = receiptItem.Value;
                    // Left padding only: for example, '5' with padLen 2 and padChar '0' becomes
                    // '05', while a value already at least padLen long is unchanged.
                    if (text.Length < padLen)
                    {
                        text = new String(padChar, padLen - text.Length) + text;
                    }
                    return text;
                }
            }

            return emptyValue;
        }

        /// <summary>
        /// Counter-free lookup used by the conditions. It returns the first matching item's value
        /// as stored, which may be null or empty, and returns defaultValue only when no item of
        /// that type exists.
        /// </summary>
        protected String resolveField(List<ReceiptItem> receiptItems, ReceiptItemType field, String defaultValue)
        {
            foreach (ReceiptItem receiptItem in receiptItems)
            {
                if (receiptItem.ReceiptItemType == field)
                {
                    return receiptItem.Value;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Formats an amount held in minor units as a decimal string. The exponent comes from an
        /// explicit exponent item if present, otherwise from the currency code. An amount that
        /// already contains a point or comma, or one with no exponent source, is returned
        /// unchanged. Missing or empty amounts return EmptyValueString without counting a value.
        /// </summary>
        protected String resolveFieldAmount(List<ReceiptItem> receiptItems, ReceiptItemType fieldAmount, ReceiptItemType fieldCurrency, ReceiptItemType fieldExponent, Counters counters, int padLen = 0, char padChar = ' ')
        {
            String valueAmount = null;
            String valueCurrency = null;
            String valueExponent = null;
            String text;
            long? exponent;

            counters.Fields++;
            // There is no break, so for each of the three types the last matching item in the list
            // wins.
            foreach (ReceiptItem receiptItem in receiptItems)
            {
                if (receiptItem.ReceiptItemType == fieldAmount)
                {
                    valueAmount = receiptItem.Value;
                } else if (receiptItem.ReceiptItemType == fieldCurrency)
                {
                    valueCurrency = receiptItem.Value;
                } else if (receiptItem.ReceiptItemType == fieldExponent)
                {
                    valueExponent = receiptItem.Value;
                }
            }

            if (valueAmount == null || valueAmount == "")
            {
                return EmptyValueString;
            }

            exponent = null;
            if(valueExponent != null && valueExponent != "")
            {
                // long.Parse throws FormatException for a non-numeric exponent, and the exception
                // propagates out of formatReceipt.
                exponent = long.Parse(valueExponent);
            } else if(valueCurrency != null && valueCurrency != "")
            {
                // Without an exponent item, the number of decimals is taken from the currency
                // looked up by its code.
                exponent = Currency.withCode(valueCurrency).exponent;
            }

            if(exponent == null)
            {
                // With neither exponent nor currency, the raw amount is printed as received.
                text = valueAmount;
            } else if(valueAmount.Contains(".") || valueAmount.Contains(","))
            {
                // A value that already carries a decimal separator is taken as formatted and is
                // not scaled again.
                text = valueAmount;
            }
            else
            {
                // divider is 10 to the power of exponent; for example, exponent 2 gives 100. An
                // exponent of 0, or a negative one, leaves it at 1.
                long divider = 1;
                for(long i = 0; i < exponent; i++)
                {
                    divider *= 10;
                }
                // Integer division gives the whole units and the remainder gives the minor units;
                // for example, 12345 with exponent 2 gives 123 and 45. A non-numeric amount makes
                // long.Parse throw.
                long value = long.Parse(valueAmount);
                if (exponent == 0)
                {
                    // With no decimals, the value prints as a plain integer.
                    text = String.Format("{0}", value / divider);
                }
                else
                {
                    // The inner Format builds a format such as {0}.{1:D2}, so the minor part is
                    // zero-padded to exponent digits; for example, 1205 with exponent 2 prints
                    // 12.05. Math.Abs keeps the minus sign out of the fraction, so -12345 prints
                    // -123.45.
                    text = String.Format(String.Format("{{0}}.{{1:D{0}}}", exponent), value / divider, Math.Abs(value) % divider);
                }
            }

            // Any non-empty amount counts as a found value, including one passed through
            // unchanged.
            counters.Values++;
            counters.ValidFields++;
            if (text.Length < padLen)
            {
                text = new String(padChar, padLen - text.Length) + text;
            }
            return text;
        }

        /// <summary>
        /// Returns the time from the last item of the given type. A six-character value is split
        /// into pairs joined by colons, so 123456 becomes 12:34:56; any other length is kept as is.
        /// Missing or empty values return EmptyValueString without counting a value.
        /// </summary>
        protected String resolveFieldTime(List<ReceiptItem> receiptItems, ReceiptItemType field, Counters counters, int padLen = 0, char padChar = ' ')
        {
            String text = null;

            counters.Fields++;
            foreach (ReceiptItem receiptItem in receiptItems)
            {
                if (receiptItem.ReceiptItemType == field)
                {
                    text = receiptItem.Value;
                }
            }

            if (text == null || text == "")
            {
                return EmptyValueString;
            }

            if (text.Length == 6)
            {
                text = String.Format("{0}:{1}:{2}", text.Substring(0, 2), text.Substring(2, 2), text.Substring(4, 2));
            }

            counters.Values++;
            counters.ValidFields++;
            if (text.Length < padLen)
            {
                text = new String(padChar, padLen - text.Length) + text;
            }
            return text;
        }

        /// <summary>
        /// Same scheme for dates: an eight-character value is reordered from characters 0-3, 4-5,
        /// 6-7 into 6-7.4-5.0-3, so ABCDEFGH becomes GH.EF.ABCD. Other lengths pass through
        /// unchanged.
        /// </summary>
        protected String resolveFieldDate(List<ReceiptItem> receiptItems, ReceiptItemType field, Counters counters, int padLen = 0, char padChar = ' ')
        {
            String text = null;

            counters.Fields++;
            foreach (ReceiptItem receiptItem in receiptItems)
            {
                if (receiptItem.ReceiptItemType == field)
                {
                    text = receiptItem.Value;
                }
            }

            if (text == null || text == "")
            {
                return EmptyValueString;
            }

            if (text.Length == 8)
            {
                text = String.Format("{0}.{1}.{2}", text.Substring(6, 2), text.Substring(4, 2), text.Substring(0, 4));
            }

            counters.Values++;
            counters.ValidFields++;
            if (text.Length < padLen)
            {
                text = new String(padChar, padLen - text.Length) + text;
            }
            return text;
        }

        /// <summary>
        /// Presence test used by the conditions: true if any item of the type exists, even one with
        /// an empty value.
        /// </summary>
        protected bool hasField(List<ReceiptItem> receiptItems, ReceiptItemType field)
        {
            foreach (ReceiptItem receiptItem in receiptItems)
            {
                if (receiptItem.ReceiptItemType == field)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes one row of left, center and right text, with single padding characters between
        /// parts and the free space split around the center. Overlong rows that are left-only,
        /// left-and-right or center-only are word-wrapped. Every emitted row ends with a newline.
        /// Lengths are measured in code points, so a character outside the basic plane takes one
        /// column.
        /// </summary>
        protected void formatReceiptAddLine(StringBuilder builder, int width, String left, String center, String right, char paddingChar)
        {
            int[] itemsLeft = stringToCodePoints(left);
            int[] itemsCenter = stringToCodePoints(center);
            int[] itemsRight = stringToCodePoints(right);

            int lenLeft = itemsLeft.Length;
            int lenCenter = itemsCenter.Length;
            int lenRight = itemsRight.Length;

            int padLeft = 0;
            int padRight = 0;
            // A single separator goes between adjacent non-empty parts, and between left and right
            // when there is no center, so texts never touch.
            if (lenLeft > 0 && lenCenter > 0)
            {
                padLeft = 1;
            }
            if (lenCenter > 0 && lenRight > 0)
            {
                padRight = 1;
            }
            if (lenLeft > 0 && lenCenter == 0 && lenRight > 0)
            {
                padLeft = 1;
            }

            // Free space is split with any odd column going to the right. For example, width 20
            // with left 'Total' and right '12.50' gives pad 9, so padLeft becomes 1 + 4, padRight
            // 0 + 5, and the row is exactly 20 wide. A center alone of 3 code points gets 8
            // columns before and 9 after.
            int pad = width - lenLeft - lenCenter - lenRight - padLeft - padRight;
            if (pad > 0)
            {
                int newpad = pad / 2;
                padLeft += newpad;
                padRight += pad - newpad;
            }

            // Without center text, overlong rows are wrapped here; rows that fit fall through to
            // the common output at the end.
            if (lenCenter == 0)
            {
                if (lenRight == 0)
                {
                    // Left text alone is wrapped at word boundaries into rows of at most width.
                    // These wrapped rows are not padded to the full width.
                    if (lenLeft > width)
                    {
                        while (itemsLeft.Length > width)
                        {
                            SplitLine split = breakLine(itemsLeft, width);
                            builder.Append(codePointsToString(split.left));
                            builder.Append('\n');
                            itemsLeft = split.right;
                        }
                        builder.Append(codePointsToString(itemsLeft));
                        builder.Append('\n');
                        return;
                    }
                }
                else if (lenLeft + padLeft + padRight + lenRight > width)
                {
                    // fixedSpace is the column where the right text starts. pad is not positive
                    // here, so padLeft and padRight are just the separators.
                    int fixedSpace = lenLeft + padLeft + padRight;
                    // When the left text plus separator fills the width, left and right are each
                    // wrapped on rows of their own, left first.
                    if(fixedSpace >= width)
                    {
                        while(itemsLeft.Length > width)
                        {
                            SplitLine split = breakLine(itemsLeft, width);
                            builder.Append(codePointsToString(split.left));
                            itemsLeft = split.right;
                            builder.Append('\n');
                        }
                        builder.Append(codePointsToString(itemsLeft));
                        builder.Append('\n');

                        while (itemsRight.Length > width)
                        {
                            SplitLine split = breakLine(itemsRight, width);
                            builder.Append(codePointsToString(split.left));
                            itemsRight = split.right;
                            builder.Append('\n');
                        }
                        builder.Append(codePointsToString(itemsRight));
                        builder.Append('\n');
                        return;
                    } else
                    {
                        // Otherwise the right text is wrapped into the column after fixedSpace.
                        // The first piece follows the left text, and each later row is indented by
                        // fixedSpace padding characters. For example, width 20, left 'Card number'
                        // (11) and right 'aaaa bbbb cccc' give fixedSpace 12 and a column of 8,
                        // printing 'aaaa' and then indented rows 'bbbb' and 'cccc'.
                        builder.Append(codePointsToString(itemsLeft));
                        if (padLeft + padRight > 0)
                        {
                            builder.Append(new String(new char[padLeft + padRight]).Replace('\0', paddingChar));
                        }
                        SplitLine split = breakLine(itemsRight, width - fixedSpace);
                        builder.Append(codePointsToString(split.left));
                        itemsRight = split.right;
                        builder.Append('\n');

                        // The loop stops once the rest fits the column; the last piece is printed
                        // after it with the same indent.
                        while (itemsRight.Length > width - fixedSpace)
                        {
                            if (fixedSpace > 0)
                            {
                                builder.Append(new String(new char[fixedSpace]).Replace('\0', paddingChar));
                            }
                            split = breakLine(itemsRight, width - fixedSpace);
                            builder.Append(codePointsToString(split.left));
                            itemsRight = split.right;
                            builder.Append('\n');
                        }

                        if (fixedSpace > 0)
                        {
                            builder.Append(new String(new char[fixedSpace]).Replace('\0', paddingChar));
                        }
                        builder.Append(codePointsToString(itemsRight));
                        builder.Append('\n');
                        return;
                    }
                }
            }
            else if (lenLeft == 0 && lenRight == 0 && lenCenter > width)
            {
                // Center text that is alone and too wide is wrapped, with each row centered by
                // padLeft padding characters. Only the last row is also right-padded to the full
                // width.
                while (itemsCenter.Length > width)
                {
                    SplitLine split = breakLine(itemsCenter, width);
                    // For example, a row 15 code points wide in width 20 gets (20 - 15) / 2 = 2
                    // padding characters before it.
                    padLeft = (width - split.left.Length) / 2;
                    if (padLeft > 0)
                    {
                        builder.Append(new String(new char[padLeft]).Replace('\0', paddingChar));
                    }
                    builder.Append(codePointsToString(split.left));
                    padRight = width - split.left.Length - padLeft;
                    builder.Append('\n');
                    itemsCenter = split.right;
                }

                // The last piece is centered the same way, with the odd column going to the right.
                padLeft = (width - itemsCenter.Length) / 2;
                if (padLeft > 0)
                {
                    builder.Append(new String(new char[padLeft]).Replace('\0', paddingChar));
                }
                builder.Append(codePointsToString(itemsCenter));
                padRight = width - itemsCenter.Length - padLeft;
                if (padRight > 0)
                {
                    builder.Append(new String(new char[padRight]).Replace('\0', paddingChar));
                }
                builder.Append('\n');
                return;
            }

            // Common output for rows that fit and for rows with center text beside left or right
            // text. Those rows are not wrapped, so when pad is not positive only the single
            // separators are inserted.
            builder.Append(codePointsToString(itemsLeft));
            if (padLeft > 0)
            {
                builder.Append(new String(new char[padLeft]).Replace('\0', paddingChar));
            }
            builder.Append(codePointsToString(itemsCenter));
            if (padRight > 0)
            {
                builder.Append(new String(new char[padRight]).Replace('\0', paddingChar));
            }
            builder.Append(codePointsToString(itemsRight));
            builder.Append("\n");
        }

        /// <summary>
        /// UTF-32 encodes every code point, including one written as a surrogate pair, as four
        /// bytes. Each four-byte group is read back as one int, so width counts match printed
        /// characters.
        /// </summary>
        private int[] stringToCodePoints(String s)
        {
            byte[] bytes = Encoding.UTF32.GetBytes(s);
            List<int> intList = new List<int>();
            for (int i = 0; i < bytes.Length; i += 4)
            {
                intList.Add(BitConverter.ToInt32(bytes, i));
            }
            return intList.ToArray();
        }

        /// <summary>
        /// Inverse of stringToCodePoints: each int is written back as four bytes and the buffer is
        /// decoded as UTF-32.
        /// </summary>
        private String codePointsToString(int[] cp)
        {
            byte[] bytes = new byte[cp.Length * 4];
            int i = 0;
            foreach (int c in cp)
            {
                BitConverter.GetBytes(c).CopyTo(bytes, i);
                i += 4;
            }
            return Encoding.UTF32.GetString(bytes);
        }

        /// <summary>
        /// Result of breakLine: left is the row to print and right is the rest of the text still to
        /// place.
        /// </summary>
        class SplitLine
        {
            public readonly int[] left;
            public readonly int[] right;

            /// <summary>
            /// left takes the first a code points and right takes everything from index b on. The
            /// code points between a and b, normally whitespace at the break, are dropped.
            /// </summary>
            public SplitLine(int[] text, int a, int b)
            {
                left = new int[a];
                Array.Copy(text, 0, left, 0, left.Length);
                right = new int[text.Length - b];
                Array.Copy(text, b, right, 0, right.Length);
            }
        }

        /// <summary>
        /// Picks a break point for text longer than width. If the code point just past the limit is
        /// whitespace, the break goes after that whitespace run; otherwise the code searches back
        /// from width - 1 for whitespace. Whitespace before the break is trimmed off the left part.
        /// With no whitespace in reach, the text is cut hard at width. For example, 'abc def' at
        /// width 3 gives 'abc' and 'def', and so does 'abcdef' by the hard cut.
        /// </summary>
        private SplitLine breakLine(int[] text, int width)
        {
            int a;
            int b;

            // break the line!
            if (width < text.Length - 1 && Char.IsWhiteSpace((char)text[width]))
            {
                // b moves over the whitespace run, so right starts at the first non-whitespace
                // code point after it.
                for (b = width; b < text.Length - 1; b++)
                {
                    if (!Char.IsWhiteSpace((char)text[b + 1]))
                    {
                        break;
                    }
                }
            }
            else
            {
                // Ends at -1 when no whitespace lies within the first width code points.
                for (b = width - 1; b >= 0; b--)
                {
                    if (Char.IsWhiteSpace((char)text[b]))
                    {
                        break;
                    }
                }
            }

            if (b >= 0)
            {
                // a moves back over the whitespace before the break. If the break is at index 0, a
                // ends at -1 and the left part is empty.
                for (a = b - 1; a >= 0; a--)
                {
                    if (!Char.IsWhiteSpace((char)text[a]))
                    {
                        break;
                    }
                }

                return new SplitLine(text, a + 1, b + 1);
            }

            // Hard cut: exactly width code points on the left, with nothing dropped.
            return new SplitLine(text, width, width);
        }

        /// <summary>
        /// Chooses the column that an element's text is appended to in formatReceiptAddLine.
        /// </summary>
        public enum TextAlignment
        {
            LEFT,
            RIGHT,
            CENTER
        }

        /// <summary>
        /// The non-FIELD members build text from the element itself, the terminal, its config or
        /// the receipt type. FIELD_ members are looked up among the receipt items by the switch in
        /// formatReceiptAddLine.
        /// </summary>
        public enum TextType
        {
            TEXT,
            USER_ID,
            POS_ID,
            TRANSACTION_TYPE,
            DASHED_LINE,
            RECEIPT_HEADER,

            FIELD_ACT_ID,
            FIELD_ACC_PER,
            FIELD_ACQ_ID,
            FIELD_AID,
            FIELD_AMOUNT,
            FIELD_AMOUNT_DCC,
            FIELD_AMOUNT_OTHER,
            FIELD_AUTH_CODE,
            FIELD_BRAND_NAME,
            FIELD_CURRENCY,
            FIELD_CURRENCY_DCC,
            FIELD_DCC_DISCLAIMER,
            FIELD_DISCLAIMER,
            FIELD_EXPONENT,
            FIELD_EXPONENT_DCC,
            FIELD_MARKUP_DCC,
            FIELD_MARKUP_EXPONENT_DCC,
            FIELD_CARD_NUMBER_PRINTABLE_MERCHANT,
            FIELD_CARD_NUMBER_PRINTABLE_CARDHOLDER,
            FIELD_RATE_DCC,
            FIELD_RATE_EXPONENT_DCC,
            FIELD_TIME_STAMP_DATE,
            FIELD_TIME_STAMP_TIME,
            FIELD_TRM_ID,
            FIELD_TRX_REF_NUM,
            FIELD_TRX_SEQ_CNT,
            FIELD_POS_ENTRY_MODE,
            FIELD_CARD_EXPIRY_DATE,
            FIELD_CARD_NUMBER_ENC,
            FIELD_AMOUNT_SALDO,
            FIELD_ECR_SEQ_CNT,
            FIELD_NUMBER_OF_INSTALLMENTS,
            FIELD_INSTALLMENT_DISCLAIMER,
            FIELD_TENDER_NAME,
            FIELD_TENDER_OR_BRAND_NAME,
            FIELD_MARKUP_DCC_REGULATED,
            FIELD_MARKUP_EXPONENT_DCC_REGULATED,
            FIELD_RATE_DCC_REGULATED,
            FIELD_RATE_EXPONENT_DCC_REGULATED,
            FIELD_ORIGINAL_TRANS_REF,
            FIELD_KEY_PAN_RECEIPT_INDEX,
            FIELD_PAN_RECEIPT_DOL_INDEX,
            FIELD_AMOUNT_INSTALLMENT_FEE,
            FIELD_AMOUNT_INSTALLMENT_FIRST,
            FIELD_AMOUNT_INSTALLMENT_ONE,
            FIELD_AMOUNT_INSTALLMENT_TOTAL,
            FIELD_AMOUNT_RESERVATION,
            FIELD_AMOUNT_TIP,
            FIELD_AUTH_RESLT,
            FIELD_AUTH_RESP_C,
            FIELD_AUTH_RESP_TEXT_C,
            FIELD_CLERK_IDENTIFIER,
            FIELD_FUEL_DISPENSER_NUMBER,
            FIELD_INTEREST_INSTALLMENT,
            FIELD_MERCHANT_TID,
            FIELD_MULTI_ACCOUNT_INDEX,
            FIELD_MULTI_CONTRACT_INDEX,
            FIELD_ORIGINAL_AID,
            FIELD_ORIGINAL_BRAND_NAME,
            FIELD_ORIGINAL_CARD_COUNTRY_CODE,
            FIELD_ORIGINAL_CARD_NUMBER_PRINTABLE,
            FIELD_ORIGINAL_TENDER_NAME,
            FIELD_POSDNUMBER,
            FIELD_PAN_RECEIPT_DOL,
            FIELD_PRE_AUTHORIZATION_EXP_DATE,
            FIELD_RECEIPT_NUMBER,
            FIELD_SHIFT_NUMBER,
            FIELD_CARD_PRODUCT_TYPE,
            FIELD_ACCOUNT_TYPE,
            FIELD_SURCHARGE_AMOUNT,
            FIELD_ORIGINAL_TRANS_SEQ,
            FIELD_ORIGINAL_TRANS_SEQ_SEP,
            FIELD_BALANCE_EXP_DATE,
            FIELD_AMOUNT_OF_GOODS,
            FIELD_SIGNATURE_LINE,
            FIELD_AMOUNT_DUE,
            FIELD_AMOUNT_TOTAL,
            FIELD_TRX_OK,
            FIELD_VERIFIED_BY_DEVICE,
            FIELD_LAST_4_DIGITS_OF_PAN,
            FIELD_ORDER_ID,
            FIELD_TRANSACTION_TYPE,
            FIELD_HOST_MERCHANT_TEXT,
            FIELD_HOST_CARDHOLDER_TEXT,
            FIELD_PFA_EVT_SEQ_CNT
        }

        /// <summary>
        /// Labels available to translated TEXT elements; TranslationMap turns each one into the key
        /// passed to InternalTranslations.GetString.
        /// </summary>
        public enum TranslatedText
        {
            TRX_TYPE_CREDIT,
            TRX_TYPE_PURCHASE,
            TRX_TYPE_REVERSAL,
            ATTENDANT_ID,
            ECR_ID,
            ECR_SEQ,
            TRM_ID,
            ACT_ID,
            AID,
            TRX_SEQ_CNT,
            TRX_CURR,
            LOCAL_CURR,
            RATE,
            INSTALLMENT_PAYMENT,
            NO_INSTALLMENTS,
            TRX_REF_NO,
            ORIGINAL_TRANS_REF,
            AUTH_CODE,
            TOTAL_EFT,
            CARDHOLDER,
            MERCHANT,
            SALDO,
            ATT_ECR_ID_SEQ,
            EFT_REF_NO,
            EXPIRATION_DATE,
            EXP,
            TRM_ACT_ID,
            SEQ_REF_AUTH,
            EPF,
            SEQ_AUT,
            ACCOUNT_TYPE,
            SURCHARGE_AMOUNT,
            ACQ_ID,
            PRODUCT,
            REV_SEQ_COUNTER,
            USER_ID,
            TRANSACTION_AMOUNT,
            AMOUNT_EFT,
            AMOUNT_TIP,
            BALANCE_EXP_DATE,
            INSTALLMENT_FEE,
            AMOUNT_INSTALLMENT_TOTAL,
            INSTALLMENT_FIRST,
            INSTALLMENT_ONE,
            INSTALLMENT_INTEREST,
            AMOUNT_CASHBACK,
            MARKUP,
            PRE_AUTHORIZATION_EXP_DATE,
            PARTIAL_APPROVAL,
            APPROVED,
            AMOUNT_DUE,
            AMOUNT_TOTAL,
            AMOUNT_INCREASE,
            TOTAL_RES,
            LAST_4_DIGITS_OF_PAN,
            SIGNATURE,
            MERCHANT_SIGNATURE,
            RES_EXP_DATE,
            AMOUNT_AVAILABLE,
            MARKUP_DCC_REGULATED,
            TRX_OK,
            VERIFIED_BY_DEVICE,
            CONTACTLESS,
            PFA_EVT_SEQ_CNT
        }

        /// <summary>
        /// Built once for the type and shared by every instance. The TEXT case reads it with the
        /// indexer, so an enum value without an entry throws.
        /// </summary>
        private static Dictionary<TranslatedText, String> TranslationMap = CreateTranslationMap();

        /// <summary>
        /// TRX_CURR and TRANSACTION_AMOUNT share the same key, so they print the same label.
        /// </summary>
        private static Dictionary<TranslatedText, String> CreateTranslationMap()
        {
            return new Dictionary<TranslatedText, String>()
            {
                { TranslatedText.TRX_TYPE_CREDIT, "trxTypeCredit" },
                { TranslatedText.TRX_TYPE_PURCHASE, "trxTypePurchase" },
                { TranslatedText.TRX_TYPE_REVERSAL, "trxTypeReversal" },
                { TranslatedText.ATTENDANT_ID, "recAttendantId" },
                { TranslatedText.ECR_ID, "recEcrId" },
                { TranslatedText.ECR_SEQ, "recEcrSeq" },
                { TranslatedText.TRM_ID, "recTrmId" },
                { TranslatedText.ACT_ID, "recActId" },
                { TranslatedText.AID, "recAid" },
                { TranslatedText.TRX_SEQ_CNT, "recTrxSeqCnt" },
                { TranslatedText.TRX_CURR, "recTransactionAmount" },
                { TranslatedText.LOCAL_CURR, "recLocalCurr" },
                { TranslatedText.RATE, "recRate" },
                { TranslatedText.INSTALLMENT_PAYMENT, "recInstallmentPayment" },
                { TranslatedText.NO_INSTALLMENTS, "recNoInstallments" },
                { TranslatedText.TRX_REF_NO, "recTrxRefNo" },
                { TranslatedText.ORIGINAL_TRANS_REF, "recOriginalTransRef" },
                { TranslatedText.AUTH_CODE, "recAuthCode" },
                { TranslatedText.TOTAL_EFT, "recTotalEft" },
                { TranslatedText.CARDHOLDER, "recCardholder" },
                { TranslatedText.MERCHANT, "recMerchant" },
                { TranslatedText.SALDO, "recSaldo" },
                { TranslatedText.ATT_ECR_ID_SEQ, "recAttEcrIdSeq" },
                { TranslatedText.EFT_REF_NO, "recEftRefNo" },
                { TranslatedText.EXPIRATION_DATE, "recExpirationDate" },
                { TranslatedText.EXP, "recExp" },
                { TranslatedText.TRM_ACT_ID, "recTrmActId" },
                { TranslatedText.SEQ_REF_AUTH, "recSeqRefAut" },
                { TranslatedText.EPF, "recEpf" },
                { TranslatedText.SEQ_AUT, "recSeqAut" },
                { TranslatedText.ACCOUNT_TYPE, "recAccountType" },
                { TranslatedText.SURCHARGE_AMOUNT, "recSurchargeAmount" },
                { TranslatedText.ACQ_ID, "recAcqId" },
                { TranslatedText.PRODUCT, "recProduct" },
                { TranslatedText.REV_SEQ_COUNTER, "recRevSeqCnt" },
                { TranslatedText.USER_ID, "recUserId" },
                { TranslatedText.TRANSACTION_AMOUNT, "recTransactionAmount" },
                { TranslatedText.AMOUNT_EFT, "recAmountEft" },
                { TranslatedText.AMOUNT_TIP, "recAmountTip" },
                { TranslatedText.BALANCE_EXP_DATE, "recBalanceExpDate" },
                { TranslatedText.INSTALLMENT_FEE, "recInstallmentFee" },
                { TranslatedText.AMOUNT_INSTALLMENT_TOTAL, "recAmountInstallmentTotal" },
                { TranslatedText.INSTALLMENT_FIRST, "recInstallmentFirst" },
                { TranslatedText.INSTALLMENT_ONE, "recInstallmentOne" },
                { TranslatedText.INSTALLMENT_INTEREST, "recInstallmentInterest" },
                { TranslatedText.AMOUNT_CASHBACK, "recAmountCashback" },
                { TranslatedText.MARKUP, "recMarkupDcc" },
                { TranslatedText.PRE_AUTHORIZATION_EXP_DATE, "recPreAuthorizationExpDate" },
                { TranslatedText.PARTIAL_APPROVAL, "recPartialApproval" },
                { TranslatedText.APPROVED, "recApproved" },
                { TranslatedText.AMOUNT_DUE, "recAmountDue" },
                { TranslatedText.AMOUNT_TOTAL, "recAmountTotal" },
                { TranslatedText.AMOUNT_INCREASE, "recAmountIncrease" },
                { TranslatedText.TOTAL_RES, "recTotalRes" },
                { TranslatedText.LAST_4_DIGITS_OF_PAN, "recLast4DigitsOfPan" },
                { TranslatedText.SIGNATURE, "recSignature" },
                { TranslatedText.MERCHANT_SIGNATURE, "recMerchantSignature" },
                { TranslatedText.RES_EXP_DATE, "recResExpDate" },
                { TranslatedText.AMOUNT_AVAILABLE, "recAmountAvailable" },
                { TranslatedText.MARKUP_DCC_REGULATED, "recMarkupDccRegulated" },
                { TranslatedText.TRX_OK, "recTrxOK" },
                { TranslatedText.VERIFIED_BY_DEVICE, "recVerifiedByDevice" },
                { TranslatedText.CONTACTLESS, "recContactless" },
                { TranslatedText.PFA_EVT_SEQ_CNT, "recPfaEvtSeqCnt" }
            };
        }

        /// <summary>
        /// Visibility tests for a LineFormat. A line is printed when any one of its conditions
        /// holds, and NONE always holds.
        /// </summary>
        public enum Condition
        {
            NONE,
            ECR_INFO,
            ECR_INFO_WITH_TRANS_SEQ,
            EFT_INFO,
            SIGNATURE,
            HAS_VALUES,
            HAS_VALUES_NO_INVALID_FIELD,
            INSTALLMENT,
            DCC,
            HEADER,
            FOOTER,
            IS_REVERSAL,
            HAS_ALL_VALUES,
            PARTIAL_APPROVAL,
            NO_PARTIAL_APPROVAL,
            HAS_ADDITIONAL_AMOUNTS,
            SIGNATURE_MERCHANT,
            RESERVATION_ADJUSTMENT,
            NO_RESERVATION_ADJUSTMENT,
            TRX_OK_OR_VERIFIED_BY_DEVICE,
            NO_PARTIAL_APPROVAL_AND_NO_RESERVATION_ADJUSTMENT,
            FIELD_TRANSACTION_TYPE,
            NO_FIELD_TRANSACTION_TYPE,
            NO_DCC_REGULATED,
            TRX_OK,
            VERIFIED_BY_DEVICE,
            NO_TENDER_NAME,
            CONTACTLESS
        }

        /// <summary>
        /// One piece of a template line: its type, target column, literal text or format, optional
        /// translated label and optional receipt type filter. Properties are get-only, so an
        /// element cannot change after construction.
        /// </summary>
        public class TextElement
        {
            /// <summary>
            /// Plain text element shown on every receipt type.
            /// </summary>
            public TextElement(String text, TextAlignment alignment)
            {
                Type = TextType.TEXT;
                Alignment = alignment;
                Text = text;
                TranslatedText = null;
                ReceiptType = null;
            }

            public TextElement(String text, TextAlignment alignment, ReceiptType receiptType)
            {
                Type = TextType.TEXT;
                Alignment = alignment;
                Text = text;
                TranslatedText = null;
                ReceiptType = receiptType;
            }

            /// <summary>
            /// format is stored as Text and should contain {0} where the translated label goes, for
            /// example '{0}: '.
            /// </summary>
            public TextElement(TranslatedText translatedText, String format, TextAlignment alignment)
            {
                Type = TextType.TEXT;
                Alignment = alignment;
                Text = format;
                TranslatedText = translatedText;
                ReceiptType = null;
            }

            public TextElement(TranslatedText translatedText, String format, TextAlignment alignment, ReceiptType receiptType)
            {
                Type = TextType.TEXT;
                Alignment = alignment;
                Text = format;
                TranslatedText = translatedText;
                ReceiptType = receiptType;
            }

            /// <summary>
            /// Element whose content comes from its TextType rather than from literal text; Text
            /// stays empty.
            /// </summary>
            public TextElement(TextType type, TextAlignment alignment)
            {
                Type = type;
                Alignment = alignment;
                Text = "";
                TranslatedText = null;
                ReceiptType = null;
            }

            public TextElement(TextType type, TextAlignment alignment, ReceiptType receiptType)
            {
                Type = type;
                Alignment = alignment;
                Text = "";
                TranslatedText = null;
                ReceiptType = receiptType;
            }

            public TextType Type { get; }
            public TextAlignment Alignment { get; }
            public String Text { get; }
            public TranslatedText? TranslatedText { get; }
            public ReceiptType? ReceiptType { get; }
        }

        /// <summary>
        /// A template for one receipt line: its elements, the padding character used between and
        /// around columns, and the conditions of which at least one must hold for the line to
        /// print.
        /// </summary>
        public class LineFormat
        {
            private List<TextElement> elements;
            /// <summary>
            /// Public and, in the list-taking constructor, stored by reference, so changes to that
            /// list by its owner change this line's conditions.
            /// </summary>
            public List<Condition> conditions;
            private char padding;

            /// <summary>
            /// Empty line with space padding and no conditions. With no elements it renders as a
            /// row of width padding characters, which serves as a blank line.
            /// </summary>
            public LineFormat()
            {
                elements = new List<TextElement>();
                padding = ' ';
                conditions = new List<Condition>();
            }

            public LineFormat(List<TextElement> elements)
            {
                this.elements = new List<TextElement>(elements);
                this.padding = ' ';
                this.conditions = new List<Condition>();
            }

            /// <summary>
            /// padding fills the gaps in the row; for example, '.' gives dot leaders between a left
            /// label and a right value.
            /// </summary>
            public LineFormat(List<TextElement> elements, char padding)
            {
                this.elements = new List<TextElement>(elements);
                this.padding = padding;
                this.conditions = new List<Condition>();
            }

            public LineFormat(Condition condition)
            {
                elements = new List<TextElement>();
                padding = ' ';
                conditions = new List<Condition>() { condition };
            }

            public LineFormat(Condition condition, List<TextElement> elements)
            {
                this.elements = new List<TextElement>(elements);
                this.padding = ' ';
                this.conditions = new List<Condition>() { condition };
            }

            public LineFormat(Condition condition, List<TextElement> elements, char padding)
            {
                this.elements = new List<TextElement>(elements);
                this.padding = padding;
                this.conditions = new List<Condition>() { condition };
            }

            /// <summary>
            /// The element list is copied, but the conditions list is kept as given.
            /// </summary>
            public LineFormat(List<Condition> conditions, List<TextElement> elements, char padding)
            {
                this.elements = new List<TextElement>(elements);
                this.padding = padding;
                this.conditions = conditions;
            }

            /// <summary>
            /// Returns the internal list itself, so changes made through it alter this template.
            /// </summary>
            public List<TextElement> getElements()
            {
                return elements;
            }

            public char getPadding()
            {
                return padding;
            }
        }

        /// <summary>
        /// Per-line tallies filled while elements are resolved. Fields counts lookups, and
        /// ValidFields counts the lookups that found a non-empty item. Values counts those, plus
        /// POS_ID, USER_ID, TRANSACTION_TYPE and header elements.
        /// </summary>
        protected class Counters
        {
            public int Values;
            public int Fields;
            public int ValidFields;

            public Counters()
            {
                Values = 0;
                Fields = 0;
                ValidFields = 0;
            }
        }
    }
}
