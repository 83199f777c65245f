using System.Linq;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms;

namespace DEMO
{
  /// <summary>
  /// One example of a demo: its name and description files for the tree, the control it lays out,
  /// and its helper button. Init starts from an empty layout; Close undoes what Init hooked.
  /// </summary>
  public abstract class TExample
  {
    protected TfmMain _Main;
    protected ToolStripButton BtnHelper;

    protected TExample(TfmMain AMain)
    {
      _Main = AMain;
      BtnHelper = new ToolStripButton();
    }

    public abstract string DisplayName { get; }

    public abstract string FileShortDescription { get; }

    public abstract string FileDescription { get; }

    /// <summary>The control the example shows.</summary>
    public abstract TOLAPControlGeneral Control { get; }

    /// <summary>
    /// Empties the control's layout: no hierarchy on an axis or a chart's colour, size or shape
    /// area (and so no drill), no group or calculated member, no hidden member, no measure shown
    /// (nor left in a chart's areas), each measure in its plain value mode only.
    /// </summary>
    public virtual void Init()
    {
      TOLAPControlGeneral grid = Control;
      grid.BeginUpdate();
      try
      {
        TAxesLayout layout = grid.AxesLayout;
        foreach (THierarchy h in layout.RowAxis.Concat(layout.ColumnAxis).Concat(layout.PageAxis).Concat(layout.DetailsAxis)
          .Concat(new[] { layout.ColorBackAxisItem, layout.ColorForeAxisItem, layout.SizeAxisItem, layout.ShapeAxisItem }.OfType<THierarchy>()).ToList())
          grid.PivotingOut(h, null);
        grid.Dimensions.DeleteGroups();
        grid.Dimensions.DeleteCalculatedMembers();
        foreach (TDimension d in grid.Dimensions)
          foreach (THierarchy h in d.Hierarchies)
            if (h.Filtered)
              h.ResetFilter();
        TOLAPChartbase chart = grid as TOLAPChartbase;
        foreach (TMeasure m in grid.Measures)
        {
          // a chart shows the measures left in its areas, visible or not
          if (chart != null)
            foreach (TLayoutArea area in new[] { TLayoutArea.laRow, TLayoutArea.laColumn, TLayoutArea.laColor, TLayoutArea.laSize, TLayoutArea.laShape })
              chart.PivotingOut(m, area);
          m.Visible = false;
          foreach (TMeasureShowMode mode in m.ShowModes)
            mode.Visible = mode == m.ShowModes[0];
        }
      }
      finally
      {
        grid.EndUpdate();
      }
    }

    public virtual void Close()
    {
    }

    /// <summary>Puts the example's helper button (if it has one) into _Main.btnHelper.</summary>
    public virtual void SetButton()
    {
    }
  }
}
