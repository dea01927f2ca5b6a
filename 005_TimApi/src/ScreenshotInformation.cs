using System.Text;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi
{
  /// <summary>
  /// Transportiert Daten eines Screenshots.
  /// </summary>
  public class ScreenshotInformation
  {
    /// <summary>
    /// <br>Neues ScreenshotInformation-Objekt erstellen. obwohl der
    /// Konstrutor auch von aussen zugänglich ist, soll hie rträchtig drauf verzichtet werden.
    /// Der Konstuktor ist nur für Rückwärtskompatibilität vorhanden.
    /// </summary>
    /// <param name="imageFileFormat">Dateiformat des Bildes</param>
    /// <param name="imageHeight">Höhe des Bildes</param>
    /// <param name="imageWidth">Breite des Bildes</param>
    /// <param name="imageData">Base64-Daten des Bildes</param>
    public ScreenshotInformation(ImageFileFormat imageFileFormat, int imageWidth, int imageHeight, byte[] imageData)
    {
      // Parameters run width before height. Both are int, so swapped arguments compile without any
      // warning.
      ImageFileFormat = imageFileFormat;
      ImageWidth = imageWidth;
      ImageHeight = imageHeight;
      // The array reference is stored as given. The getter-only property stops reassignment but
      // not changes to the bytes.
      ImageData = imageData;
    }

    /// <summary>
    /// toString
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("ScreenshotInformation");
      sb.Append("(");
      sb.Append("imageFileFormat=").Append(ImageFileFormat);
      sb.Append(" imageWidth=").Append(ImageWidth);
      sb.Append(" imageHeight=").Append(ImageHeight);
      // Only the byte count is printed, and null counts as 0. For example, a 2048-byte image shows
      // imageData=2048 Bytes.
      sb.Append(" imageData=").Append(ImageData != null ? ImageData.Length : 0).Append(" Bytes");
      sb.Append(")");
      return sb.ToString();
    }

    /// <summary>
    /// get Dateiformat des Bildes
    /// </summary>
    public ImageFileFormat ImageFileFormat { get; }
    /// <summary>
    /// get Breite des Bildes
    /// </summary>
    public int ImageWidth { get; }
    /// <summary>
    /// Höhe des Bildes
    /// </summary>
    public int ImageHeight { get; }
    /// <summary>
    /// Base64-Daten des Bildes
    /// </summary>
    public byte[] ImageData { get; }
  }
}
