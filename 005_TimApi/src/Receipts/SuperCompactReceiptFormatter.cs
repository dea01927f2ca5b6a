/*
 * Adds nothing to UltraCompactReceiptFormatter; its constructor just calls the base constructor.
 */
namespace SOLVEFEN.TimApi.Receipts
{
    public class SuperCompactReceiptFormatter : UltraCompactReceiptFormatter
    {
        public SuperCompactReceiptFormatter() : base()
        {
        }
    }
}
