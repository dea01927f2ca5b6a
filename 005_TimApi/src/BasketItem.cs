/*
 * Describes one item of a purchase basket with identifiers, several Amount fields, a quantity, a
 * description and an optional pump number, all freely settable. The copy constructor duplicates
 * each field, and DiscountId is derived from AmountDiscount rather than stored. ToString always
 * prints the auth result and pump number, and prints the other fields only when they are set.
 */
using System.Text;

namespace SOLVEFEN.TimApi
{
    public class BasketItem
    {
        public BasketItem()
        {
        }

        /// <summary>
        /// Copies references, not objects, so both items share the same Amount and ItemQuantity
        /// instances. Amount exposes no public setters, so a shared amount cannot be changed
        /// through either item. A null copy throws NullReferenceException.
        /// </summary>
        public BasketItem(BasketItem copy)
        {
            AuthResult = copy.AuthResult;
            ItemId = copy.ItemId;
            LoyaltyId = copy.LoyaltyId;
            Amount = copy.Amount;
            AmountTotal = copy.AmountTotal;
            AmountDiscount = copy.AmountDiscount;
            AmountTax = copy.AmountTax;
            ItemQuantity = copy.ItemQuantity;
            ProdDescription = copy.ProdDescription;
            AmountGross = copy.AmountGross;
            UnitAmountDiscount = copy.UnitAmountDiscount;
            UnitAmountGross = copy.UnitAmountGross;
            PetrolPumpNumber = copy.PetrolPumpNumber;
        }

        /// <summary>
        /// Defaults to 0 and is printed even when unset.
        /// </summary>
        public long AuthResult { get; set; } = 0;


        public string ItemId { get; set; } = null;


        public string LoyaltyId { get; set; } = null;


        public Amount Amount { get; set; } = null;


        public Amount AmountTotal { get; set; } = null;


        public AmountDiscount AmountDiscount { get; set; } = null;

        public Amount AmountTax { get; set; } = null;
        /// <summary>
        /// AmountGross and the two unit amounts are not part of ToString's output.
        /// </summary>
        public Amount AmountGross { get; set; } = null;

        public Amount UnitAmountDiscount { get; set; } = null;
        public Amount UnitAmountGross { get; set; } = null;


        public ItemQuantity ItemQuantity { get; set; } = null;

        public string ProdDescription { get; set; } = null;

        /// <summary>
        /// Null means no pump; ToString then prints the label with nothing after it.
        /// </summary>
        public int? PetrolPumpNumber { get; set; } = null;

        /// <summary>
        /// Returns null when AmountDiscount is null, otherwise that discount's identifier; there is
        /// no setter, so assign AmountDiscount to change it.
        /// </summary>
        public string DiscountId
        {
            get
            {
                if (AmountDiscount != null)
                {
                    return AmountDiscount.DiscountId;
                }
                return null;
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("BasketItem");
            builder.Append("(");
            builder.Append("authResult='");
            builder.Append(AuthResult);
            builder.Append('\'');
            // Strings are skipped when null or empty, and object fields only when null.
            if (!string.IsNullOrEmpty(ItemId))
            {
                builder.Append(" itemId='").Append(ItemId).Append('\'');
            }
            if (!string.IsNullOrEmpty(LoyaltyId))
            {
                builder.Append(" loyaltyId='").Append(LoyaltyId).Append('\'');
            }
            if (Amount != null)
            {
                builder.Append(" amount='").Append(Amount).Append('\'');
            }
            if (AmountTotal != null)
            {
                builder.Append(" amountTotal='").Append(AmountTotal).Append('\'');
            }
            if (AmountDiscount != null)
            {
                builder.Append(" amountDiscount='").Append(AmountDiscount).Append('\'');
            }
            if (AmountTax != null)
            {
                builder.Append(" amountTax='").Append(AmountTax).Append('\'');
            }
            if (ItemQuantity != null)
            {
                builder.Append(" itemQuantity='").Append(ItemQuantity).Append('\'');
            }
            if (!string.IsNullOrEmpty(ProdDescription))
            {
                builder.Append(" prodDescription='").Append(ProdDescription).Append('\'');
            }
            builder.Append("petrolPumpNumber=").Append(PetrolPumpNumber);
            builder.Append(")");
            return builder.ToString();
        }
    }
}
