/*
 * Builds a receipt formatter from a binary receipt-definition stream. The constructor walks
 * top-level blocks until it finds one of type 1. In that block it picks the receipt record whose
 * type matches the requested receipt type and turns each of its lines into a LineFormat for the
 * merchant copy, the cardholder copy or both. Each block and record starts with a type code and a
 * length, so unwanted ones can be skipped with a seek. Field and condition codes are translated
 * through three lazily built static dictionaries shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SOLVEFEN.TimApi.Receipts
{
    public class RdfReceiptFormatter : CustomReceiptFormatter
    {
        /// <summary>
        /// Maps field codes to data-bound text types; null until GetTextTypeForField first runs,
        /// then shared by every instance.
        /// </summary>
        private static Dictionary<int, TextType> MapFieldTextType = null;
        /// <summary>
        /// Maps field codes to translated labels; built on first use by GetTranslatedTextForField
        /// and shared by every instance.
        /// </summary>
        private static Dictionary<int, TranslatedText> MapFieldTranslatedText = null;
        /// <summary>
        /// Maps line-condition codes to Condition values; built on first use by
        /// GetConditionForType.
        /// </summary>
        private static Dictionary<int, Condition> MapTypeCondition = null;

        /// <summary>
        /// Parses the whole stream during construction, so the line formats are fixed once the
        /// constructor returns. receiptType selects one receipt record inside the type-1 block.
        /// </summary>
        public RdfReceiptFormatter(Stream rdf, int receiptType)
        {
            // Checked before the reader is created, so a missing stream is reported with the
            // parameter name rather than failing inside the reader.
            if (rdf == null)
            {
                throw new ArgumentNullException("rdf");
            }
            // The reader lives only for the parse; the using block disposes it once ReadRdf
            // returns or throws.
            using (EndianReader reader = new EndianReader(rdf))
            {
                this.ReadRdf(reader, receiptType);
            }
            // Runs only after a successful parse; if ReadRdf throws, construction fails before
            // this flag is changed.
            this.AutoAddHeader = false;
        }

        /// <summary>
        /// Scans top-level blocks, each a type code followed by a length. Parsing stops right after
        /// the first type-1 block, so any blocks after it are never read.
        /// </summary>
        private void ReadRdf(EndianReader s, int receiptType)
        {
            // The only exit is finding a type-1 block; what happens at the end of the stream is
            // left to the reader.
            while (true)
            {
                int type = s.ReadByte();
                long length = s.ReadUInt32();
                switch (type)
                {
                    case 1:
                        this.ReadRdfVersion1(s, receiptType);
                        return;
                    default:
                        // The seek starts just after the length field, so the length counts only
                        // the block body. For example, a type-7 block with length 40 is passed
                        // over by moving 40 bytes ahead, which leaves the reader on the next
                        // block's type code.
                        s.BaseStream.Seek(length, SeekOrigin.Current);
                        break;
                }
            }
        }

        /// <summary>
        /// The block starts with a one-byte receipt count, so it holds at most 255 records, each a
        /// type code, a length and a body. Only the first record whose type equals receiptType is
        /// parsed. If none matches, the loop ends without setting any line formats.
        /// </summary>
        private void ReadRdfVersion1(EndianReader s, int receiptType)
        {
            int receipts = s.ReadByte();
            for (int i = 0; i < receipts; i++)
            {
                int type = s.ReadByte();
                long length = s.ReadUInt32();
                if (type == receiptType)
                {
                    this.ReadReceipt(s);
                    return;
                }
                else
                {
                    // Skips the body of a non-matching record by its length, leaving the reader on
                    // the next record's type code.
                    s.BaseStream.Seek(length, SeekOrigin.Current);
                }
            }
        }

        /// <summary>
        /// Reads a 16-bit line count. For each line it then reads the left, centre and right
        /// fields, the merchant and cardholder condition lists, and a fill-character string. This
        /// is the wire layout, so the reads must stay in this order.
        /// </summary>
        private void ReadReceipt(EndianReader s)
        {
            int lines = s.ReadUInt16();
            List<LineFormat> merchantFormat = new List<LineFormat>();
            List<LineFormat> cardholderFormat = new List<LineFormat>();
            for (int i = 0; i < lines; i++)
            {
                // All three alignment groups go into one list. Each element keeps its own
                // alignment, so the left, centre and right parts are told apart by that value, not
                // by position.
                List<TextElement> list = this.ReadFields(s, TextAlignment.LEFT);
                list.AddRange(this.ReadFields(s, TextAlignment.CENTER));
                list.AddRange(this.ReadFields(s, TextAlignment.RIGHT));
                // Merchant conditions are read first and cardholder conditions second. A null
                // result leaves the line out of that copy only.
                List<Condition> cm = this.LineConditions(s);
                List<Condition> cc = this.LineConditions(s);
                string rchar = s.ReadString8();
                // An empty string falls back to a space; only the first character of a longer
                // string is used.
                char rc = rchar.Length > 0 ? rchar[0] : ' ';
                if (cm != null)
                {
                    // When a line applies to both copies, the same element list instance goes into
                    // both LineFormats.
                    merchantFormat.Add(new LineFormat(cm, list, rc));
                }
                if (cc != null)
                {
                    cardholderFormat.Add(new LineFormat(cc, list, rc));
                }
            }
            // Both lists are handed over even when empty, so a receipt with zero lines yields two
            // empty formats.
            this.setLineFormatsMerchant(merchantFormat);
            this.setLineFormatsCardholder(cardholderFormat);
        }

        /// <summary>
        /// Reads a one-byte element count, then for each element a 16-bit field code and a string.
        /// Code 1 is literal text. Other codes are looked up first as data fields and then as
        /// translated labels, and a non-empty string is appended after them as literal text. Codes
        /// found in neither map add nothing, but their string has already been read, so the stream
        /// stays in step.
        /// </summary>
        private List<TextElement> ReadFields(EndianReader s, TextAlignment alignment)
        {
            List<TextElement> list = new List<TextElement>();
            int count = s.ReadByte();
            for (int i = 0; i < count; i++)
            {
                int type = s.ReadUInt16();
                string str = s.ReadString8();
                // For code 1 the string itself is the text.
                if (type == 1)
                {
                    list.Add(new TextElement(str, alignment));
                    continue;
                }
                // Example: code 1004 with string "x" yields a FIELD_AMOUNT element followed by a
                // literal "x" element. With an empty string, only the FIELD_AMOUNT element is
                // added.
                TextType? nullable = RdfReceiptFormatter.GetTextTypeForField(type);
                if (nullable.HasValue)
                {
                    list.Add(new TextElement(nullable.Value, alignment));
                    if (str.Length > 0)
                    {
                        list.Add(new TextElement(str, alignment));
                    }
                }
                else
                {
                    // Consulted only when the code is not a data field; the label is added with a
                    // "{0}" format. Example: code 2017 adds an AUTH_CODE element.
                    TranslatedText? nullable2 = RdfReceiptFormatter.GetTranslatedTextForField(type);
                    if (nullable2.HasValue)
                    {
                        list.Add(new TextElement(nullable2.Value, "{0}", alignment));
                        if (str.Length > 0)
                        {
                            list.Add(new TextElement(str, alignment));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Reads a one-byte count and that many one-byte condition codes. Code 2 makes the result
        /// null at once, which leaves the line out of that copy. Codes 0, 1 and any unmapped code
        /// are ignored. A count of zero gives an empty, non-null list, so the line is still
        /// included.
        /// </summary>
        private List<Condition> LineConditions(EndianReader s)
        {
            int conditions = s.ReadByte();
            List<Condition> list = new List<Condition>();
            for (int i = 0; i < conditions; i++)
            {
                int type = s.ReadByte();
                if (type == 2)
                {
                    return null;
                }
                Condition? nullable = RdfReceiptFormatter.GetConditionForType(type);
                if (nullable.HasValue)
                {
                    list.Add(nullable.Value);
                }
            }
            return list;
        }

        /// <summary>
        /// Builds the field-code table on the first call and returns null for codes it lacks, which
        /// ReadFields treats as "not a data field". It covers codes 2 to 6 and 1000 to 1084, except
        /// 1080, which falls through to the translated-text lookup.
        /// </summary>
        private static TextType? GetTextTypeForField(int type)
        {
            if (MapFieldTextType == null)
            {
                MapFieldTextType = new Dictionary<int, TextType>();
                MapFieldTextType[2] = TextType.USER_ID;
                MapFieldTextType[3] = TextType.POS_ID;
                MapFieldTextType[4] = TextType.TRANSACTION_TYPE;
                MapFieldTextType[5] = TextType.DASHED_LINE;
                MapFieldTextType[6] = TextType.RECEIPT_HEADER;
                MapFieldTextType[1000] = TextType.FIELD_ACT_ID;
                MapFieldTextType[1001] = TextType.FIELD_ACC_PER;
                MapFieldTextType[1002] = TextType.FIELD_ACQ_ID;
                MapFieldTextType[1003] = TextType.FIELD_AID;
                MapFieldTextType[1004] = TextType.FIELD_AMOUNT;
                MapFieldTextType[1005] = TextType.FIELD_AMOUNT_DCC;
                MapFieldTextType[1006] = TextType.FIELD_AMOUNT_OTHER;
                MapFieldTextType[1007] = TextType.FIELD_AUTH_CODE;
                MapFieldTextType[1008] = TextType.FIELD_BRAND_NAME;
                MapFieldTextType[1009] = TextType.FIELD_CURRENCY;
                MapFieldTextType[1010] = TextType.FIELD_CURRENCY_DCC;
                MapFieldTextType[1011] = TextType.FIELD_DCC_DISCLAIMER;
                MapFieldTextType[1012] = TextType.FIELD_DISCLAIMER;
                MapFieldTextType[1013] = TextType.FIELD_EXPONENT;
                MapFieldTextType[1014] = TextType.FIELD_EXPONENT_DCC;
                MapFieldTextType[1015] = TextType.FIELD_MARKUP_DCC;
                MapFieldTextType[1016] = TextType.FIELD_MARKUP_EXPONENT_DCC;
                MapFieldTextType[1017] = TextType.FIELD_CARD_NUMBER_PRINTABLE_MERCHANT;
                MapFieldTextType[1018] = TextType.FIELD_CARD_NUMBER_PRINTABLE_CARDHOLDER;
                MapFieldTextType[1019] = TextType.FIELD_RATE_DCC;
                MapFieldTextType[1020] = TextType.FIELD_RATE_EXPONENT_DCC;
                MapFieldTextType[1021] = TextType.FIELD_TIME_STAMP_DATE;
                MapFieldTextType[1022] = TextType.FIELD_TIME_STAMP_TIME;
                MapFieldTextType[1023] = TextType.FIELD_TRM_ID;
                MapFieldTextType[1024] = TextType.FIELD_TRX_REF_NUM;
                MapFieldTextType[1025] = TextType.FIELD_TRX_SEQ_CNT;
                MapFieldTextType[1026] = TextType.FIELD_POS_ENTRY_MODE;
                MapFieldTextType[1027] = TextType.FIELD_CARD_EXPIRY_DATE;
                MapFieldTextType[1028] = TextType.FIELD_CARD_NUMBER_ENC;
                MapFieldTextType[1029] = TextType.FIELD_AMOUNT_SALDO;
                MapFieldTextType[1030] = TextType.FIELD_ECR_SEQ_CNT;
                MapFieldTextType[1031] = TextType.FIELD_NUMBER_OF_INSTALLMENTS;
                MapFieldTextType[1032] = TextType.FIELD_INSTALLMENT_DISCLAIMER;
                MapFieldTextType[1033] = TextType.FIELD_TENDER_NAME;
                MapFieldTextType[1034] = TextType.FIELD_TENDER_OR_BRAND_NAME;
                MapFieldTextType[1035] = TextType.FIELD_MARKUP_DCC_REGULATED;
                MapFieldTextType[1036] = TextType.FIELD_MARKUP_EXPONENT_DCC_REGULATED;
                MapFieldTextType[1037] = TextType.FIELD_RATE_DCC_REGULATED;
                MapFieldTextType[1038] = TextType.FIELD_RATE_EXPONENT_DCC_REGULATED;
                MapFieldTextType[1039] = TextType.FIELD_ORIGINAL_TRANS_REF;
                MapFieldTextType[1040] = TextType.FIELD_KEY_PAN_RECEIPT_INDEX;
                MapFieldTextType[1041] = TextType.FIELD_PAN_RECEIPT_DOL_INDEX;
                MapFieldTextType[1042] = TextType.FIELD_AMOUNT_INSTALLMENT_FEE;
                MapFieldTextType[1043] = TextType.FIELD_AMOUNT_INSTALLMENT_FIRST;
                MapFieldTextType[1044] = TextType.FIELD_AMOUNT_INSTALLMENT_ONE;
                MapFieldTextType[1045] = TextType.FIELD_AMOUNT_INSTALLMENT_TOTAL;
                MapFieldTextType[1046] = TextType.FIELD_AMOUNT_RESERVATION;
                MapFieldTextType[1047] = TextType.FIELD_AMOUNT_TIP;
                MapFieldTextType[1048] = TextType.FIELD_AUTH_RESLT;
                MapFieldTextType[1049] = TextType.FIELD_AUTH_RESP_C;
                MapFieldTextType[1050] = TextType.FIELD_AUTH_RESP_TEXT_C;
                MapFieldTextType[1051] = TextType.FIELD_CLERK_IDENTIFIER;
                MapFieldTextType[1052] = TextType.FIELD_FUEL_DISPENSER_NUMBER;
                MapFieldTextType[1053] = TextType.FIELD_INTEREST_INSTALLMENT;
                MapFieldTextType[1054] = TextType.FIELD_MERCHANT_TID;
                MapFieldTextType[1055] = TextType.FIELD_MULTI_ACCOUNT_INDEX;
                MapFieldTextType[1056] = TextType.FIELD_MULTI_CONTRACT_INDEX;
                MapFieldTextType[1057] = TextType.FIELD_ORIGINAL_AID;
                MapFieldTextType[1058] = TextType.FIELD_ORIGINAL_BRAND_NAME;
                MapFieldTextType[1059] = TextType.FIELD_ORIGINAL_CARD_COUNTRY_CODE;
                MapFieldTextType[1060] = TextType.FIELD_ORIGINAL_CARD_NUMBER_PRINTABLE;
                MapFieldTextType[1061] = TextType.FIELD_ORIGINAL_TENDER_NAME;
                MapFieldTextType[1062] = TextType.FIELD_POSDNUMBER;
                MapFieldTextType[1063] = TextType.FIELD_PAN_RECEIPT_DOL;
                MapFieldTextType[1064] = TextType.FIELD_PRE_AUTHORIZATION_EXP_DATE;
                MapFieldTextType[1065] = TextType.FIELD_RECEIPT_NUMBER;
                MapFieldTextType[1066] = TextType.FIELD_SHIFT_NUMBER;
                MapFieldTextType[1067] = TextType.FIELD_CARD_PRODUCT_TYPE;
                MapFieldTextType[1068] = TextType.FIELD_ACCOUNT_TYPE;
                MapFieldTextType[1069] = TextType.FIELD_SURCHARGE_AMOUNT;
                MapFieldTextType[1070] = TextType.FIELD_ORIGINAL_TRANS_SEQ;
                MapFieldTextType[1071] = TextType.FIELD_BALANCE_EXP_DATE;
                MapFieldTextType[1072] = TextType.FIELD_AMOUNT_OF_GOODS;
                MapFieldTextType[1073] = TextType.FIELD_SIGNATURE_LINE;
                MapFieldTextType[1074] = TextType.FIELD_AMOUNT_DUE;
                MapFieldTextType[1075] = TextType.FIELD_AMOUNT_TOTAL;
                MapFieldTextType[1076] = TextType.FIELD_TRX_OK;
                MapFieldTextType[1077] = TextType.FIELD_VERIFIED_BY_DEVICE;
                MapFieldTextType[1078] = TextType.FIELD_LAST_4_DIGITS_OF_PAN;
                MapFieldTextType[1079] = TextType.FIELD_ORDER_ID;
                MapFieldTextType[1081] = TextType.FIELD_TRANSACTION_TYPE;
                MapFieldTextType[1082] = TextType.FIELD_HOST_MERCHANT_TEXT;
                MapFieldTextType[1083] = TextType.FIELD_HOST_CARDHOLDER_TEXT;
                MapFieldTextType[1084] = TextType.FIELD_PFA_EVT_SEQ_CNT;
            }
            TextType result;
            if (MapFieldTextType.TryGetValue(type, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Uses the same lazy pattern for translated labels, covering codes 2000 to 2064 except
        /// 2051. A code missing from both tables produces no element.
        /// </summary>
        private static TranslatedText? GetTranslatedTextForField(int type)
        {
            if (MapFieldTranslatedText == null)
            {
                MapFieldTranslatedText = new Dictionary<int, TranslatedText>();
                MapFieldTranslatedText[2000] = TranslatedText.TRX_TYPE_CREDIT;
                MapFieldTranslatedText[2001] = TranslatedText.TRX_TYPE_PURCHASE;
                MapFieldTranslatedText[2002] = TranslatedText.TRX_TYPE_REVERSAL;
                MapFieldTranslatedText[2003] = TranslatedText.USER_ID;
                MapFieldTranslatedText[2004] = TranslatedText.ECR_ID;
                MapFieldTranslatedText[2005] = TranslatedText.ECR_SEQ;
                MapFieldTranslatedText[2006] = TranslatedText.TRM_ID;
                MapFieldTranslatedText[2007] = TranslatedText.ACT_ID;
                MapFieldTranslatedText[2008] = TranslatedText.AID;
                MapFieldTranslatedText[2009] = TranslatedText.TRX_SEQ_CNT;
                MapFieldTranslatedText[2010] = TranslatedText.TRX_CURR;
                MapFieldTranslatedText[2011] = TranslatedText.LOCAL_CURR;
                MapFieldTranslatedText[2012] = TranslatedText.RATE;
                MapFieldTranslatedText[2013] = TranslatedText.INSTALLMENT_PAYMENT;
                MapFieldTranslatedText[2014] = TranslatedText.NO_INSTALLMENTS;
                MapFieldTranslatedText[2015] = TranslatedText.TRX_REF_NO;
                MapFieldTranslatedText[2016] = TranslatedText.ORIGINAL_TRANS_REF;
                MapFieldTranslatedText[2017] = TranslatedText.AUTH_CODE;
                MapFieldTranslatedText[2018] = TranslatedText.TOTAL_EFT;
                MapFieldTranslatedText[2019] = TranslatedText.CARDHOLDER;
                MapFieldTranslatedText[2020] = TranslatedText.MERCHANT;
                MapFieldTranslatedText[2021] = TranslatedText.SALDO;
                MapFieldTranslatedText[2022] = TranslatedText.ATT_ECR_ID_SEQ;
                MapFieldTranslatedText[2023] = TranslatedText.EFT_REF_NO;
                MapFieldTranslatedText[2024] = TranslatedText.EXPIRATION_DATE;
                MapFieldTranslatedText[2025] = TranslatedText.EXP;
                MapFieldTranslatedText[2026] = TranslatedText.TRM_ACT_ID;
                MapFieldTranslatedText[2027] = TranslatedText.SEQ_REF_AUTH;
                MapFieldTranslatedText[2028] = TranslatedText.EPF;
                MapFieldTranslatedText[2029] = TranslatedText.SEQ_AUT;
                MapFieldTranslatedText[2030] = TranslatedText.ACCOUNT_TYPE;
                MapFieldTranslatedText[2031] = TranslatedText.SURCHARGE_AMOUNT;
                MapFieldTranslatedText[2032] = TranslatedText.ACQ_ID;
                MapFieldTranslatedText[2033] = TranslatedText.TRANSACTION_AMOUNT;
                MapFieldTranslatedText[2034] = TranslatedText.PRODUCT;
                MapFieldTranslatedText[2035] = TranslatedText.REV_SEQ_COUNTER;
                MapFieldTranslatedText[2036] = TranslatedText.AMOUNT_EFT;
                MapFieldTranslatedText[2037] = TranslatedText.AMOUNT_TIP;
                MapFieldTranslatedText[2038] = TranslatedText.BALANCE_EXP_DATE;
                MapFieldTranslatedText[2039] = TranslatedText.INSTALLMENT_FEE;
                MapFieldTranslatedText[2040] = TranslatedText.AMOUNT_INSTALLMENT_TOTAL;
                MapFieldTranslatedText[2041] = TranslatedText.INSTALLMENT_FIRST;
                MapFieldTranslatedText[2042] = TranslatedText.INSTALLMENT_ONE;
                MapFieldTranslatedText[2043] = TranslatedText.INSTALLMENT_INTEREST;
                MapFieldTranslatedText[2044] = TranslatedText.AMOUNT_CASHBACK;
                MapFieldTranslatedText[2045] = TranslatedText.MARKUP;
                MapFieldTranslatedText[2046] = TranslatedText.PRE_AUTHORIZATION_EXP_DATE;
                MapFieldTranslatedText[2047] = TranslatedText.PARTIAL_APPROVAL;
                MapFieldTranslatedText[2048] = TranslatedText.APPROVED;
                MapFieldTranslatedText[2049] = TranslatedText.AMOUNT_DUE;
                MapFieldTranslatedText[2050] = TranslatedText.AMOUNT_TOTAL;
                MapFieldTranslatedText[2052] = TranslatedText.AMOUNT_INCREASE;
                MapFieldTranslatedText[2053] = TranslatedText.TOTAL_RES;
                MapFieldTranslatedText[2054] = TranslatedText.LAST_4_DIGITS_OF_PAN;
                MapFieldTranslatedText[2055] = TranslatedText.SIGNATURE;
                MapFieldTranslatedText[2056] = TranslatedText.MERCHANT_SIGNATURE;
                MapFieldTranslatedText[2057] = TranslatedText.RES_EXP_DATE;
                MapFieldTranslatedText[2058] = TranslatedText.AMOUNT_AVAILABLE;
                MapFieldTranslatedText[2059] = TranslatedText.ATTENDANT_ID;
                MapFieldTranslatedText[2060] = TranslatedText.MARKUP_DCC_REGULATED;
                MapFieldTranslatedText[2061] = TranslatedText.TRX_OK;
                MapFieldTranslatedText[2062] = TranslatedText.VERIFIED_BY_DEVICE;
                MapFieldTranslatedText[2063] = TranslatedText.CONTACTLESS;
                MapFieldTranslatedText[2064] = TranslatedText.PFA_EVT_SEQ_CNT;
            }
            TranslatedText result;
            if (MapFieldTranslatedText.TryGetValue(type, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Maps codes 3 to 26. Code 2 never reaches here because LineConditions handles it first,
        /// and unmapped codes return null and are skipped.
        /// </summary>
        private static Condition? GetConditionForType(int type)
        {
            if (MapTypeCondition == null)
            {
                MapTypeCondition = new Dictionary<int, Condition>();
                MapTypeCondition[3] = Condition.ECR_INFO;
                MapTypeCondition[4] = Condition.EFT_INFO;
                MapTypeCondition[5] = Condition.HEADER;
                MapTypeCondition[6] = Condition.SIGNATURE;
                MapTypeCondition[7] = Condition.HAS_ALL_VALUES;
                MapTypeCondition[8] = Condition.INSTALLMENT;
                MapTypeCondition[9] = Condition.DCC;
                MapTypeCondition[10] = Condition.PARTIAL_APPROVAL;
                MapTypeCondition[11] = Condition.NO_PARTIAL_APPROVAL;
                MapTypeCondition[12] = Condition.HAS_ADDITIONAL_AMOUNTS;
                MapTypeCondition[13] = Condition.HAS_VALUES;
                MapTypeCondition[14] = Condition.ECR_INFO_WITH_TRANS_SEQ;
                MapTypeCondition[15] = Condition.FOOTER;
                MapTypeCondition[16] = Condition.RESERVATION_ADJUSTMENT;
                MapTypeCondition[17] = Condition.NO_RESERVATION_ADJUSTMENT;
                MapTypeCondition[18] = Condition.TRX_OK_OR_VERIFIED_BY_DEVICE;
                MapTypeCondition[19] = Condition.NO_PARTIAL_APPROVAL_AND_NO_RESERVATION_ADJUSTMENT;
                MapTypeCondition[20] = Condition.FIELD_TRANSACTION_TYPE;
                MapTypeCondition[21] = Condition.NO_FIELD_TRANSACTION_TYPE;
                MapTypeCondition[22] = Condition.NO_DCC_REGULATED;
                MapTypeCondition[23] = Condition.TRX_OK;
                MapTypeCondition[24] = Condition.VERIFIED_BY_DEVICE;
                MapTypeCondition[25] = Condition.NO_TENDER_NAME;
                MapTypeCondition[26] = Condition.CONTACTLESS;
            }
            Condition result;
            if (MapTypeCondition.TryGetValue(type, out result))
            {
                return result;
            }
            return null;
        }
    }
}
