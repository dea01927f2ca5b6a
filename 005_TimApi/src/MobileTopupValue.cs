using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi
{
  /// <summary>
  /// Übergabeparameter Wertbezug
  /// </summary>
  public class MobileTopupValue
  {
    /// <summary>
    /// Anbieter der Karte. <br>
    /// Empty string is allowed.
    /// </summary>
    public String IssuerName;
    /// <summary>
    /// Kartennummer, unter welcher der elektronische Wertanspruch geführt wird.<br>
    /// Optional Pflichtfeld wenn CardSN im Objekt Value gesetzt wird
    /// </summary>
    public String CardRef;
    /// <summary>
    /// Gültigkeitsende der App.<br>
    /// Optional Pflichtfeld wenn Anwendungsgültigkeitsdatum im Objekt Value gesetzt wird
    /// </summary>
    public DateTime? AppExpirationDate;
    /// <summary>
    /// Wert der Werteinheiten.
    /// </summary>
    public List<Amount> Amount = new List<Amount>();
  }
}
