using System.Text;

namespace SOLVEFEN.TimApi
{
    /// <summary>
    /// Read-only result details of a transaction. Every property is set once by the internal
    /// constructor and has no setter.
    /// </summary>
    public class TransactionInformation
    {
        /// <summary>
        /// Internal, so instances are only created inside this assembly. Optional numeric
        /// references arrive as nullable longs and are kept as strings.
        /// </summary>
        internal TransactionInformation(Constants.PosEntryMode posEntryMode, Constants.Cvm cvm, Constants.MerchantAction merchantAction,
                                        string authCode, System.DateTime? timeStamp, long? transRef, long? transSeq, long acqId,
                                        SignatureInformation signatureInformation, string trmTransRef, string acqTransRef, string sixTrxRefNum,
                                        string cardDataCardholder, string clientIdentifier, string accountNumber, long personOid, string cardId,
                                        bool ngvUsedFlag, string omnichannelPaymentId, string schemeTrxId, Constants.AgeCheckResult ageCheckResult,
                                        string ownRisk2Outcome)
        {
            PosEntryMode = posEntryMode;
            Cvm = cvm;
            MerchantAction = merchantAction;
            AuthCode = authCode;
            TimeStamp = timeStamp;
            // A present value becomes its decimal text (42 gives "42"). An absent one stays null
            // rather than an empty string, and ToString then skips it.
            TransRef = transRef.HasValue ? transRef.ToString() : null;
            TransSeq = transSeq.HasValue ? transSeq.ToString() : null;
            AcqId = acqId;
            SignatureInformation = signatureInformation;
            TrmTransRef = trmTransRef;
            AcqTransRef = acqTransRef;
            SixTrxRefNum = sixTrxRefNum;
            // The cardholder name has no public property of its own. It is reachable only through
            // the obsolete CardholderName getter.
            m_cardDataCardholder = cardDataCardholder;
            ClientIdentifier = clientIdentifier;
            AccountNumber = accountNumber;
            PersonOid = personOid;
            CardId = cardId;
            NgvUsedFlag = ngvUsedFlag;
            OmnichannelPaymentId = omnichannelPaymentId;
            SchemeTrxId = schemeTrxId;
            AgeCheckResult = ageCheckResult;
            OwnRisk2Outcome = ownRisk2Outcome;
        }

        /// <summary>
        /// The pos entry mode.
        /// </summary>
        public Constants.PosEntryMode PosEntryMode { get; }

        /// <summary>
        /// The Card holder verification.
        /// </summary>
        public Constants.Cvm Cvm { get; }

        /// <summary>
        /// Defines what action is to be done by the merchant.
        /// </summary>
        public Constants.MerchantAction MerchantAction { get; }

        /// <summary>
        /// The approval code.
        /// </summary>
        public string AuthCode { get; }

        /// <summary>
        /// The time.
        /// </summary>
        public System.DateTime? TimeStamp { get; }

        /// <summary>
        /// The reference number of the transaction.
        /// </summary>
        public string TransRef { get; }

        /// <summary>
        /// The sequence number for transactions containing multiple applications.
        /// </summary>
        public string TransSeq { get; }

        /// <summary>
        /// The acquirer id.
        /// </summary>
        public long AcqId { get; }

        /// <summary>
        /// Checks if a signature is provided.
        /// </summary>
        /// <returns>boolean if a signature is provided</returns>
        public bool NeedsSignature()
        {
            // Only the two CVM values that involve a signature return true. Every other value,
            // including any added to the enum later, falls to the default and returns false.
            switch (Cvm)
            {
                case Constants.Cvm.Signature:
                case Constants.Cvm.PinSignature:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Information about the signature.
        /// </summary>
        public SignatureInformation SignatureInformation { get; }

        /// <summary>
        /// The terminal transaction reference.
        /// </summary>
        public string TrmTransRef { get; }

        /// <summary>
        /// The acquirer transaction ref.
        /// </summary>
        public string AcqTransRef { get; }

        /// <summary>
        /// The 6 trx ref number.
        /// </summary>
        public string SixTrxRefNum { get; }

        /// <summary>
        /// Cardholder name
        /// </summary>
        private string m_cardDataCardholder { get; }
        /// <summary>
        /// Using this getter draws an obsolete warning that names CardData.Cardholder as the
        /// replacement.
        /// </summary>
        [System.Obsolete( "Use CardData.Cardholder instead." )]
        public string CardholderName
        {
            get 
            { 
                return m_cardDataCardholder; 
            }
        }
        /// <summary>
        ///Client identifier
        /// </summary>
        public string ClientIdentifier { get; }

        /// <summary>
        /// Account Number
        /// </summary>
        public string AccountNumber { get; }

        /// <summary>
        /// Person ID
        /// </summary>
        public long PersonOid { get; }

        /// <summary>
        /// UDI token.
        /// </summary>
        public string CardId { get; }

        /// <summary>
        /// Indication whether next generation was used or not. Set to true in contact and contactless transactions when card is mifare compatible.
        /// </summary>
        public bool NgvUsedFlag { get; }

        /// <summary>
        /// Omnichannel PaymentId.
        /// </summary>
        public string OmnichannelPaymentId { get; }
        /// <summary>
        /// Applicable Scheme Transaction ID
        /// </summary>
        public string SchemeTrxId { get; }

        /// <summary>
        /// Specifies if the check has been done successfully or not.
        /// </summary>
        public Constants.AgeCheckResult AgeCheckResult { get; }

        /// <summary>
        /// The fraud score provided from ORSO.
        /// </summary>
        public string OwnRisk2Outcome { get; }

        /// <summary>
        /// Provides a String representing the TransactionInformation class.
        /// </summary>
        /// <returns>A String, containing all the possible fields for this TransactionInformation class.</returns>
        public override string ToString()
        {
            var result = new StringBuilder( "SIXmlTransactionInformation(" );
            // Enum fields equal to 0 and strings that are null or empty are left out. With
            // PosEntryMode 0 the output starts "SIXmlTransactionInformation( Cvm=...", since only
            // later fields carry a leading space.
            if (PosEntryMode != 0)
            {
                result.Append( "PosEntryMode=" ).Append( PosEntryMode );
            }
            if (Cvm != 0)
            {
                result.Append( " Cvm=" ).Append( Cvm );
            }
            if(MerchantAction != 0)
            {
                result.Append(" MerchantAction=").Append(MerchantAction);
            }
            // The null check together with the comparison to "" has the same effect as
            // string.IsNullOrEmpty.
            if (null != AuthCode && !"".Equals( AuthCode ))
            {
                result.Append( " AuthCode=" + AuthCode );
            }
            // Written even when null. A null TimeStamp appends nothing, leaving "timeStamp=" with
            // no value.
            result.Append( " timeStamp=" ).Append( TimeStamp );
            if (null != TransRef && !"".Equals( TransRef ))
            {
                result.Append( " TransRef=" + TransRef );
            }
            if (null != TransSeq && !"".Equals( TransSeq ))
            {
                result.Append( " transSeq=" ).Append( TransSeq );
            }
            // AcqId, PersonOid and NgvUsedFlag are value types and are always written, so a zero
            // id appears as "0".
            result.Append( " acqId=" ).Append( AcqId );
            if (null != SignatureInformation)
            {
                result.Append( " signatureInformation=" ).Append( SignatureInformation );
            }
            if (null != TrmTransRef && !"".Equals( TrmTransRef ))
            {
                result.Append( " trmTransRef=" ).Append( TrmTransRef );
            }
            if (null != AcqTransRef && !"".Equals( AcqTransRef ))
            {
                result.Append( " acqTransRef=" ).Append( AcqTransRef );
            }
            if (null != SixTrxRefNum && !"".Equals( SixTrxRefNum ))
            {
                result.Append( " sixTrxRefNum=" ).Append( SixTrxRefNum );
            }
            if (null != ClientIdentifier && !"".Equals( ClientIdentifier ))
            {
                result.Append( " clientIdentifier=" ).Append( ClientIdentifier );
            }
            if (null != AccountNumber && !"".Equals( AccountNumber ))
            {
                result.Append( " accountNumber=" ).Append( AccountNumber );
            }
            result.Append( " personOid=" ).Append( PersonOid );
            if (null != CardId && !"".Equals( CardId ))
            {
                result.Append( " cardId=" ).Append( CardId );
            }
            result.Append( " ngvUsedFlag=" ).Append( NgvUsedFlag );
            // These two strings are written without the null-or-empty check used above, so an
            // absent value shows as an empty entry.
            result.Append( " OmnichannelPaymentId=" ).Append( OmnichannelPaymentId );
            result.Append( " SchemeTrxId=" ).Append( SchemeTrxId );
            result.Append( ")" );

            if (0 != AgeCheckResult)
            {
                result.Append( " ageCheckResult=" ).Append( AgeCheckResult );
            }

            if( null != OwnRisk2Outcome && !"".Equals( OwnRisk2Outcome ) )
            {
                result.Append( " OwnRisk2Outcome=" ).Append( OwnRisk2Outcome );
            }

            return result.ToString();
        }
    }
}
