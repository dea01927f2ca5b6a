using System.Text;
using SOLVEFEN.TimApi.Constants;

namespace SOLVEFEN.TimApi
{
  /// <summary>
  /// Input Parameters for the reconfig process.
  /// </summary>
  public class ReconfigParameters
  {
    /// <summary>
    /// Reconfig Modus.
    /// </summary>
    public ReconfigMode ReconfigMode { get; set; } = ReconfigMode.Unknown;
    /// <summary>
    /// Rekonfigurationszugehörigkeit in der Terminalconfig. Default:0 <br>
    /// Reference to the reconfiguration heritage in the terminal config.
    /// </summary>
    public long? AcqId { get; set; } = 0;

    /// <summary>
    /// Konstruktor
    /// </summary>
    public ReconfigParameters() { }

    /// <summary>
    /// Copy Konstruktor
    /// </summary>
    public ReconfigParameters(ReconfigParameters copy)
    {
      // A null copy throws NullReferenceException here.
      this.ReconfigMode = copy.ReconfigMode;
      this.AcqId = copy.AcqId;
    }

    /// <summary>
    /// toString
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("ReconfigParameters");
      sb.Append("(");
      // Unknown is left out. With no mode set and AcqId at its default, the result is
      // ReconfigParameters( acqId='0'), leading space included.
      if (ReconfigMode != ReconfigMode.Unknown)
      {
        sb.Append("reconfigMode=").Append(ReconfigMode);
      }
      // AcqId defaults to 0, not null, so it is printed unless it is explicitly set to null.
      if (AcqId != null)
      {
        sb.Append(" acqId='").Append(AcqId).Append('\'');
      }
      sb.Append(")");
      return sb.ToString();
    }
  }
}
