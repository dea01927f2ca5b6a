/*
 * Holds an AmountSaldo, transaction information and card data, fixed at construction with no null
 * checks.
 */
using System.Text;

namespace SOLVEFEN.TimApi
{
    public class ClientIdentificationResponse
    {
        public ClientIdentificationResponse(Amount amountSaldo, TransactionInformation transactionInformation, CardData cardData)
        {
            AmountSaldo = amountSaldo;
            TransactionInformation = transactionInformation;
            CardData = cardData;
        }

        public Amount AmountSaldo { get; }

        public TransactionInformation TransactionInformation { get; }

        public CardData CardData { get; }

        /// <summary>
        /// Relies on each field's own ToString; CardData replaces the card number with 'x'
        /// characters in its text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append("ClientIdentificationResponse(");
            // Each field is printed only when non-null, so with all three null the result is
            // "ClientIdentificationResponse()".
            if (AmountSaldo != null)
            {
                strBuilder.Append("amountSaldo=").Append(AmountSaldo);
            }
            if (TransactionInformation != null)
            {
                strBuilder.Append(" transactionInformation=").Append(TransactionInformation);
            }
            if (CardData != null)
            {
                strBuilder.Append(" cardData=").Append(CardData);
            }
            strBuilder.Append(")");
            return strBuilder.ToString();
        }
    }
}
