/*
 * Holds one payment record as five optional values, the id and status strings plus three nested
 * containers, and converts it to and from the JsonNode tree that the other Ogone containers use.
 * The JSON constructor sets a field only when its key is present, so an absent key leaves that
 * field null. toJsonNode writes a key only for a non-null field, so unset values are left out
 * rather than written as null. The copy constructor rebuilds each nested container through that
 * container's own copy constructor and shares the immutable strings. PaymentResult holds one of
 * these under the "payment" key.
 */
using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    public class Payment : OgoneContainer
    {
        private HostedCheckoutSpecificOutput m_HostedCheckoutSpecificOutput = null;
        private PaymentOutput m_PaymentOutput = null;
        private string m_Status = null;
        private StatusOutput m_StatusOutput = null;
        private string m_Id = null;

        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public Payment()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public Payment(
            Payment value
        )
        {
            // Each nested container is rebuilt through its own copy constructor, so changing a
            // copy's nested objects leaves the source untouched, and a null source field stays
            // null. Passing a null value throws NullReferenceException at this first dereference.
            m_HostedCheckoutSpecificOutput = (value.m_HostedCheckoutSpecificOutput != null ? new HostedCheckoutSpecificOutput(value.m_HostedCheckoutSpecificOutput) : null);
            m_PaymentOutput = (value.m_PaymentOutput != null ? new PaymentOutput(value.m_PaymentOutput) : null);
            // Strings are immutable in C#, so sharing the reference is as good as copying the
            // text.
            m_Status = value.m_Status;
            m_StatusOutput = (value.m_StatusOutput != null ? new StatusOutput(value.m_StatusOutput) : null);
            m_Id = value.m_Id;
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public Payment(
            JsonNode node
        )
        {
            // Every key is tested with jsonHasChild before it is read, so a node that has none of
            // these keys yields an object whose fields are all null, the same state the default
            // constructor leaves.
            if (jsonHasChild(node, "hostedCheckoutSpecificOutput"))
            {
                m_HostedCheckoutSpecificOutput = new HostedCheckoutSpecificOutput(jsonGetChild(node, "hostedCheckoutSpecificOutput"));
            }
            if (jsonHasChild(node, "paymentOutput"))
            {
                m_PaymentOutput = new PaymentOutput(jsonGetChild(node, "paymentOutput"));
            }
            if (jsonHasChild(node, "status"))
            {
                // This is a reference cast, not a conversion: a null node value gives null, and
                // any value that is not a string makes the cast throw InvalidCastException.
                m_Status = (string) jsonGetChild(node, "status").getValue();
            }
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
        /// <para> Gets or sets the 'hostedCheckoutSpecificOutput' property. </para>
        /// </summary>
        public HostedCheckoutSpecificOutput HostedCheckoutSpecificOutput
        {
            get
            {
                return m_HostedCheckoutSpecificOutput;
            }
            set
            {
                m_HostedCheckoutSpecificOutput = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'paymentOutput' property. </para>
        /// </summary>
        public PaymentOutput PaymentOutput
        {
            get
            {
                return m_PaymentOutput;
            }
            set
            {
                m_PaymentOutput = value;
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
        /// Keys are added in field declaration order, and each only when its field is non-null. An
        /// object read from a node therefore emits keys only for the fields that were read or later
        /// set.
        /// </summary>
        public override JsonNode toJsonNode()
        {
            // The node name "payment" is the same key PaymentResult uses when it reads and writes
            // this object.
            JsonNode node = new JsonNode("payment");

            if (m_HostedCheckoutSpecificOutput != null)
            {
                jsonAddChild(node, "hostedCheckoutSpecificOutput", m_HostedCheckoutSpecificOutput);
            }
            if (m_PaymentOutput != null)
            {
                jsonAddChild(node, "paymentOutput", m_PaymentOutput);
            }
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

            return node;
        }
        #endregion Instance methods
    }
}
