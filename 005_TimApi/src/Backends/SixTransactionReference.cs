/*
 * Parses and formats a SIX transaction reference written as four colon-separated fields: source,
 * acquirer ID, reference type and reference. The numeric codes in the text differ from the enum
 * values: source 1, 2 and 0 map to SIX, EP2 and SPECIAL, and types 1 to 4 map to the four
 * ReferenceType members in order. The static helpers split such a string into an acquirer ID, an
 * acquirer transaction reference, a terminal transaction reference, a sequence number or a
 * reference number. Their two-argument overloads prefer the value derived from the SIX reference
 * and fall back to the value supplied separately.
 */
using System;

namespace SOLVEFEN.TimApi.Backends
{
    public class SixTransactionReference
    {
        public enum SourceID
        {
            SOURCE_SIX = 0,
            SOURCE_EP2 = 1,
            SOURCE_SPECIAL = 2,
        };

        public enum ReferenceType
        {
            REFTYPE_REF_NUM = 0,
            REFTYPE_TID_SEQ_CNT = 1,
            REFTYPE_SAFERPAY = 2,
            REFTYPE_COMBINED = 3,
        };

        public SixTransactionReference(SourceID sourceID, long acqID, ReferenceType refType, string reference)
        {
            this.SrcID = sourceID;
            this.AcqID = acqID;
            this.RefType = refType;
            this.Reference = reference;
        }

        public SixTransactionReference(string referenceNumber)
        {
            // The reference field cannot contain ':', because any extra colon changes the token
            // count and is rejected.
            var refNumTokens = referenceNumber.Split(':');
            if (refNumTokens.Length != 4)
            {
                throw new ArgumentException(string.Format("Invalid SixTransRef '{0}'", referenceNumber));
            }
            // A non-numeric token makes Convert.ToInt32 throw FormatException rather than the
            // ArgumentException used for unknown codes.
            switch (Convert.ToInt32(refNumTokens[0]))
            {
                case 1:
                    SrcID = SourceID.SOURCE_SIX;
                    break;
                case 2:
                    SrcID = SourceID.SOURCE_EP2;
                    break;
                case 0:
                    SrcID = SourceID.SOURCE_SPECIAL;
                    break;
                default:
                    throw new ArgumentException(string.Format("Invalid SourceID {0}", refNumTokens[0]));
            }
            // For example, "1:42:1:123" gives source SIX, acquirer 42, type REF_NUM and reference
            // "123".
            AcqID = Convert.ToInt64(refNumTokens[1]);

            switch (Convert.ToInt32(refNumTokens[2]))
            {
                case 1:
                    RefType = ReferenceType.REFTYPE_REF_NUM;
                    break;
                case 2:
                    RefType = ReferenceType.REFTYPE_TID_SEQ_CNT;
                    break;
                case 3:
                    RefType = ReferenceType.REFTYPE_SAFERPAY;
                    break;
                case 4:
                    RefType = ReferenceType.REFTYPE_COMBINED;
                    break;
                default:
                    throw new ArgumentException(string.Format("Invalid TrxRefType {0}", refNumTokens[2]));
            }
            Reference = refNumTokens[3];
        }

        public SourceID SrcID { get; private set; }
        public long AcqID { get; private set; }
        public ReferenceType RefType { get; private set; }
        public string Reference { get; private set; }

        /// <summary>
        /// Reverses the parsing mapping. Numbers are written without padding, so "01:42:1:123"
        /// parses and then formats as "1:42:1:123".
        /// </summary>
        public override string ToString()
        {
            string[] tokens = new string[4];
            switch (SrcID)
            {
                case SourceID.SOURCE_SIX:
                    tokens[0] = "1";
                    break;
                case SourceID.SOURCE_EP2:
                    tokens[0] = "2";
                    break;
                case SourceID.SOURCE_SPECIAL:
                    tokens[0] = "0";
                    break;
            }
            tokens[1] = AcqID.ToString();
            switch (RefType)
            {
                case ReferenceType.REFTYPE_REF_NUM:
                    tokens[2] = "1";
                    break;
                case ReferenceType.REFTYPE_TID_SEQ_CNT:
                    tokens[2] = "2";
                    break;
                case ReferenceType.REFTYPE_SAFERPAY:
                    tokens[2] = "3";
                    break;
                case ReferenceType.REFTYPE_COMBINED:
                    tokens[2] = "4";
                    break;
            }
            tokens[3] = Reference;
            return String.Format("{0}:{1}:{2}:{3}", tokens[0], tokens[1], tokens[2], tokens[3]);
        }

        public static long ParseAcqId(string sixTrxRef)
        {
            var parts = new SixTransactionReference(sixTrxRef);
            return parts.AcqID;
        }

        /// <summary>
        /// The explicit acqId wins unless it is null or -1. Next comes acqTransRef, and sixTrxRef
        /// is used only when both are absent. An acqTransRef prefix of "09" returns null even if a
        /// sixTrxRef is given.
        /// </summary>
        public static long? ParseAcqId(string sixTrxRef, string acqTransRef, long? acqId)
        {
            if (acqId != null && acqId != -1)
            {
                return acqId;
            }

            if (acqTransRef != null)
            {
                try
                {
                    var type = acqTransRef.Substring(0, 2);
                    switch (type)
                    {
                        case "01":
                            // Reads the 11 characters after the prefix, so "0100000000042X" yields
                            // 42. A shorter string or non-digits end in the catch below.
                            return long.Parse(acqTransRef.Substring(2, 11));
                        case "09":
                            return null;
                    }
                    throw new ArgumentException(String.Format("AcqTransRef: Invalid format: '{0}'", acqTransRef));
                }
                catch (Exception)
                {
                    // Every failure in the try block, including the one thrown just above, is
                    // reported with the same ArgumentException message.
                    throw new ArgumentException(String.Format("AcqTransRef: Invalid format: '{0}'", acqTransRef));
                }
            }

            if (sixTrxRef != null)
            {
                return ParseAcqId(sixTrxRef); //hint: this also validates sixTrxRef correctness
            }

            return null;
        }

        public static string ParseAcqTransRef(string sixTrxRef)
        {
            var parts = new SixTransactionReference(sixTrxRef);
            switch (parts.RefType)
            {
                case ReferenceType.REFTYPE_REF_NUM:
                    // The acquirer ID is zero-padded to 11 digits. Acquirer 42 with reference
                    // "123" gives "0100000000042123". A combined reference contributes only its
                    // characters from position 16 on.
                    return String.Format("01{0:D11}{1}", parts.AcqID, parts.Reference);
                case ReferenceType.REFTYPE_COMBINED:
                    return String.Format("01{0:D11}{1}", parts.AcqID, parts.Reference.Substring(16));
            }
            // Source-ID and Saferpay references carry no acquirer reference, which lets the
            // two-argument overload fall back.
            return null;
        }

        public static string ParseAcqTransRef(string sixTrxRef, string acqTransRef)
        {
            string result = null;
            if (sixTrxRef != null)
            {
                // A malformed sixTrxRef throws here instead of falling back to acqTransRef.
                result = ParseAcqTransRef(sixTrxRef); // this also validates sixTrxRef correctness
            }
            if (result == null)
            {
                result = acqTransRef;
            }
            return result;
        }

        public static string ParseTrmTransRef(string sixTrxRef)
        {
            var parts = new SixTransactionReference(sixTrxRef);
            switch (parts.RefType)
            {
                case ReferenceType.REFTYPE_TID_SEQ_CNT:
                    // Keeps the first 8 characters and parses the rest as a number, which drops
                    // leading zeros. Reference "1234567800000042" gives "001234567842".
                    return "00" + parts.Reference.Substring(0, 8) + long.Parse(parts.Reference.Substring(8));
                case ReferenceType.REFTYPE_COMBINED:
                    // A combined reference supplies characters 8 to 15 as the sequence. Its
                    // reference number starts at position 16.
                    return "00" + parts.Reference.Substring(0, 8) + long.Parse(parts.Reference.Substring(8, 8));
            }
            return null;
        }

        public static string ParseTrmTransRef(string sixTrxRef, string trmTransRef)
        {
            string result = null;
            if (sixTrxRef != null)
            {
                result = ParseTrmTransRef(sixTrxRef); // this also validates sixTrxRef correctness
            }
            if (result == null)
            {
                result = trmTransRef;
            }
            return result;
        }

        public static long? ParseTransSeq(string sixTrxRef)
        {
            var parts = new SixTransactionReference(sixTrxRef);
            switch (parts.RefType)
            {
                case ReferenceType.REFTYPE_TID_SEQ_CNT:
                    // The same positions as ParseTrmTransRef: after character 8 for the sequence
                    // type, characters 8 to 15 for the combined type. Non-digits make long.Parse
                    // throw.
                    return long.Parse(parts.Reference.Substring(8));
                case ReferenceType.REFTYPE_COMBINED:
                    return long.Parse(parts.Reference.Substring(8, 8));
            }
            return null;
        }

        public static long? ParseTransSeq(string sixTrxRef, string transSeq)
        {
            long? result = null;
            if (sixTrxRef != null)
            {
                result = ParseTransSeq(sixTrxRef);
            }
            if (result == null && transSeq != null)
            {
                // The fallback value must be numeric, or long.Parse throws FormatException.
                result = long.Parse(transSeq);
            }
            return result;
        }

        public static long? ParseTransRef(string sixTrxRef)
        {
            var parts = new SixTransactionReference(sixTrxRef);
            switch (parts.RefType)
            {
                case ReferenceType.REFTYPE_REF_NUM:
                    // The whole reference must be numeric for the reference-number type. For the
                    // combined type, everything from position 16 onward must be numeric.
                    return long.Parse(parts.Reference);
                case ReferenceType.REFTYPE_COMBINED:
                    return long.Parse(parts.Reference.Substring(16));
            }
            return null;
        }

        public static long? ParseTransRef(string sixTrxRef, string transRef)
        {
            long? result = null;
            if (sixTrxRef != null)
            {
                result = ParseTransRef(sixTrxRef);
            }
            if (result == null && transRef != null)
            {
                // Used only when sixTrxRef is null or its type carries no reference number.
                result = long.Parse(transRef);
            }
            return result;
        }
    }
}
