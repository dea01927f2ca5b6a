/*
 * Builds the default receipt layouts for the merchant, cardholder and saldo receipts, but only
 * when loading a delegate formatter throws. The constructor first calls loadDelegate(1). If that
 * throws, it writes the exception to the console and calls buildFormatter. buildFormatter fills
 * several reusable block lists of LineFormat entries, then splices them with AddRange into a
 * merchant list and a cardholder list in a fixed order. It passes each finished list to
 * setLineFormatsMerchant, setLineFormatsCardholder and setLineFormatsSaldo. Many entries carry a
 * Condition value such as ECR_INFO, DCC or SIGNATURE, while others are built without one.
 */
using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Receipts
{
    /// <summary>
    /// Formatter of the original (default) receipts.
    /// </summary>
    public class NormalReceiptFormatter : DelegatableReceiptFormatter
    {
        /// <summary>
        /// Creates receipt formatter of the original kind.
        /// </summary>
        public NormalReceiptFormatter()
        {
            // Only loadDelegate sits inside the try, and the catch takes any Exception. A failure
            // of any type therefore leads to the built-in layout below, not to a failed
            // constructor.
            try
            {
                // If this call returns normally, buildFormatter is never reached from the
                // constructor. Changes to the layout below then have no effect on an instance
                // whose delegate loads. The argument 1 is passed as it stands.
                loadDelegate(1);
            }
            catch (Exception e)
            {
                //Load our default one
                Console.WriteLine(e.ToString());
                // The exception text goes only to the console. The constructor then finishes
                // normally unless buildFormatter itself throws.
                buildFormatter();
            }
        }               
        
        /// <summary>
        /// Works in two phases. It first fills six local block lists (header, main transaction,
        /// DCC, installment, amounts, footer), then concatenates them with receipt-specific lines.
        /// List.AddRange copies the block's entries as they are at the moment of the call. A block
        /// must therefore be complete before the first AddRange that uses it, because lines added
        /// to a block afterwards would not reach receipts already assembled. Shared blocks place
        /// the same LineFormat instances into both the merchant and the cardholder list.
        /// </summary>
        private void buildFormatter()
        {
            // textElements is pointed at a new list before every line instead of being cleared and
            // refilled. Each LineFormat is therefore handed its own list instance, and no two
            // lines share one.
            List<CustomReceiptFormatter.TextElement> textElements;

            // Header block, shared by the merchant and cardholder receipts. It holds three
            // ECR_INFO lines (attendant, ECR id, ECR sequence), then a PARTIAL_APPROVAL entry with
            // no elements, then a centered partial-approval banner under the same condition.
            List<CustomReceiptFormatter.LineFormat> headerLineFormatsTrack1 = new List<CustomReceiptFormatter.LineFormat>();

            // ECR-related lines
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Label/value pattern used for most lines below. A TranslatedText key with the
            // composite format "{0}: " sits on the left, the translated label filling the {0} slot
            // followed by a colon and a space. The data field sits on the right.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.ATTENDANT_ID, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.USER_ID, CustomReceiptFormatter.TextAlignment.RIGHT));
            // All three ECR lines carry the same ECR_INFO condition, so they are tied to one case
            // as a group.
            headerLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.ECR_INFO, textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.ECR_ID, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.POS_ID, CustomReceiptFormatter.TextAlignment.RIGHT));
            headerLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.ECR_INFO, textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.ECR_SEQ, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_ECR_SEQ_CNT,
                CustomReceiptFormatter.TextAlignment.RIGHT));
            headerLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.ECR_INFO, textElements));

            // This entry has the PARTIAL_APPROVAL condition but no text elements. It sits directly
            // ahead of the centered banner that shares its condition.
            headerLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.PARTIAL_APPROVAL));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The format is a bare "{0}" with no colon, because this banner line has no value
            // element after it. It is centered rather than split left/right.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.PARTIAL_APPROVAL, "{0}",
                CustomReceiptFormatter.TextAlignment.CENTER));
            headerLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.PARTIAL_APPROVAL, textElements));


            // Main transaction block: date/time, terminal id, ACT_ID, AID, transaction sequence,
            // the reversal line, reference number, auth code and acquirer id, in that order. Only
            // the reversal line has a condition. Both receipts add this block right after their
            // card detail lines.
            List<CustomReceiptFormatter.LineFormat> mainLineFormatsTrack1 = new List<CustomReceiptFormatter.LineFormat>();

            // Transaction related data
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Date on the left and time on the right of the same line. There is no label, so this
            // line has no TranslatedText element.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_DATE, CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TIME_STAMP_TIME, CustomReceiptFormatter.TextAlignment.RIGHT));
            // LineFormat built from elements alone, with no Condition argument, unlike the ECR
            // lines above.
            mainLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.TRM_ID, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TRM_ID, CustomReceiptFormatter.TextAlignment.RIGHT));
            // Terminal id line, unconditioned, using the same label/value pattern.
            mainLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));

            // Host and Protocol related data
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.ACT_ID, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_ACT_ID, CustomReceiptFormatter.TextAlignment.RIGHT));
            // ACT_ID and AID lines follow the same pattern, each unconditioned.
            mainLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.AID, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AID, CustomReceiptFormatter.TextAlignment.RIGHT));
            mainLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.TRX_SEQ_CNT, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TRX_SEQ_CNT, CustomReceiptFormatter.TextAlignment.RIGHT));
            // Transaction sequence counter line, unconditioned.
            mainLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.REV_SEQ_COUNTER, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            // The label is REV_SEQ_COUNTER but the value is FIELD_ORIGINAL_TRANS_SEQ, a different
            // field from the FIELD_TRX_SEQ_CNT shown on the line above.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_ORIGINAL_TRANS_SEQ,
                CustomReceiptFormatter.TextAlignment.RIGHT));
            // The only entry in the main block tagged IS_REVERSAL.
            mainLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.IS_REVERSAL, textElements));
            
            // Approval and Acquirer specific data
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.TRX_REF_NO, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TRX_REF_NUM, CustomReceiptFormatter.TextAlignment.RIGHT));
            // Reference number, auth code and acquirer id lines are all unconditioned and close
            // the main block.
            mainLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.AUTH_CODE, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AUTH_CODE, CustomReceiptFormatter.TextAlignment.RIGHT));
            mainLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.ACQ_ID, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_ACQ_ID, CustomReceiptFormatter.TextAlignment.RIGHT));
            mainLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));

            
            // DCC block, every entry tagged DCC. It runs: an entry with no elements, the TRX_CURR
            // label alone, DCC currency with DCC amount, a dashed line, the local currency label
            // with FIELD_AMOUNT, the rate line, another entry with no elements, and a centered
            // disclaimer. Both receipts append it after their host text line.
            List<CustomReceiptFormatter.LineFormat> cardHolderCurrencyConversionDerivateFormatTrack1 = new List<CustomReceiptFormatter.LineFormat>();

            // An element-less DCC entry opens the block, matching another one before the
            // disclaimer.
            cardHolderCurrencyConversionDerivateFormatTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.DCC));

            // Dynamic Currency Conversion
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The TRX_CURR label line has no value element. The DCC currency and amount come on
            // the separate line that follows.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.TRX_CURR, "{0}: ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            cardHolderCurrencyConversionDerivateFormatTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.DCC, textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // DCC currency code on the left and the DCC amount on the right.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY_DCC, CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT_DCC, CustomReceiptFormatter.TextAlignment.RIGHT));
            cardHolderCurrencyConversionDerivateFormatTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.DCC, textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            // DASHED_LINE is a single left-aligned element that fills its line.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.DASHED_LINE,
                CustomReceiptFormatter.TextAlignment.LEFT));
            cardHolderCurrencyConversionDerivateFormatTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.DCC, textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            // LOCAL_CURR and RATE use "{0}:" with no trailing space, unlike the "{0}: " used by
            // most other labels.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.LOCAL_CURR, "{0}:",
                CustomReceiptFormatter.TextAlignment.LEFT));
            // FIELD_AMOUNT is the same field the amounts block shows under TOTAL_EFT or APPROVED.
            // Here it appears under the local currency label.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT,
                CustomReceiptFormatter.TextAlignment.RIGHT));
            cardHolderCurrencyConversionDerivateFormatTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.DCC, textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.RATE, "{0}:",
                CustomReceiptFormatter.TextAlignment.LEFT));
            // After the left label, this rate line has five right-aligned elements: the DCC
            // currency, the literal " 1 = ", FIELD_CURRENCY, a single space, and FIELD_RATE_DCC.
            // Read in list order they form "<DCC currency> 1 = <currency> <rate>". How several
            // right-aligned elements are packed together is left to the code that renders the
            // LineFormat.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY_DCC, 
                CustomReceiptFormatter.TextAlignment.RIGHT));
            textElements.Add(new CustomReceiptFormatter.TextElement(" 1 = ", 
                CustomReceiptFormatter.TextAlignment.RIGHT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, 
                CustomReceiptFormatter.TextAlignment.RIGHT));
            textElements.Add(new CustomReceiptFormatter.TextElement(" ", 
                CustomReceiptFormatter.TextAlignment.RIGHT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_RATE_DCC,
                CustomReceiptFormatter.TextAlignment.RIGHT));
            cardHolderCurrencyConversionDerivateFormatTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.DCC, textElements));
            
            // Second element-less DCC entry, placed between the rate line and the disclaimer.
            cardHolderCurrencyConversionDerivateFormatTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.DCC));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The DCC disclaimer is centered, while the installment disclaimer below is
            // left-aligned.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_DCC_DISCLAIMER,
                CustomReceiptFormatter.TextAlignment.CENTER));
            cardHolderCurrencyConversionDerivateFormatTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.DCC, textElements));


            // Installment block, every entry tagged INSTALLMENT. It runs: an entry with no
            // elements, the INSTALLMENT_PAYMENT label alone, another entry with no elements, the
            // number of installments, and the disclaimer. Only the cardholder list adds this
            // block; the merchant list never does.
            List<CustomReceiptFormatter.LineFormat> debitInstallmentLineFormatsTrack1 = new List<CustomReceiptFormatter.LineFormat>();

            debitInstallmentLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.INSTALLMENT));

            // Installment specific lines
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The label has no value beside it, hence "{0}" without a colon.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.INSTALLMENT_PAYMENT, "{0}",
                CustomReceiptFormatter.TextAlignment.LEFT));
            debitInstallmentLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.INSTALLMENT, textElements));

            debitInstallmentLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.INSTALLMENT));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            // NO_INSTALLMENTS uses "{0}:" without a trailing space, with the count right-aligned.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.NO_INSTALLMENTS, "{0}:",
                CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_NUMBER_OF_INSTALLMENTS,
                CustomReceiptFormatter.TextAlignment.RIGHT));
            debitInstallmentLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.INSTALLMENT, textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            // A single left-aligned field with no label.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_INSTALLMENT_DISCLAIMER,
                CustomReceiptFormatter.TextAlignment.LEFT));
            debitInstallmentLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.INSTALLMENT, textElements));


            // Amounts related lines
            List<CustomReceiptFormatter.LineFormat> mainLineFormatsAmountsTrack1 = new List<CustomReceiptFormatter.LineFormat>();

            // The amounts block opens with a LineFormat that has neither condition nor elements.
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat());
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Amount line pattern, four elements. The label uses "{0} " (a space, no colon),
            // followed by FIELD_CURRENCY and a literal ":" on the left, and the amount on the
            // right. The left side reads "<label> <currency>:".
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.AMOUNT_EFT, "{0} ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, 
                CustomReceiptFormatter.TextAlignment.LEFT));
            
            textElements.Add(new CustomReceiptFormatter.TextElement(":", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT_OF_GOODS,
                CustomReceiptFormatter.TextAlignment.RIGHT));
            // The goods, cashback, tip and surcharge lines all carry HAS_VALUES_NO_INVALID_FIELD,
            // so they share one condition.
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.HAS_VALUES_NO_INVALID_FIELD, textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Cashback line, same four-element pattern, valued by FIELD_AMOUNT_OTHER.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.AMOUNT_CASHBACK, "{0} ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, 
                CustomReceiptFormatter.TextAlignment.LEFT));
           
            textElements.Add(new CustomReceiptFormatter.TextElement(":", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT_OTHER,
                CustomReceiptFormatter.TextAlignment.RIGHT));
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.HAS_VALUES_NO_INVALID_FIELD, textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Tip line, same pattern, valued by FIELD_AMOUNT_TIP.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.AMOUNT_TIP, "{0} ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, 
                CustomReceiptFormatter.TextAlignment.LEFT));
            
            textElements.Add(new CustomReceiptFormatter.TextElement(":", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT_TIP,
                CustomReceiptFormatter.TextAlignment.RIGHT));
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.HAS_VALUES_NO_INVALID_FIELD, textElements));

            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Surcharge line, same pattern, valued by FIELD_SURCHARGE_AMOUNT.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.SURCHARGE_AMOUNT, "{0} ",
                CustomReceiptFormatter.TextAlignment.LEFT));
            
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, 
                CustomReceiptFormatter.TextAlignment.LEFT));
            
            textElements.Add(new CustomReceiptFormatter.TextElement(":", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_SURCHARGE_AMOUNT,
                CustomReceiptFormatter.TextAlignment.RIGHT));
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.HAS_VALUES_NO_INVALID_FIELD, textElements));

            // A HAS_ADDITIONAL_AMOUNTS entry with no elements, sitting between the
            // additional-amount lines and the total lines.
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.HAS_ADDITIONAL_AMOUNTS));


            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The TOTAL_EFT line shows FIELD_AMOUNT under NO_PARTIAL_APPROVAL. The APPROVED line
            // further down shows the same FIELD_AMOUNT under PARTIAL_APPROVAL.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.TOTAL_EFT, "{0} ",
                    CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, 
                    CustomReceiptFormatter.TextAlignment.LEFT));
                
            textElements.Add(new CustomReceiptFormatter.TextElement(":", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.NO_PARTIAL_APPROVAL, textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Under PARTIAL_APPROVAL the block lists, in this order: AMOUNT_TOTAL with
            // FIELD_AMOUNT_TOTAL, APPROVED with FIELD_AMOUNT, an entry with no elements, and
            // AMOUNT_DUE with FIELD_AMOUNT_DUE.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.AMOUNT_TOTAL, "{0} ",
                    CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, 
                    CustomReceiptFormatter.TextAlignment.LEFT));
                
            textElements.Add(new CustomReceiptFormatter.TextElement(":", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT_TOTAL,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.PARTIAL_APPROVAL, textElements));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.APPROVED, "{0} ",
                    CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, 
                    CustomReceiptFormatter.TextAlignment.LEFT));
                
            textElements.Add(new CustomReceiptFormatter.TextElement(":", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.PARTIAL_APPROVAL, textElements));
            
            // Element-less PARTIAL_APPROVAL entry between the approved amount and the amount due.
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.PARTIAL_APPROVAL));
            
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The amount-due line closes the amounts block, valued by FIELD_AMOUNT_DUE.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.AMOUNT_DUE, "{0} ",
                    CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, 
                    CustomReceiptFormatter.TextAlignment.LEFT));
                
            textElements.Add(new CustomReceiptFormatter.TextElement(":", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT_DUE,
                    CustomReceiptFormatter.TextAlignment.RIGHT));
            mainLineFormatsAmountsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.PARTIAL_APPROVAL, textElements));


            // Footer
            List<CustomReceiptFormatter.LineFormat> footerLineFormatsTrack1 = new List<CustomReceiptFormatter.LineFormat>();

            // The footer block begins with its own FOOTER entry with no elements, ahead of the
            // disclaimer.
            footerLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.FOOTER));
           
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // A centered FIELD_DISCLAIMER with no label, tagged FOOTER.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_DISCLAIMER, CustomReceiptFormatter.TextAlignment.CENTER));
            footerLineFormatsTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.FOOTER, textElements));
            

            // -------------------------------------------------------------------------
            // MERCHANT 
            List<CustomReceiptFormatter.LineFormat> CUSTOMlineFormatsMerchantTrack1 = new List<CustomReceiptFormatter.LineFormat>();
            // The merchant list opens with a HEADER entry with no elements. Then come the shared
            // header block and an unconditioned entry with no elements.
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.HEADER));
            CUSTOMlineFormatsMerchantTrack1.AddRange(headerLineFormatsTrack1);
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat());
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Transaction type on the left and tender or brand name on the right. The cardholder
            // list repeats this line.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.TRANSACTION_TYPE, CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TENDER_OR_BRAND_NAME, CustomReceiptFormatter.TextAlignment.RIGHT));
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Both the PRODUCT label and FIELD_CARD_PRODUCT_TYPE are left-aligned, so the value
            // follows the label on the same side. The cardholder version drops the label and keeps
            // only the field.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.PRODUCT, "{0}: ", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CARD_PRODUCT_TYPE, CustomReceiptFormatter.TextAlignment.LEFT));
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Merchant variant of the printable card number, with the POS entry mode on the right.
            // The cardholder list uses FIELD_CARD_NUMBER_PRINTABLE_CARDHOLDER alone instead.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CARD_NUMBER_PRINTABLE_MERCHANT, CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_POS_ENTRY_MODE, CustomReceiptFormatter.TextAlignment.RIGHT));
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The account type line appears identically in both lists.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.ACCOUNT_TYPE, "{0}: ", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_ACCOUNT_TYPE, CustomReceiptFormatter.TextAlignment.RIGHT));
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The expiry date line exists only in the merchant list.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.EXPIRATION_DATE, "{0}: ", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CARD_EXPIRY_DATE, CustomReceiptFormatter.TextAlignment.RIGHT));
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            // An unconditioned entry with no elements separates the card details from the shared
            // main block.
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat());
            CUSTOMlineFormatsMerchantTrack1.AddRange(mainLineFormatsTrack1);
            //CARDHOLDER ACCT; KEY_NBR
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // After FIELD_CARD_NUMBER_ENC on the left come three right-aligned elements in order:
            // the key index, a literal "/", and the DOL index. This line is added only to the
            // merchant list, between the main block and the amounts.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CARD_NUMBER_ENC, CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_KEY_PAN_RECEIPT_INDEX, CustomReceiptFormatter.TextAlignment.RIGHT));
            textElements.Add(new CustomReceiptFormatter.TextElement("/", CustomReceiptFormatter.TextAlignment.RIGHT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_PAN_RECEIPT_DOL_INDEX, CustomReceiptFormatter.TextAlignment.RIGHT));
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));

            // Amounts come before the host merchant text, and the DCC block follows that text.
            CUSTOMlineFormatsMerchantTrack1.AddRange(mainLineFormatsAmountsTrack1);
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_HOST_MERCHANT_TEXT, CustomReceiptFormatter.TextAlignment.LEFT));
            // FIELD_HOST_MERCHANT_TEXT is unconditioned and left-aligned. The cardholder list uses
            // FIELD_HOST_CARDHOLDER_TEXT in the same position.
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            
            // DCC block appended here. The merchant list does not add the installment block after
            // it.
            CUSTOMlineFormatsMerchantTrack1.AddRange(cardHolderCurrencyConversionDerivateFormatTrack1);

            // Signature area: two SIGNATURE entries with no elements, then a dashed line, then the
            // caption, all four tagged SIGNATURE.
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.SIGNATURE));
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.SIGNATURE));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.DASHED_LINE, CustomReceiptFormatter.TextAlignment.LEFT));
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.SIGNATURE, textElements));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The caption is a literal string, not a TranslatedText key like the labels elsewhere.
            textElements.Add(new CustomReceiptFormatter.TextElement("Signature", CustomReceiptFormatter.TextAlignment.LEFT));
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.SIGNATURE, textElements));
            
            // A FOOTER entry with no elements, followed by the shared footer block.
            CUSTOMlineFormatsMerchantTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.FOOTER));
            CUSTOMlineFormatsMerchantTrack1.AddRange(footerLineFormatsTrack1);
            // The merchant list is complete at this point and the method does not touch it again.
            setLineFormatsMerchant(CUSTOMlineFormatsMerchantTrack1);

            // -------------------------------------------------------------------
            //CARDHOLDER
            List<CustomReceiptFormatter.LineFormat> CUSTOMlineFormatsCardholderTrack1 = new List<CustomReceiptFormatter.LineFormat>();
            // The cardholder list opens with a HEADER entry, then an unconditioned centered
            // banner. The format "*** {0} ***" wraps the translated CARDHOLDER text, so a label X
            // yields "*** X ***".
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.HEADER));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.CARDHOLDER, "*** {0} ***",
                CustomReceiptFormatter.TextAlignment.CENTER));
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));

            // Element-less entries surround the shared header block on both sides here, while the
            // merchant list has one only after it.
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat());
            CUSTOMlineFormatsCardholderTrack1.AddRange(headerLineFormatsTrack1);
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat());
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.TRANSACTION_TYPE, CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_TENDER_OR_BRAND_NAME, CustomReceiptFormatter.TextAlignment.RIGHT));
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The product type appears alone, with no PRODUCT label as on the merchant receipt.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CARD_PRODUCT_TYPE, CustomReceiptFormatter.TextAlignment.LEFT));
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Only the cardholder-printable card number, with no POS entry mode on this line.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CARD_NUMBER_PRINTABLE_CARDHOLDER, CustomReceiptFormatter.TextAlignment.LEFT));
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.ACCOUNT_TYPE, "{0}: ", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_ACCOUNT_TYPE, CustomReceiptFormatter.TextAlignment.RIGHT));
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));

            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat());

            // The main block is followed directly by the amounts block. The encrypted card number
            // and key index line of the merchant receipt is absent.
            CUSTOMlineFormatsCardholderTrack1.AddRange(mainLineFormatsTrack1);
            CUSTOMlineFormatsCardholderTrack1.AddRange(mainLineFormatsAmountsTrack1);

            textElements = new List<CustomReceiptFormatter.TextElement>();
            // Host text for the cardholder, in the place where the merchant list shows merchant
            // host text.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_HOST_CARDHOLDER_TEXT, CustomReceiptFormatter.TextAlignment.LEFT));
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            // DCC block, then the installment block. This list is the only one that receives
            // installment lines.
            CUSTOMlineFormatsCardholderTrack1.AddRange(cardHolderCurrencyConversionDerivateFormatTrack1);
            
            CUSTOMlineFormatsCardholderTrack1.AddRange(debitInstallmentLineFormatsTrack1);
            // Same signature area as the merchant list: two element-less SIGNATURE entries, a
            // dashed line, then the caption.
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.SIGNATURE));
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.SIGNATURE));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.DASHED_LINE, CustomReceiptFormatter.TextAlignment.LEFT));
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.SIGNATURE, textElements));
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The caption is a literal string, different from the merchant list's "Signature".
            textElements.Add(new CustomReceiptFormatter.TextElement("Signature Merchant", CustomReceiptFormatter.TextAlignment.LEFT));
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.SIGNATURE, textElements));
            
            // FOOTER entry, then the shared footer block, as in the merchant list.
            CUSTOMlineFormatsCardholderTrack1.Add(new CustomReceiptFormatter.LineFormat(CustomReceiptFormatter.Condition.FOOTER));
            CUSTOMlineFormatsCardholderTrack1.AddRange(footerLineFormatsTrack1);

            // The cardholder list is complete and is not touched again.
            setLineFormatsCardholder(CUSTOMlineFormatsCardholderTrack1);

            //-----------------------------------------------
            //SALDO
            List<CustomReceiptFormatter.LineFormat> CUSTOMlineFormatsSaldoTrack1 = new List<CustomReceiptFormatter.LineFormat>();
            // The saldo list uses none of the shared blocks and has no HEADER or FOOTER entries.
            // It is just an unconditioned entry with no elements and one amount line.
            CUSTOMlineFormatsSaldoTrack1.Add(new CustomReceiptFormatter.LineFormat());
            textElements = new List<CustomReceiptFormatter.TextElement>();
            // The SALDO label with "{0} " and the currency on the left, and FIELD_AMOUNT_SALDO on
            // the right. There is no ":" element, unlike the lines in the amounts block.
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TranslatedText.SALDO, "{0} ", CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_CURRENCY, CustomReceiptFormatter.TextAlignment.LEFT));
            textElements.Add(new CustomReceiptFormatter.TextElement(CustomReceiptFormatter.TextType.FIELD_AMOUNT_SALDO, CustomReceiptFormatter.TextAlignment.RIGHT));
            CUSTOMlineFormatsSaldoTrack1.Add(new CustomReceiptFormatter.LineFormat(textElements));
            // Hands over the two-entry saldo list, the last of the three setters called.
            setLineFormatsSaldo(CUSTOMlineFormatsSaldoTrack1);
            
        }
    }
   
   
}
