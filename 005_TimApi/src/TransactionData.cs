using System;
using System.Collections.Generic;
using System.Text;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// TransactionData class that includes the transaction specific data fields that are included within a TransactionData XML element.
    /// </summary>
    public class TransactionData
    {
        /// <summary>
        /// Nullable property to check whether a value was given or not
        /// </summary>
        public int? EcrSeqCounterNullable { get; set; } = null;
        /// <summary>
        /// The getter returns 0 when no value was given, so an unset counter looks the same as an
        /// explicit 0. EcrSeqCounterNullable keeps the two apart. Setting this property always
        /// stores a value.
        /// </summary>
        [Obsolete("Use EcrSeqCounterNullable instead since this property can return null value if not set.")]
        public int EcrSeqCounter 
        {
            get
            {
#pragma warning disable CS0618
                return EcrSeqCounterNullable ?? 0;
#pragma warning restore CS0618
            }
            set
            {
#pragma warning disable CS0618
                EcrSeqCounterNullable = value;
#pragma warning restore CS0618
            }
        }

        /// <summary>
        /// Nullable property to check whether a value was given or not
        /// </summary>
        public bool? DccAllowedNullable { get; set; } = null;
        /// <summary>
        /// Unlike the other legacy flags, this one reads as true when unset. Code moving to
        /// DccAllowedNullable must treat null as "allowed" to keep the same behaviour.
        /// </summary>
        [Obsolete("Use DccAllowedNullable instead since this property can return null value if not set.")]
        public bool DccAllowed
        {
            get
            {
#pragma warning disable CS0618
                return DccAllowedNullable ?? true;
#pragma warning restore CS0618
            }
            set
            {
#pragma warning disable CS0618
                DccAllowedNullable = value;
#pragma warning restore CS0618
            }
        }

        /// <summary>
        /// Nullable property to check whether a value was given or not
        /// </summary>
        public bool? PartialApprovalAllowedNullable { get; set; } = null;
        /// <summary>
        /// Reads as false when unset. Only PartialApprovalAllowedNullable shows whether a value was
        /// really given.
        /// </summary>
        [Obsolete("Use PartialApprovalAllowedNullable instead since this property can return null value if not set.")]
        public bool PartialApprovalAllowed
        {
            get
            {
#pragma warning disable CS0618
                return PartialApprovalAllowedNullable ?? false;
#pragma warning restore CS0618
            }
            set
            {
#pragma warning disable CS0618
                PartialApprovalAllowedNullable = value;
#pragma warning restore CS0618
            }
        }

        /// <summary>
        /// Nullable property to check whether a value was given or not
        /// </summary>
        public DateTime? TrxOriginalDateNullable { get; set; } = null;
        /// <summary>
        /// Reads as DateTime.MinValue when unset, so callers of this getter must test for MinValue
        /// rather than null.
        /// </summary>
        [Obsolete("Use TrxOriginalDateNullable instead since this property can return null value if not set.")]
        public DateTime TrxOriginalDate
        {
            get 
            {
#pragma warning disable CS0618
                return TrxOriginalDateNullable ?? DateTime.MinValue;
#pragma warning restore CS0618
            }
            set
            {
#pragma warning disable CS0618
                TrxOriginalDateNullable = value;
#pragma warning restore CS0618
            }
        }

        public string TransRef { get; set; } = null;

        public string TransSeq { get; set; } = null;

        /// <summary>
        /// Nullable property to check whether a value was given or not
        /// </summary>
        public bool? TipAllowedNullable { get; set; } = null;
        /// <summary>
        /// Reads as false when unset. Only TipAllowedNullable shows whether a value was really
        /// given.
        /// </summary>
        [Obsolete("Use TipAllowedNullable instead since this property can return null value if not set.")]
        public bool TipAllowed
        {
            get
            {
#pragma warning disable CS0618
                return TipAllowedNullable ?? false;
#pragma warning restore CS0618
            }
            set
            {
#pragma warning disable CS0618
                TipAllowedNullable = value;
#pragma warning restore CS0618
            }
        }

        public string CardRef { get; set; } = null;

        /// <summary>
        /// -1 marks an acquirer id that was never set. ToString prints it anyway, so -1 appears in
        /// the output.
        /// </summary>
        public long AcqId { get; set; } = -1;

        public string AcqTransRef { get; set; } = null;

        public string TrmTransRef { get; set; } = null;

        public string PhoneAuthCode { get; set; } = null;

        /// <summary>
        /// If the client wants to indicate which language the SPM or the VAS application should use.
        /// {@see Language}
        /// Possible values: DE, FR, IT, EN. Default is DE if no file language file is provided within the request.
        /// </summary>
        public string Language { get; set; } = null;

        /// <summary>
        /// Optionally specified client refernce number, if used, it must be unique. If this value is not set within an
        /// outgoing response the response value will be null.
        /// </summary>
        public string SixTrxRefNum { get; set; } = null;

        /// <summary>
        /// Optionally saferpayAlias used for credit and cash withdrawal transactions, to be instructed by customer service.
        /// </summary>
        public string SaferpayAlias { get; set; } = null;

        ///<summary>
        /// Optionally specifies that the REG transaction is only for the saferpayAlias to be recurring and no follow-up transaction is requested within the future. Default false.
        /// </summary>
        public bool SaferpayRecurring { get; set; } = false;

        /// <summary>
        /// Indicates if multicurrency should be forced within the transaction process.
        /// </summary>
        public bool MultiCurrencyFlag { get; set; } = false;

        public Constants.NgvMode NGVMode { get; set; } = Constants.NgvMode.Unknown;

        /// <summary>
        /// Value of X days until the transaction is cleared.
        /// </summary>
        public int NGVClearingDelay { get; set; } = 0;

        /// <summary>
        /// Optional CVC2 for MasterCard only.
        /// </summary>
        public long? Cvc2 { get; set; } = null;

        /// <summary>
        /// Card Expiration date when CVC2 is added.
        /// </summary>
        public DateTime? AppExpirationDate { get; set; } = null;

        /// <summary>
        /// Set if installment payment is allowed. If EMV application and TIP already parameterized, value is overwritten by TIP.
        /// </summary>
        public bool? InstallmentAllowed { get; set; } = null;

        /// <summary>
        /// Pre-authorization flag.
        /// </summary>
        public bool? DeferredAuthInd { get; set; } = null;

        /// <summary>
        /// Identifies the reason of a transaction.
        /// </summary>
        public Constants.TransactionReason TransactionReason { get; set; } = Constants.TransactionReason.Unknown;

        /// <summary>
        /// SubTransactions during PIT. See SubTransaction class for more information.
        /// </summary>
        public List<SubTransaction> SubTransactions { get; set; } = new List<SubTransaction>();

        /// <summary>
        /// Possibility to provide an allowed account when performing credit transaction to indicate on with card circuit/application identifier is to be used when prompting the card.
        /// </summary>
        public List<Constants.AllowedAccounts> AllowedAccounts { get; set; } = null;

        /// <summary>
        /// Only used by mobile applications to indicate that Pan instead of the InternalCardId has to be provided.
        /// </summary>
        public string TokenPan { get; set; } = null;

        /// <summary>
        /// Type of the Token-Pan.
        /// </summary>
        public Constants.TokenPanType TokenPanType { get; set; } = Constants.TokenPanType.Unknown;

        public string OmnichannelPaymentId { get; set; } = null;

        public string OmnichannelMerchantId { get; set; } = null;

        public long? AgeToCheck { get; set; } = null;

        public string AuthCode { get; set; } = null;

        public int? ForcePosEntryModes { get; set; } = null;

        public List<string> AllowedAppList { get; set; } = null;

        /// <summary>
        /// Defaults to false rather than null, so ToString prints isFinal unless it is set to null
        /// explicitly.
        /// </summary>
        public bool? IsFinal { get; set; } = false;

        /// <summary>
        /// Constructor, initially will set not initialized values to null.
        /// </summary>
        public TransactionData() { }
       
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="data">the transaction data to copy</param>
        public TransactionData( TransactionData data )
        {
            // A null data throws NullReferenceException on this first read.
            DccAllowedNullable = data.DccAllowedNullable;
            TrxOriginalDateNullable = data.TrxOriginalDateNullable;
            EcrSeqCounterNullable = data.EcrSeqCounterNullable;
            TransRef = data.TransRef;
            TransSeq = data.TransSeq;
            PartialApprovalAllowedNullable = data.PartialApprovalAllowedNullable;
            CardRef = data.CardRef;
            AcqId = data.AcqId;
            AcqTransRef = data.AcqTransRef;
            TrmTransRef = data.TrmTransRef;
            TipAllowedNullable = data.TipAllowedNullable;
            PhoneAuthCode = data.PhoneAuthCode;
            Language = data.Language;
            SixTrxRefNum = data.SixTrxRefNum;
            SaferpayAlias = data.SaferpayAlias;
            SaferpayRecurring = data.SaferpayRecurring;
            MultiCurrencyFlag = data.MultiCurrencyFlag;
            NGVMode = data.NGVMode;
            NGVClearingDelay = data.NGVClearingDelay;
            Cvc2 = data.Cvc2;
            AppExpirationDate = data.AppExpirationDate;
            InstallmentAllowed = data.InstallmentAllowed;
            DeferredAuthInd = data.DeferredAuthInd;
            TransactionReason = data.TransactionReason;
            // Only the list is new; the SubTransaction items are shared with the source. If
            // data.SubTransactions is null, the List constructor throws ArgumentNullException.
            SubTransactions = new List<SubTransaction>( data.SubTransactions );
            // The list reference is copied, so changes to AllowedAccounts on either instance show
            // up in both. The same holds for AllowedAppList.
            AllowedAccounts = data.AllowedAccounts;
            TokenPan = data.TokenPan;
            TokenPanType = data.TokenPanType;
            OmnichannelPaymentId = data.OmnichannelPaymentId;
            OmnichannelMerchantId = data.OmnichannelMerchantId;
            AgeToCheck = data.AgeToCheck;
            AuthCode = data.AuthCode;
            ForcePosEntryModes = data.ForcePosEntryModes;
            AllowedAppList = data.AllowedAppList;
            IsFinal = data.IsFinal;
        }

        /// <summary>
        /// Sets the value of AcqTransRef that is provided within the TransactionData. 
        /// The value is composed of 01{acqId:padded to 11 digits}{trxRefNo}. 
        /// e.g. for ecr acqIf 1 and ecr TrxRefNo, AcqTransRef equals 01000000000130123401
        /// </summary>
        /// <param name="acqId">the acqId</param>
        /// <param name="trxRefNo">the TrxRefNo</param>
        public void setAcqTransRef(long acqId, int trxRefNo)
        {
            // Negative input is rejected because D11 would put a minus sign into the reference.
            // The exception carries no message.
            if (acqId < 0 || trxRefNo < 0)
            {
                throw new ArgumentException();
            }
            // D11 pads acqId with leading zeros to at least 11 digits but never cuts a longer id,
            // and trxRefNo is not padded. So the length depends on both values, e.g. acqId 1 and
            // trxRefNo 42 give "010000000000142".
            AcqTransRef = string.Format("01{0:D11}{1}", acqId, trxRefNo); // numbersystem: D = decimal | 11 = 11 digits
        }

        /// <summary>
        /// Sets the value of the SixTrxRefNum that is provided within the TransactionData. 
        /// The SixTrxRefNum value is composed by {transRefAcqverifactonNumber}:{acqId}:{actionType}:{trxRefNum}.
        /// transRefAcqverifactonNumber is 1 for an ECR acqId (100000 to 199999) and 2 for any other acqId.
        /// Therefore "1:1:1:transRefNum" for an ECR acqId and a "2:2:1:transRefNum" for an VISA acqId.
        /// </summary>
        /// <param name="acqId">The acquisition Id</param>
        /// <param name="trxRefNum">The reference transaction number between the client and the vendor</param>
        public void setSixTrxRefNum(long acqId, string trxRefNum)
        {
            // Both bounds are inclusive. A negative acqId or any id outside 100000..199999 takes
            // the "2" prefix.
            if (acqId >= 100000 && acqId <= 199999)
            {
                // e.g. acqId 150000 and trxRefNum "ABC" give "1:150000:1:ABC". A null trxRefNum
                // leaves the last part empty, e.g. "1:150000:1:".
                SixTrxRefNum = $"1:{acqId}:1:{trxRefNum}";
            }
            else
            {
                // e.g. acqId 5 and trxRefNum "ABC" give "2:5:1:ABC".
                SixTrxRefNum = $"2:{acqId}:1:{trxRefNum}";
            }
        }

        /// <summary>
        /// Provides a String representing the Transaction Data class.
        /// </summary>
        /// <returns>A String, containing all the possible fields for this TransactionData class.</returns>
        public override string ToString()
        {
            // Most fields are written only when set, meaning not null, not empty, or not Unknown.
            // AcqId, NGVClearingDelay, SaferpayRecurring, InstallmentAllowed, DeferredAuthInd and
            // SubTransactions are always written.
            var result = new StringBuilder("TransactionData(");
            if (DccAllowedNullable != null)
            {
                result.Append("dccAllowed=").Append(DccAllowedNullable);
            }                                    
            if (TrxOriginalDateNullable != null)
            {
                // "G" follows the current culture, so the same date can print differently on
                // different machines.
                result.Append(" trxOriginalDate=").Append(TrxOriginalDateNullable.Value.ToString("G"));
            }
            if (EcrSeqCounterNullable != null)
            {
                result.Append(" ecrSeqCounter=").Append(EcrSeqCounterNullable);
            }
            if (PartialApprovalAllowedNullable != null)
            {
                result.Append(" partialApprovalAllowed=").Append(PartialApprovalAllowedNullable);
            }
            if (!string.IsNullOrEmpty(TransRef))
            {
                result.Append(" transRef=" + TransRef);
            }
            if (!string.IsNullOrEmpty(CardRef))
            {
                result.Append(" cardRef=").Append(CardRef);
            }
            // Printed even when still -1.
            result.Append(" acqId=").Append(AcqId);
            if (!string.IsNullOrEmpty(AcqTransRef))
            {
                result.Append(" acqTransRef=").Append(AcqTransRef);
            }
            if (!string.IsNullOrEmpty(TrmTransRef))
            {
                result.Append(" trmTransRef=").Append(TrmTransRef);
            }
            if (!string.IsNullOrEmpty(TransSeq))
            {
                result.Append(" transSeq=" + TransSeq);
            }
            if (TipAllowedNullable != null)
            {
                result.Append(" tipAllowed=").Append(TipAllowedNullable);
            }
            if (!string.IsNullOrEmpty(PhoneAuthCode))
            {
                result.Append(" phoneAuthCode=").Append(PhoneAuthCode);
            }
            if (!string.IsNullOrEmpty(Language))
            {
                result.Append(" language=").Append(Language);
            }
            // Only printed when true, so a missing entry means the flag is false.
            if (MultiCurrencyFlag)
            {
                result.Append(" multiCurrencyFlag=").Append(MultiCurrencyFlag);
            }
            if (NGVMode != Constants.NgvMode.Unknown)
            {
                result.Append(" ngvMode=").Append(NGVMode);
            }
            // Printed even when still 0.
            result.Append(" ngvClearingDelay=").Append(NGVClearingDelay);
            if (Cvc2 != null)
            {
                // The value itself is never written, only a mask showing that a Cvc2 was given.
                result.Append(" Cvc2=***");
            }
            if (AppExpirationDate != null)
            {
                // Uses the default DateTime formatting, which depends on the current culture.
                result.Append(" AppExpirationDate=").Append(AppExpirationDate);
            }
            if (!string.IsNullOrEmpty(SixTrxRefNum))
            {
                result.Append(" sixTrxRefNum=").Append(SixTrxRefNum);
            }
            if (!string.IsNullOrEmpty(SaferpayAlias))
            {
                result.Append(" saferpayAlias=").Append(SaferpayAlias);
            }
            result.Append(" saferpayRecurring=").Append(SaferpayRecurring);
            // StringBuilder appends nothing for a null value, so an unset InstallmentAllowed or
            // DeferredAuthInd shows as "InstallmentAllowed=" with no value after it.
            result.Append(" InstallmentAllowed=").Append(InstallmentAllowed);
            result.Append(" DeferredAuthInd=").Append(DeferredAuthInd);
            if (TransactionReason != Constants.TransactionReason.Unknown)
            {
                result.Append(" TransactionReason=").Append(TransactionReason);
            }
            result.Append(" SubTransactions=").Append(SubTransactions);
           if (AllowedAccounts != null)
            {
                result.Append(" AllowedAccounts=").Append(AllowedAccounts);
            }
            if (!string.IsNullOrEmpty(TokenPan))
            {
                result.Append(" TokenPan=").Append(TokenPan);
            }
            if (TokenPanType != Constants.TokenPanType.Unknown)
            {
                result.Append(" TokenPanType=").Append(TokenPanType);
            }
            if (!string.IsNullOrEmpty(OmnichannelPaymentId))
            {
                result.Append(" OmnichannelPaymentId=").Append(OmnichannelPaymentId);
            }
            if (!string.IsNullOrEmpty(OmnichannelMerchantId))
            {
                result.Append(" OmnichannelMerchantId=").Append(OmnichannelMerchantId);
            }
            if (AgeToCheck.HasValue)
            {
                result.Append(" AgeToCheck=").Append(AgeToCheck.Value);
            }
            if (!string.IsNullOrEmpty(AuthCode))
            {
                result.Append(" AuthCode=").Append(AuthCode);
            }
            if (ForcePosEntryModes.HasValue)
            {
                result.Append(" forcePosEntryModes=").Append(ForcePosEntryModes);
            }
            if (AllowedAppList != null)
            {
                result.Append(" allowedAppList=").Append(AllowedAppList);
            }
            // Because IsFinal defaults to false, this branch is taken for every instance unless
            // IsFinal was set to null.
            if (IsFinal != null)
            {
                result.Append(" isFinal=").Append(IsFinal);
            }

            result.Append(")");
            return result.ToString();
        }
    }
}
