/*
 * Extends Amount with two pairs of exchange figures, a rate and a markup plus their regulated
 * counterparts, each kept as an integer with its own decimal exponent. The constructors pass
 * value, currency and optionally the exponent to Amount and store the eight integers, which cannot
 * change afterwards. The Dec properties turn each pair into a decimal by dividing by ten once per
 * exponent step, the same way Amount.DecValue does. ToString appends the base text followed by
 * every field.
 */
using System.Text;

namespace SOLVEFEN.TimApi
{
    public class AmountDcc : Amount
    {
        /// <summary>
        /// The amount's exponent is taken from the currency through the base constructor.
        /// </summary>
        public AmountDcc(long value, string currency, int rate, int rateExponent, int markup, int markupExponent,
                int rateRegulated, int rateExponentRegulated, int markupRegulated, int markupExponentRegulated) : base(value, currency)
        {
            Rate = rate;
            RateExponent = rateExponent;
            Markup = markup;
            MarkupExponent = markupExponent;
            RateRegulated = rateRegulated;
            RateExponentRegulated = rateExponentRegulated;
            MarkupRegulated = markupRegulated;
            MarkupExponentRegulated = markupExponentRegulated;
        }

        /// <summary>
        /// Takes an explicit amount exponent instead of the currency's.
        /// </summary>
        public AmountDcc(long value, string currency, int exponent, int rate, int rateExponent, int markup,
                int markupExponent, int rateRegulated, int rateExponentRegulated, int markupRegulated, int markupExponentRegulated) : base(value, currency, exponent)
        {
            Rate = rate;
            RateExponent = rateExponent;
            Markup = markup;
            MarkupExponent = markupExponent;
            RateRegulated = rateRegulated;
            RateExponentRegulated = rateExponentRegulated;
            MarkupRegulated = markupRegulated;
            MarkupExponentRegulated = markupExponentRegulated;
        }

        public AmountDcc(int value, string currency, int rate, int rateExponent, int markup, int markupExponent,
                int rateRegulated, int rateExponentRegulated, int markupRegulated, int markupExponentRegulated) : base(value, currency)
        {
            Rate = rate;
            RateExponent = rateExponent;
            Markup = markup;
            MarkupExponent = markupExponent;
            RateRegulated = rateRegulated;
            RateExponentRegulated = rateExponentRegulated;
            MarkupRegulated = markupRegulated;
            MarkupExponentRegulated = markupExponentRegulated;
        }

        /// <summary>
        /// Converts the decimal value through Amount's scaling and sets all rate and markup figures
        /// to zero, so every Dec property returns 0.
        /// </summary>
        public AmountDcc(decimal value, string currency) : base(value, currency)
        {
            Rate = 0;
            RateExponent = 0;
            Markup = 0;
            MarkupExponent = 0;
            RateRegulated = 0;
            RateExponentRegulated = 0;
            MarkupRegulated = 0;
            MarkupExponentRegulated = 0;
        }

        /// <summary>
        /// Raw rate digits; read them together with RateExponent, or use DecRate.
        /// </summary>
        public int Rate { get; }

        public int RateExponent { get; }

        public int Markup { get; }

        public int MarkupExponent { get; }

        /// <summary>
        /// Regulated figures follow the same integer-plus-exponent layout as the plain ones.
        /// </summary>
        public int RateRegulated { get; }

        public int RateExponentRegulated { get; }

        public int MarkupRegulated { get; }

        public int MarkupExponentRegulated { get; }

        public decimal DecRate
        {
            get
            {
                // Rate 10825 with RateExponent 4 gives 1.0825; an exponent of 0 or less returns
                // Rate unchanged.
                decimal decValue = Rate;
                for (int i = 1; i <= RateExponent; i++)
                {
                    decValue /= 10;
                }
                return decValue;
            }
        }

        public decimal DecMarkup
        {
            get
            {
                // Markup 350 with MarkupExponent 2 gives 3.5.
                decimal decValue = Markup;
                for (int i = 1; i <= MarkupExponent; i++)
                {
                    decValue /= 10;
                }
                return decValue;
            }
        }

        public decimal DecRateRegulated
        {
            get
            {
                // Same integer-and-exponent scheme as DecRate, applied to the regulated pair.
                decimal decValue = RateRegulated;
                for (int i = 1; i <= RateExponentRegulated; i++)
                {
                    decValue /= 10;
                }
                return decValue;
            }
        }

        public decimal DecMarkupRegulated
        {
            get
            {
                // Same scheme as DecMarkup, applied to the regulated pair.
                decimal decValue = MarkupRegulated;
                for (int i = 1; i <= MarkupExponentRegulated; i++)
                {
                    decValue /= 10;
                }
                return decValue;
            }
        }

        public override string ToString()
        {
            // Starts with Amount's own text such as "CHF 12.50", then each label and its integer
            // in declaration order.
            StringBuilder b = new StringBuilder();
            b.Append("AmountDcc");
            b.Append("(");
            b.Append(base.ToString());
            b.Append("rate=");
            b.Append(Rate);
            b.Append("rateExponent=");
            b.Append(RateExponent);
            b.Append("markup=");
            b.Append(Markup);
            b.Append("markupExponent=");
            b.Append(MarkupExponent);
            b.Append("rateRegulated=");
            b.Append(RateRegulated);
            b.Append("rateExponentRegulated=");
            b.Append(RateExponentRegulated);
            b.Append("markupRegulated=");
            b.Append(MarkupRegulated);
            b.Append("markupExponentRegulated=");
            b.Append(MarkupExponentRegulated);
            b.Append(")");
            return b.ToString();
        }
    }
}
