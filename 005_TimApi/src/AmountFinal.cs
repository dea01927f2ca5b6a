/*
 * Attaches an adjustment result from Constants.AdjustmentResult to an Amount, with the base
 * constructors handling value, currency and exponent; the result is set only at construction.
 */
using System.Text;
using AdjustmentResult = SOLVEFEN.TimApi.Constants.AdjustmentResult;
namespace SOLVEFEN.TimApi
{
    public class AmountFinal : Amount
    {
        /// <summary>
        /// Leaves currency null, the value at 0 and AdjustmentResult at the enum's zero value.
        /// </summary>
        public AmountFinal() : base()
        {
        }

        public AmountFinal(long value, string currency, AdjustmentResult adjustmentResult) : base(value, currency)
        {
            AdjustmentResult = adjustmentResult;
        }

        public AmountFinal(long value, string currency, int exponent, AdjustmentResult adjustmentResult)
            : base(value, currency, exponent)
        {
            AdjustmentResult = adjustmentResult;
        }

        /// <summary>
        /// The decimal value is scaled to minor units using the currency's exponent, as in Amount.
        /// </summary>
        public AmountFinal(decimal value, string currency, AdjustmentResult adjustmentResult)
            : base(value, currency)
        {
            AdjustmentResult = adjustmentResult;
        }

        public AdjustmentResult AdjustmentResult { get; private set; }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("AmountFinal");
            b.Append("(");
            b.Append(base.ToString());
            b.Append("adjustmentResult=");
            b.Append(AdjustmentResult);
            b.Append(")");
            return b.ToString();
        }
    }
}
