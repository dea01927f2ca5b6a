using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;
using System.Text;


namespace SOLVEFEN.TimApi
{
    /// <summary>Represents one counter for one payment method</summary>
    public class Counter
    {
        /// <seealso cref="CardProductType" />
        internal PaymentProtocol m_paymentProtocol;
        /// <seealso cref="CardProductType" />
        internal long m_acqId;
        /// <seealso cref="CardProductType" />
        public readonly CardProductType? CardProductType;
        /// <seealso cref="Totals" />
        internal List<Total> childNodes = new List<Total>();
        internal string m_brandName = "";
        internal int m_count;
        internal int m_countDcc;
        internal int m_countForeign;

        /// <summary>
        /// All values are stored as given. The totals list is kept by reference, not copied, so
        /// later changes to the caller's list show in Totals. ClearChilds empties the caller's list
        /// as well.
        /// </summary>
        public Counter(string brandName, PaymentProtocol paymentProtocol, CardProductType? cardProductType, long acqId, int count, int countDcc, int countForeign, List<Total> totals)
        {
            m_brandName = brandName;
            m_paymentProtocol = paymentProtocol;
            CardProductType = cardProductType;
            m_acqId = acqId;
            m_count = count;
            m_countDcc = countDcc;
            m_countForeign = countForeign;
            // This replaces the empty list from the field initializer. A null totals argument
            // leaves Totals null, which ToString tolerates.
            childNodes = totals;
        }
        /// <summary>
        /// Empties the shared totals list in place; the Counter keeps the same list object.
        /// </summary>
        internal void ClearChilds()
        {
            childNodes.Clear();
        }

        /// <summary>Brand name</summary>
        public string BrandName
        {
            get { return m_brandName; }
        }

        // getter functions (Properties) ------------------------------------------

        /// <summary>Payment protocol.
        /// Describes the processing platform how the acceptance is done:<br />
        /// - CONCARDIS_CONTACTLESS: local acceptance (issuing bank authorises locally on EMV card)<br />
        /// - CONCARDIS_PAYSERVE: authorisation by the payment network <br />
        /// - HOSTTERMINAL: authorisation over the private acquirer interface<br />
        /// - PEG: offline approval (older EMV terminals) <br />
        /// - OFFLINE: offline terminals <br />
        /// </summary>
        public PaymentProtocol PaymentProtocol
        {
            get { return m_paymentProtocol; }
        }

        /// <summary>Acquirer identification number</summary>
        public long AcqId
        {
            get { return m_acqId; }
        }

        /// <summary>Number of transactions</summary>
        public int Count
        {
            get { return m_count; }
        }

        /// <summary>Number of DCC transactions. See general description.<br />
        /// This attribute is not available when "moto" is true for this Host. For other hosts it is set to 0 when "moto" is true.
        /// </summary>
        public int CountDcc
        {
            get { return m_countDcc; }
        }

        /// <summary>Number of FOREIGN transactions. See general description.<br />
        /// This attribute is not available when "moto" is true for this Host. For other hosts it is set to 0 when "moto" is true.
        /// </summary>
        public int CountForeign
        {
            get { return m_countForeign; }
        }

        /// <summary>Recursive sub element definitions of this element<br />
        /// </summary>
        public List<Total> Totals
        {
            get { return childNodes; }
        }

        /// <summary>
        /// Brand name and card product type appear only when set. The counts always appear,
        /// including zero. Each Total follows in list order, using its own ToString.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Counter(");

            if (!string.IsNullOrEmpty(m_brandName))
                sb.Append("brandName=" + m_brandName);

            // No separator comes before this when the brand name is skipped, so the text then
            // reads "Counter( paymentProtocol=...".
            sb.Append(" paymentProtocol=" + m_paymentProtocol);

            if (CardProductType != null)
                sb.Append(" cardProductType=" + CardProductType);

            sb.Append(" acqId=" + m_acqId);

            sb.Append(" count=" + m_count);

            sb.Append(" countDcc=" + m_countDcc);

            sb.Append(" countForeign=" + m_countForeign);

            if (childNodes != null)
            {
                foreach (Total total in childNodes)
                {
                    sb.Append(total.ToString());
                }
            }

            return sb.ToString();
        }
    }
}
