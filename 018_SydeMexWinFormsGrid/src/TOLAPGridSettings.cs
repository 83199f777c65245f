using System;
using System.Drawing;
using System.ComponentModel;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Holds settings of the OLAPGrid.
    /// </summary>
    public class TOLAPGridSettings : TOLAPGridBaseSettings
    {
        /// <exclude />
        internal const string _FormatString = "#,#.00";
        /// <exclude />
        internal string TextSeparator = "";
        /// <exclude />
        private Color _FocusedBoundColor;
        /// <exclude />
        private Color _SelectedColor;

        private TConditionalFormat _ConditionalFormat;

        #region Selection Information
        private EventHandler allowSelectionChanged;

        private bool _AllowSelectionInfo;
        private bool _AllowSelectionInfoCount;
        private bool _AllowSelectionInfoMinimum;
        private bool _AllowSelectionInfoMaximum;
        private bool _AllowSelectionInfoAverage;
        private bool _AllowSelectionInfoSum;

        /// <exclude />
        internal int FilteredWidth(TSpanMember ACell)
        {
            // Each guard returns zero width, so no room for a filter button is reserved when there
            // is no button, no hierarchy, or neither filtering nor the hierarchy close button is
            // allowed.
            if (ACell.FilterButton == null)
                return 0;
            if (ACell.FilterButton.Hierarhy == null)
                return 0;
            if (!ACell.FilterButton.Hierarhy.AllowFilter && !ACell.Grid.Grid.ShowHierarchyCloseButton)
                return 0;
            // The button width plus a four pixel margin, e.g. a 16 pixel wide button gives 20.
            return ButtonFilterSize.Width + 4;
        }

        /// <summary>
        /// Unlike the overload above, this always reserves the button width plus four pixels,
        /// without checking the cell.
        /// </summary>
        internal int FilteredWidth()
        {
            return ButtonFilterSize.Width + 4;
        }

        /// <summary>
        /// Raised when any of the selection-info switches is set; with no subscriber attached
        /// the setters only store the value.
        /// </summary>
        internal event EventHandler AllowSelectionChanged
        {
            add { allowSelectionChanged += value; }
            remove { allowSelectionChanged -= value; }
        }

        /// <summary>
        /// Determines whether to display aggregating the selected cells or not.
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfo
        {
            get { return _AllowSelectionInfo; }
            set
            {
                // Only this switch raises the event on a real change; the per-aggregate setters
                // below raise it on every assignment, even with the same value.
                if (_AllowSelectionInfo != value)
                {
                    _AllowSelectionInfo = value;
                    if (allowSelectionChanged != null) allowSelectionChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Count value.
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfoCount
        {
            get { return _AllowSelectionInfoCount; }
            set
            {
                _AllowSelectionInfoCount = value;
                if (allowSelectionChanged != null) allowSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Minimum value.
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfoMinimum
        {
            get { return _AllowSelectionInfoMinimum; }
            set
            {
                _AllowSelectionInfoMinimum = value;
                if (allowSelectionChanged != null) allowSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Maximum value.
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfoMaximum
        {
            get { return _AllowSelectionInfoMaximum; }
            set
            {
                _AllowSelectionInfoMaximum = value;
                if (allowSelectionChanged != null) allowSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Average value.
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfoAverage
        {
            get { return _AllowSelectionInfoAverage; }
            set
            {
                _AllowSelectionInfoAverage = value;
                if (allowSelectionChanged != null) allowSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sum value.
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfoSum
        {
            get { return _AllowSelectionInfoSum; }
            set
            {
                _AllowSelectionInfoSum = value;
                if (allowSelectionChanged != null) allowSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Determines the format string of the aggregates' result value.
        /// </summary>
        public string FormatStringSelectionInfo
        {
            get { return FFormatString; }
            set { FFormatString = value; }
        }

        /// <exclude />
        internal string FFormatString = _FormatString;
        #endregion

        /// <exclude />
        public TOLAPGridSettings()
            : base()
        {
            // Each cell kind gets its own settings entry, and the CellData, CellDataTotal,
            // CellGroupSettings and ViewUnderMouseData accessors read them back by key, so
            // removing one breaks its accessor.
            Properties.Add(TGridCells.gcCell, new TSettings());
            Properties.Add(TGridCells.gcDataCell, new TSettings());
            Properties.Add(TGridCells.gcTotalCell, new TSettings());
            Properties.Add(TGridCells.gcSelectInfo, new TSettingsSelect());
            _ConditionalFormat = new TConditionalFormat();
            AutoSizeCellsMode = TAutoSizeCellsMode.OnlyForDataCell;
            _ConditionalFormatEnabled = true;

            #region Selection Information
            // The defaults show the selection totals with count and sum only; minimum, maximum and
            // average start off.
            _AllowSelectionInfo = true;
            _AllowSelectionInfoAverage = false;
            _AllowSelectionInfoCount = true;
            _AllowSelectionInfoMaximum = false;
            _AllowSelectionInfoMinimum = false;
            _AllowSelectionInfoSum = true;
            #endregion
            // Assigned straight to the field, so the -1 to int.MaxValue clamp in the
            // AutoSizesCellCount setter is not applied here.
            _MaxAutoSizesCellCount = 10000;
        }

        /// <exclude />
        private TrsMeasurePos FMeasurePos = TrsMeasurePos.poRight;

        /// <summary>
        /// Gets or sets the settings for data cells.
        /// </summary>
        /// <value>The cell data.</value>
        public TSettings CellData
        {
            get { return this[TGridCells.gcDataCell]; }
            set { this[TGridCells.gcDataCell] = value; }
        }

        /// <summary>
        /// Gets or sets total settings for data cells.
        /// </summary>
        /// <value>The cell data total.</value>
        public TSettings CellDataTotal
        {
            get { return this[TGridCells.gcTotalCell]; }
            set { this[TGridCells.gcTotalCell] = value; }
        }

        /// <summary>
        /// Gets or sets a settings for pivot field cells.
        /// </summary>
        /// <value>The PivotControl field cells settings.</value>
        public TSettings CellGroupSettings
        {
            get { return this[TGridCells.gcCell]; }
            set { this[TGridCells.gcCell] = value; }
        }

        /// <summary>
        /// Gets or sets a settings for mouse cursor represents cell.
        /// </summary>
        /// <value>Cell under the cursor actions and visualizations definition.</value>
        public TSettingsSelect ViewUnderMouseData
        {
            get { return ((TSettingsSelect)this[TGridCells.gcSelectInfo]); }
            set { this[TGridCells.gcSelectInfo] = value; }
        }

        /// <exclude />
        internal override void Init(TOLAPControlGeneral AGrid)
        {
            base.Init(AGrid);
            // Re-initialising only for a different grid keeps repeated Init calls with the same
            // grid from rebinding the conditional format.
            if (_ConditionalFormat.Grid != AGrid)
            {
                _ConditionalFormat.Init(AGrid);
                // Removing before adding keeps exactly one subscription of this handler.
                _ConditionalFormat.OnMindSelectionChanged -= new EventHandler(_ConditionalFormat_OnMindSelectionChanged);
                _ConditionalFormat.OnMindSelectionChanged += new EventHandler(_ConditionalFormat_OnMindSelectionChanged);
            }
        }

        /// <exclude />
        internal void CloseInner()
        {
            // Unhooks the handler and detaches the conditional format from the grid; Init then
            // rebinds only if its grid differs from the one passed.
            if (_ConditionalFormat != null)
            {
                _ConditionalFormat.OnMindSelectionChanged -= new EventHandler(_ConditionalFormat_OnMindSelectionChanged);
                _ConditionalFormat.Init(null);
            }
        }

        private void _ConditionalFormat_OnMindSelectionChanged(object sender, EventArgs e)
        {
            // The coloured-cell pool is cleared for every selection mode except the left and right
            // button modes, and only while a grid is attached.
            if (_ConditionalFormat.Grid != null)
                switch (_ConditionalFormat.SelectionMode)
                {
                    case TConditionalSelectionMode.LeftButton: break;
                    case TConditionalSelectionMode.RightButton: break;
                    default: _ConditionalFormat.Grid.InternalGridInner.OIColorer.OICellPool.ClearAll(); break;
                }
        }

        /// <summary>
        /// Gets or sets the conditional formatting settings.
        /// </summary>
        /// <value>The conditional format.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true), Description("Options of conditional formatting")]
		public TConditionalFormat ConditionalFormat
		{
			get { return _ConditionalFormat; }
			set { _ConditionalFormat = value; }
		}

        /// <exclude />
        private bool _ConditionalFormatEnabled;

        /// <summary>
        /// Determines whether to perform conditional formatting of cells.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [conditional format enabled]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(true), Browsable(true), Description("Enabled conditional formatting cell")]
		public bool ConditionalFormatEnabled
		{
			get { return _ConditionalFormatEnabled; }
			set { _ConditionalFormatEnabled = value; }
		}

        /// <exclude />
        private bool FAllowEditing = false;

        /// <summary>
        /// Sets a permission to edit the data.
        /// </summary>
        /// <value><c>true</c> if data editing is allowed; otherwise, <c>false</c>.</value>
        [DefaultValue(false), Description("Sets a permission to edit the data")]
        public bool AllowEditing
        {
            get { return FAllowEditing; }
            set { FAllowEditing = value; }
        }

        /// <exclude />
        private TEditMode _EditorMode = TEditMode.FullMode;

        /// <summary>
        /// Sets the edit mode.
        /// </summary>
        /// <value>The editor mode.</value>
        [DefaultValue(TEditMode.FullMode), TypeConverter(typeof(TEnumTypeConverter))]
		public TEditMode EditorMode
		{
			get { return _EditorMode; }
			set { _EditorMode = value; }
		}

        /// <summary>
        /// Determines the Measure Panel position.
        /// </summary>
        /// <value>The measure pos.</value>
        [DefaultValue(TrsMeasurePos.poRight), Description("Determines the Measure Panel position"), TypeConverter(typeof(TEnumTypeConverter))]
        public TrsMeasurePos MeasurePos
        {
            get { return FMeasurePos; }
            set { FMeasurePos = value; }
        }

        /// <exclude />
        private int _MaxAutoSizesCellCount;
        /// <summary>
        /// Максимальное количество ячеек для работы авторазмера. 
        /// Если  значение свойства равно -1, то авторазмер применяется ко всем ячейкам сразу.
        /// </summary>
        [DefaultValue(10000), Browsable(true)]
        public int AutoSizesCellCount
        {
            get { return _MaxAutoSizesCellCount; }
            // Values below -1 are raised to -1, e.g. setting -5 stores -1, which per the summary
            // applies auto-size to all cells at once.
            set { _MaxAutoSizesCellCount = value; TCommon.RestrictInteger(ref _MaxAutoSizesCellCount, -1, int.MaxValue); }
        }

        /// <summary>
        /// Determines a color of the current cell borders.
        /// </summary>
        /// <value>The color of the focused bound.</value>
        public Color FocusedBoundColor
		{
			get { return _FocusedBoundColor; }
			set { _FocusedBoundColor = value; }
		}

        /// <summary>
        /// Determines a color of the multiple-selected cells.
        /// </summary>
        /// <value>The color of the selected cells.</value>
        public Color SelectedColor
		{
			get { return _SelectedColor; }
			set { _SelectedColor = value; }
		}

        /// <exclude />
        private readonly Color Transparency = Color.White;

        /// <exclude />
        internal override void Assign(object o, bool OnlyColored)
        {
            // Anything that is not a TOLAPGridSettings skips the local copy and goes only to the
            // base class.
            TOLAPGridSettings V = o as TOLAPGridSettings;
            if (V != null)
            {
                Standalone = V.Standalone;
                // With OnlyColored set, only colours, the selection foreground, the standalone
                // flag and the conditional format are copied; editing, measure position and
                // auto-size limits keep their values.
                if (!OnlyColored)
                {
                    FAllowEditing = V.AllowEditing;
                    EditorMode = V.EditorMode;
                    MeasurePos = V.MeasurePos;
                    ConditionalFormat.Assign(V.ConditionalFormat);
                    _ConditionalFormatEnabled = V._ConditionalFormatEnabled;
                    FMeasurePos = V.FMeasurePos;
                    _EditorMode = V._EditorMode;
                    _MaxAutoSizesCellCount = V._MaxAutoSizesCellCount;
                }
                SelectedColor = V.SelectedColor;
                ForeSelect = V.ForeSelect;
                FocusedBoundColor = V.FocusedBoundColor;
                // The conditional format is copied in both branches, so it is assigned twice when
                // OnlyColored is false.
                _ConditionalFormat.Assign(V.ConditionalFormat);
            }
            base.Assign(o, OnlyColored);
        }
    }
}
