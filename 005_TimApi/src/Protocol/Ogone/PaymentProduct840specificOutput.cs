/*
 * Groups four optional nested containers for one payment product, a billing address, a customer
 * account, a customer address and protection eligibility, and maps them to and from a JsonNode.
 * Each field is set from the node only when its key is present and written back only when it is
 * non-null, so any subset of the four, including none, is valid. The copy constructor rebuilds
 * each nested container through that container's own copy constructor.
 * RedirectPaymentMethodSpecificOutput holds one of these under the key
 * "paymentProduct840SpecificOutput".
 */
using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    public class PaymentProduct840specificOutput : OgoneContainer
    {
        /// <summary>
        /// All four fields start null, and the default constructor leaves them that way, which
        /// gives an object whose toJsonNode yields a node with no children.
        /// </summary>
        private BillingAddress m_BillingAddress = null;
        private CustomerAccount m_CustomerAccount = null;
        private CustomerAddress m_CustomerAddress = null;
        private ProtectionEligibility m_ProtectionEligibility = null;

        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public PaymentProduct840specificOutput()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public PaymentProduct840specificOutput(
            PaymentProduct840specificOutput value
        )
        {
            // Each container is deep-copied only when set, so a copy never shares nested objects
            // with its source. A null value argument throws NullReferenceException here.
            m_BillingAddress = (value.m_BillingAddress != null ? new BillingAddress(value.m_BillingAddress) : null);
            m_CustomerAccount = (value.m_CustomerAccount != null ? new CustomerAccount(value.m_CustomerAccount) : null);
            m_CustomerAddress = (value.m_CustomerAddress != null ? new CustomerAddress(value.m_CustomerAddress) : null);
            m_ProtectionEligibility = (value.m_ProtectionEligibility != null ? new ProtectionEligibility(value.m_ProtectionEligibility) : null);
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public PaymentProduct840specificOutput(
            JsonNode node
        )
        {
            // Every key is optional: a node with only customerAccount, for example, leaves the
            // billing address, customer address and protection eligibility null.
            if (jsonHasChild(node, "billingAddress"))
            {
                // BillingAddress and CustomerAddress are separate types read from separate keys,
                // so filling one does not fill the other.
                m_BillingAddress = new BillingAddress(jsonGetChild(node, "billingAddress"));
            }
            if (jsonHasChild(node, "customerAccount"))
            {
                m_CustomerAccount = new CustomerAccount(jsonGetChild(node, "customerAccount"));
            }
            if (jsonHasChild(node, "customerAddress"))
            {
                m_CustomerAddress = new CustomerAddress(jsonGetChild(node, "customerAddress"));
            }
            if (jsonHasChild(node, "protectionEligibility"))
            {
                m_ProtectionEligibility = new ProtectionEligibility(jsonGetChild(node, "protectionEligibility"));
            }
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para> Gets or sets the 'billingAddress' property. </para>
        /// </summary>
        public BillingAddress BillingAddress
        {
            get
            {
                return m_BillingAddress;
            }
            set
            {
                m_BillingAddress = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'customerAccount' property. </para>
        /// </summary>
        public CustomerAccount CustomerAccount
        {
            get
            {
                return m_CustomerAccount;
            }
            set
            {
                m_CustomerAccount = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'customerAddress' property. </para>
        /// </summary>
        public CustomerAddress CustomerAddress
        {
            get
            {
                return m_CustomerAddress;
            }
            set
            {
                m_CustomerAddress = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'protectionEligibility' property. </para>
        /// </summary>
        public ProtectionEligibility ProtectionEligibility
        {
            get
            {
                return m_ProtectionEligibility;
            }
            set
            {
                m_ProtectionEligibility = value;
            }
        }
        #endregion Properties

        #region Instance methods

        /// <summary>
        /// Writes the four containers in field order, each only when it is non-null.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            // The node name uses a capital S ("paymentProduct840SpecificOutput") although the
            // class name does not, and it matches the key RedirectPaymentMethodSpecificOutput
            // reads and writes for this object. Renaming the class must not change this string.
            JsonNode node = new JsonNode("paymentProduct840SpecificOutput");

            // Null fields are skipped rather than written as null, so an empty object yields a
            // node with no children.
            if (m_BillingAddress != null)
            {
                jsonAddChild(node, "billingAddress", m_BillingAddress);
            }
            if (m_CustomerAccount != null)
            {
                jsonAddChild(node, "customerAccount", m_CustomerAccount);
            }
            if (m_CustomerAddress != null)
            {
                jsonAddChild(node, "customerAddress", m_CustomerAddress);
            }
            if (m_ProtectionEligibility != null)
            {
                jsonAddChild(node, "protectionEligibility", m_ProtectionEligibility);
            }

            return node;
        }
        #endregion Instance methods
    }
}
