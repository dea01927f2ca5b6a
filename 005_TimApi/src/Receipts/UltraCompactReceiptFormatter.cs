/*
 * Builds a fixed receipt layout for use when a delegated layout cannot be loaded. The constructor
 * first calls loadDelegate(4), and only if that throws does it log the exception and run
 * buildFormatter. buildFormatter assembles rows as lists of TextElement wrapped in LineFormat
 * objects, most of them tagged with a Condition. It then hands three finished lists to
 * setLineFormatsMerchant, setLineFormatsCardholder and setLineFormatsSaldo. Two shared fragments,
 * the Condition.DCC rows and the amount rows, are built once and spliced into both the merchant
 * and the cardholder lists, in the order of the Add and AddRange calls.
 */
using System.Collections.Generic;
using System;

namespace SOLVEFEN.TimApi.Receipts
{
    /// <summary>
    /// Holds no fields of its own; all layout state is set through the inherited setLineFormats
    /// methods that buildFormatter calls at its end.
    /// </summary>
    public class UltraCompactReceiptFormatter : DelegatableReceiptFormatter
    {
        #region constructors

        /// <summary>
        /// On success no built-in layout is set here, because buildFormatter runs only in the catch
        /// block. On failure the fallback layout replaces the delegated one.
        /// </summary>
        public UltraCompactReceiptFormatter() {
            try 
            {
                this.loadDelegate(4);
            }
            catch (Exception e) 
            {
                // The exception is written out before the fallback runs, so the cause stays
                // visible even though construction then succeeds. If buildFormatter itself throws,
                // that exception is not caught here and leaves the constructor.
                Console.WriteLine(e.ToString()); 
                this.buildFormatter();
            } 
        }

        #endregion


        #region privat methods

        /// <summary>
        /// Each row is built in a fresh List assigned to the single variable line, rather than by
        /// clearing and reusing one list. That keeps every LineFormat from being handed the same
        /// list instance. The list variables are local, so nothing is kept beyond the three setter
        /// calls.
        /// </summary>
        private void buildFormatter()
        {
            List<TextElement> line;

            #region TAX-LineFormat

            // Five rows, each tagged Condition.DCC. This list is added to both the merchant and
            // the cardholder receipts, after the host text row in each.
            List<LineFormat> linesTax = new List<LineFormat>();

            line = new List<TextElement>();
            // The format string after the TranslatedText holds the punctuation that follows the
            // label: a colon here, a trailing space on the amount rows below.
            line.Add(new TextElement(TranslatedText.RATE, "{0}:", TextAlignment.LEFT));
            // The right-aligned elements are listed in reading order: the FIELD_CURRENCY_DCC
            // value, the literal " 1 = ", the FIELD_CURRENCY value, a space, then FIELD_RATE_DCC.
            line.Add(new TextElement(TextType.FIELD_CURRENCY_DCC, TextAlignment.RIGHT));
            line.Add(new TextElement(@" 1 = ", TextAlignment.RIGHT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY, TextAlignment.RIGHT));
            line.Add(new TextElement(@" ", TextAlignment.RIGHT));
            line.Add(new TextElement(TextType.FIELD_RATE_DCC, TextAlignment.RIGHT));
            linesTax.Add(new LineFormat(Condition.DCC, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.TRX_CURR, "{0}", TextAlignment.LEFT));
            linesTax.Add(new LineFormat(Condition.DCC, line));

            line = new List<TextElement>();
            // The label is followed by the FIELD_CURRENCY_DCC value, a colon, and the
            // FIELD_AMOUNT_DCC amount pushed to the right. The amount rows below use the same
            // shape with FIELD_CURRENCY.
            line.Add(new TextElement(TranslatedText.TOTAL_EFT, "{0} ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY_DCC, TextAlignment.LEFT));
            line.Add(new TextElement(@":", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AMOUNT_DCC, TextAlignment.RIGHT));
            linesTax.Add(new LineFormat(Condition.DCC, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.MARKUP, "{0}:", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_MARKUP_DCC, TextAlignment.RIGHT));
            linesTax.Add(new LineFormat(Condition.DCC, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TextType.FIELD_DCC_DISCLAIMER, TextAlignment.CENTER));
            linesTax.Add(new LineFormat(Condition.DCC, line));

            #endregion


            #region TAX-LineFormat-Whole-Receipt

            // Amount rows shared by the merchant and cardholder receipts. They are inserted right
            // after the card data row and before the host text row.
            List<LineFormat> linesTaxAmmounts = new List<LineFormat>();

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.AMOUNT_EFT, "{0} ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY, TextAlignment.LEFT));
            line.Add(new TextElement(@":", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AMOUNT_OF_GOODS, TextAlignment.RIGHT));
            // The first four rows all carry Condition.HAS_VALUES_NO_INVALID_FIELD. Each one pairs
            // a different label with a different amount field.
            linesTaxAmmounts.Add(new LineFormat(Condition.HAS_VALUES_NO_INVALID_FIELD, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.AMOUNT_CASHBACK, "{0} ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY, TextAlignment.LEFT));
            line.Add(new TextElement(@":", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AMOUNT_OTHER, TextAlignment.RIGHT));
            linesTaxAmmounts.Add(new LineFormat(Condition.HAS_VALUES_NO_INVALID_FIELD, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.AMOUNT_TIP, "{0} ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY, TextAlignment.LEFT));
            line.Add(new TextElement(@":", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AMOUNT_TIP, TextAlignment.RIGHT));
            linesTaxAmmounts.Add(new LineFormat(Condition.HAS_VALUES_NO_INVALID_FIELD, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.SURCHARGE_AMOUNT, "{0} ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY, TextAlignment.LEFT));
            line.Add(new TextElement(@":", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_SURCHARGE_AMOUNT, TextAlignment.RIGHT));
            linesTaxAmmounts.Add(new LineFormat(Condition.HAS_VALUES_NO_INVALID_FIELD, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.TOTAL_EFT, "{0} ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY, TextAlignment.LEFT));
            line.Add(new TextElement(@":", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AMOUNT, TextAlignment.RIGHT));
            // FIELD_AMOUNT appears twice in this list. It is labelled TOTAL_EFT under
            // Condition.NO_PARTIAL_APPROVAL here, and APPROVED under Condition.PARTIAL_APPROVAL
            // further down.
            linesTaxAmmounts.Add(new LineFormat(Condition.NO_PARTIAL_APPROVAL, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.AMOUNT_TOTAL, "{0} ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY, TextAlignment.LEFT));
            line.Add(new TextElement(@":", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AMOUNT_TOTAL, TextAlignment.RIGHT));
            // The next three rows all carry Condition.PARTIAL_APPROVAL, in this order:
            // AMOUNT_TOTAL with FIELD_AMOUNT_TOTAL, APPROVED with FIELD_AMOUNT, and AMOUNT_DUE
            // with FIELD_AMOUNT_DUE.
            linesTaxAmmounts.Add(new LineFormat(Condition.PARTIAL_APPROVAL, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.APPROVED, "{0} ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY, TextAlignment.LEFT));
            line.Add(new TextElement(@":", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AMOUNT, TextAlignment.RIGHT));
            linesTaxAmmounts.Add(new LineFormat(Condition.PARTIAL_APPROVAL, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.AMOUNT_DUE, "{0} ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY, TextAlignment.LEFT));
            line.Add(new TextElement(@":", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AMOUNT_DUE, TextAlignment.RIGHT));
            linesTaxAmmounts.Add(new LineFormat(Condition.PARTIAL_APPROVAL, line));

            #endregion


            #region Merchant

            // Merchant list order is: header, ECR row, partial approval rows, transaction and
            // product rows, card data row, the shared amount rows, host merchant text, the shared
            // DCC rows, signature block, then footer.
            List<LineFormat> linesMerchant = new List<LineFormat>();

            // A LineFormat built from a Condition alone carries no text elements. The same form is
            // used below for PARTIAL_APPROVAL, SIGNATURE and FOOTER entries.
            linesMerchant.Add(new LineFormat(Condition.HEADER));

            line = new List<TextElement>();
            line.Add(new TextElement(TextType.USER_ID, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.POS_ID, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_ECR_SEQ_CNT, TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TRX_SEQ_CNT, TextAlignment.RIGHT));
            // The merchant copy uses Condition.ECR_INFO_WITH_TRANS_SEQ, while the cardholder copy
            // uses Condition.ECR_INFO with otherwise identical elements. Both pass '*' as the
            // third argument.
            linesMerchant.Add(new LineFormat(Condition.ECR_INFO_WITH_TRANS_SEQ, line, '*'));

            linesMerchant.Add(new LineFormat(Condition.PARTIAL_APPROVAL));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.PARTIAL_APPROVAL, "{0}", TextAlignment.CENTER));
            linesMerchant.Add(new LineFormat(Condition.PARTIAL_APPROVAL, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TextType.TRANSACTION_TYPE, TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TENDER_OR_BRAND_NAME, TextAlignment.RIGHT));
            // No Condition is given, so this row is built through the elements-only constructor,
            // as are the product and card data rows.
            linesMerchant.Add(new LineFormat(line));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.PRODUCT, "{0}: ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CARD_PRODUCT_TYPE, TextAlignment.LEFT));
            linesMerchant.Add(new LineFormat(line));

            // The merchant card data row uses FIELD_CARD_NUMBER_PRINTABLE_MERCHANT. It also
            // carries FIELD_POS_ENTRY_MODE, FIELD_CARD_EXPIRY_DATE, FIELD_ACT_ID and
            // FIELD_CARD_NUMBER_ENC, none of which appear in the cardholder row.
            line = new List<TextElement>();
            line.Add(new TextElement(@"#", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CARD_NUMBER_PRINTABLE_MERCHANT, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_POS_ENTRY_MODE, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CARD_EXPIRY_DATE, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TIME_STAMP_DATE, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TIME_STAMP_TIME, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TRM_ID, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_ACT_ID, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AID, TextAlignment.LEFT));
            // Within this row, "*" literals bracket FIELD_TRX_SEQ_CNT together with
            // FIELD_ORIGINAL_TRANS_SEQ_SEP, and "/" separates the other fields. The whole row is
            // enclosed in "#".
            line.Add(new TextElement(@"*", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TRX_SEQ_CNT, TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_ORIGINAL_TRANS_SEQ_SEP, TextAlignment.LEFT));
            line.Add(new TextElement(@"*", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TRX_REF_NUM, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AUTH_CODE, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_ACQ_ID, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CARD_NUMBER_ENC, TextAlignment.LEFT));
            line.Add(new TextElement(@"#", TextAlignment.LEFT));
            linesMerchant.Add(new LineFormat(line));

            // AddRange copies the references, not the objects. The merchant and cardholder lists
            // therefore hold the same LineFormat instances from linesTaxAmmounts and linesTax, and
            // editing a shared row changes both receipts.
            linesMerchant.AddRange(linesTaxAmmounts);

            line = new List<TextElement>();
            line.Add(new TextElement(TextType.FIELD_HOST_MERCHANT_TEXT, TextAlignment.LEFT));
            linesMerchant.Add(new LineFormat(line));

            linesMerchant.AddRange(linesTax);

            // Two element-less SIGNATURE entries come before the dashed line and its label. All
            // four are tagged Condition.SIGNATURE.
            linesMerchant.Add(new LineFormat(Condition.SIGNATURE));

            linesMerchant.Add(new LineFormat(Condition.SIGNATURE));

            line = new List<TextElement>();
            line.Add(new TextElement(TextType.DASHED_LINE, TextAlignment.LEFT));
            linesMerchant.Add(new LineFormat(Condition.SIGNATURE, line));

            line = new List<TextElement>();
            line.Add(new TextElement(@"Signature", TextAlignment.LEFT));
            linesMerchant.Add(new LineFormat(Condition.SIGNATURE, line));

            // The merchant list ends with two element-less FOOTER entries, and so does the
            // cardholder list.
            linesMerchant.Add(new LineFormat(Condition.FOOTER));

            linesMerchant.Add(new LineFormat(Condition.FOOTER));

            this.setLineFormatsMerchant(linesMerchant);

            #endregion



            #region Cardholder

            // Same skeleton as the merchant list, with these differences: the ECR row is tagged
            // Condition.ECR_INFO, the product row has no PRODUCT label, the card data row is
            // shorter, FIELD_HOST_CARDHOLDER_TEXT replaces the merchant text, and the signature
            // label reads "Signature Merchant".
            List<LineFormat> linesCardholder = new List<LineFormat>();

            linesCardholder.Add(new LineFormat(Condition.HEADER));

            line = new List<TextElement>();
            line.Add(new TextElement(TextType.USER_ID, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.POS_ID, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_ECR_SEQ_CNT, TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TRX_SEQ_CNT, TextAlignment.RIGHT));
            linesCardholder.Add(new LineFormat(Condition.ECR_INFO, line, '*'));

            linesCardholder.Add(new LineFormat(Condition.PARTIAL_APPROVAL));

            line = new List<TextElement>();
            line.Add(new TextElement(TranslatedText.PARTIAL_APPROVAL, "{0}", TextAlignment.CENTER));
            linesCardholder.Add(new LineFormat(Condition.PARTIAL_APPROVAL, line));

            line = new List<TextElement>();
            line.Add(new TextElement(TextType.TRANSACTION_TYPE, TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TENDER_OR_BRAND_NAME, TextAlignment.RIGHT));
            linesCardholder.Add(new LineFormat(line));

            // Only FIELD_CARD_PRODUCT_TYPE is printed, without the TranslatedText.PRODUCT label
            // that the merchant row adds.
            line = new List<TextElement>();
            line.Add(new TextElement(TextType.FIELD_CARD_PRODUCT_TYPE, TextAlignment.LEFT));
            linesCardholder.Add(new LineFormat(line));

            // The cardholder card data row uses FIELD_CARD_NUMBER_PRINTABLE_CARDHOLDER. It drops
            // the entry mode, expiry date, FIELD_ACT_ID and encrypted card number, but keeps the
            // same "#", "/" and "*" framing as the merchant row.
            line = new List<TextElement>();
            line.Add(new TextElement(@"#", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CARD_NUMBER_PRINTABLE_CARDHOLDER, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TIME_STAMP_DATE, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TIME_STAMP_TIME, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TRM_ID, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AID, TextAlignment.LEFT));
            line.Add(new TextElement(@"*", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TRX_SEQ_CNT, TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_ORIGINAL_TRANS_SEQ_SEP, TextAlignment.LEFT));
            line.Add(new TextElement(@"*", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_TRX_REF_NUM, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AUTH_CODE, TextAlignment.LEFT));
            line.Add(new TextElement(@"/", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_ACQ_ID, TextAlignment.LEFT));
            line.Add(new TextElement(@"#", TextAlignment.LEFT));
            linesCardholder.Add(new LineFormat(line));

            linesCardholder.AddRange(linesTaxAmmounts);

            line = new List<TextElement>();
            line.Add(new TextElement(TextType.FIELD_HOST_CARDHOLDER_TEXT, TextAlignment.LEFT));
            linesCardholder.Add(new LineFormat(line));


            linesCardholder.AddRange(linesTax);

            linesCardholder.Add(new LineFormat(Condition.SIGNATURE));

            linesCardholder.Add(new LineFormat(Condition.SIGNATURE));

            line = new List<TextElement>();
            line.Add(new TextElement(TextType.DASHED_LINE, TextAlignment.LEFT));
            linesCardholder.Add(new LineFormat(Condition.SIGNATURE, line));

            line = new List<TextElement>();
            line.Add(new TextElement(@"Signature Merchant", TextAlignment.LEFT));
            linesCardholder.Add(new LineFormat(Condition.SIGNATURE, line));

            linesCardholder.Add(new LineFormat(Condition.FOOTER));

            linesCardholder.Add(new LineFormat(Condition.FOOTER));

            this.setLineFormatsCardholder(linesCardholder);

            #endregion



            #region Other Copies

            // This list is only two rows long, an empty LineFormat followed by the SALDO row, and
            // it is passed to setLineFormatsSaldo.
            List<LineFormat> linesOtherCopies = new List<LineFormat>();

            // inserts a empty line
            linesOtherCopies.Add(new LineFormat());

            line = new List<TextElement>();
            // The SALDO label and the FIELD_CURRENCY value are left-aligned, and
            // FIELD_AMOUNT_SALDO is right-aligned. Unlike the amount rows above, no ":" literal is
            // placed between the currency and the amount.
            line.Add(new TextElement(TranslatedText.SALDO, "{0} ", TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_CURRENCY, TextAlignment.LEFT));
            line.Add(new TextElement(TextType.FIELD_AMOUNT_SALDO, TextAlignment.RIGHT));
            linesOtherCopies.Add(new LineFormat(line));

            this.setLineFormatsSaldo(linesOtherCopies);

            #endregion
        }

        #endregion
    }
}
