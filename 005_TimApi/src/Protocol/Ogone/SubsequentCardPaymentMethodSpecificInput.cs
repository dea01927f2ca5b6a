using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    /// <summary>
    /// Input block of three string settings, all required when parsed from a node.
    /// </summary>
    public class SubsequentCardPaymentMethodSpecificInput : OgoneContainer
    {
        private string m_AuthorizationMode = null;
        private string m_TransactionChannel = null;
        private string m_SubsequentType = null;

        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public SubsequentCardPaymentMethodSpecificInput()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public SubsequentCardPaymentMethodSpecificInput(
            SubsequentCardPaymentMethodSpecificInput value
        )
        {
            // All three fields are immutable strings, so copying the references gives an
            // independent object.
            m_AuthorizationMode = value.m_AuthorizationMode;
            m_TransactionChannel = value.m_TransactionChannel;
            m_SubsequentType = value.m_SubsequentType;
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public SubsequentCardPaymentMethodSpecificInput(
            JsonNode node
        )
        {
            // All three keys are read without a presence check, so the node must carry each of
            // them; the cast to string accepts only a string or null.
            m_AuthorizationMode = (string) jsonGetChild(node, "authorizationMode").getValue();
            m_TransactionChannel = (string) jsonGetChild(node, "transactionChannel").getValue();
            // Values are stored as received; no check against allowed values happens here.
            m_SubsequentType = (string) jsonGetChild(node, "subsequentType").getValue();
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// <para> Gets or sets the 'authorizationMode' property. </para>
        /// </summary>
        public string AuthorizationMode
        {
            get
            {
                return m_AuthorizationMode;
            }
            set
            {
                m_AuthorizationMode = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'transactionChannel' property. </para>
        /// </summary>
        public string TransactionChannel
        {
            get
            {
                return m_TransactionChannel;
            }
            set
            {
                m_TransactionChannel = value;
            }
        }

        /// <summary>
        /// <para> Gets or sets the 'subsequentType' property. </para>
        /// </summary>
        public string SubsequentType
        {
            get
            {
                return m_SubsequentType;
            }
            set
            {
                m_SubsequentType = value;
            }
        }
        #endregion Properties

        #region Instance methods

        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("subsequentCardPaymentMethodSpecificInput");

            // All three keys are written without null checks, mirroring the constructor that
            // requires them, so the fields are expected to be set before serialising.
            jsonAddChild(node, "authorizationMode", m_AuthorizationMode);
            jsonAddChild(node, "transactionChannel", m_TransactionChannel);
            jsonAddChild(node, "subsequentType", m_SubsequentType);

            return node;
        }
        #endregion Instance methods
    }
}
