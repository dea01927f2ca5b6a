/*
 * Holds redirect-style payment output, a numeric payment product id, fraud results, three
 * product-specific sub-outputs, a payment option and a token, and converts it to and from a
 * JsonNode. All seven fields are optional: the JSON constructor sets one only when its key is
 * present, and toJsonNode writes one only when it is non-null. The copy constructor deep-copies
 * the nested containers and copies the id and strings directly. PaymentOutput holds one of these
 * under the "redirectPaymentMethodSpecificOutput" key.
 */
using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    public class RedirectPaymentMethodSpecificOutput : OgoneContainer
    {
        /// <summary>
        /// Nullable so that a missing id (null) stays distinct from an id of 0; toJsonNode writes 0
        /// but skips null.
        /// </summary>
        private long? m_PaymentProductId = null;
        private FraudResults m_FraudResults = null;
        private PaymentProduct840specificOutput m_PaymentProduct840specificOutput = null;
        /// <summary>
        /// The JSON key for this field is "paymentproduct5500SpecificOutput" with a lowercase p,
        /// unlike its two sibling keys. Reading and writing both use that exact spelling, so
        /// changing one side alone would make the value vanish on a round trip.
        /// </summary>
        private Paymentproduct5500specificOutput m_Paymentproduct5500specificOutput = null;
        private PaymentProduct5402specificOutput m_PaymentProduct5402specificOutput = null;
        private string m_PaymentOption = null;
        private string m_Token = null;

        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public RedirectPaymentMethodSpecificOutput()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public RedirectPaymentMethodSpecificOutput(
            RedirectPaymentMethodSpecificOutput value
        )
        {
            // long? is a value type, so the id is copied along with its null state.
            m_PaymentProductId = value.m_PaymentProductId;
            // Nested containers are rebuilt only when set, so the copy and the source never share
            // FraudResults or any product-specific output.
            m_FraudResults = (value.m_FraudResults != null ? new FraudResults(value.m_FraudResults) : null);
            m_PaymentProduct840specificOutput = (value.m_PaymentProduct840specificOutput != null ? new PaymentProduct840specificOutput(value.m_PaymentProduct840specificOutput) : null);
            m_Paymentproduct5500specificOutput = (value.m_Paymentproduct5500specificOutput != null ? new Paymentproduct5500specificOutput(value.m_Paymentproduct5500specificOutput) : null);
            m_PaymentProduct5402specificOutput = (value.m_PaymentProduct5402specificOutput != null ? new PaymentProduct5402specificOutput(value.m_PaymentProduct5402specificOutput) : null);
            m_PaymentOption = value.m_PaymentOption;
            m_Token = value.m_Token;
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public RedirectPaymentMethodSpecificOutput(
            JsonNode node
        )
        {
            if (jsonHasChild(node, "paymentProductId"))
            {
                // The cast unboxes the node value and needs a boxed long exactly. A boxed 5402L
                // gives 5402, while a boxed int throws InvalidCastException.
                m_PaymentProductId = (long) jsonGetChild(node, "paymentProductId").getValue();
            }
            if (jsonHasChild(node, "fraudResults"))
            {
                m_FraudResults = new FraudResults(jsonGetChild(node, "fraudResults"));
            }
            // Keys are matched by exact spelling. The 840 and 5402 keys use
            // "paymentProduct…SpecificOutput", and the 5500 key below uses "paymentproduct…".
            if (jsonHasChild(node, "paymentProduct840SpecificOutput"))
            {
                m_PaymentProduct840specificOutput = new PaymentProduct840specificOutput(jsonGetChild(node, "paymentProduct840SpecificOutput"));
            }
            // Each product-specific output is read independently of paymentProductId. Nothing here
            // checks that the id and the sub-output present agree, or that only one sub-output is
            // set.
            if (jsonHasChild(node, "paymentproduct5500SpecificOutput"))
            {
                m_Paymentproduct5500specificOutput = new Paymentproduct5500specificOutput(jsonGetChild(node, "paymentproduct5500SpecificOutput"));
            }
            if (jsonHasChild(node, "paymentProduct5402SpecificOutput"))
            {
                m_PaymentProduct5402specificOutput = new PaymentProduct5402specificOutput(jsonGetChild(node, "paymentProduct5402SpecificOutput"));
            }
            if (jsonHasChild(node, "paymentOption"))
            {
                // Reference casts: a null value gives null, and a non-string value throws
                // InvalidCastException.
                m_PaymentOption = (string) jsonGetChild(node, "paymentOption").getValue();
            }
            if (jsonHasChild(node, "token"))
            {
                m_Token = (string) jsonGetChild(node, "token").getValue();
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
        /// <para> Gets or sets the 'paymentProduct840SpecificOutput' property. </para>
        /// </summary>
        public PaymentProduct840specificOutput PaymentProduct840specificOutput
        {
            get
            {
                return m_PaymentProduct840specificOutput;
            }
            set
            {
                m_PaymentProduct840specificOutput = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'paymentproduct5500SpecificOutput' property. </para>
        /// </summary>
        public Paymentproduct5500specificOutput Paymentproduct5500specificOutput
        {
            get
            {
                return m_Paymentproduct5500specificOutput;
            }
            set
            {
                m_Paymentproduct5500specificOutput = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'paymentProduct5402SpecificOutput' property. </para>
        /// </summary>
        public PaymentProduct5402specificOutput PaymentProduct5402specificOutput
        {
            get
            {
                return m_PaymentProduct5402specificOutput;
            }
            set
            {
                m_PaymentProduct5402specificOutput = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'paymentOption' property. </para>
        /// </summary>
        public string PaymentOption
        {
            get
            {
                return m_PaymentOption;
            }
            set
            {
                m_PaymentOption = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'token' property. </para>
        /// </summary>
        public string Token
        {
            get
            {
                return m_Token;
            }
            set
            {
                m_Token = value;
            }
        }
        #endregion Properties

        #region Instance methods

        /// <summary>
        /// Builds a node named "redirectPaymentMethodSpecificOutput" and adds each non-null field
        /// in declaration order, using the same keys the JSON constructor reads.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("redirectPaymentMethodSpecificOutput");

            if (m_PaymentProductId != null)
            {
                // Unwrapping the nullable is safe only because of the null check above; it passes
                // a plain long to jsonAddChild.
                jsonAddChild(node, "paymentProductId", (long)m_PaymentProductId);
            }
            if (m_FraudResults != null)
            {
                jsonAddChild(node, "fraudResults", m_FraudResults);
            }
            if (m_PaymentProduct840specificOutput != null)
            {
                jsonAddChild(node, "paymentProduct840SpecificOutput", m_PaymentProduct840specificOutput);
            }
            if (m_Paymentproduct5500specificOutput != null)
            {
                // Uses the same lowercase-p key as the constructor, which keeps this field
                // readable after a round trip.
                jsonAddChild(node, "paymentproduct5500SpecificOutput", m_Paymentproduct5500specificOutput);
            }
            if (m_PaymentProduct5402specificOutput != null)
            {
                jsonAddChild(node, "paymentProduct5402SpecificOutput", m_PaymentProduct5402specificOutput);
            }
            if (m_PaymentOption != null)
            {
                jsonAddChild(node, "paymentOption", m_PaymentOption);
            }
            if (m_Token != null)
            {
                jsonAddChild(node, "token", m_Token);
            }

            // Every call builds a new node, so callers may change it without affecting later
            // calls.
            return node;
        }
        #endregion Instance methods
    }
}
