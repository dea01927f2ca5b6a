using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    /// <summary>
    /// Wraps an optional 'payment'. If the key is missing, Payment stays null and toJsonNode
    /// produces an empty 'paymentResult' node, so callers must check Payment for null.
    /// </summary>
    public class PaymentResult : OgoneContainer
    {
        private Payment m_Payment = null;
        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public PaymentResult()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public PaymentResult(
            PaymentResult value
        )
        {
            // Deep copy through Payment's copy constructor, so the two results do not share a
            // Payment instance. value must not be null.
            m_Payment = (value.m_Payment != null ? new Payment(value.m_Payment) : null);
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public PaymentResult(
            JsonNode node
        )
        {
            if (jsonHasChild(node, "payment"))
            {
                m_Payment = new Payment(jsonGetChild(node, "payment"));
            }
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para> Gets or sets the 'payment' property. </para>
        /// </summary>
        public Payment Payment
        {
            get
            {
                return m_Payment;
            }
            set
            {
                m_Payment = value;
            }
        }
        #endregion Properties

        #region Instance methods

        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("paymentResult");

            if (m_Payment != null)
            {
                jsonAddChild(node, "payment", m_Payment);
            }

            return node;
        }
        #endregion Instance methods
    }
}
