/*
 * Attaches a discount identifier to an Amount, while the base constructors handle value, currency
 * and exponent. BasketItem reads DiscountId through its own DiscountId property.
 */
using System.Text;

namespace SOLVEFEN.TimApi
{
    public class AmountDiscount : Amount
    {
        /// <summary>
        /// Leaves currency and DiscountId null and the value at 0.
        /// </summary>
        public AmountDiscount() : base()
        {
        }

        public AmountDiscount(long value, string currency, string discountId) : base(value, currency)
        {
            DiscountId = discountId;
        }

        public AmountDiscount(long value, string currency, int exponent, string discountId) : base(
               value, currency, exponent)
        {
            DiscountId = discountId;
        }

        public AmountDiscount(decimal value, string currency, string discountId) : base(
               value, currency)
        {
            DiscountId = discountId;
        }

        /// <summary>
        /// Not validated; null or empty identifiers are stored as given.
        /// </summary>
        public string DiscountId { get; private set; }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("AmountDiscount");
            b.Append("(");
            b.Append(base.ToString());
            b.Append("discountId=");
            b.Append(DiscountId);
            b.Append(")");
            return b.ToString();
        }
    }
}
