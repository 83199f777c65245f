/*
 * Lays out a set of axis panels in a grid, one row per panel, and attaches that grid to the owning
 * cell's X or Y axis container. For a Y axis an empty Canvas is added after each panel, and when
 * charts are supplied each canvas receives a toolbox for the chart with the same index.
 */
namespace SydeMex.CyriTia.Silverlight
{
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;

  class AxisGrid : Grid
  {
    internal ChartCell fCell;

    private Orientation _Orientation;
    public Orientation Orientation { get { return _Orientation; } }

    internal void Init(IEnumerable<Panel> axes, ChartCell cell, bool isX, List<TChart> AList)
    {
      _Orientation = isX ? Orientation.Horizontal : Orientation.Vertical;
      this.fCell = cell;

      int n = 0;
      var color = Colors.White;
      // Alpha 0 makes a fully transparent white, so the panels look unpainted but, having a
      // non-null background, still receive mouse hits.
      color.A = 0;
      foreach (var item in axes)
      {
        var rd = new RowDefinition();
        this.RowDefinitions.Add(rd);
        this.Children.Add(item);
        if (!isX)
        {
          // No row is set on this canvas here, so it sits in row 0 until InitToolBox moves it.
          this.Children.Add(new Canvas());
        }

        item.HorizontalAlignment = HorizontalAlignment.Stretch;
        item.Background = new SolidColorBrush(color);
        Grid.SetRow(item, n++);
      }

      if (!isX && AList.Count > 0)
      {
        InitToolBox(AList);
      }

      if (isX)
        cell.grid.cXAxis.Children.Add(this);
      else
        cell.grid.cYAxis.Children.Add(this);

      this.HorizontalAlignment = HorizontalAlignment.Stretch;
    }

    private void InitToolBox(List<TChart> list)
    {
      int k = 0;
      for (int j = 0; j < Children.Count; j++)
      {      
        // Canvases are paired with charts in order, and canvas k is placed in row k beside axis
        // panel k.
        if (Children[j] is Canvas)
        {
          var chrt = list[k];
          var ToolBox = new ToolboxForChart();
          ToolBox.Init(chrt);
          Grid.SetRow((Canvas)Children[j], k);
          (Children[j] as Canvas).Children.Add(ToolBox);
        
          k++;
        }
      }
    }
  }
}
