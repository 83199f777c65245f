/*
 * Holds styling settings: GridSettings covers total-member cells, subtotal data cells and plain
 * data cells, ChartSettings covers chart cells and axes, and SelectionSettings covers a selection
 * area. Each class is a plain property bag whose getters and setters only read and write a private
 * backing field, with no validation and no change events. The constructors give each background a
 * new RiaBrush and set the font sizes and bold flags to the values their DefaultValue attributes
 * declare, so a fresh instance matches what the designer treats as "unchanged". The class and
 * property attributes let the ASP.NET page parser and designer handle each instance as an
 * expandable nested property, written as inner markup of its owning control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
    #region GridSettings class

    /// <summary>
    /// ExpandableObjectConverter lets a property grid expand an instance into its sub-properties.
    /// ParseChildren(true) with PersistChildren(false) makes the page parser map nested markup
    /// elements onto these properties instead of treating them as child controls. InnerProperty
    /// persistence writes the instance as an inner element of its owner. ChartSettings and
    /// SelectionSettings carry the same attribute set, so all three classes serialize the same way.
    /// </summary>
    [
    TypeConverter(typeof(ExpandableObjectConverter)),
    PersistChildren(false),
    PersistenceMode(PersistenceMode.InnerProperty),
    ParseChildren(true)
    ]
    public class GridSettings : InternalGridSettings
    {
        #region TotalMemberCell...

        /// <summary>
        /// There are six backing fields per cell kind, and the TotalDataCell and DataCell groups
        /// below repeat the same shape. A new style aspect needs a field, a property with matching
        /// attributes and a constructor default in each group, or the groups drift apart.
        /// </summary>
        private RiaBrush _totalMemberCellBackground;
        private Color _totalMemberCellBorderBrush;
        private Color _totalMemberCellForeground;
        private double _totalMemberCellFontSize;
        private bool _totalMemberCellFontBold;
        private bool _totalMemberCellFontItalic;

        /// <summary>
        /// Defines the background of 'Total' member cells.
        /// </summary>
        [
        Description("Defines the background of 'Total' member cells."),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public RiaBrush TotalMemberCellBackground
        {
            // NoInlining keeps every accessor a real method call instead of letting the JIT fold
            // it into the caller; every accessor and constructor in the file uses the same
            // pattern. The setter stores whatever value is assigned, which replaces the RiaBrush
            // created in the constructor.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalMemberCellBackground; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalMemberCellBackground = value; }
        }

        /// <summary>
        /// Defines the border color of 'Total' member cells.
        /// </summary>
        [
        Description("Defines the border color of 'Total' member cells."),
        NotifyParentProperty(true),
        TypeConverter(typeof(WebColorConverter)),
        DefaultValue(typeof(Color), "")
        ]
        public Color TotalMemberCellBorderBrush
        {
            // Color is a struct, so this field already starts as Color.Empty.
            // DefaultValue(typeof(Color), "") converts the empty string to Color.Empty, so an
            // unset border color counts as default and is not written to markup. WebColorConverter
            // handles the text form of the color in markup and the property grid.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalMemberCellBorderBrush; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalMemberCellBorderBrush = value; }
        }

        /// <summary>
        /// Defines the font color of 'Total' member cells.
        /// </summary>
        [
        Description("Defines the font color of 'Total' member cells."),
        NotifyParentProperty(true),
        TypeConverter(typeof(WebColorConverter)),
        DefaultValue(typeof(Color), "")
        ]
        public Color TotalMemberCellForeground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalMemberCellForeground; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalMemberCellForeground = value; }
        }

        /// <summary>
        /// Defines the font size of 'Total' member cells.
        /// </summary>
        [
        DefaultValue(11.0),
        Description("Defines the font size of 'Total' member cells."),
        NotifyParentProperty(true)
        ]
        public double TotalMemberCellFontSize
        {
            // The value is stored as given, with no range check, so zero or negative sizes pass
            // through unchanged. DefaultValue(11.0) matches the constructor's 11. With a value of
            // 11 the designer omits the attribute, while 14 would be persisted and restored by the
            // parser on load.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalMemberCellFontSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalMemberCellFontSize = value; }
        }

        /// <summary>
        /// Defines whether the font of 'Total' member cells is bold.
        /// </summary>
        [
        Description("Defines whether the font of 'Total' member cells is bold."),
        NotifyParentProperty(true),
        DefaultValue(true)
        ]
        public bool TotalMemberCellFontBold
        {
            // Total member cells default to bold, both here and in the constructor. If only one of
            // the two changed, the designer would persist or omit the flag out of step with a
            // freshly constructed instance.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalMemberCellFontBold; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalMemberCellFontBold = value; }
        }

        /// <summary>
        /// Defines whether the font of 'Total' member cells is italic.
        /// </summary>
        [
        Description("Defines whether the font of 'Total' member cells is italic."),
        NotifyParentProperty(true),
        DefaultValue(false)
        ]
        public bool TotalMemberCellFontItalic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalMemberCellFontItalic; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalMemberCellFontItalic = value; }
        }

        #endregion

        #region TotalDataCell...

        /// <summary>
        /// These fields follow the same layout as the total-member group but apply to subtotal data
        /// cells. They also default to bold with size 11.
        /// </summary>
        private RiaBrush _totalDataCellBackground;
        private Color _totalDataCellBorderBrush;
        private Color _totalDataCellForeground;
        private double _totalDataCellFontSize;
        private bool _totalDataCellFontBold;
        private bool _totalDataCellFontItalic;

        /// <summary>
        /// Defines the background of subtotal data cells.
        /// </summary>
        [
        Description("Defines the background of subtotal data cells."),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public RiaBrush TotalDataCellBackground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalDataCellBackground; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalDataCellBackground = value; }
        }

        /// <summary>
        /// Defines the border color of subtotal data cells.
        /// </summary>
        [
        Description("Defines the border color of subtotal data cells."),
        NotifyParentProperty(true),
        TypeConverter(typeof(WebColorConverter)),
        DefaultValue(typeof(Color), "")
        ]
        public Color TotalDataCellBorderBrush
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalDataCellBorderBrush; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalDataCellBorderBrush = value; }
        }

        /// <summary>
        /// Defines the font color of subtotal data cells.
        /// </summary>
        [
        Description("Defines the font color of subtotal data cells."),
        NotifyParentProperty(true),
        TypeConverter(typeof(WebColorConverter)),
        DefaultValue(typeof(Color), "")
        ]
        public Color TotalDataCellForeground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalDataCellForeground; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalDataCellForeground = value; }
        }

        /// <summary>
        /// Defines the font size of subtotal data cells.
        /// </summary>
        [
        DefaultValue(11.0),
        Description("Defines the font size of subtotal data cells."),
        NotifyParentProperty(true)
        ]
        public double TotalDataCellFontSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalDataCellFontSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalDataCellFontSize = value; }
        }

        /// <summary>
        /// Defines whether the font of subtotal data cells is bold.
        /// </summary>
        [
        Description("Defines whether the font of subtotal data cells is bold."),
        NotifyParentProperty(true),
        DefaultValue(true)
        ]
        public bool TotalDataCellFontBold
        {
            // Subtotal data cells default to bold like total member cells. The constructor sets
            // true so the instance stays in step with DefaultValue(true).
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalDataCellFontBold; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalDataCellFontBold = value; }
        }

        /// <summary>
        /// Defines whether the font of subtotal data cells is italic.
        /// </summary>
        [
        Description("Defines whether the font of subtotal data cells is italic."),
        NotifyParentProperty(true),
        DefaultValue(false)
        ]
        public bool TotalDataCellFontItalic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _totalDataCellFontItalic; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _totalDataCellFontItalic = value; }
        }

        #endregion

        #region DataCell...

        /// <summary>
        /// Plain data cells share the size default of 11 but are not bold by default.
        /// _dataCellFontBold gets no constructor assignment and stays at the bool default false,
        /// which matches DefaultValue(false) on DataCellFontBold.
        /// </summary>
        private RiaBrush _dataCellBackground;
        private Color _dataCellBorderBrush;
        private Color _dataCellForeground;
        private double _dataCellFontSize;
        private bool _dataCellFontBold;
        private bool _dataCellFontItalic;

        /// <summary>
        /// Defines the background of data cells.
        /// </summary>
        [
        Description("Defines the background of data cells."),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public RiaBrush DataCellBackground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _dataCellBackground; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _dataCellBackground = value; }
        }

        /// <summary>
        /// Defines the border color of data cells.
        /// </summary>
        [
        Description("Defines the border color of data cells."),
        NotifyParentProperty(true),
        TypeConverter(typeof(WebColorConverter)),
        DefaultValue(typeof(Color), "")
        ]
        public Color DataCellBorderBrush
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _dataCellBorderBrush; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _dataCellBorderBrush = value; }
        }

        /// <summary>
        /// Defines the font color of data cells.
        /// </summary>
        [
        Description("Defines the font color of data cells."),
        NotifyParentProperty(true),
        TypeConverter(typeof(WebColorConverter)),
        DefaultValue(typeof(Color), "")
        ]
        public Color DataCellForeground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _dataCellForeground; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _dataCellForeground = value; }
        }

        /// <summary>
        /// Defines the font size of data cells.
        /// </summary>
        [
        Description("Defines the font size of data cells."),
        NotifyParentProperty(true),
        DefaultValue(11.0)
        ]
        public double DataCellFontSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _dataCellFontSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _dataCellFontSize = value; }
        }

        /// <summary>
        /// Defines whether the font of data cells is bold.
        /// </summary>
        [
        Description("Defines whether the font of data cells is bold."),
        NotifyParentProperty(true),
        DefaultValue(false)
        ]
        public bool DataCellFontBold
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _dataCellFontBold; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _dataCellFontBold = value; }
        }

        /// <summary>
        /// Defines whether the font of data cells is italic.
        /// </summary>
        [
        Description("Defines whether the font of data cells is italic."),
        NotifyParentProperty(true),
        DefaultValue(false)
        ]
        public bool DataCellFontItalic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _dataCellFontItalic; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _dataCellFontItalic = value; }
        }

        #endregion

        /// <summary>
        /// Creates an instance of GridSettings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GridSettings()
        {
            // Each background gets its own RiaBrush instance, so changing one cell kind's brush in
            // place never affects another cell kind.
            TotalMemberCellBackground = new RiaBrush();
            TotalMemberCellFontSize = 11;
            // The italic flags are not set here. They keep the bool default false, which matches
            // their DefaultValue(false).
            TotalMemberCellFontBold = true;
            TotalDataCellBackground = new RiaBrush();
            TotalDataCellFontSize = 11;
            TotalDataCellFontBold = true;
            DataCellBackground = new RiaBrush();
            DataCellFontSize = 11;

            // Assigning Color.Empty mirrors the DefaultValue(typeof(Color), "") on each color
            // property, so an unset color reads as default and is not written out. The struct
            // default is already Color.Empty, so these lines restate that value rather than change
            // it.
            TotalMemberCellBorderBrush = Color.Empty;
            TotalMemberCellForeground = Color.Empty;
            TotalDataCellBorderBrush = Color.Empty;
            TotalDataCellForeground = Color.Empty;
            TotalMemberCellForeground = Color.Empty;
            TotalMemberCellBorderBrush = Color.Empty;
            DataCellForeground = Color.Empty;
            DataCellBorderBrush = Color.Empty;
        }
    }

    #endregion

    #region ChartSettings class

    /// <summary>
    /// ChartSettings uses the same designer and parser attributes and the same base class as
    /// GridSettings, but it covers chart cells and axes instead of grid cells.
    /// </summary>
    [
    TypeConverter(typeof(ExpandableObjectConverter)),
    PersistChildren(false),
    PersistenceMode(PersistenceMode.InnerProperty),
    ParseChildren(true)
    ]
    public class ChartSettings : InternalGridSettings
    {
        /// <summary>
        /// Chart cells expose only a background and a border color, with no font settings, unlike
        /// the axis group below.
        /// </summary>
        private RiaBrush _chartCellBackground;
        private Color _chartCellBorderBrush;

        /// <summary>
        /// Defines the background of data charts.
        /// </summary>
        [
        Description("Defines the background of data charts."),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public RiaBrush ChartCellBackground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _chartCellBackground; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _chartCellBackground = value; }
        }

        /// <summary>
        /// Defines the border color of data charts.
        /// </summary>
        [
        Description("Defines the border color of data charts."),
        NotifyParentProperty(true),
        TypeConverter(typeof(WebColorConverter)),
        DefaultValue(typeof(Color), "")
        ]
        public Color ChartCellBorderBrush
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _chartCellBorderBrush; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _chartCellBorderBrush = value; }
        }

        /// <summary>
        /// The axis text settings follow the grid cell pattern, but unlike the totals the axis font
        /// defaults to not bold.
        /// </summary>
        private RiaBrush _axisBackground;
        private Color _axisBorderBrush;
        private Color _axisForeground;
        private double _axisFontSize;
        private bool _axisFontBold;
        private bool _axisFontItalic;

        /// <summary>
        /// Defines the background of chart axes.
        /// </summary>
        [
        Description("Defines the background of chart axes."),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public RiaBrush AxisBackground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _axisBackground; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _axisBackground = value; }
        }

        /// <summary>
        /// Defines the border color of chart axes.
        /// </summary>
        [
        Description("Defines the border color of chart axes."),
        NotifyParentProperty(true),
        TypeConverter(typeof(WebColorConverter)),
        DefaultValue(typeof(Color), "")
        ]
        public Color AxisBorderBrush
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _axisBorderBrush; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _axisBorderBrush = value; }
        }

        /// <summary>
        /// Defines the font color of chart axes.
        /// </summary>
        [
        Description("Defines the font color of chart axes."),
        NotifyParentProperty(true),
        TypeConverter(typeof(WebColorConverter)),
        DefaultValue(typeof(Color), "")
        ]
        public Color AxisForeground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _axisForeground; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _axisForeground = value; }
        }

        /// <summary>
        /// Defines the font size of chart axes.
        /// </summary>
        [
        Description("Defines the font size of chart axes."),
        NotifyParentProperty(true),
        DefaultValue(11.0)        
        ]
        public double AxisFontSize
        {
            // The size is stored without a range check. DefaultValue(11.0) matches the 11 set in
            // the constructor.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _axisFontSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _axisFontSize = value; }
        }

        /// <summary>
        /// Defines whether the font of chart axes is bold.
        /// </summary>
        [
        Description("Defines whether the font of chart axes is bold."),
        NotifyParentProperty(true),
        DefaultValue(false)
        ]
        public bool AxisFontBold
        {
            // The axis flags need no constructor assignment, because the bool default false
            // already equals DefaultValue(false) for both bold and italic.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _axisFontBold; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _axisFontBold = value; }
        }

        /// <summary>
        /// Defines whether the font of chart axes is italic.
        /// </summary>
        [
        Description("Defines whether the font of chart axes is italic."),
        NotifyParentProperty(true),
        DefaultValue(false)
        ]
        public bool AxisFontItalic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _axisFontItalic; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _axisFontItalic = value; }
        }

        /// <summary>
        /// Creates an instance of the ChartSettings class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChartSettings()
        {
            // The chart cell and axis backgrounds each get a separate RiaBrush. The color fields
            // stay at their struct default, Color.Empty, and the bool flags stay false, which are
            // exactly the values their DefaultValue attributes declare.
            ChartCellBackground = new RiaBrush();
            AxisBackground = new RiaBrush();
            // 11 matches DefaultValue(11.0) on AxisFontSize. Without this line the field would
            // stay 0.0, so a fresh instance would differ from the declared default and the
            // designer would persist "0".
            AxisFontSize = 11;
       }
    }

    #endregion

    #region SelectionSettings class

    /// <summary>
    /// Represents settings for the selection area.
    /// </summary>
    [
    TypeConverter(typeof(ExpandableObjectConverter)),
    PersistChildren(false),
    PersistenceMode(PersistenceMode.InnerProperty),
    ParseChildren(true)
    ]
    public class SelectionSettings
    {
        /// <summary>
        /// Unlike the other two classes, SelectionSettings does not derive from
        /// InternalGridSettings and holds only these two values.
        /// </summary>
        private RiaBrush _background;
        private Color _borderBrush;

        /// <summary>
        /// The background of the selection area.
        /// </summary>
        [
        Description("The background of the selection area."),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        public RiaBrush Background
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _background; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _background = value; }
        }

        /// <summary>
        /// The border color of the selection area.
        /// </summary>
        [
        Description("The border color of the selection area."),
        NotifyParentProperty(true),
        TypeConverter(typeof(WebColorConverter)),
        DefaultValue(typeof(Color), "")
        ]
        public Color BorderBrush
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _borderBrush; }
            [MethodImpl(MethodImplOptions.NoInlining)]set { _borderBrush = value; }
        }

        /// <summary>
        /// Creates an instance of SelectionSettings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelectionSettings()
        {
            // Only the background is assigned here. _borderBrush stays Color.Empty, the value
            // DefaultValue(typeof(Color), "") declares, so an untouched border is not written to
            // markup.
            Background = new RiaBrush();
        }
    }

    #endregion
}
