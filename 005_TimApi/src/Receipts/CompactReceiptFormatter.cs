using SOLVEFEN.TimApi.Receipts;


namespace SOLVEFEN.TimApi.Receipts
{
    /// <summary>
    /// Formats a complete receipt that can be sent to the printer.
    /// All receipt data will be printed in one receipt, no physical receipt is intended to remain with user.
    /// </summary>
    public class CompactReceiptFormatter : UltraCompactReceiptFormatter
    {
    }
}
