/*
 * Holds the output details of a payment: the amount, merchant parameters, references, the amount
 * paid, the customer, one field for each payment-method-specific output type, the payment method,
 * status and id, and maps them to and from a JsonNode. amountOfMoney is treated as mandatory: it
 * is read without a presence check and always written. Every other field is optional: it is read
 * only when its key exists and written only when it is non-null. The copy constructor deep-copies
 * nested containers through their own copy constructors and copies strings and the nullable amount
 * directly. Payment holds one of these under the "paymentOutput" key.
 */
using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    public class PaymentOutput : OgoneContainer
    {
        private AmountOfMoney m_AmountOfMoney = null;
        private string m_MerchantParameters = null;
        private References m_References = null;
        /// <summary>
        /// Nullable so that an absent amount (null) stays distinct from an amount of zero.
        /// toJsonNode tests against null, not zero, so a paid amount of 0 is still written.
        /// </summary>
        private long? m_AmountPaid = null;
        private Customer m_Customer = null;
        /// <summary>
        /// These four method-specific output fields are parsed and written independently of one
        /// another. Nothing here ties them to m_PaymentMethod or requires that exactly one of them
        /// be set.
        /// </summary>
        private CardPaymentMethodSpecificOutput m_CardPaymentMethodSpecificOutput = null;
        private MobilePaymentMethodSpecificOutput m_MobilePaymentMethodSpecificOutput = null;
        private string m_PaymentMethod = null;
        private RedirectPaymentMethodSpecificOutput m_RedirectPaymentMethodSpecificOutput = null;
        private SepaDirectDebitPaymentMethodSpecificOutput m_SepaDirectDebitPaymentMethodSpecificOutput = null;
        private string m_Status = null;
        private StatusOutput m_StatusOutput = null;
        private string m_Id = null;

        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public PaymentOutput()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public PaymentOutput(
            PaymentOutput value
        )
        {
            // Null-guarded deep copy: a present AmountOfMoney is rebuilt through its copy
            // constructor, and a null one stays null. A null value argument throws
            // NullReferenceException here, before any field is set.
            m_AmountOfMoney = (value.m_AmountOfMoney != null ? new AmountOfMoney(value.m_AmountOfMoney) : null);
            m_MerchantParameters = value.m_MerchantParameters;
            m_References = (value.m_References != null ? new References(value.m_References) : null);
            // long? is a value type, so this assignment copies the number together with its null
            // state; the two objects never share it.
            m_AmountPaid = value.m_AmountPaid;
            m_Customer = (value.m_Customer != null ? new Customer(value.m_Customer) : null);
            // The method-specific outputs are each copied on their own, so a copy keeps exactly
            // the subset that was set on the source.
            m_CardPaymentMethodSpecificOutput = (value.m_CardPaymentMethodSpecificOutput != null ? new CardPaymentMethodSpecificOutput(value.m_CardPaymentMethodSpecificOutput) : null);
            m_MobilePaymentMethodSpecificOutput = (value.m_MobilePaymentMethodSpecificOutput != null ? new MobilePaymentMethodSpecificOutput(value.m_MobilePaymentMethodSpecificOutput) : null);
            m_PaymentMethod = value.m_PaymentMethod;
            m_RedirectPaymentMethodSpecificOutput = (value.m_RedirectPaymentMethodSpecificOutput != null ? new RedirectPaymentMethodSpecificOutput(value.m_RedirectPaymentMethodSpecificOutput) : null);
            m_SepaDirectDebitPaymentMethodSpecificOutput = (value.m_SepaDirectDebitPaymentMethodSpecificOutput != null ? new SepaDirectDebitPaymentMethodSpecificOutput(value.m_SepaDirectDebitPaymentMethodSpecificOutput) : null);
            m_Status = value.m_Status;
            m_StatusOutput = (value.m_StatusOutput != null ? new StatusOutput(value.m_StatusOutput) : null);
            m_Id = value.m_Id;
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public PaymentOutput(
            JsonNode node
        )
        {
            // Unlike every other key, amountOfMoney is read without a jsonHasChild check, so the
            // node is expected to carry it. What happens when it is missing depends on
            // jsonGetChild and the AmountOfMoney JSON constructor.
            m_AmountOfMoney = new AmountOfMoney(jsonGetChild(node, "amountOfMoney"));
            if (jsonHasChild(node, "merchantParameters"))
            {
                // Reference cast: a null node value gives null, and a non-string value throws
                // InvalidCastException.
                m_MerchantParameters = (string) jsonGetChild(node, "merchantParameters").getValue();
            }
            if (jsonHasChild(node, "references"))
            {
                m_References = new References(jsonGetChild(node, "references"));
            }
            if (jsonHasChild(node, "amountPaid"))
            {
                // The (long) cast unboxes the node value, and C# unboxing demands the exact boxed
                // type. A boxed 1500L yields m_AmountPaid = 1500, while a boxed int or double
                // throws InvalidCastException even when the number would fit. The result is then
                // widened to long?.
                m_AmountPaid = (long) jsonGetChild(node, "amountPaid").getValue();
            }
            if (jsonHasChild(node, "customer"))
            {
                m_Customer = new Customer(jsonGetChild(node, "customer"));
            }
            // Each method-specific block is built only when its own key is present. A node
            // carrying, say, only cardPaymentMethodSpecificOutput leaves the mobile, redirect and
            // SEPA fields null.
            if (jsonHasChild(node, "cardPaymentMethodSpecificOutput"))
            {
                m_CardPaymentMethodSpecificOutput = new CardPaymentMethodSpecificOutput(jsonGetChild(node, "cardPaymentMethodSpecificOutput"));
            }
            if (jsonHasChild(node, "mobilePaymentMethodSpecificOutput"))
            {
                m_MobilePaymentMethodSpecificOutput = new MobilePaymentMethodSpecificOutput(jsonGetChild(node, "mobilePaymentMethodSpecificOutput"));
            }
            if (jsonHasChild(node, "paymentMethod"))
            {
                m_PaymentMethod = (string) jsonGetChild(node, "paymentMethod").getValue();
            }
            if (jsonHasChild(node, "redirectPaymentMethodSpecificOutput"))
            {
                m_RedirectPaymentMethodSpecificOutput = new RedirectPaymentMethodSpecificOutput(jsonGetChild(node, "redirectPaymentMethodSpecificOutput"));
            }
            if (jsonHasChild(node, "sepaDirectDebitPaymentMethodSpecificOutput"))
            {
                m_SepaDirectDebitPaymentMethodSpecificOutput = new SepaDirectDebitPaymentMethodSpecificOutput(jsonGetChild(node, "sepaDirectDebitPaymentMethodSpecificOutput"));
            }
            // Payment also has status and statusOutput fields. These here are read only from this
            // node, and nothing keeps the two levels in step.
            if (jsonHasChild(node, "status"))
            {
                m_Status = (string) jsonGetChild(node, "status").getValue();
            }
            // StatusOutput parses its own subtree; this constructor only decides whether that
            // subtree exists.
            if (jsonHasChild(node, "statusOutput"))
            {
                m_StatusOutput = new StatusOutput(jsonGetChild(node, "statusOutput"));
            }
            if (jsonHasChild(node, "id"))
            {
                m_Id = (string) jsonGetChild(node, "id").getValue();
            }
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para> Gets or sets the 'amountOfMoney' property. </para>
        /// </summary>
        public AmountOfMoney AmountOfMoney
        {
            get
            {
                return m_AmountOfMoney;
            }
            set
            {
                m_AmountOfMoney = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'merchantParameters' property. </para>
        /// </summary>
        public string MerchantParameters
        {
            get
            {
                return m_MerchantParameters;
            }
            set
            {
                m_MerchantParameters = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'references' property. </para>
        /// </summary>
        public References References
        {
            get
            {
                return m_References;
            }
            set
            {
                m_References = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'amountPaid' property. </para>
        /// </summary>
        public long? AmountPaid
        {
            get
            {
                return m_AmountPaid;
            }
            set
            {
                m_AmountPaid = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'customer' property. </para>
        /// </summary>
        public Customer Customer
        {
            get
            {
                return m_Customer;
            }
            set
            {
                m_Customer = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'cardPaymentMethodSpecificOutput' property.
        ///          </para>
        /// </summary>
        public CardPaymentMethodSpecificOutput CardPaymentMethodSpecificOutput
        {
            get
            {
                return m_CardPaymentMethodSpecificOutput;
            }
            set
            {
                m_CardPaymentMethodSpecificOutput = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'mobilePaymentMethodSpecificOutput' property.
        ///          </para>
        /// </summary>
        public MobilePaymentMethodSpecificOutput MobilePaymentMethodSpecificOutput
        {
            get
            {
                return m_MobilePaymentMethodSpecificOutput;
            }
            set
            {
                m_MobilePaymentMethodSpecificOutput = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'paymentMethod' property. </para>
        /// </summary>
        public string PaymentMethod
        {
            get
            {
                return m_PaymentMethod;
            }
            set
            {
                m_PaymentMethod = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'redirectPaymentMethodSpecificOutput'
        ///          property. </para>
        /// </summary>
        public RedirectPaymentMethodSpecificOutput RedirectPaymentMethodSpecificOutput
        {
            get
            {
                return m_RedirectPaymentMethodSpecificOutput;
            }
            set
            {
                m_RedirectPaymentMethodSpecificOutput = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the
        ///          'sepaDirectDebitPaymentMethodSpecificOutput' property. </para>
        /// </summary>
        public SepaDirectDebitPaymentMethodSpecificOutput SepaDirectDebitPaymentMethodSpecificOutput
        {
            get
            {
                return m_SepaDirectDebitPaymentMethodSpecificOutput;
            }
            set
            {
                m_SepaDirectDebitPaymentMethodSpecificOutput = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'status' property. </para>
        /// </summary>
        public string Status
        {
            get
            {
                return m_Status;
            }
            set
            {
                m_Status = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'statusOutput' property. </para>
        /// </summary>
        public StatusOutput StatusOutput
        {
            get
            {
                return m_StatusOutput;
            }
            set
            {
                m_StatusOutput = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'id' property. </para>
        /// </summary>
        public string Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }
        #endregion Properties

        #region Instance methods

        /// <summary>
        /// Builds a node named "paymentOutput", the key under which Payment stores this object, and
        /// adds children in field declaration order.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("paymentOutput");

            // Added without a null check, so an instance from the default constructor, or one
            // whose AmountOfMoney was set to null, passes null here. The result then depends on
            // how jsonAddChild handles a null container.
            jsonAddChild(node, "amountOfMoney", m_AmountOfMoney);
            if (m_MerchantParameters != null)
            {
                jsonAddChild(node, "merchantParameters", m_MerchantParameters);
            }
            if (m_References != null)
            {
                jsonAddChild(node, "references", m_References);
            }
            // Comparing a long? with null tests HasValue, so 0 passes the check and is written
            // while an unset amount is skipped.
            if (m_AmountPaid != null)
            {
                // The cast unwraps the nullable. It is reached only after the null check, so it
                // cannot throw InvalidOperationException, and it passes a plain long to
                // jsonAddChild.
                jsonAddChild(node, "amountPaid", (long)m_AmountPaid);
            }
            if (m_Customer != null)
            {
                jsonAddChild(node, "customer", m_Customer);
            }
            // Each method-specific output is written under the same key the JSON constructor reads
            // it from, so reading then writing keeps the key names unchanged.
            if (m_CardPaymentMethodSpecificOutput != null)
            {
                jsonAddChild(node, "cardPaymentMethodSpecificOutput", m_CardPaymentMethodSpecificOutput);
            }
            if (m_MobilePaymentMethodSpecificOutput != null)
            {
                jsonAddChild(node, "mobilePaymentMethodSpecificOutput", m_MobilePaymentMethodSpecificOutput);
            }
            if (m_PaymentMethod != null)
            {
                jsonAddChild(node, "paymentMethod", m_PaymentMethod);
            }
            if (m_RedirectPaymentMethodSpecificOutput != null)
            {
                jsonAddChild(node, "redirectPaymentMethodSpecificOutput", m_RedirectPaymentMethodSpecificOutput);
            }
            if (m_SepaDirectDebitPaymentMethodSpecificOutput != null)
            {
                jsonAddChild(node, "sepaDirectDebitPaymentMethodSpecificOutput", m_SepaDirectDebitPaymentMethodSpecificOutput);
            }
            // Status is written as a plain string child, and StatusOutput below is written as a
            // nested node.
            if (m_Status != null)
            {
                jsonAddChild(node, "status", m_Status);
            }
            if (m_StatusOutput != null)
            {
                jsonAddChild(node, "statusOutput", m_StatusOutput);
            }
            if (m_Id != null)
            {
                jsonAddChild(node, "id", m_Id);
            }

            // The caller owns the returned node. Each call builds a new one, so repeated calls do
            // not share children.
            return node;
        }
        #endregion Instance methods
    }
}
