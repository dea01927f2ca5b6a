using System.Collections.Generic;
using System.Text;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi
{
  /// <summary>
  /// The Class ReceiptItems represents the tree of all ReceiptItems in a specific Receipt.
  /// </summary>
  /// <seealso cref="Receipt"/>
  public class ReceiptItems
  {
    private ReceiptType receiptType;

    /// <summary>
    /// The ReceiptItem property hands out this internal list itself, so callers who add or remove
    /// entries change this instance.
    /// </summary>
    private List<ReceiptItem> receiptItem;

    /// <summary>
    /// Default Constructor for ReceiptItems
    /// </summary>
    public ReceiptItems(ReceiptType receiptType, List<ReceiptItem> receiptItem)
    {
      this.receiptType = receiptType;
      // The given list is copied, so later changes to the caller's list do not reach this
      // instance. A null list makes the List constructor throw ArgumentNullException.
      this.receiptItem = new List<ReceiptItem>(receiptItem);
    }

    /// <summary>
    /// The type of a ReceiptItems represents its content.
    /// </summary>
    /// <returns> the type of this ReceiptItems instance </returns>
    /// <seealso cref="Constants.ReceiptType"/>
    public ReceiptType ReceiptType => receiptType;

    /// <summary>
    /// List of all ReceiptItem's. One or many ReceiptItems can be in the list.
    /// </summary>
    /// <returns> the receiptItem </returns>
    public List<ReceiptItem> ReceiptItem => receiptItem;

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("ReceiptItems");
      sb.Append("(");
      sb.Append("receiptType=");
      sb.Append(receiptType);
      sb.Append(" receiptItem=");
      // This appends the list's own ToString, which gives its type name rather than the items.
      sb.Append(receiptItem);
      sb.Append(")");
      return sb.ToString();
    }
  } // End of ReceiptItems
}
