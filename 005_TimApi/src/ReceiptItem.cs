using System.Text;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi
{
  /// <summary>
  /// A Receipt Item is a atomic item of a List &lt; Receipt Item &gt;.<br>
  /// The ReceiptItems Class contains a composite pattern. e.g. a Receipt is a summary of all
  /// ReceiptValues for a specific Recipient. One or more Receipt's are combined in a
  /// &lt; Receipt Item &gt; as a list.<br>
  /// Every item further down the chain is referred to as "child"
  /// </summary>
  public class ReceiptItem
  {
    /// <summary>
    /// All three fields are set once in the constructor and have no setters, so an item never
    /// changes after creation.
    /// </summary>
    private ReceiptItemType receiptItemType;

    private Recipient recipient;

    /// <summary>
    /// This can be the serialized Receipt of the type or the Receipt Value.
    /// Its the content of this specific composite item.
    /// </summary>
    private string value;

    /// <summary>
    /// Default constructor for {@link ReceiptItem}
    /// </summary>
    /// <param name="receiptItemType"> the composite type of this {@link ReceiptItem} </param>
    /// <param name="recipient">       the intended recipient of this {@link ReceiptItem} </param>
    /// <param name="value">           the content of this {@link ReceiptItem} </param>
    public ReceiptItem(ReceiptItemType receiptItemType, Recipient recipient, string value)
    {
      this.receiptItemType = receiptItemType;
      this.recipient = recipient;
      // Nothing is validated here. A null value is kept, and Value returns it as null.
      this.value = value;
    }

    /// <summary>
    /// The composite type of this {@link ReceiptItem}. This can be a container or a leaf
    /// </summary>
    /// <returns> the type of this item </returns>
    public ReceiptItemType ReceiptItemType => receiptItemType;

    /// <summary>
    /// The intended recipient of this {@link ReceiptItem}.
    /// </summary>
    /// <returns> the recipient of this item </returns>
    public Recipient Recipient => recipient;

    /// <summary>
    /// This can be the serialized Receipt of the type or the Receipt Value.
    /// Its the content of this specific composite item.
    /// </summary>
    /// <returns> the contained value </returns>
    public string Value => value;

    /// <summary>
    /// Output has the form ReceiptItem(receiptItemType=&lt;type&gt; recipient=&lt;recipient&gt;
    /// value='&lt;value&gt;'). A null value prints as empty quotes.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("ReceiptItem");
      sb.Append("(");
      sb.Append("receiptItemType=");
      sb.Append(receiptItemType);
      sb.Append(" recipient=").Append(recipient);
      sb.Append(" value='");
      sb.Append(value);
      sb.Append('\'');
      sb.Append(")");
      return sb.ToString();
    }
  } // End of ReceiptItem
}
