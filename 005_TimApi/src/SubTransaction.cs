/*
 * Holds the data of one sub-transaction: its function, amount, rate and rate exponent. The
 * Function setter accepts only three transaction types, and the constructors assign the backing
 * field directly. ToString lists only the optional values that are set.
 */
using System.Text;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi
{
  /// <summary>
  /// SubTransaction-Daten
  /// </summary>
  public class SubTransaction
  {
    private TransactionType _function;
    /// <summary>
    /// Constructor
    /// </summary>
    public SubTransaction()
    {
      // Purchase is one of the values the setter accepts, so a new instance always starts valid.
      this._function = TransactionType.Purchase;
      Amount = null;
      Rate = null;
      RateExponent = null;
    }
    /// <summary>
    /// Copy Constructor
    /// </summary>
    public SubTransaction(SubTransaction subTransaction)
    {
      // Copies the backing field directly. It can only have been set by a constructor or the
      // validating setter, so it already holds an allowed type.
      this._function = subTransaction._function;
      this.Amount = subTransaction.Amount;
      this.Rate = subTransaction.Rate;
      this.RateExponent = subTransaction.RateExponent;
    }

    /// <summary>
    /// SubTransaktionskennung
    /// </summary>
    public TransactionType Function
    {
      get => _function;
      set
      {
        // Any other type throws ArgumentException and leaves _function unchanged.
        switch (value)
        {
          case TransactionType.Purchase:
          case TransactionType.CashAdvance:
          case TransactionType.Giro:
            this._function = value;
            break;

          default:
            {
              throw new System.ArgumentException("Function has to be Purchase, Giro, CashAdvance");
            }
        }
      }
    }
    /// <summary>
    /// Transaktionsbetrag
    /// </summary>
    public Amount Amount { get; set; }
    /// <summary>
    /// Kurs
    /// </summary>
    public long? Rate { get; set; }
    /// <summary>
    /// Anzahl Dezimalstellen des Kurses
    /// </summary>
    public long? RateExponent { get; set; }

    /// <summary>
    /// toString
    /// </summary>
    public override string ToString()
    {
      StringBuilder rv = new StringBuilder("SubTransaction(");
      rv.Append("Function=").Append(this._function);
      // Null values are skipped. For example, Purchase with Rate 125 prints
      // "SubTransaction(Function=Purchase Rate=125)".
      if (this.Amount != null)
      {
        rv.Append(" Amount=").Append(this.Amount);
      }
      if (this.Rate != null)
      {
        rv.Append(" Rate=").Append(this.Rate);
      }
      if (this.RateExponent != null)
      {
        rv.Append(" RateExponent=").Append(this.RateExponent);
      }
      rv.Append(")");
      return rv.ToString();
    }
  }
}
