/*
 * Parses a product-totals record of a top-up sales total report. The record has eight
 * ';'-separated values: a service name, a product denomination, then the debit, credit and
 * adjustment counts, each followed by its amount. Counts and the denomination are parsed as
 * UInt32, and amounts as Int64.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ECR_API.Exceptions;

namespace ECR_API.Message.P2E.RecordReady
{
    /// <summary>
    ///======================================================================================
    /// <para>TopUpSalesTotalsProductTotals message class. Contains specific message fields parsing methods.</para>
    ///======================================================================================
    /// </summary>
    public class TopUpSalesTotalsProductTotals : RecordReadyEvent
    {
        /// <summary>
        /// Card vendor + product @TC length max 16
        /// </summary>
        public String TopUpServiceName { get; private set; }
        
        /// <summary>
        /// n5.2A3
        /// </summary>
        public UInt32 ProductDenomination { get; private set; }

        /// <summary>
        /// (n)n
        /// </summary>
        public UInt32 NumberOfDebits { get; private set; }

        /// <summary>
        /// A(Number of digits)n
        /// </summary>
        public Int64 DebitAmount { get; private set; }

        /// <summary>
        /// (n)n
        /// </summary>
        public UInt32 NumberOfCredits { get; private set; }

        /// <summary>
        /// A(Number of digits)n Ex. -130
        /// </summary>
        public Int64 CreditAmount { get; private set; }

        /// <summary>
        /// (n)n
        /// </summary>
        public UInt32 NumberOfAdjustments { get; private set; }

        /// <summary>
        /// A(Number of Digits)n
        /// </summary>
        public Int64 AdjustmentAmount { get; private set; }

        public TopUpSalesTotalsProductTotals(byte[] body) : base(body) { }

        protected override void FillBodySubelements(byte[] body)
        {
            // Remainders under 15 bytes are rejected before decoding.
            if (body.Count() < 15)
                throw new ECRMessageArgumentException("TopUpSalesTotalsProductTotals elements too short");
            var bodyAsString = ECRMessage.MessageEncoding.GetString(body);
            if (bodyAsString.EndsWith(";"))
                bodyAsString = bodyAsString.Remove(bodyAsString.Length - 1);
            // After one trailing ';' is removed, exactly eight parts are required. For example,
            // "SVC;500;3;1500;0;0;1;-200;" gives service "SVC", denomination 500, 3 debits
            // totalling 1500, no credits and one adjustment of -200.
            var elements = bodyAsString.Split(new char[] { ';' }, 8);
            if (elements.Count() != 8)
                throw new ECRMessageArgumentException("Missing elements in record data filed");
            TopUpServiceName = elements[0];
            try
            {
                // The denomination is read as a plain integer, so a value written with a decimal
                // point raises FormatException and the record is rejected. TopUpServiceName is
                // taken as text without any check.
                ProductDenomination = UInt32.Parse(elements[1]);
                NumberOfDebits = UInt32.Parse(elements[2]);
                DebitAmount = Int64.Parse(elements[3]);
                NumberOfCredits = UInt32.Parse(elements[4]);
                CreditAmount = Int64.Parse(elements[5]);
                NumberOfAdjustments = UInt32.Parse(elements[6]);
                AdjustmentAmount = Int64.Parse(elements[7]);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Record data elements");
            }
        }

    }
}
