using System.Collections.Generic;
using SOLVEFEN.TimApi.Constants;
using System.Text;


namespace SOLVEFEN.TimApi
{

    /// <summary>
    /// Data class contains the counter and totals xml data.
    /// </summary>
    public class CounterList
    {

        /// <summary>Type of the counter. </summary>
        internal CounterType m_counterType = CounterType.Unknown;
        public CounterType CounterType
        {
            get { return m_counterType; }
        }

        /// <summary>
        /// Value is increased by exactly one for each logged transaction.
        /// The range is from 1 to 999999 and a wraparound with 1 (not 0) applies.
        /// </summary>
        internal int m_seqCounter = 0;
        public int SeqCounter
        {
            get { return m_seqCounter; }
        }

        /// <summary>currency code</summary>
        internal string m_currency = "CHF";
        public string Currency
        {
            get { return m_currency; }
        }

        /// <summary>Recursive sub element definitions of this element<br />
        /// </summary>
        internal List<Counter> childNodes = new List<Counter>();
        internal void ClearChilds()
        {
            childNodes.Clear();
        }
        public List<Counter> Counters
        {
            get { return childNodes; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("CounterList(");

            // An Unknown counter type is left out, so the text then begins "CounterList(
            // seqCounter=...".
            if (m_counterType != CounterType.Unknown)
                sb.Append("counterType=" + m_counterType);

            sb.Append(" seqCounter=" + m_seqCounter);

            sb.Append(" counters=" + childNodes);

            // A null PrintData is appended as empty text, giving "printData=" with nothing after
            // it.
            sb.Append(" printData=" + PrintData);

            sb.Append(")");

            return sb.ToString();
        }
        /// <summary>
        /// This overload leaves PrintData null. The counters list is kept by reference, not copied,
        /// so ClearChilds also empties the caller's list.
        /// </summary>
        public CounterList(CounterType counterType, int seqCounter, List<Counter> counters)
        {
            m_counterType = counterType;
            m_seqCounter = seqCounter;
            childNodes = counters;
            PrintData = null;
        }
        /// <summary>
        /// Readonly and set only by the constructors. It is null when the three-argument one is
        /// used.
        /// </summary>
        public readonly PrintData PrintData;
        public CounterList(CounterType counterType, int seqCounter, List<Counter> counters, PrintData printData)
        {
            m_counterType = counterType;
            m_seqCounter = seqCounter;
            childNodes = counters;
            PrintData = printData;
        }
    }
}
