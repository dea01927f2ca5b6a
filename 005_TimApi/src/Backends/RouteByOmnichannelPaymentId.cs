/*
 * A routing rule that sends transactions carrying an omnichannel reference to a given backend.
 * Each criterion left null, or -1 for the acquirer ID, acts as a wildcard. A reference matches
 * only if it agrees with every criterion that is set.
 */
using System;

namespace SOLVEFEN.TimApi.Backends
{
    internal class RouteByOmnichannelPaymentId
    {
        public RouteByOmnichannelPaymentId(OmnichannelReference.SourceID? sourceID, long acqID, OmnichannelReference.ReferenceType? refType, SOLVEFEN.TimApi.Constants.TransactionType? transactionType, Backend backend)
        {
            // A backend is required, but every match criterion may be left open.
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

        public OmnichannelReference.SourceID? SourceID { get; private set; }
        public long AcqID { get; private set; }
        public OmnichannelReference.ReferenceType? RefType { get; private set; }
        public SOLVEFEN.TimApi.Constants.TransactionType? TransactionType { get; private set; }
        public Backend Backend { get; private set; }

        public bool matches(OmnichannelReference omnichannelReference, SOLVEFEN.TimApi.Constants.TransactionType? transactionType)
        {
            if ((SourceID != null) && (omnichannelReference.SrcID != SourceID))
            {
                return false;
            }
            // -1 means any acquirer. Any other value must equal the reference's acquirer ID
            // exactly.
            if ((AcqID != -1) && (omnichannelReference.AcqID != AcqID))
            {
                return false;
            }
            if ((RefType != null) && (omnichannelReference.RefType != RefType))
            {
                return false;
            }
            // The transaction type can only reject a match when both the rule and the caller
            // supply one. A caller passing null therefore matches rules for any type.
            if ((TransactionType != null) && (transactionType != null) && (transactionType != TransactionType))
            {
                return false;
            }
            return true;
        }
    }
}
