using SydeMex.WinForms;

namespace DEMO
{
  /// <summary>
  /// The sample reports: the cube in the grid (GridModeTable) or in the chart, laid out by the
  /// user from the control's own panels.
  /// </summary>
  public abstract class TExampleSampleReportsGeneral : TExample<TOLAPControlGeneral>
  {
    protected TExampleSampleReportsGeneral(TfmMain AMain) : base(AMain)
    {
    }

    public abstract bool GridModeTable { get; }

    public override string DisplayName
    {
      get { return "Sample reports"; }
    }

    public override TOLAPControlGeneral Grid
    {
      get { return GridModeTable ? (TOLAPControlGeneral)_Main.Grid : _Main.GridChart; }
    }
  }
}
