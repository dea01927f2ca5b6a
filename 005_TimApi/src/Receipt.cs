using System.Text;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi
{
  /// <summary>
  /// A Receipt is a summary of all Receipt Values for a specific Recipient.
  /// <p>
  /// A Receipt loaded from the card application follows the following structure in TLV Markup:
  /// </p>
  /// <pre>
  /// {@code
  /// +--------------+-------------------------------------+
  /// | Length (TLV) | Content (CDF TLV List)              |
  /// +--------------+-------------------------------------+
  /// |              |                                     |
  /// |              | +---------+---------+               |
  /// |              | | Tag:"1f"| Tag:"41"|Tag:"59"...    |\
  /// |              | +---------+---------+               | \
  /// |              |                                     |  \
  /// +--------------+-------------------------------------+   \
  ///                CDF List saved into one TLV structure      \
  ///                                                            \
  ///                     +-----------------------------------+   \
  ///                     |TLV Tag: 0x81 "ApplicationReceipt" |<---+
  ///                     +-----------------------------------+    \
  ///                             |                                 \
  ///                             |                                  \
  ///                             V                                   \
  ///                                                                  \
  ///                 +---------------------------------------+         \
  ///                 |Value: ReceiptDefinition               |          \
  ///                 |+-----------------+------------------+ |           \
  ///                 ||field:receipt   |field:recipient   | |            \
  ///                 ||type (1 Byte)   |(1Bytes)          | |             \
  ///                 |+-----------------+------------------+ |              \
  ///                 +---------------------------------------+               \
  /// }
  /// </pre>
  /// <p>
  /// One TLV List for one specific Receipt. The <tt>0x81</tt> or {@link ReceiptType} /
  /// {@link Recipient} Information identifies the saved Receipt.
  /// </p>
  /// </summary>
  public class Receipt
  {
    /// <summary>
    /// Recipient is set once in the constructor and never changes. Value can be replaced later
    /// through SetValue.
    /// </summary>
    private Recipient recipient;

    private string value;

    /// <summary>
    /// Creates a new Receipt
    /// </summary>
    /// <param name="recipient"> the logical recipient of this receipt </param>
    /// <param name="value">     the receipts length string </param>
    public Receipt(Recipient recipient, string value)
    {
      this.recipient = recipient;
      // No check is made here, so a null value is accepted and kept.
      this.value = value;
    }

    /// <summary>
    /// The logical recipient of this receipt
    /// </summary>
    /// <returns> The recipient </returns>
    public Recipient Recipient => recipient;

    /// <summary>
    /// The provided receipt length value as hex string value.
    /// </summary>
    /// <returns> The value </returns>
    public string Value => value;

    /// <summary>
    /// Sets the receipts length string
    /// </summary>
    /// <param name="s"> the new receipt length string </param>
    internal void SetValue(string s)
    {
      // This is internal, so only this assembly can replace the length string after construction.
      // Readers of Value see the new string from then on.
      value = s;
    }

    /// <summary>
    /// Renders as Receipt(recipient=&lt;recipient&gt; value='&lt;value&gt;'). A null value leaves
    /// the quotes empty, because StringBuilder appends nothing for a null string.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("Receipt");
      sb.Append("(");
      sb.Append("recipient=");
      sb.Append(recipient);
      sb.Append(" value='");
      sb.Append(value);
      sb.Append('\'');
      sb.Append(")");
      return sb.ToString();
    }
  } // End of Receipt
}
