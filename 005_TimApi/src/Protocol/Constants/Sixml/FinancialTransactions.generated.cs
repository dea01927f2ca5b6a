/*
 * Converts between a list of financial transaction constants and the integer bit mask that carries
 * them on the protocol side. The static constructor fills two mirrored tables once, one from
 * constant to bit and one from bit to constant. Encoding ORs the bit of every listed constant into
 * one int. Decoding walks the bit-to-constant table and keeps each constant whose bit is set in
 * the mask. A set of distinct constants therefore survives a round trip, while bits that have no
 * entry in the tables are dropped when decoding.
 */
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
    public static class FinancialTransactions
    {
        private static Dictionary<SOLVEFEN.TimApi.Constants.FinancialTransactions, int> timApi2Protocol =
            new Dictionary<SOLVEFEN.TimApi.Constants.FinancialTransactions, int>();

        private static Dictionary<int, SOLVEFEN.TimApi.Constants.FinancialTransactions> protocol2TimApi =
            new Dictionary<int, SOLVEFEN.TimApi.Constants.FinancialTransactions>();

        /// <summary>
        /// Every value is a single power of two, from 1 up to 1073741824, with 4096 and the sign
        /// bit left unassigned. New entries must be added to both tables with the same bit; a
        /// repeated key makes Add throw and the type fail to initialize.
        /// </summary>
        static FinancialTransactions()
        {
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Purchase,
                1);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Credit, 2);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Reversal,
                4);
            // Entries are not added in bit order (Commit 32 comes before PreAuthorization 8), so
            // nothing here relies on the tables being sorted.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Commit, 32);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Rollback,
                64);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.PreAuthorization,
                8);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.FinalizePurchase,
                2048);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.AmtAdjustment,
                1048576);
            // 268435456 is bit 28; the highest bits in use are 536870912 (bit 29) and 1073741824
            // (bit 30).
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.DebtRecovery,
                268435456);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.CashAdvance,
                16);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchaseForcedAcceptance,
                8192);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchaseWithCashback,
                16384);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchasePhoneAuthorized,
                32768);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchasePhoneOrdered,
                2097152);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchaseMailOrdered,
                4194304);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Giro, 128);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Combined,
                256);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.AuthorizeCredit,
                512);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.AuthorizeDeposit,
                1024);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchaseReservation,
                262144);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchaseReservationPhoneAuthorized,
                524288);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.LoadVoucher,
                65536);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.CollectPoints,
                131072);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.ActivateCard,
                8388608);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Load, 16777216);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Unload, 33554432);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Funding,
                67108864);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.Refunding,
                134217728);
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.MobileTopupPurchase,
                536870912);
            // 1073741824 is the largest bit that still fits in a positive int, so any mask built
            // by encoding stays non-negative.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.FinancialTransactions.MobileTopupReversal,
                1073741824);

            // This table must mirror timApi2Protocol exactly, or encoding and decoding will
            // disagree about a constant.
            protocol2TimApi.Add(1,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.Purchase);
            protocol2TimApi.Add(2, SOLVEFEN.TimApi.Constants.FinancialTransactions.Credit);
            protocol2TimApi.Add(4,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.Reversal);
            protocol2TimApi.Add(32, SOLVEFEN.TimApi.Constants.FinancialTransactions.Commit);
            protocol2TimApi.Add(64,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.Rollback);
            protocol2TimApi.Add(8,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.PreAuthorization);
            protocol2TimApi.Add(2048,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.FinalizePurchase);
            protocol2TimApi.Add(1048576,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.AmtAdjustment);
            protocol2TimApi.Add(268435456,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.DebtRecovery);
            protocol2TimApi.Add(16,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.CashAdvance);
            protocol2TimApi.Add(8192,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchaseForcedAcceptance);
            protocol2TimApi.Add(16384,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchaseWithCashback);
            protocol2TimApi.Add(32768,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchasePhoneAuthorized);
            protocol2TimApi.Add(2097152,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchasePhoneOrdered);
            protocol2TimApi.Add(4194304,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchaseMailOrdered);
            protocol2TimApi.Add(128, SOLVEFEN.TimApi.Constants.FinancialTransactions.Giro);
            protocol2TimApi.Add(256,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.Combined);
            protocol2TimApi.Add(512,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.AuthorizeCredit);
            protocol2TimApi.Add(1024,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.AuthorizeDeposit);
            protocol2TimApi.Add(262144,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchaseReservation);
            protocol2TimApi.Add(524288,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.PurchaseReservationPhoneAuthorized);
            protocol2TimApi.Add(65536,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.LoadVoucher);
            protocol2TimApi.Add(131072,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.CollectPoints);
            protocol2TimApi.Add(8388608,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.ActivateCard);
            protocol2TimApi.Add(16777216, SOLVEFEN.TimApi.Constants.FinancialTransactions.Load);
            protocol2TimApi.Add(33554432, SOLVEFEN.TimApi.Constants.FinancialTransactions.Unload);
            protocol2TimApi.Add(67108864,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.Funding);
            protocol2TimApi.Add(134217728,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.Refunding);
            protocol2TimApi.Add(536870912,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.MobileTopupPurchase);
            protocol2TimApi.Add(1073741824,
                SOLVEFEN.TimApi.Constants.FinancialTransactions.MobileTopupReversal);
        }

        /// <summary>
        /// Looks up each item's bit and ORs it in, so duplicates are harmless and an empty list
        /// gives 0. An item with no entry throws KeyNotFoundException, and a null list throws
        /// NullReferenceException when foreach starts.
        /// </summary>
        public static int convert(List<SOLVEFEN.TimApi.Constants.FinancialTransactions> value)
        {
            int converted = 0;
            foreach (SOLVEFEN.TimApi.Constants.FinancialTransactions item in value)
            {
                // Example: Purchase, Reversal and Commit give 1 | 4 | 32 = 37.
                converted |= timApi2Protocol[item];
            }

            return converted;
        }

        /// <summary>
        /// Builds a new list on every call. The order of the result comes from enumerating
        /// protocol2TimApi, not from the order of the bits.
        /// </summary>
        public static List<SOLVEFEN.TimApi.Constants.FinancialTransactions> convert(int value)
        {
            List<SOLVEFEN.TimApi.Constants.FinancialTransactions> converted =
                new List<SOLVEFEN.TimApi.Constants.FinancialTransactions>();
            foreach (KeyValuePair<int, SOLVEFEN.TimApi.Constants.FinancialTransactions> keyValue in protocol2TimApi)
            {
                // Example: 37 keeps Purchase, Reversal and Commit. 4096 has no entry, so 4096 | 1
                // decodes to Purchase alone. -1 has every bit set, so it decodes to all 30
                // constants.
                if ((value & keyValue.Key) != 0)
                {
                    converted.Add(keyValue.Value);
                }
            }

            // Never null; an empty list means no known bit was set.
            return converted;
        }
    }
}
