using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    /// <summary>
    /// Order with a required amountOfMoney and an optional references block.
    /// </summary>
    public class Order : OgoneContainer
    {
        private AmountOfMoney m_AmountOfMoney = null;
        private References m_References = null;

        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public Order()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public Order(
            Order value
        )
        {
            // Nested containers are cloned so the copy shares no mutable state with the source. A
            // null source member stays null. value must not be null.
            m_AmountOfMoney = (value.m_AmountOfMoney != null ? new AmountOfMoney(value.m_AmountOfMoney) : null);
            m_References = (value.m_References != null ? new References(value.m_References) : null);
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public Order(
            JsonNode node
        )
        {
            // Read without a presence check, so amountOfMoney is required here; references is read
            // only when present.
            m_AmountOfMoney = new AmountOfMoney(jsonGetChild(node, "amountOfMoney"));
            if (jsonHasChild(node, "references"))
            {
                m_References = new References(jsonGetChild(node, "references"));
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
        #endregion Properties

        #region Instance methods

        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("order");

            // Written even when null, matching the required read. references is left out when
            // null, so an order without references is written back without that key.
            jsonAddChild(node, "amountOfMoney", m_AmountOfMoney);
            if (m_References != null)
            {
                jsonAddChild(node, "references", m_References);
            }

            return node;
        }
        #endregion Instance methods
    }
}
