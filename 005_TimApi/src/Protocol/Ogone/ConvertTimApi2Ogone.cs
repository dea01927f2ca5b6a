using System;
	using SOLVEFEN.TimApi.Utility;
	using SOLVEFEN.TimApi.Backends;

	using SOLVEFEN.TimApi.Constants;
	using SOLVEFEN.TimApi.Protocol.Ogone;


    namespace SOLVEFEN.TimApi.Protocol.Ogone
    {
    public class ConvertTimApi2Ogone
    {
        /*
         * Map TimApi objects to Ogone request objects
         * 
         */

        /// <summary>
        /// Convert TimApi Amount into OgoneAccept AmountOfMoney
        /// </summary>
        /// <param name="amount"> Amount as TimApi convention </param>
        public static AmountOfMoney convertAmount(Amount amount)
        {
            // ignore 2 as ogone uses 2
            if (amount.Exponent > 2)
            {
                throw new System.ArgumentException("Currency with exponent > 2 not supported on Ogone Omnichannel");
            }
            AmountOfMoney ogoneAmount = new AmountOfMoney();
            // Scales to Ogone's fixed exponent of 2. For example, value 125 with exponent 1
            // becomes 1250, and value 5 with exponent 0 becomes 500. Exponents above 2 are
            // rejected just above.
            ogoneAmount.Amount = amount.Value * (int)Math.Pow(10.0D, (2 - amount.Exponent));
            ogoneAmount.CurrencyCode = amount.Currency;
            return ogoneAmount;
        }

        /// <summary>
        /// Convert String into Ogone References
        /// </summary>
        public static SOLVEFEN.TimApi.Protocol.Ogone.References convertReference(string reference)
        {
            SOLVEFEN.TimApi.Protocol.Ogone.References references = new SOLVEFEN.TimApi.Protocol.Ogone.References();
            // Only the merchant reference is set; the other reference fields keep their defaults.
            references.MerchantReference = reference;
            return references;
        }

    }
    }
