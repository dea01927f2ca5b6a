/*
 * Holds SEPA direct debit output, a numeric payment product id, fraud results and one
 * product-specific sub-output, and converts it to and from a JsonNode. Each field is read only
 * when its key is present and written only when it is non-null, so an empty node and an empty
 * object map onto each other. The copy constructor deep-copies both nested containers.
 * PaymentOutput holds one of these under the "sepaDirectDebitPaymentMethodSpecificOutput" key.
 */
using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    public class SepaDirectDebitPaymentMethodSpecificOutput : OgoneContainer
    {
        /// <summary>
        /// Nullable so that an absent id is kept apart from 0; a stored 0 is still written by
        /// toJsonNode.
        /// </summary>
        private long? m_PaymentProductId = null;
        private FraudResults m_FraudResults = null;
        private PaymentProduct771specificOutput m_PaymentProduct771specificOutput = null;

        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public SepaDirectDebitPaymentMethodSpecificOutput()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public SepaDirectDebitPaymentMethodSpecificOutput(
            SepaDirectDebitPaymentMethodSpecificOutput value
        )
        {
            // long? copies by value, including null.
            m_PaymentProductId = value.m_PaymentProductId;
            // Deep copies made only when set; a null value argument throws NullReferenceException
            // before this line.
            m_FraudResults = (value.m_FraudResults != null ? new FraudResults(value.m_FraudResults) : null);
            m_PaymentProduct771specificOutput = (value.m_PaymentProduct771specificOutput != null ? new PaymentProduct771specificOutput(value.m_PaymentProduct771specificOutput) : null);
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public SepaDirectDebitPaymentMethodSpecificOutput(
            JsonNode node
        )
        {
            if (jsonHasChild(node, "paymentProductId"))
            {
                // Unboxing needs a boxed long exactly: a boxed 771L gives 771, while a boxed int
                // throws InvalidCastException.
                m_PaymentProductId = (long) jsonGetChild(node, "paymentProductId").getValue();
            }
            if (jsonHasChild(node, "fraudResults"))
            {
                m_FraudResults = new FraudResults(jsonGetChild(node, "fraudResults"));
            }
            // The key spells "SpecificOutput" with a capital S, matching the node name
            // PaymentProduct771specificOutput writes, while the field and class names use a
            // lowercase s.
            if (jsonHasChild(node, "paymentProduct771SpecificOutput"))
            {
                m_PaymentProduct771specificOutput = new PaymentProduct771specificOutput(jsonGetChild(node, "paymentProduct771SpecificOutput"));
            }
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para> Gets or sets the 'paymentProductId' property. </para>
        /// </summary>
        public long? PaymentProductId
        {
            get
            {
                return m_PaymentProductId;
            }
            set
            {
                m_PaymentProductId = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'fraudResults' property. </para>
        /// </summary>
        public FraudResults FraudResults
        {
            get
            {
                return m_FraudResults;
            }
            set
            {
                m_FraudResults = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'paymentProduct771SpecificOutput' property. </para>
        /// </summary>
        public PaymentProduct771specificOutput PaymentProduct771specificOutput
        {
            get
            {
                return m_PaymentProduct771specificOutput;
            }
            set
            {
                m_PaymentProduct771specificOutput = value;
            }
        }
        #endregion Properties

        #region Instance methods

        /// <summary>
        /// Builds a node named "sepaDirectDebitPaymentMethodSpecificOutput" and writes each of the
        /// three fields only when it is set.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("sepaDirectDebitPaymentMethodSpecificOutput");

            if (m_PaymentProductId != null)
            {
                // The cast unwraps the nullable and cannot fail here, because the null check above
                // has already passed.
                jsonAddChild(node, "paymentProductId", (long)m_PaymentProductId);
            }
            if (m_FraudResults != null)
            {
                jsonAddChild(node, "fraudResults", m_FraudResults);
            }
            if (m_PaymentProduct771specificOutput != null)
            {
                jsonAddChild(node, "paymentProduct771SpecificOutput", m_PaymentProduct771specificOutput);
            }

            return node;
        }
        #endregion Instance methods
    }
}
