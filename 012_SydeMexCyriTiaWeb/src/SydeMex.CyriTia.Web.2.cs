/*
 * Builds three plain option objects from a RiaOLAPControl and its settings: toolbox flags,
 * appearance values and visible-panel flags. Each class has a public parameterless constructor
 * that gives defaults, and an internal constructor that copies values from the control or its
 * settings objects and sometimes narrows them by the control's current state. Colors become
 * strings through ColorToString and backgrounds become ClientBrush objects through ToClientBrush.
 * No state is shared between the classes, and nothing here changes the control.
 */
using System.Runtime.CompilerServices;
using SydeMex.CyriTia.Common;
namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Holds one on/off flag per toolbox command. The public constructor turns every flag on. The
    /// internal constructor combines the control's ToolboxSettings with its runtime state, so a
    /// flag can be false even when the setting allows the button.
    /// </summary>
    public class ClientToolboxSettings
    {
        /// <summary>
        /// These backing fields start false. Both constructors assign all eleven of them, so the
        /// false start value is never seen through a constructed instance.
        /// </summary>
        private bool _showConnectButton;
        private bool _showMeasureButton;
        private bool _showSaveButton;
        private bool _showLoadButton;
        private bool _showExportToCSV;
        private bool _showExportToPDF;
        private bool _showExportToHTML;
        private bool _showExportToXLS;
        private bool _showExportToJPEG;
        private bool _showExportToXPS;
        private bool _showHideShowPanels;

        /// <summary>
        /// DefaultValue is only metadata for serializers and designers and does not assign
        /// anything. The true that matches it comes from the constructors, so change both together.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowConnectButton
        {
            // NoInlining tells the JIT to keep this accessor a real call. The same attribute sits
            // on every accessor and constructor in this document and does not affect the values
            // stored.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showConnectButton;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showConnectButton = value;
            }
        }

        /// <summary>
        /// Never narrowed by control state: the internal constructor forces this flag to true
        /// whatever the toolbox settings say.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowMeasureButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showMeasureButton;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showMeasureButton = value;
            }
        }

        /// <summary>
        /// Depends on the control being active when built from a control, as ShowLoadButton does.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowSaveButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showSaveButton;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showSaveButton = value;
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowLoadButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showLoadButton;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showLoadButton = value;
            }
        }

        /// <summary>
        /// All export flags except XPS are also tied to grid cellset mode in the internal
        /// constructor.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowExportToCSV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showExportToCSV;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showExportToCSV = value;
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowExportToPDF
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showExportToPDF;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showExportToPDF = value;
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowExportToHTML
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showExportToHTML;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showExportToHTML = value;
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowExportToXLS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showExportToXLS;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showExportToXLS = value;
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowExportToJPEG
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showExportToJPEG;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showExportToJPEG = value;
            }
        }

        /// <summary>
        /// Unlike the other export flags, this one is copied straight from the settings and does
        /// not depend on cellset mode.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowExportToXPS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showExportToXPS;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showExportToXPS = value;
            }
        }

        /// <summary>
        /// Also gated by grid cellset mode, although it is not an export option.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowHideShowPanels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _showHideShowPanels;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _showHideShowPanels = value;
            }
        }

        /// <summary>
        /// Sets all eleven flags to true, matching the DefaultValue attributes, so a serializer
        /// that skips default values leaves them out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientToolboxSettings()
        {
            ShowConnectButton = true;
            ShowMeasureButton = true;
            ShowSaveButton = true;
            ShowLoadButton = true;
            ShowExportToCSV = true;
            ShowExportToPDF = true;
            ShowExportToHTML = true;
            ShowExportToXLS = true;
            ShowExportToJPEG = true;
            ShowExportToXPS = true;
            ShowHideShowPanels = true;
        }

        /// <summary>
        /// Each flag is the control's ToolboxSettings value ANDed with a state check. A true
        /// setting can therefore become false, but a false setting never becomes true, except for
        /// the measure button, which is always shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ClientToolboxSettings(RiaOLAPControl grid)
        {
            ToolboxSettings settings = grid.ToolboxSettings;
            // The connect button needs the control's Cube to implement
            // IMSASConnectionInfoProvider. For example, with ShowConnectButton true and a cube
            // that does not implement it, the result is false.
            ShowConnectButton = settings.ShowConnectButton && grid.Cube is IMSASConnectionInfoProvider;
            // Ignores settings.ShowMeasureButton entirely; the measure button is always enabled
            // here.
            ShowMeasureButton = true;
            // Saving and loading are offered only while grid.Active is true. An inactive control
            // hides both, whatever the settings say.
            ShowSaveButton = settings.ShowSaveButton && grid.Active;
            ShowLoadButton = settings.ShowLoadButton && grid.Active;
            // XPS export is copied unconditionally, so it stays available in every cellset mode.
            ShowExportToXPS = settings.ShowExportToXPS;
            // flag is true only in grid mode (TCellsetMode.cmGrid). In any other mode, each of the
            // six flags below is false even when its setting is true. For example, ShowExportToPDF
            // true in a non-grid mode yields false.
            bool flag = grid.CellsetMode == TCellsetMode.cmGrid;
            ShowExportToCSV = settings.ShowExportToCSV && flag;
            ShowExportToPDF = settings.ShowExportToPDF && flag;
            ShowExportToHTML = settings.ShowExportToHTML && flag;
            ShowExportToXLS = settings.ShowExportToXLS && flag;
            ShowExportToJPEG = settings.ShowExportToJPEG && flag;
            ShowHideShowPanels = settings.ShowHideShowPanels && flag;
        }
    }

    /// <summary>
    /// Carries fonts, colors and brushes for the control and its sub-panels. Field prefixes follow
    /// their sources in the internal constructor: fg from FilterGridSettings, p from PanelSettings,
    /// pp from PivotPanelSettings, s from SelectionSettings, t from ToolboxSettings, and g from the
    /// grid settings argument.
    /// </summary>
    public class ClientAppearance
    {
        /// <summary>
        /// Stays 0 when the control's font size is empty, so 0 means that no size was taken from
        /// the control.
        /// </summary>
        private double _FontSize;

        [System.ComponentModel.DefaultValue(0)]
        public double FontSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _FontSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _FontSize = value;
            }
        }

        /// <summary>
        /// These three strings start as empty strings. The other string fields have no initializer
        /// and start null until the internal constructor fills them.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string FontFamily = "";
        [System.ComponentModel.DefaultValue("")]
        public string Background = "";
        [System.ComponentModel.DefaultValue("")]
        public string Foreground = "";
        /// <summary>
        /// ClientBrush fields stay null unless the internal constructor copies them, including
        /// after the style-only early return.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush FindPanelBackground;
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush fgBackground;
        [System.ComponentModel.DefaultValue("")]
        public string fgCellBorderBrush;
        [System.ComponentModel.DefaultValue("")]
        public string fgHeaderBorderBrush;
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush fgHeaderBackground;
        /// <summary>
        /// Bold defaults differ by element: headers, pivot panel, level cells and totals start
        /// bold, while member, data and axis cells do not. Every font size starts at 11.0.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool fgHeaderFontBold = true;
        [System.ComponentModel.DefaultValue(false)]
        public bool fgHeaderFontItalic;
        [System.ComponentModel.DefaultValue(11.0)]
        public double fgHeaderFontSize = 11.0;
        [System.ComponentModel.DefaultValue("")]
        public string fgHeaderForeground;
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush pBackground;
        [System.ComponentModel.DefaultValue("")]
        public string pContentBorderBrush;
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush pHeaderBackground;
        [System.ComponentModel.DefaultValue("")]
        public string pHeaderBorderBrush;
        [System.ComponentModel.DefaultValue(true)]
        public bool pHeaderFontBold = true;
        [System.ComponentModel.DefaultValue(false)]
        public bool pHeaderFontItalic;
        [System.ComponentModel.DefaultValue(11.0)]
        public double pHeaderFontSize = 11.0;
        [System.ComponentModel.DefaultValue("")]
        public string pHeaderForeground;
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush ppBackground;
        [System.ComponentModel.DefaultValue("")]
        public string ppBorderBrush;
        [System.ComponentModel.DefaultValue(true)]
        public bool ppFontBold = true;
        [System.ComponentModel.DefaultValue(false)]
        public bool ppFontItalic;
        [System.ComponentModel.DefaultValue(11.0)]
        public double ppFontSize = 11.0;
        [System.ComponentModel.DefaultValue("")]
        public string ppForeground;
        /// <summary>
        /// No initializer, so the enum's zero value applies until a constructor sets it. The
        /// DefaultValue attribute does not assign Office2003.
        /// </summary>
        [System.ComponentModel.DefaultValue(RiaControlStyles.Office2003)]
        public RiaControlStyles Style;
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush sBackground;
        [System.ComponentModel.DefaultValue("")]
        public string sBorderBrush;
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush tBackground;
        [System.ComponentModel.DefaultValue("")]
        public string tBorderBrush;
        [System.ComponentModel.DefaultValue("")]
        public string tHotButtonBackground;
        /// <summary>
        /// From here down, the g fields come from the InternalGridSettings passed to the
        /// constructor, not from the control itself.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush gBackground;
        [System.ComponentModel.DefaultValue("")]
        public string gBorderBrush;
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush gLevelCellBackground;
        [System.ComponentModel.DefaultValue("")]
        public string gLevelCellBorderBrush;
        [System.ComponentModel.DefaultValue(true)]
        public bool gLevelCellFontBold = true;
        [System.ComponentModel.DefaultValue(false)]
        public bool gLevelCellFontItalic;
        [System.ComponentModel.DefaultValue(11.0)]
        public double gLevelCellFontSize = 11.0;
        [System.ComponentModel.DefaultValue("")]
        public string gLevelCellForeground;
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush gMemberCellBackground;
        [System.ComponentModel.DefaultValue("")]
        public string gMemberCellBorderBrush;
        [System.ComponentModel.DefaultValue(false)]
        public bool gMemberCellFontBold;
        [System.ComponentModel.DefaultValue(false)]
        public bool gMemberCellFontItalic;
        [System.ComponentModel.DefaultValue(11.0)]
        public double gMemberCellFontSize = 11.0;
        [System.ComponentModel.DefaultValue("")]
        public string gMemberCellForeground;
        /// <summary>
        /// Filled from DataCellBackground for GridSettings, or from ChartCellBackground for
        /// ChartSettings; otherwise it stays null.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush gDataCellBackground;
        [System.ComponentModel.DefaultValue("")]
        public string gDataCellBorderBrush;
        [System.ComponentModel.DefaultValue(false)]
        public bool gDataCellFontBold;
        [System.ComponentModel.DefaultValue(false)]
        public bool gDataCellFontItalic;
        [System.ComponentModel.DefaultValue(11.0)]
        public double gDataCellFontSize = 11.0;
        [System.ComponentModel.DefaultValue("")]
        public string gDataCellForeground;
        /// <summary>
        /// Total cell fields are set only when the grid settings are a GridSettings. Otherwise they
        /// keep their initializers: bold true, size 11.0 and null colors.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush gTotalDataCellBackground;
        [System.ComponentModel.DefaultValue("")]
        public string gTotalDataCellBorderBrush;
        [System.ComponentModel.DefaultValue(true)]
        public bool gTotalDataCellFontBold = true;
        [System.ComponentModel.DefaultValue(false)]
        public bool gTotalDataCellFontItalic;
        [System.ComponentModel.DefaultValue(11.0)]
        public double gTotalDataCellFontSize = 11.0;
        [System.ComponentModel.DefaultValue("")]
        public string gTotalDataCellForeground;
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush gTotalMemberCellBackground;
        [System.ComponentModel.DefaultValue("")]
        public string gTotalMemberCellBorderBrush;
        [System.ComponentModel.DefaultValue(true)]
        public bool gTotalMemberCellFontBold = true;
        [System.ComponentModel.DefaultValue(false)]
        public bool gTotalMemberCellFontItalic;
        [System.ComponentModel.DefaultValue(11.0)]
        public double gTotalMemberCellFontSize = 11.0;
        [System.ComponentModel.DefaultValue("")]
        public string gTotalMemberCellForeground;
        /// <summary>
        /// Axis fields are set only when the grid settings are a ChartSettings, and otherwise keep
        /// their initializers.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        public ClientBrush gAxisBackground;
        [System.ComponentModel.DefaultValue("")]
        public string gAxisBorderBrush;
        [System.ComponentModel.DefaultValue(false)]
        public bool gAxisFontBold;
        [System.ComponentModel.DefaultValue(false)]
        public bool gAxisFontItalic;
        [System.ComponentModel.DefaultValue(11.0)]
        public double gAxisFontSize = 11.0;
        [System.ComponentModel.DefaultValue("")]
        public string gAxisForeground;
        /// <summary>
        /// True only when the internal constructor returned early. In that case Style is the only
        /// value taken from the control, and every other field keeps its initializer.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool styleOnly;

        /// <summary>
        /// Leaves every field at its initializer or type default; nothing is read from a control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientAppearance()
        {
        }

        /// <summary>
        /// Copies appearance values from the control and the given grid settings. Common properties
        /// are read first, then the total and data cell values or the chart values, depending on
        /// the runtime type of gridSettings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ClientAppearance(RiaOLAPControl grid, InternalGridSettings gridSettings)
        {
            // Style is assigned before the style-only check, so it is set on both paths.
            Style = grid.RiaStyle;
            // With StyleOnly set, everything else is skipped, so the fonts stay empty or 11.0 and
            // the brushes and colors stay null or empty.
            if (gridSettings.StyleOnly)
            {
                styleOnly = true;
                return;
            }

            // A null font name becomes "", keeping FontFamily non-null.
            FontFamily = grid.Font.Name ?? "";
            // An empty font size gives 0.0; otherwise the numeric part of the unit is kept and its
            // unit type is dropped. For example, a 12pt font stores 12.0.
            FontSize = grid.Font.Size.IsEmpty ? 0.0 : grid.Font.Size.Unit.Value;
            // Plain colors become strings through ColorToString. Background-type settings instead
            // become ClientBrush objects through ToClientBrush.
            Background = grid.BackColor.ColorToString();
            Foreground = grid.ForeColor.ColorToString();
            // The only field taken from the cube structure tree settings.
            FindPanelBackground = (grid.CubeStructureTreeSettings.FindPanelBackground).ToClientBrush();
            fgBackground = (grid.FilterGridSettings.Background).ToClientBrush();
            fgCellBorderBrush = (grid.FilterGridSettings.CellBorderBrush).ColorToString();
            fgHeaderBackground = (grid.FilterGridSettings.HeaderBackground).ToClientBrush();
            fgHeaderBorderBrush = (grid.FilterGridSettings.HeaderBorderBrush).ColorToString();
            fgHeaderFontBold = grid.FilterGridSettings.HeaderFontBold;
            fgHeaderFontItalic = grid.FilterGridSettings.HeaderFontItalic;
            fgHeaderFontSize = grid.FilterGridSettings.HeaderFontSize;
            fgHeaderForeground = (grid.FilterGridSettings.HeaderForeground).ColorToString();
            pBackground = (grid.PanelSettings.Background).ToClientBrush();
            pContentBorderBrush = (grid.PanelSettings.ContentBorderBrush).ColorToString();
            pHeaderBackground = (grid.PanelSettings.HeaderBackground).ToClientBrush();
            pHeaderBorderBrush = (grid.PanelSettings.HeaderBorderBrush).ColorToString();
            pHeaderFontBold = grid.PanelSettings.HeaderFontBold;
            pHeaderFontItalic = grid.PanelSettings.HeaderFontItalic;
            pHeaderFontSize = grid.PanelSettings.HeaderFontSize;
            pHeaderForeground = (grid.PanelSettings.HeaderForeground).ColorToString();
            ppBackground = (grid.PivotPanelSettings.Background).ToClientBrush();
            ppBorderBrush = (grid.PivotPanelSettings.BorderBrush).ColorToString();
            ppFontBold = grid.PivotPanelSettings.FontBold;
            ppFontItalic = grid.PivotPanelSettings.FontItalic;
            ppFontSize = grid.PivotPanelSettings.FontSize;
            ppForeground = (grid.PivotPanelSettings.Foreground).ColorToString();
            sBackground = (grid.SelectionSettings.Background).ToClientBrush();
            sBorderBrush = (grid.SelectionSettings.BorderBrush).ColorToString();
            // The toolbox hot-button background is converted as a color string, not as a brush,
            // unlike the toolbox background above it.
            tBackground = (grid.ToolboxSettings.Background).ToClientBrush();
            tBorderBrush = (grid.ToolboxSettings.BorderBrush).ColorToString();
            tHotButtonBackground = (grid.ToolboxSettings.HotButtonBackground).ColorToString();
            gBackground = (gridSettings.Background).ToClientBrush();
            gBorderBrush = (gridSettings.BorderBrush).ColorToString();
            // Level cell and member cell values are copied for any kind of grid settings, before
            // the type-specific branches.
            gLevelCellBackground = gridSettings.LevelCellBackground.ToClientBrush();
            gLevelCellBorderBrush = (gridSettings.LevelCellBorderBrush).ColorToString();
            gLevelCellFontBold = gridSettings.LevelCellFontBold;
            gLevelCellFontItalic = gridSettings.LevelCellFontItalic;
            gLevelCellFontSize = gridSettings.LevelCellFontSize;
            gLevelCellForeground = (gridSettings.LevelCellForeground).ColorToString();
            gMemberCellBackground = (gridSettings.MemberCellBackground).ToClientBrush();
            gMemberCellBorderBrush = (gridSettings.MemberCellBorderBrush).ColorToString();
            gMemberCellFontBold = gridSettings.MemberCellFontBold;
            gMemberCellFontItalic = gridSettings.MemberCellFontItalic;
            gMemberCellFontSize = gridSettings.MemberCellFontSize;
            gMemberCellForeground = (gridSettings.MemberCellForeground).ColorToString();
            // Only GridSettings supplies total and data cell values. A settings object of another
            // type leaves those fields at their initializers.
            if (gridSettings is GridSettings)
            {
                GridSettings gridSettings2 = (GridSettings)gridSettings;
                // Total member and total data values are copied in full, with brush, border, bold,
                // italic, size and foreground for each.
                gTotalMemberCellBackground = (gridSettings2.TotalMemberCellBackground).ToClientBrush();
                gTotalMemberCellBorderBrush = (gridSettings2.TotalMemberCellBorderBrush).ColorToString();
                gTotalMemberCellFontBold = gridSettings2.TotalMemberCellFontBold;
                gTotalMemberCellFontItalic = gridSettings2.TotalMemberCellFontItalic;
                gTotalMemberCellFontSize = gridSettings2.TotalMemberCellFontSize;
                gTotalMemberCellForeground = (gridSettings2.TotalMemberCellForeground).ColorToString();
                gTotalDataCellBackground = (gridSettings2.TotalDataCellBackground).ToClientBrush();
                gTotalDataCellBorderBrush = (gridSettings2.TotalDataCellBorderBrush).ColorToString();
                gTotalDataCellFontBold = gridSettings2.TotalDataCellFontBold;
                gTotalDataCellFontItalic = gridSettings2.TotalDataCellFontItalic;
                gTotalDataCellFontSize = gridSettings2.TotalDataCellFontSize;
                gTotalDataCellForeground = (gridSettings2.TotalDataCellForeground).ColorToString();
                // Data cell font values are set only in this branch. The chart branch below
                // replaces only the data cell background and border.
                gDataCellBackground = (gridSettings2.DataCellBackground).ToClientBrush();
                gDataCellBorderBrush = (gridSettings2.DataCellBorderBrush).ColorToString();
                gDataCellFontBold = gridSettings2.DataCellFontBold;
                gDataCellFontItalic = gridSettings2.DataCellFontItalic;
                gDataCellFontSize = gridSettings2.DataCellFontSize;
                gDataCellForeground = (gridSettings2.DataCellForeground).ColorToString();
            }

            // This test runs after the GridSettings branch. If both type tests matched, the chart
            // cell background and border would overwrite the data cell values set above.
            if (gridSettings is ChartSettings)
            {
                ChartSettings chartSettings = (ChartSettings)gridSettings;
                // Chart cells reuse the gDataCell background and border fields, so the client sees
                // chart cells through the same fields as data cells.
                gDataCellBackground = (chartSettings.ChartCellBackground).ToClientBrush();
                gDataCellBorderBrush = (chartSettings.ChartCellBorderBrush).ColorToString();
                // Axis values are copied only from ChartSettings; for other settings they stay at
                // bold false, italic false and size 11.0.
                gAxisBackground = (chartSettings.AxisBackground).ToClientBrush();
                gAxisBorderBrush = (chartSettings.AxisBorderBrush).ColorToString();
                gAxisFontBold = chartSettings.AxisFontBold;
                gAxisFontItalic = chartSettings.AxisFontItalic;
                gAxisFontSize = chartSettings.AxisFontSize;
                gAxisForeground = (chartSettings.AxisForeground).ColorToString();
            }
        }
    }

    /// <summary>
    /// Holds one allow flag per panel or area. The public constructor enables all thirteen, and the
    /// internal constructor overwrites them from a GridVisiblePanels.
    /// </summary>
    public class ClientVisiblePanels
    {
        /// <summary>
        /// The fields start false until a constructor runs. The DefaultValue attributes only
        /// describe the true value that the constructor assigns.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowQuickFilter;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowCubeStructureTree;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowRowsArea;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowColumnsArea;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowValuesArea;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowFilterArea;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowToolbox;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowHintLine;
        /// <summary>
        /// The five flags from AllowColorArea through AllowLegends are read from the source only
        /// when it is a ChartVisiblePanels.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowColorArea;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowSizeArea;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowShapeArea;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowDetailsArea;
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowLegends;

        /// <summary>
        /// Sets all thirteen flags to true, matching the DefaultValue attributes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientVisiblePanels()
        {
            AllowColorArea = true;
            AllowSizeArea = true;
            AllowShapeArea = true;
            AllowDetailsArea = true;
            AllowLegends = true;
            AllowQuickFilter = true;
            AllowCubeStructureTree = true;
            AllowRowsArea = true;
            AllowColumnsArea = true;
            AllowValuesArea = true;
            AllowFilterArea = true;
            AllowToolbox = true;
            AllowHintLine = true;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the five chart-only flags stay true
        /// when the source is not a ChartVisiblePanels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ClientVisiblePanels(GridVisiblePanels v)
            : this()
        {
            // The chart-only flags are copied only for a ChartVisiblePanels. For a plain
            // GridVisiblePanels, AllowColorArea, AllowSizeArea, AllowShapeArea, AllowDetailsArea
            // and AllowLegends remain true.
            if (v is ChartVisiblePanels)
            {
                ChartVisiblePanels chartVisiblePanels = (ChartVisiblePanels)v;
                AllowColorArea = chartVisiblePanels.AllowColorArea;
                AllowSizeArea = chartVisiblePanels.AllowSizeArea;
                AllowShapeArea = chartVisiblePanels.AllowShapeArea;
                AllowDetailsArea = chartVisiblePanels.AllowDetailsArea;
                AllowLegends = chartVisiblePanels.AllowLegends;
            }

            // These eight flags are copied from any GridVisiblePanels, chart or not, and replace
            // the true values set by the chained constructor.
            AllowQuickFilter = v.AllowQuickFilter;
            AllowCubeStructureTree = v.AllowCubeStructureTree;
            AllowRowsArea = v.AllowRowsArea;
            AllowColumnsArea = v.AllowColumnsArea;
            AllowValuesArea = v.AllowValuesArea;
            AllowFilterArea = v.AllowFilterArea;
            AllowToolbox = v.AllowToolbox;
            AllowHintLine = v.AllowHintLine;
        }
    }
}
