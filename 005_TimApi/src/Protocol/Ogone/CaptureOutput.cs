using System.Linq;

namespace SOLVEFEN.TimApi.Protocol.Ogone
{
    public class CaptureOutput : OgoneContainer
    {
        private AmountOfMoney m_AmountOfMoney = null;

        #region Constructors

        /// <summary>
        /// <para> Default constructor. </para>
        /// </summary>
        public CaptureOutput()
        {
        }

        /// <summary>
        /// <para> Copy constructor. </para>
        /// </summary>
        /// <param name="value"> Source object to initialize from. </param>
        public CaptureOutput(
            CaptureOutput value
        )
        {
            // Builds a new AmountOfMoney so the copy does not share it with the source. A null
            // amount stays null.
            m_AmountOfMoney = (value.m_AmountOfMoney != null ? new AmountOfMoney(value.m_AmountOfMoney) : null);
        }

        /// <summary>
        /// <para> Constructor from JSON node. </para>
        /// </summary>
        /// <param name="node"> Source object to initialize from. </param>
        public CaptureOutput(
            JsonNode node
        )
        {
            // amountOfMoney is read without a presence check, unlike the optional fields of
            // HostedCheckoutSpecificOutput, so this constructor treats it as required.
            m_AmountOfMoney = new AmountOfMoney(jsonGetChild(node, "amountOfMoney"));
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
        #endregion Properties

        #region Instance methods

        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("captureOutput");

            // The amount is passed without a null check, so serialisation does not skip a null
            // amount here.
            jsonAddChild(node, "amountOfMoney", m_AmountOfMoney);

            return node;
        }
        #endregion Instance methods
    }
}
