using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Receipts {
    /// <summary>
    /// Interface to create a receipt for a specific design in receipt editor
    /// </summary>
    public interface ReceiptFormatter {
        /// <summary>
        /// One formatter call may yield several receipts, hence the list.
        /// </summary>
        List<Receipt> formatReceipt(Terminal terminal, ReceiptItems receiptItems);
    }
}
