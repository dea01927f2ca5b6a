/*
 * A routing rule that maps one terminal transaction reference type to a backend. Both the type and
 * the backend must be given, and a reference matches only when its type is exactly equal.
 */
using System;

namespace SOLVEFEN.TimApi.Backends
{
    internal class RouteByReferenceNumber
    {
        private TrmTransRef.ReferenceType? referenceType = null;
        private Backend backend = null;

        public RouteByReferenceNumber(TrmTransRef.ReferenceType? referenceType, Backend backend)
        {
            // Unlike the other route kinds, the reference type is mandatory here, so this rule
            // never acts as a wildcard.
            if ((referenceType == null) || (backend == null))
            {
                throw new ArgumentException();
            }
            this.referenceType = referenceType;
            this.backend = backend;
        }

        public TrmTransRef.ReferenceType? getReferenceType()
        {
            return referenceType;
        }

        public Backend getBackend()
        {
            return backend;
        }

        public bool matches(TrmTransRef referenceNumber)
        {
            return referenceNumber.getType() == referenceType;
        }
    }
}
