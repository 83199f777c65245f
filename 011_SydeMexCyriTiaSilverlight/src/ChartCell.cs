/*
 * Hosts charts stacked in rows of the template grid and provides rubber-band selection over them.
 * Once the template supplies gCharts, the grid's ChartSet fills the cell and the mouse handlers
 * are hooked. Pressing the button captures the mouse, starts the selection and clears data-point
 * selection unless Ctrl is held. Moving grows grid.SelectionChart from its anchor, and releasing
 * the button or losing capture ends the selection and empties the rectangle.
 */
namespace SydeMex.CyriTia.Silverlight
{
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.DataVisualizationModified.Charting;
  using System.Windows.Input;

  public class ChartCell : Cell
  {
    public Grid gCharts;

    public ChartCell(TInternalGrid g)
      : base(g)
    {
      this.DefaultStyleKey = typeof(ChartCell);
    }

    public ChartCell(RCell c, TInternalGrid g)
      : base(c, g)
    {
      this.DefaultStyleKey = typeof(ChartCell);
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      this.gCharts = (Grid)this.GetTemplateChild("gCharts");

      // Content and mouse handlers are set up only when the template actually contains the gCharts
      // part.
      if (this.gCharts != null)
      {
        grid.ChartSet.SetCellContent(this, this.cell, grid);

        this.MouseLeftButtonDown += new MouseButtonEventHandler(ChartCell_MouseLeftButtonDown);
        this.MouseLeftButtonUp += new MouseButtonEventHandler(ChartCell_MouseLeftButtonUp);
        this.LostMouseCapture += new MouseEventHandler(ChartCell_LostMouseCapture);
        this.MouseMove += new MouseEventHandler(ChartCell_MouseMove);
      }
    }

    private void ChartCell_MouseMove(object sender, MouseEventArgs e)
    {
      if (!grid.IsSelecting)
        return;
      var p = e.GetPosition(grid.cData);
      // The first move after a press fixes the anchor with zero size, and later moves keep the
      // anchor and set the size to the pointer offset, which can be negative; for example, anchor
      // (10,20) and pointer (4,30) give width -6 and height 10.
      if (grid.SelectionChart == Rect2.Empty)
        grid.SelectionChart = new Rect2(p.X, p.Y, 0, 0);
      else
      {
        grid.SelectionChart = new Rect2(grid.SelectionChart.X, grid.SelectionChart.Y,
          p.X - grid.SelectionChart.X, p.Y - grid.SelectionChart.Y);
      }
    }

    private void ChartCell_LostMouseCapture(object sender, MouseEventArgs e)
    {
      // Passing nulls works because the button-up handler never reads its arguments.
      this.ChartCell_MouseLeftButtonUp(null, null);
    }

    private void ChartCell_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      this.ReleaseMouseCapture();

      grid.IsSelecting = false;
      grid.SelectionChart = Rect2.Empty;
    }

    private void ChartCell_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (!this.CaptureMouse())
        return;

      grid.StartSelection();

      // The test is exact equality, so Ctrl combined with another modifier still clears the
      // existing selection.
      if (Keyboard.Modifiers != ModifierKeys.Control)
      {
        foreach (IDataPoint dp in grid.cData.GetDataPoints())
        {
          var h = dp.GetHandler();
          if (h == null)
            continue;
          h.IsSelected = false;
        }
      }
    }

    /// <summary>
    /// Rows are appended to gCharts, so chart i lands in row i only if the grid had no rows
    /// beforehand; gCharts must already come from the template.
    /// </summary>
    internal void Init(IList<TChart> charts)
    {
      for (int i = 0; i < charts.Count; i++)
      {
        var ch = charts[i];
        this.gCharts.RowDefinitions.Add(new RowDefinition());
        this.gCharts.Children.Add(ch);
        Grid.SetRow(ch, i);
      }
    }
  }
}
