/*
 * Merges several partial balance responses, and the exceptions from balance requests that failed,
 * into one combined BalanceResponse. Each addResponse or addException call adds to the shared
 * lists and increments collectedCount, so a caller can compare the count with the number of
 * requests it sent. The first response that carries print data supplies the receipts. Later
 * responses only extend the merchant receipts. createResponse then wraps whatever has been
 * gathered, together with the counter type and sequence counter the caller passes in.
 */
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Backends
{
    internal class CollectBalanceResponses
    {
        /// <summary>
        /// Counts successful responses and failures alike.
        /// </summary>
        private int collectedCount = 0;
        private List<Receipt> receipts = new List<Receipt>();
        private List<ReceiptItems> receiptItems = new List<ReceiptItems>();
        private List<Counter> counters = new List<Counter>();
        private List<TimException> partialExceptions = new List<TimException>();

        public void addResponse(BalanceResponse response)
        {
            var printData = response.PrintData;
            if (printData != null)
            {
                // The receipt list is seeded from the first response whose print data is present.
                // If that response had no receipts, the next one seeds it instead.
                if (receipts.Count == 0)
                {
                    receipts.AddRange(printData.Receipts);
                }
                else
                {
                    // For every later response, its MerchantReceipt is joined onto each
                    // merchant-recipient receipt with +. Receipts for other recipients keep only
                    // the first response's content.
                    foreach (var receipt in receipts)
                    {
                        if (receipt.Recipient == SOLVEFEN.TimApi.Constants.Recipient.Merchant)
                        {
                            receipt.SetValue(receipt.Value + printData.MerchantReceipt);
                        }
                    }
                }
                receiptItems.AddRange(printData.ReceiptItems);
            }
            var countersData = response.Counters;
            if (countersData != null)
            {
                counters.AddRange(countersData.Counters);
            }

            // Incremented even when a response carries neither print data nor counters.
            collectedCount++;
        }

        public void addException(TimException exception)
        {
            partialExceptions.Add(exception);
            collectedCount++;
        }

        public BalanceResponse createResponse(SOLVEFEN.TimApi.Constants.CounterType counterType, int seqCounter)
        {
            return new BalanceResponse(new PrintData(receipts, receiptItems), new CounterList(counterType, seqCounter, counters), partialExceptions);
        }

        public int getCollectedCount()
        {
            return collectedCount;
        }

        /// <summary>
        /// These getters return the internal lists themselves, so a caller that changes them
        /// changes this collector's state.
        /// </summary>
        public List<Receipt> getReceipts()
        {
            return receipts;
        }

        public List<ReceiptItems> getReceiptItems()
        {
            return receiptItems;
        }

        public List<Counter> getCounters()
        {
            return counters;
        }

        public List<TimException> getPartialExceptions()
        {
            return partialExceptions;
        }
    }
}
