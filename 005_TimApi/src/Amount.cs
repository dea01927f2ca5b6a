/*
 * Represents money as a whole number of minor units plus a currency and a decimal exponent, so
 * Value 1250 with Exponent 2 means 12.50. Integer constructors store the value as given, while
 * decimal constructors scale it up by ten per exponent step. When no exponent is passed it comes
 * from CurrencyFunctions.getExp for the currency. DecValue and ToString reverse the scaling by
 * dividing by ten per step, so Value 1250, Exponent 2 and currency CHF print as "CHF 12.50".
 */
using System;

namespace SOLVEFEN.TimApi
{
    public class Amount
    {
        /// <summary>
        /// Leaves Currency null and Value and Exponent at 0; the derived classes use it for their
        /// parameterless constructors.
        /// </summary>
        protected Amount()
        {
        }
        public Amount(long value, string currency)
        {
            // Only null is rejected; an empty currency string is accepted.
            if ((currency == null))
            {
                throw new ArgumentException("currency invalid");
            }
            Value = value;
            Currency = currency;
            Exponent = CurrencyFunctions.getExp(currency);
        }

        public Amount(long value, string currency, int exponent)
        {
            if ((currency == null))
            {
                throw new ArgumentException("currency invalid");
            }
            Value = value;
            Currency = currency;
            Exponent = exponent;
        }

        public Amount(int value, string currency)
        {
            if ((currency == null))
            {
                throw new ArgumentException("currency invalid");
            }
            Value = value;
            Currency = currency;
            Exponent = CurrencyFunctions.getExp(currency);
        }

        public Amount(int value, string currency, int exponent)
        {
            if ((currency == null))
            {
                throw new ArgumentException("currency invalid");
            }
            Value = value;
            Currency = currency;
            Exponent = exponent;
        }

        public Amount(decimal value, string currency)
        {
            if ((currency == null))
            {
                throw new ArgumentException("currency invalid");
            }
            Currency = currency;
            Exponent = CurrencyFunctions.getExp(currency);
            decimal tmp = value;
            for (int i = 1; i <= Exponent; i++)
            {
                tmp *= 10;
            }
            // Adding 0.1 before the cast, which truncates toward zero, lets a scaled result just
            // under a whole number reach it: 12.349 at exponent 2 gives 1234.9, then 1235.0,
            // stored as 1235, while 12.345 gives 1234.5, then 1234.6, stored as 1234. Negative
            // values subtract 0.1 for the same effect, and 0 gives -0.1, stored as 0. Results
            // outside the long range throw OverflowException.
            if (tmp > 0.0M)
            {
                Value = (long)(tmp + 0.1M);
            }
            else
            {
                Value = (long)(tmp - 0.1M);
            }
        }

        public Amount(decimal value, string currency, int exponent)
        {
            if ((currency == null))
            {
                throw new ArgumentException("currency invalid");
            }
            Currency = currency;
            Exponent = exponent;
            decimal tmp = value;
            for (int i = 1; i <= exponent; i++)
            {
                tmp *= 10;
            }
            if (tmp > 0.0M)
            {
                Value = (long)(tmp + 0.1M);
            }
            else
            {
                Value = (long)(tmp - 0.1M);
            }
        }

        public long Value { get; private set; }

        public decimal DecValue
        {
            get
            {
                decimal decValue = Value;
                for (int i = 1; i <= Exponent; i++)
                {
                    decValue /= 10;
                }
                return decValue;
            }
        }

        public string Currency { get; private set; }

        public int Exponent { get; private set; }

        public override string ToString()
        {
            decimal b = Value;
            for (int i = 1; i <= Exponent; i++)
            {
                b /= 10;
            }
            return string.Format("{0} {1}", Currency, b.ToString("F" + Exponent));
        }
    }
}
