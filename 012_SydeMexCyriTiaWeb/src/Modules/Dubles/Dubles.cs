/*
 * Declares control types for a web module that add nothing beyond a parameterless constructor,
 * except Cell, which carries a break mode reset to None on construction. The cell types form a
 * small tree. SelectableCell and DrillableCell extend Cell, grid and total cells extend
 * SelectableCell, level and member cells extend DrillableCell, and pager and chart cells extend
 * Cell directly, so every cell inherits that break mode. Chart, series and data point types derive
 * from TContentControl, and the axis, panel, list and stacked series types derive from TCanvas, so
 * they differ from their bases only by type identity.
 */
using System.Windows.Controls;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web.Modules.Dubles {
	/// <summary>
	/// Base of every cell type in this file, so the break mode held here is shared by all of them
	/// and reads back through the same field from any derived cell.
	/// </summary>
	public class Cell : TContentControl {
		#region Simple
		TBreakedMode FBreakedMode;
		
		/// <summary>
		/// Internal, so the break mode can be set only within this assembly even though the cell
		/// types themselves are public.
		/// </summary>
		internal TBreakedMode BreakedMode {
		    get {
		        return this.FBreakedMode;
		    }
		    set {
		        this.FBreakedMode = value;
		    }
		}
		
		/// <summary>
		/// Every derived cell starts at TBreakedMode.None, because the derived constructors are
		/// empty and chain to this one.
		/// </summary>
		public Cell() {
			this.BreakedMode = TBreakedMode.None;
		}
		#endregion
	}

    /// <summary>
    /// Adds nothing to Cell; it gives the grid and total grid cells a common type that a type test
    /// can match.
    /// </summary>
    public class SelectableCell : Cell {
        public SelectableCell(){ }
    }

    public class GridCell : SelectableCell {
        public GridCell(){ }
    }

    public class TotalGridCell : SelectableCell {
        public TotalGridCell(){ }
    }


    /// <summary>
    /// Adds nothing to Cell; level and member cells, including TotalMemberCell, derive from it and
    /// so share this base type.
    /// </summary>
    public class DrillableCell : Cell {
        public DrillableCell(){ }
    }

    public class LevelCell : DrillableCell {
        public LevelCell(){ }
    }

    public class MemberCell : DrillableCell {
        public MemberCell(){ }
    }

    public class PagerCell : Cell {
        public PagerCell(){ }
    }

    public class TotalMemberCell : MemberCell {
        public TotalMemberCell() : base() { }
    }
    public class ChartCell : Cell {
        public ChartCell() : base() { }
    }
    /// <summary>
    /// A plain Grid with no added members; unlike the cell types, it carries no break mode.
    /// </summary>
    public class AxisGrid : Grid {
        public AxisGrid() : base() { }
    }

    public class TAxis : TContentControl {
        public TAxis() : base() { }
    }

    #region Chart
    #region DataPoint
    /// <summary>
    /// Each data point and series type here is an empty TContentControl subclass, and none derives
    /// from another, so a type test against one never matches another.
    /// </summary>
    public class BarDataPoint : TContentControl {
        public BarDataPoint() : base() { }
    }
    public class ColumnDataPoint : TContentControl {
        public ColumnDataPoint() : base() { }
    }
    public class LineDataPoint : TContentControl {
        public LineDataPoint() : base() { }
    }
    public class SplineDataPoint : TContentControl {
        public SplineDataPoint() : base() { }
    }
    public class PieDataPoint : TContentControl {
        public PieDataPoint() : base() { }
    }
    public class StepDataPoints : TContentControl {
        public StepDataPoints() : base() { }
    }
    public class ScatterDataPoint : TContentControl {
        public ScatterDataPoint() : base() { }
    }
    public class StepDataPoint : TContentControl {
        public StepDataPoint() : base() { }
    }
    #endregion

    #region Series

    public class TBarSeries : TContentControl {
        public TBarSeries() : base() { }
    }
    public class ColumnSeries : TContentControl {
        public ColumnSeries() : base() { }
    }
    public class TLineSeries : TContentControl {
        public TLineSeries() : base() { }
    }
    public class TSplineLineSeries : TContentControl {
        public TSplineLineSeries() : base() { }
    }
    public class TPieSeries : TContentControl {
        public TPieSeries() : base() { }
    }
    public class TStepSeries : TContentControl {
        public TStepSeries() : base() { }
    }
    public class TScatterSeries : TContentControl {
        public TScatterSeries() : base() { }
    }
    public class Title : TContentControl {
        public Title() : base() { }
    }
    public class TChart : TContentControl {
        public TChart() : base() { }
    }
    #endregion
    #endregion
    /// <summary>
    /// Derives straight from UserControl, so it shares neither TContentControl nor TCanvas with the
    /// other types in this file.
    /// </summary>
    public class SelectionObject : System.Windows.Controls.UserControl {
        public SelectionObject() : base() { }
    }
    /// <summary>
    /// Every type from here on is an empty TCanvas subclass, including the area, stacked and list
    /// box types, so each lays out its children as TCanvas does.
    /// </summary>
    public class GridLines : TCanvas {
        public GridLines() : base() { }
    }

    public class EdgePanel : TCanvas {
        public EdgePanel() : base() { }
    }

    public class OrientedAxisGridLines : TCanvas {
        public OrientedAxisGridLines() : base() { }
    }

    public class CategoryAxis : TCanvas {
        public CategoryAxis() : base() { }
    }

    public class Popup : TCanvas {
        public Popup() : base() { }
    }

    public class LayoutTransformControl : TCanvas {
        public LayoutTransformControl() : base() { }
    }

    public class OrientedPanel : TCanvas {
        public OrientedPanel() : base() { }
    }

    public class AxisLabel : TCanvas {
        public AxisLabel() : base() { }
    }

    public class LinearAxis : TCanvas {
        public LinearAxis() : base() { }
    }

    public class NumericAxisLabel : TCanvas {
        public NumericAxisLabel() : base() { }
    }

    public class TAreaSeries : TCanvas {
        public TAreaSeries() : base() { }
    }

    public class AreaDataPoint : TCanvas {
        public AreaDataPoint() : base() { }
    }

    public class StackedAreaSeries : TCanvas {
        public StackedAreaSeries() : base() { }
    }

    public class DelegatingListBox : TCanvas {
        public DelegatingListBox() : base() { }
    }

    public class ListBoxItem : TCanvas {
        public ListBoxItem() : base() { }
    }

    public class SeriesDefinition : TCanvas {
        public SeriesDefinition() : base() { }
    }

    public class StackedColumnSeries : TCanvas {
        public StackedColumnSeries() : base() { }
    }

    public class Stacked100ColumnSeries : TCanvas {
        public Stacked100ColumnSeries() : base() { }
    }

    public class StackedLineSeries : TCanvas {
        public StackedLineSeries() : base() { }
    }

    public class Stacked100LineSeries : TCanvas {
        public Stacked100LineSeries() : base() { }
    }
}
