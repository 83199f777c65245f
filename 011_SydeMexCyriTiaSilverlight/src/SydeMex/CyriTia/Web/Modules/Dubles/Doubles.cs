/*
 * Lightweight control types that carry only names and a few properties, with no behavior of their
 * own. Most derive from TContentControl, which adds IsTabStop and TabIndex. The rest derive from
 * TCanvas (a Grid with border, padding and content-alignment members), or directly from Grid or
 * UserControl. The cell types form a small hierarchy under Cell, so a type test against Cell
 * matches all of them.
 */
namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// IsTabStop and TabIndex are plain auto-properties declared without new, so they hide the
    /// Control properties of the same names. Values set through a TContentControl reference are
    /// stored here, not in the dependency properties the base type reads.
    /// </summary>
    public class TContentControl : System.Windows.Controls.ContentControl
    {
        public bool IsTabStop { get; set; }
        public int TabIndex { get; set; }
    }

    /// <summary>
    /// Grid subclass that adds border, padding and content-alignment members. BorderBrush and the
    /// two content alignments are dependency properties, and the alignments default to Center.
    /// </summary>
    public class TCanvas : System.Windows.Controls.Grid
    {
        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(TContentControl), new PropertyMetadata(null));

        public static DependencyProperty HorizontalContentAlignmentProperty = DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), typeof(TCanvas), new PropertyMetadata(HorizontalAlignment.Center));
        public static DependencyProperty VerticalContentAlignmentProperty = DependencyProperty.Register("VerticalContentAlignment", typeof(VerticalAlignment), typeof(TCanvas), new PropertyMetadata(VerticalAlignment.Center));

        public bool IsTabStop { get; set; }

        public int TabIndex { get; set; }

        /// <summary>
        /// Padding and BorderThickness, like IsTabStop and TabIndex, are plain CLR properties, so
        /// they take no binding, no style setter and no change notification.
        /// </summary>
        public Thickness Padding { get; set; }

        public Thickness BorderThickness { get; set; }

        /// <summary>
        /// Wrapper over BorderBrushProperty. It reads null, the registered default, until a brush
        /// is set.
        /// </summary>
        public Brush BorderBrush
        {
            get
            {
                return (Brush)GetValue(BorderBrushProperty);
            }

            set
            {
                SetValue(BorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Returns Center until set, from the metadata default registered above.
        /// </summary>
        public HorizontalAlignment HorizontalContentAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty);
            }

            set
            {
                SetValue(HorizontalContentAlignmentProperty, value);
            }
        }

        public VerticalAlignment VerticalContentAlignment
        {
            get
            {
                return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty);
            }

            set
            {
                SetValue(VerticalContentAlignmentProperty, value);
            }
        }
    }

    /// <summary>
    /// The empty subclasses from here on differ only by type name. They inherit IsTabStop and
    /// TabIndex from TContentControl and add nothing.
    /// </summary>
    public class PivotPanel : TContentControl
    {
    }

    public class MeasureGroup : TContentControl
    {
    }

    public class CheckBox : TContentControl
    {
    }

    public class NumericUpDown : TContentControl
    {
    }

    public class ComboBox : TContentControl
    {
    }

    public class ColoredItem : TContentControl
    {
    }

    public class ExportPanel : TContentControl
    {
    }

    public class ColorPanel : TContentControl
    {
    }

    public class SizePanel : TContentControl
    {
    }

    public class ShapePanel : TContentControl
    {
    }

    public class DetailsPanel : TContentControl
    {
    }

    public class ShapedItem : TContentControl
    {
    }

    public class SizedItem : TContentControl
    {
    }

    public class ShapedMarker : TContentControl
    {
    }

    public class ColorBar : TContentControl
    {
    }

    public class ToggleButton : TContentControl
    {
    }

    public class ComboBoxItem : TContentControl
    {
    }

    public class FilterGrid : TContentControl
    {
    }

    public class FilterGridCell : TContentControl
    {
    }

    /// <summary>
    /// Cell is the root of the cell family. SelectableCell leads to GridCell and TotalGridCell, and
    /// DrillableCell leads to LevelCell and MemberCell, with TotalMemberCell under MemberCell.
    /// PagerCell and ChartCell derive from Cell directly.
    /// </summary>
    public class Cell : TContentControl
    {
    }

    public class SelectableCell : Cell
    {
    }

    public class GridCell : SelectableCell
    {
    }

    public class TotalGridCell : SelectableCell
    {
    }

    public class DrillableCell : Cell
    {
    }

    public class LevelCell : DrillableCell
    {
    }

    public class MemberCell : DrillableCell
    {
    }
	
	public class PagerCell : Cell
    {
    }

    /// <summary>
    /// Being a MemberCell, it also passes type tests for DrillableCell and Cell.
    /// </summary>
    public class TotalMemberCell : MemberCell
    {
    }

    public class ChartCell : Cell
    {
    }

    /// <summary>
    /// Derives from Grid directly, not from TCanvas, so it has none of TCanvas's border, padding or
    /// alignment members.
    /// </summary>
    public class AxisGrid : System.Windows.Controls.Grid
    {
    }

    public class TAxis : TContentControl
    {
    }

    public class BarDataPoint : TContentControl
    {
    }

    public class ColumnDataPoint : TContentControl
    {
    }

    public class LineDataPoint : TContentControl
    {
    }
    
    public class SplineDataPoint : TContentControl
    {
    }

    public class PieDataPoint : TContentControl
    {
    }

    public class StepDataPoints : TContentControl
    {
    }

    public class ScatterDataPoint : TContentControl
    {
    }

    public class StepDataPoint : TContentControl
    {
    }

    public class TBarSeries : TContentControl
    {
    }

    public class ColumnSeries : TContentControl
    {
    }

    public class TLineSeries : TContentControl
    {
    }

    public class TSplineLineSeries : TContentControl
    {
    }

    public class TPieSeries : TContentControl
    {
    }

    public class TStepSeries : TContentControl
    {
    }

    public class TScatterSeries : TContentControl
    {
    }

    public class Title : TContentControl
    {
    }

    public class TChart : TContentControl
    {
    }

    /// <summary>
    /// A UserControl subclass, so it does not get TContentControl's IsTabStop and TabIndex
    /// declarations.
    /// </summary>
    public class SelectionObject : System.Windows.Controls.UserControl
    {
    }

    /// <summary>
    /// From here on each type derives from TCanvas and shares its border, padding and
    /// content-alignment members without adding any.
    /// </summary>
    public class GridLines : TCanvas
    {
    }

    public class EdgePanel : TCanvas
    {
    }

    public class OrientedAxisGridLines : TCanvas
    {
    }

    public class CategoryAxis : TCanvas
    {
    }

    public class Popup : TCanvas
    {
    }

    public class LayoutTransformControl : TCanvas
    {
    }

    public class OrientedPanel : TCanvas
    {
    }

    public class AxisLabel : TCanvas
    {
    }

    public class LinearAxis : TCanvas
    {
    }

    public class NumericAxisLabel : TCanvas
    {
    }

    public class TAreaSeries : TCanvas
    {
    }

    public class AreaDataPoint : TCanvas
    {
    }

    public class StackedAreaSeries : TCanvas
    {
    }

    public class DelegatingListBox : TCanvas
    {
    }

    public class ListBoxItem : TCanvas
    {
    }

    public class SeriesDefinition : TCanvas
    {
    }

    public class StackedColumnSeries : TCanvas
    {
    }

    public class Stacked100ColumnSeries : TCanvas
    {
    }

    public class StackedLineSeries : TCanvas
    {
    }

    public class Stacked100LineSeries : TCanvas
    {
    }
}
