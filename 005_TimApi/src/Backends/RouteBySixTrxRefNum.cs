/*
 * A routing rule that sends transactions carrying a SIX transaction reference to a given backend.
 * Source, reference type and transaction type may be null and the acquirer ID may be -1, each
 * meaning "any". RoutingLogic checks these rules in the order they were added and uses the first
 * that matches.
 */
using System;

namespace SOLVEFEN.TimApi.Backends
{
    internal class RouteBySixTrxRefNum
    {
        public RouteBySixTrxRefNum(SixTransactionReference.SourceID? sourceID, long acqID, SixTransactionReference.ReferenceType? refType, SOLVEFEN.TimApi.Constants.TransactionType? transactionType, Backend backend)
        {
            // Only the backend is mandatory. A rule with every criterion open matches every
            // reference.
            if (backend == null)
            {
                throw new ArgumentException();
            }
            this.SourceID = sourceID;
            this.AcqID = acqID;
            this.RefType = refType;
            this.TransactionType = transactionType;
            this.Backend = backend;
        }

        public SixTransactionReference.SourceID? SourceID { get; private set; }
        public long AcqID { get; private set; }
        public SixTransactionReference.ReferenceType? RefType { get; private set; }
        public SOLVEFEN.TimApi.Constants.TransactionType? TransactionType { get; private set; }
        public Backend Backend { get; private set; }

        public bool matches(SixTransactionReference sixTrxRefNum, SOLVEFEN.TimApi.Constants.TransactionType? transactionType)
        {
            if ((SourceID != null) && (sixTrxRefNum.SrcID != SourceID))
            {
                return false;
            }
            if ((AcqID != -1) && (sixTrxRefNum.AcqID != AcqID))
            {
                return false;
            }
            if ((RefType != null) && (sixTrxRefNum.RefType != RefType))
            {
                return false;
            }
            // When the caller passes no transaction type, as routeSixTransRef does, a rule
            // restricted to one type still matches.
            if ((TransactionType != null) && (transactionType != null) && (transactionType != TransactionType))
            {
                return false;
            }
            return true;
        }
    }
}
