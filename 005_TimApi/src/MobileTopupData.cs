using System;

namespace SOLVEFEN.TimApi
{
  /// <summary>
  /// Hält Daten zu einem abgeschlossen Mobile Topup fest.
  /// </summary>
  public class MobileTopupData
  {
    /// <summary>
    /// Veralszeitpunkt der Karte.
    /// </summary>
    public DateTime? CardExpiryDate;
    /// <summary>
    /// Brandname zum Mobile Topup.
    /// </summary>
    public String BrandName;
    /// <summary>
    /// Seriennummer des beim Transaktionsabschluss verwendeten Mobile Top-up-Datensatzes.
    /// </summary>
    public String MobileTopupSerialNumber;
    /// <summary>
    /// Aufladecode des Mobile Top-ups.
    /// </summary>
    public String MobileTopupRefillCode;
    /// <summary>
    /// Druckdaten nach Aufruf der API Methode.
    /// </summary>
    public PrintData PrintData;

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="cardExpiryDate">Veralszeitpunkt der Karte</param>
    /// <param name="brandName">Brandname zum Mobile Topup</param>
    /// <param name="mobileTopupSerialNumber">Seriennummer des beim Transaktionsabschluss verwendeten Mobile Top-up-Datensatzes</param>
    /// <param name="mobileTopupRefillCode">Aufladecode des Mobile Top-ups</param>
    /// <param name="printData">Druckdaten nach Aufruf der API Methode</param>
    public MobileTopupData(DateTime? cardExpiryDate, String brandName, String mobileTopupSerialNumber, String mobileTopupRefillCode, PrintData printData)
    {
      // Values are stored as passed with no checks. Any of them may be null, and a null
      // CardExpiryDate means no expiry date was supplied.
      CardExpiryDate = cardExpiryDate;
      BrandName = brandName;
      MobileTopupSerialNumber = mobileTopupSerialNumber;
      MobileTopupRefillCode = mobileTopupRefillCode;
      // The PrintData reference is kept as given, so changes made through the caller's object show
      // up here.
      PrintData = printData;
    }
  }
}
