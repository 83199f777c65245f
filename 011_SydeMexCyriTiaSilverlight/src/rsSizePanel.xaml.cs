/*
 * A size-chart legend that works in one of two modes, chosen by the Init overloads. For a measure,
 * it offers four shape presets and shows the measure's axis range. For a hierarchy, it lists a
 * SizedItem for each chart member. The preset is stored per measure in the page's
 * measureSizePanelSettings: Init restores it, and each selection change saves it before the grid
 * is rebuilt. GetSizeForValue turns a value into a size by that preset, and ISelfChanger.FE swaps
 * the combo box for its chosen item to leave a static picture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using SilverlightContrib.Xaml;

namespace SydeMex.CyriTia.Silverlight
  {
  public partial class SizePanel : UserControl, IEntryAble, ISelfChanger
    {
    /// <summary>
    /// Keeps cbPresets_SelectionChanged from running while InitializeComponent is still loading the
    /// combo box.
    /// </summary>
    bool _InitializeComponentComplete = false;
    #region IEntryAble Members

    FrameworkElement IEntryAble.Entry
      {
      get { return this.Content as FrameworkElement; }
      set { this.Content = value; }
      }
    #endregion

    internal bool contentLoaded
      {
      get { return _contentLoaded; }
      }

    ComboBoxItem _SelectedItem;

    public SizePanel()
      {
      InitializeComponent();
      _InitializeComponentComplete = true;
      // Item i gets the polygon for preset i.
      for (int i=0;i<cbPresets.Items.Count;i++)
        (cbPresets.Items[i] as ComboBoxItem).Content = GetPolygon(i);
      }

    /// <summary>
    /// Builds a 120x16 gradient polygon from a 100x22 outline. Index 0 grows to the right, 1
    /// shrinks to the right, 2 is thin in the middle, and any other index is thick in the middle,
    /// matching the GetSizeForValue formula for the same index.
    /// </summary>
    Polygon GetPolygon(int index)
      {
      Polygon p = new Polygon();
      p.Stretch = Stretch.Fill;
      p.Height = 16;
      p.Width = 120;
      LinearGradientBrush br = new LinearGradientBrush();
      br.GradientStops.Add(new GradientStop());
      br.GradientStops.Add(new GradientStop());
      br.GradientStops[0].Color = Color.FromArgb(255, 30,104, 229);
      br.GradientStops[0].Offset = 0;
      br.GradientStops[1].Color = Color.FromArgb(255, 71, 153, 245);
      br.GradientStops[1].Offset = 1;
      p.Fill = br;

      p.Points = new PointCollection();
      switch (index)
        {
        case 0:
          p.Points.Add(new Point(0, 20));
          p.Points.Add(new Point(0, 22));
          p.Points.Add(new Point(100, 22));
          p.Points.Add(new Point(100, 0));
          break;
        case 1:
          p.Points.Add(new Point(0, 0));
          p.Points.Add(new Point(0, 22));
          p.Points.Add(new Point(100, 22));
          p.Points.Add(new Point(100, 20));
          break;
        case 2:
          p.Points.Add(new Point(0, 22));
          p.Points.Add(new Point(0, 00));
          p.Points.Add(new Point(50, 20));
          p.Points.Add(new Point(100, 00));
          p.Points.Add(new Point(100, 22));
          break;
        default:
          p.Points.Add(new Point(0, 22));
          p.Points.Add(new Point(0, 20));
          p.Points.Add(new Point(50, 00));
          p.Points.Add(new Point(100, 20));
          p.Points.Add(new Point(100, 22));
          break;
        }


      return p;
      }
    OLAPControl _page;

    /// <summary>
    /// The range texts are updated only when the axis width is positive.
    /// </summary>
    void InitMeasureLegendData()
      {
      if (gContinious == null) return;
      if (fMeasure == null) return;
      ClientChartAxis ax = fMeasure.GetAxis(_page);
      if (ax != null)
        {
        double w = ax.Max - ax.Min;
        if (w > 0)
          {
          tbStart.Text = RadarExtensions.FormatForAxis(ax.Min);
          tbEnd.Text = RadarExtensions.FormatForAxis(ax.Max);
          }
        }
      }

    /// <summary>
    /// Example for preset 0 on an axis of 10..30: a value of 20 gives (20-10)/20*19+3 = 12.5.
    /// Presets 2 and 3 use the distance to the nearer end, so the midpoint gives 3 and 22. No axis,
    /// zero width or no preset returns 0, and any other result below 3 becomes 3.
    /// </summary>
    internal double GetSizeForValue(double value)
      {
      ClientChartAxis ax = fMeasure.GetAxis(_page);
      if (ax == null) return 0;
      double w = ax.Max - ax.Min;
      if (w == 0) return 0;
      // let's think what we have: width in range of 3..22
      double a = 0;
      switch (cbPresets.SelectedIndex)
        {
        case 0:
          a = (value - ax.Min) / w * 19.0 + 3;
          break;
        case 1:
          a = (ax.Max - value) / w * 19.0 + 3;
          break;
        case 2:
          a = 22 - Math.Min(ax.Max - value, value - ax.Min) * 2 / w * 19.0;
          break;
        case 3:
          a = Math.Min(ax.Max - value, value - ax.Min) * 2 / w * 19.0 + 3;
          break;
        default:
          return 0;
        }
      if (a < 3) a = 3;
      return a;
      }

    bool initCompleted = false;
    ClientMeasure fMeasure;
    /// <summary>
    /// Changing SelectedIndex here raises SelectionChanged. Because initCompleted is set last, the
    /// first call does not rebuild the grid.
    /// </summary>
    internal void Init(ClientMeasure cm, OLAPControl page)
      {
      _page = page;
      this.header.Text = cm.DisplayName;
      spMembers.Children.Clear();
      fMeasure = cm;
      spMembers.Visibility = Visibility.Collapsed;
      spMeasures.Visibility = Visibility.Visible;
      // recover state here from _page and Presets
      MeasureSizePanelSettings mr;
      if (_page.measureSizePanelSettings.TryGetValue(fMeasure.UniqueName, out mr))
        cbPresets.SelectedIndex = mr.PresetIndex;
      InitMeasureLegendData();
      initCompleted = true;
      }

    ClientHierarchy fHierarchy;
    /// <summary>
    /// Default sizes step up from 3 by min(20/count, 2). For example, 5 members give 3, 5, 7, 9 and
    /// 11, and 20 members give 3 to 22. An empty member list leaves initCompleted unchanged.
    /// </summary>
    internal void Init(ClientHierarchy ch, OLAPControl page)
      {
      _page = page;
      this.fHierarchy = ch;
      this.header.Text = ch.DisplayName;
      spMembers.Visibility = Visibility.Visible;
      spMeasures.Visibility = Visibility.Collapsed;

      spMembers.Children.Clear();
      int count = 0;
      ClientMember[] cms = _page.response.Cellset.SizeChartMembers;
      if (cms.Length == 0) return;
      double step = Math.Min(20.0 / cms.Length, 2.0);
      foreach (var m in cms)
        {
        // 3..22 only :/
        double a = SizeManager.GetSize(m.UniqueName, 3 + step * (count++), page);
        SizedItem item = new SizedItem(_page);
        item.ItemSize = a;
        item.ItemColor = new SolidColorBrush(Color.FromArgb(255, 71, 153, 245));
        item.DisplayName = m.DisplayName;
        item.UniqueName = m.UniqueName;
        spMembers.Children.Add(item);
        }
      initCompleted = true;
      }

    private void cbPresets_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
      if (!_InitializeComponentComplete) return;
      SaveChanges();
      InitMeasureLegendData();

      // Rebuilds the page grid once an Init has finished, so the sizes follow the new preset.
      if (initCompleted)
        _page.iGrid.Rebuild();
      }

    /// <summary>
    /// Does nothing in member mode. Resetting an empty selection to 0 raises SelectionChanged and
    /// runs this method once more. _SelectedItem keeps the item for FE.
    /// </summary>
    void SaveChanges()
      {
      // save state here
      if (fMeasure != null)
        {

        MeasureSizePanelSettings mr;
        if (!_page.measureSizePanelSettings.TryGetValue(fMeasure.UniqueName, out mr))
          {
          mr = new MeasureSizePanelSettings();
          _page.measureSizePanelSettings.Add(fMeasure.UniqueName, mr);
          }
        if (cbPresets.SelectedIndex == -1)
          cbPresets.SelectedIndex = 0;
        mr.PresetIndex = cbPresets.SelectedIndex;
        _SelectedItem = cbPresets.SelectedItem as ComboBoxItem;
        if (_SelectedItem == null && cbPresets.Items.Count > 0)
          _SelectedItem = cbPresets.Items[0] as ComboBoxItem;
        }
      }

    #region ISelfChanger Members

    /// <summary>
    /// Gives the chosen item (the current selection, or else the last saved item) a polygon if it
    /// has none. It then moves the item into spMeasures at the combo box's grid cell and removes
    /// the combo box. Clearing fMeasure makes later saves do nothing. gRoot is returned even if no
    /// item was found.
    /// </summary>
    UIElement ISelfChanger.FE
      {
      get
        {
        Polygon pg = null;
        ComboBoxItem i = cbPresets.SelectedItem as ComboBoxItem;
        if (i == null) // no SelectedIndex
          {
          i = _SelectedItem;
          }
        if (i != null)
          {
          pg = i.Content as Polygon;
          if (pg == null)
            {
            int index = cbPresets.SelectedIndex;
            if (index > -1)// set the pic in!
              {
              pg = GetPolygon(index);
              i.Content = pg;
              }
            }
          fMeasure = null;
          object oldcontent = i.Content;
          cbPresets.Items.Remove(i);
          var column = Grid.GetColumn(cbPresets);
          var row = Grid.GetRow(cbPresets);
          Tools.RemoveSelf(cbPresets);
          cbPresets.Visibility = Visibility.Collapsed;
          spMeasures.Children.Add(i);
          Grid.SetRow(i, row);
          Grid.SetColumn(i, column);
          // Puts back the item's earlier content if moving it cleared it.
          if (i.Content == null && oldcontent != null)
            i.Content = oldcontent;
          }
        return gRoot;
        }
      }

    #endregion
    }
  /// <summary>
  /// Per-measure preset state; ToString gives, for example, "Index=2".
  /// </summary>
  class MeasureSizePanelSettings
    {
    public int PresetIndex;
    public override string ToString()
      {
      return string.Format("Index={0}", PresetIndex);
      }
    }
  }
