/*
 * Carries the results of a balance inquiry (amount, print data, card data, disclaimer and
 * transaction information) as values fixed at construction. ToString lists every field in that
 * order.
 */
using System;
using System.Text;

namespace SOLVEFEN.TimApi
{
    public class BalanceInquiryResponse
    {
        /// <summary>
        /// No argument is checked, so any of them may be null.
        /// </summary>
        public BalanceInquiryResponse(Amount amount, PrintData printData, CardData cardData, string disclaimer, TransactionInformation transactionInformation)
        {
            this.Amount = amount;
            this.PrintData = printData;
            this.CardData = cardData;
            Disclaimer = disclaimer;
            this.TransactionInformation = transactionInformation;
        }

        public Amount Amount { get; }

        public PrintData PrintData { get; }

        public CardData CardData { get; }

        /// <summary> Disclaimer of the acceptance point. </summary>
        public string Disclaimer { get; }

        public TransactionInformation TransactionInformation { get; }


        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("BalanceInquiryResponse(");
            // Null fields add only their label, since StringBuilder.Append with a null object or
            // string appends nothing.
            builder.Append("amount=").Append((object)Amount);
            builder.Append(" printData=").Append((object)PrintData);
            builder.Append(" cardData=").Append((object)CardData);
            builder.Append(" disclaimer=").Append((String)Disclaimer);
            builder.Append(" transactionInformation=").Append((object)TransactionInformation);
            builder.Append(")");
            return builder.ToString();
        }
    }
}
