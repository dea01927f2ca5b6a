using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    /// <summary>
    /// Holds the single optional 'mandateReference'. When the key is missing, the field stays null
    /// and toJsonNode omits it, so an empty input node comes back as an empty node.
    /// </summary>
    public class PaymentProduct771specificOutput : OgoneContainer
    {
        private string m_MandateReference = null;

        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public PaymentProduct771specificOutput()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public PaymentProduct771specificOutput(
            PaymentProduct771specificOutput value
        )
        {
            // A plain assignment is enough here because strings are immutable. value must not be
            // null.
            m_MandateReference = value.m_MandateReference;
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public PaymentProduct771specificOutput(
            JsonNode node
        )
        {
            if (jsonHasChild(node, "mandateReference"))
            {
                m_MandateReference = (string) jsonGetChild(node, "mandateReference").getValue();
            }
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para> Gets or sets the 'mandateReference' property. </para>
        /// </summary>
        public string MandateReference
        {
            get
            {
                return m_MandateReference;
            }
            set
            {
                m_MandateReference = value;
            }
        }
        #endregion Properties

        #region Instance methods

        public override JsonNode toJsonNode()
        {
            // The node name spells 'SpecificOutput' with a capital S, unlike the class name. The
            // emitted name follows this string, not the class name.
            JsonNode node = new JsonNode("paymentProduct771SpecificOutput");

            if (m_MandateReference != null)
            {
                jsonAddChild(node, "mandateReference", m_MandateReference);
            }

            return node;
        }
        #endregion Instance methods
    }
}
