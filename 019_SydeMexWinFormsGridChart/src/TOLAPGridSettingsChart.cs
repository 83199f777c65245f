/*
 * Extends the base grid settings with one extra TSettings entry keyed by TGridCells.ChartArea,
 * added when the object is built.
 */
namespace SydeMex.WinForms.GridChart
{
  using System.Windows.Forms;
  using SydeMex.Common;
  using SydeMex.CommonChart;

  public class TOLAPGridSettingsChart : TOLAPGridBaseSettings
  {
    public TOLAPGridSettingsChart()
      : base()
    {
      Properties.Add(TGridCells.ChartArea, new TSettings());
    }

    internal override void Init(TOLAPControlGeneral AGrid)
    {
    }
  }
}
