using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    /// <summary>
    /// Both fields are optional. A key missing from the JSON leaves its field null, and null fields
    /// are left out on serialisation, so absent keys stay absent after a round trip.
    /// </summary>
    public class HostedCheckoutSpecificOutput : OgoneContainer
    {
        private string m_HostedCheckoutId = null;
        private string m_Variant = null;

        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public HostedCheckoutSpecificOutput()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public HostedCheckoutSpecificOutput(
            HostedCheckoutSpecificOutput value
        )
        {
            // Strings are immutable, so copying the references gives an independent copy.
            m_HostedCheckoutId = value.m_HostedCheckoutId;
            m_Variant = value.m_Variant;
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public HostedCheckoutSpecificOutput(
            JsonNode node
        )
        {
            // The presence checks let either key be missing without failing. Each check pairs with
            // the null check in toJsonNode.
            if (jsonHasChild(node, "hostedCheckoutId"))
            {
                m_HostedCheckoutId = (string) jsonGetChild(node, "hostedCheckoutId").getValue();
            }
            if (jsonHasChild(node, "variant"))
            {
                m_Variant = (string) jsonGetChild(node, "variant").getValue();
            }
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para> Gets or sets the 'hostedCheckoutId' property. </para>
        /// </summary>
        public string HostedCheckoutId
        {
            get
            {
                return m_HostedCheckoutId;
            }
            set
            {
                m_HostedCheckoutId = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'variant' property. </para>
        /// </summary>
        public string Variant
        {
            get
            {
                return m_Variant;
            }
            set
            {
                m_Variant = value;
            }
        }
        #endregion Properties

        #region Instance methods

        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("hostedCheckoutSpecificOutput");

            // Leaving out null fields keeps the output in the same shape the JSON constructor
            // accepts.
            if (m_HostedCheckoutId != null)
            {
                jsonAddChild(node, "hostedCheckoutId", m_HostedCheckoutId);
            }
            if (m_Variant != null)
            {
                jsonAddChild(node, "variant", m_Variant);
            }

            return node;
        }
        #endregion Instance methods
    }
}
