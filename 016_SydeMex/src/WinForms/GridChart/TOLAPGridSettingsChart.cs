using System;
using System.Linq;
using SydeMex.Common;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using SydeMex.CommonChart;
using SydeMex.WinForms.Analysis;
using SydeMex.WinForms.Grid;
using System.Diagnostics;
using System.Windows.Forms;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// OLAP Grid settings
    /// </summary>
    /// <summary xml:lang="ru">
    /// Настройки для OLAP-таблицы
    /// </summary>
    public class TOLAPGridSettingsChart : TOLAPGridBaseSettings
    {
        /// <summary>
        /// Conditional format object. Grid is read through it, so once CloseInner sets it to null,
        /// Grid returns null.
        /// </summary>
        private TConditionalFormat fConditionalFormat;
        private bool FConditionalFormatEnabled;
        private bool FAllowEditing;
        private TEditMode FEditorMode;
        /// <summary>
        /// The default numeric format for the selection info labels. For example, 1234.5 is shown
        /// as "1,234.50" when the current culture uses comma grouping.
        /// </summary>
        internal const string _FormatString = "#,#.00";
        internal string TextSeparator = "";
        internal string FFormatString = _FormatString;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <summary xml:lang="ru">
        /// Создает новый экземпляр класса
        /// </summary>
        public TOLAPGridSettingsChart()
        {
            // The fields are set directly, not through the setters, so no change event fires while
            // the object is being built.
            this.EditorMode = TEditMode.Usual;
            fConditionalFormat = new TConditionalFormat();
            ConditionalFormatEnabled = true;
            // Data and DataTotal get plain TSettings, but MouseOverCellData gets a
            // TSettingsSelect, because ViewUnderMouseData casts that entry to TSettingsSelect.
            this.Properties.Add(TGridCells.Data, new TSettings());
            Properties.Add(TGridCells.DataTotal, new TSettings());
            Properties.Add(TGridCells.MouseOverCellData, new TSettingsSelect());
            AutoSizeCellsMode = TAutoSizeCellsMode.asAllCells;
            FAllowSelectionInfo = true;
            FAllowSelectionInfoAverage = false;
            FAllowSelectionInfoCount = true;
            FAllowSelectionInfoMaximum = false;
            FAllowSelectionInfoMinimum = false;
            FAllowSelectionInfoSum = true;
            // Assigned to the field, so it skips the clamp in AutoSizesCellCount. It must match
            // that property's DefaultValue of 10000.
            FAutoSizesCellCount = 10000;
            AllowHighlightButton = true;
            AllowAutoSizeCell = true;
        }

        internal override void Init(TOLAPControlGeneral AGrid)
        {
            base.Init(AGrid);
            // Rebinding is done only when the grid really changes, so calling Init again with the
            // same grid does not reinitialise the format.
            if (fConditionalFormat.Grid != AGrid)
            {
                fConditionalFormat.Init(AGrid);
                // The handler is removed before it is added, so it is never attached twice even if
                // this branch runs more than once.
                fConditionalFormat.OnMindSelectionChanged -= new EventHandler(Format_OnMindSelectionChanged);
                fConditionalFormat.OnMindSelectionChanged += new EventHandler(Format_OnMindSelectionChanged);
            }
        }

        /// <summary>
        /// Detaches the conditional format from the grid. A second call does nothing, because the
        /// field is already null.
        /// </summary>
        internal void CloseInner()
        {
            if (fConditionalFormat != null)
            {
                // The handler is removed before the field is set to null, so no event can reach
                // Format_OnMindSelectionChanged while the field is null.
                fConditionalFormat.OnMindSelectionChanged -= new EventHandler(Format_OnMindSelectionChanged);
                fConditionalFormat.Init(null);
                fConditionalFormat = null;
            }
        }

        private void Format_OnMindSelectionChanged(object sender, EventArgs e)
        {
            // Does nothing while the format has no grid.
            if (fConditionalFormat.Grid != null)
            {
                TConditionalSelectionMode fConditionalFormatSelectionMode = fConditionalFormat.SelectionMode;
                // The colourer's menu is rebuilt for every selection mode except the mouse
                // selection modes (left and right button), as in the grid's settings; the rules
                // already applied stay.
                if (fConditionalFormatSelectionMode != TConditionalSelectionMode.LeftButton && fConditionalFormatSelectionMode != TConditionalSelectionMode.RightButton)
                {
                    fConditionalFormat.Grid.InternalGridInner.OIColorer.FillItems();
                }
            }
        }

        /// <summary>
        /// Conditional formatting options
        /// </summary>
        /// <summary xml:lang="ru">
        /// Опции условного форматирования
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true), Description("Options of conditional formatting")]
        public TConditionalFormat ConditionalFormat
        {
            get
            {
                return fConditionalFormat;
            }
            set
            {
                // Assigning the same instance does nothing. The grid is reinitialised only when a
                // grid is attached.
                if (fConditionalFormat != value)
                {
                    TOLAPAnalysis grid = Grid;
                    if (fConditionalFormat != null)
                        fConditionalFormat.OnMindSelectionChanged -= new EventHandler(Format_OnMindSelectionChanged);
                    fConditionalFormat = value;
                    if (grid != null && fConditionalFormat != null)
                    {
                        if (fConditionalFormat.Grid != grid)
                            fConditionalFormat.Init(grid);
                        fConditionalFormat.OnMindSelectionChanged -= new EventHandler(Format_OnMindSelectionChanged);
                        fConditionalFormat.OnMindSelectionChanged += new EventHandler(Format_OnMindSelectionChanged);
                        grid.InitConditionalFormat();
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables conditional formatting
        /// </summary>
        /// <summary xml:lang="ru">
        /// Включает или отключает условное форматирование
        /// </summary>
        [DefaultValue(true),
        Browsable(true), Description("Enabled conditional formatting cell")]
        public bool ConditionalFormatEnabled
        {
            get
            {
                return FConditionalFormatEnabled;
            }
            set
            {
                FConditionalFormatEnabled = value;
            }
        }

        /// <summary>
        /// Allow editing data?
        /// </summary>
        /// <summary xml:lang="ru">
        /// Разрешить редактирование данных?
        /// </summary>
        [Description("Sets a permission to edit the data")]
        [DefaultValue(false)]
        public bool AllowEditing
        {
            get { return FAllowEditing; }
            set { FAllowEditing = value; }
        }

        /// <summary>
        /// Edit mode
        /// </summary>
        /// <summary xml:lang="ru">
        /// Режим редактирования
        /// </summary>
        [DefaultValue(TEditMode.Usual),
        TypeConverter(typeof(TEnumTypeConverter))]
        public TEditMode EditorMode
        {
            get { return FEditorMode; }
            set { FEditorMode = value; }
        }

        public TrsMeasurePos _MeasurePos;

        /// <summary>
        /// Measure panel position
        /// </summary>
        /// <summary xml:lang="ru">
        /// Положение панели мер
        /// </summary>
        [DefaultValue(TrsMeasurePos.mpColLast),
        Description("Determines the Measure Panel position"),
        TypeConverter(typeof(TEnumTypeConverter))]
        public TrsMeasurePos MeasurePos
        {
            get { return this._MeasurePos; }
            set {
                // The change notification fires only when the value actually changes.
                if (MeasurePos != value)
                {
                    _MeasurePos = value;
                    OnPropertyChanged("MeasurePos");
                }
            }
        }

        internal TOLAPAnalysis Grid
        {
            get
            {
                // Returns null if there is no format, no grid, or a grid that is not a
                // TOLAPAnalysis.
                return fConditionalFormat == null || fConditionalFormat.Grid == null ? null : fConditionalFormat.Grid;
            }
        }

        /// <summary>
        /// Horizontal room taken by a cell's filter button: the button width plus 4 pixels, so a
        /// 16-pixel button gives 20. It is 0 when there is no button or hierarchy, or when the
        /// hierarchy cannot be filtered and close buttons are hidden.
        /// </summary>
        internal int FilteredWidth(TSpanMember ACell)
        {
            if (ACell.FilterButton == null) 
                return 0;
            if (ACell.FilterButton.Hierarhy == null) 
                return 0;
            if (!ACell.FilterButton.Hierarhy.AllowFilter && !ACell.Grid.Grid.ShowHierarchyCloseButton)
                return 0;
            return ButtonFilterSize.Width + 4;
        }

        /// <summary>
        /// Same width with no checks on the cell, for callers that always reserve the button space.
        /// </summary>
        internal int FilteredWidth()
        {
            return ButtonFilterSize.Width + 4;
        }

        internal event EventHandler AllowSelectionChanged;

        internal void OnAllowSelectionChanged(EventArgs e)
        {
            if (AllowSelectionChanged != null)
                AllowSelectionChanged(this, e);
        }

        [Browsable(true), DefaultValue(true)]
        [XmlAttribute()]
        public bool AllowHighlightButton { get; set; }

        private bool FAllowSelectionInfo;

        /// <summary>
        /// Permits information about the cell selection
        /// </summary>
        /// <summary xml:lang="ru">
        /// Разрешает информацию о выделенных ячейках
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfo
        {
            get { return FAllowSelectionInfo; }
            set
            {
                // Like the other selection info flags, it raises AllowSelectionChanged only when
                // the value actually changes.
                if (FAllowSelectionInfo != value)
                {
                    FAllowSelectionInfo = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        private bool FAllowSelectionInfoCount;

        /// <summary>
        /// Permits the count of selected cells
        /// </summary>
        /// <summary xml:lang="ru">
        /// Разрешает количество выделенных ячеек
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfoCount
        {
            get { return FAllowSelectionInfoCount; }
            set
            {
                if (FAllowSelectionInfoCount != value)
                {
                    FAllowSelectionInfoCount = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        private bool FAllowSelectionInfoMinimum;

        /// <summary>
        /// Permits the minimal value amongst the selected cells
        /// </summary>
        /// <summary xml:lang="ru">
        /// Разрешает миниимальное значение среди выделенных ячеек
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfoMinimum
        {
            get { return FAllowSelectionInfoMinimum; }
            set
            {
                if (FAllowSelectionInfoMinimum != value)
                {
                    FAllowSelectionInfoMinimum = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        private bool FAllowSelectionInfoMaximum;

        /// <summary>
        /// Permits the maximum value amongst the selected cells
        /// </summary>
        /// <summary xml:lang="ru">
        /// Разрешает максимальное значение среди выделенных ячеек
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfoMaximum
        {
            get { return FAllowSelectionInfoMaximum; }
            set
            {
                if (FAllowSelectionInfoMaximum != value)
                {
                    FAllowSelectionInfoMaximum = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        private bool FAllowSelectionInfoAverage;

        /// <summary>
        /// Permits the average of all the selected cells
        /// </summary>
        /// <summary xml:lang="ru">
        /// Разрешает среднее значение всех выделенных ячеек
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfoAverage
        {
            get { return FAllowSelectionInfoAverage; }
            set
            {
                if (FAllowSelectionInfoAverage != value)
                {
                    FAllowSelectionInfoAverage = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        private bool FAllowSelectionInfoSum;

        /// <summary>
        /// Permits the sum of all the selected cells
        /// </summary>
        /// <summary xml:lang="ru">
        /// Разрешает сумму всех выделенных ячеек
        /// </summary>
        [Browsable(true)]
        public bool AllowSelectionInfoSum
        {
            get { return FAllowSelectionInfoSum; }
            set
            {
                if (FAllowSelectionInfoSum != value)
                {
                    FAllowSelectionInfoSum = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Get or set the numeric format of the selected cell info labels
        /// </summary>
        /// <summary xml:lang="ru">
        /// Получить или установить числовой формат надписи информации выделенных ячеек
        /// </summary>
        public string FormatStringSelectionInfo
        {
            get { return FFormatString; }
            set { FFormatString = value; }
        }

        private int FAutoSizesCellCount;

        /// <summary>
        /// Sample size for automatic sizing cells
        /// </summary>
        /// <summary xml:lang="ru">
        /// Размер выборки для автоматического изменения размера ячеек
        /// </summary>
        [DefaultValue(10000), Browsable(true)]
        public int AutoSizesCellCount
        {
            get { return FAutoSizesCellCount; }
            set
            {
                FAutoSizesCellCount = value;
                // Clamped to the range -1 to int.MaxValue, so -5 is stored as -1.
                TCommon.RestrictInteger(ref FAutoSizesCellCount, -1, int.MaxValue);
            }
        }

        /// <summary>
        /// Data cell properties
        /// </summary>
        /// <summary xml:lang="ru">
        /// Свойства ячеек данных
        /// </summary>
        public TSettings CellData
        {
            get { return this[TGridCells.Data]; }
            set { this[TGridCells.Data] = value; }
        }

        /// <summary>
        /// Properties for the data cells having a span in two or more dimensions
        /// </summary>
        /// <summary xml:lang="ru">
        /// Свойства для ячеек данных, на пересечении двух или более иерархий
        /// </summary>
        public TSettings CellDataTotal
        {
            get { return this[TGridCells.DataTotal]; }
            set { this[TGridCells.DataTotal] = value; }
        }

        /// <summary>
        /// Group cell data properties
        /// </summary>
        /// <summary xml:lang="ru">
        /// Свойства ячеек с группами
        /// </summary>
        public TSettings CellGroupSettings
        {
            get { return this[TGridCells.Group]; }
            set { this[TGridCells.Group] = value; }
        }

        /// <summary>
        /// Data from the selected cell through mouse over
        /// </summary>
        /// <summary xml:lang="ru">
        /// Данные по ячейке, над которой мышь
        /// </summary>
        public TSettingsSelect ViewUnderMouseData
        {
            // This cast holds because the constructor stores a TSettingsSelect under this key and
            // the setter only accepts that type.
            get { return (TSettingsSelect)this[TGridCells.MouseOverCellData]; }
            set { this[TGridCells.MouseOverCellData] = value; }
        }

        /// <summary>
        /// Close
        /// </summary>
        /// <summary xml:lang="ru">
        /// Закрытие
        /// </summary>
        protected override void Close(bool disposing)
        {
            // The conditional format is detached before base cleanup runs.
            CloseInner();
            base.Close(disposing);
        }

        private Color fFocusedBoundColor;

        /// <summary>
        /// Get or set the nested sample cell color
        /// </summary>
        /// <summary xml:lang="ru">
        /// Получить или установить цвет внутренней рамки ячейки-образца
        /// </summary>
        public Color FocusedBoundColor
        {
            get { return fFocusedBoundColor; }
            set
            {
                fFocusedBoundColor = value;
            }
        }

        /// <summary>
        /// Color of the selected cell
        /// </summary>
        /// <summary xml:lang="ru">
        /// Цвет для выделенных ячеек
        /// </summary>
        public Color SelectedColor
        {
            get { return fSelectedColor; }
            set
            {
                fSelectedColor = value;
            }
        }

        private Color fSelectedColor;

        private bool allowAutoSizeCell;

        [Browsable(true), DefaultValue(true)]
        [XmlAttribute()]
        public bool AllowAutoSizeCell
        {
            get { return allowAutoSizeCell; }
            set { allowAutoSizeCell = value; }
        }

        /// <summary>
        /// When OnlyColored is true, only the standalone flag, the highlight and auto-size flags,
        /// and the colours are copied; editing, measure position and sample size stay as they are.
        /// A source that is not an IOLAPGridSettings copies nothing here, but it is still passed to
        /// base.Assign.
        /// </summary>
        internal override void Assign(object o, bool OnlyColored)
        {
            IOLAPGridSettings source = o as IOLAPGridSettings;
            if (source != null)
            {
                this.Standalone = source.Standalone;
                AllowHighlightButton = source.AllowHighlightButton;
                AllowAutoSizeCell = source.AllowAutoSizeCell;
                if (!OnlyColored)
                {
                    AllowEditing = source.AllowEditing;
                    EditorMode = source.EditorMode;
                    MeasurePos = source.MeasurePos;
                    fConditionalFormat.Assign(source.ConditionalFormat);
                    ConditionalFormatEnabled = source.ConditionalFormatEnabled;
                    EditorMode = source.EditorMode;
                    AutoSizesCellCount = source.AutoSizesCellCount;
                }
                SelectedColor = source.SelectedColor;
                ForeSelect = source.ForeSelect;
                FocusedBoundColor = source.FocusedBoundColor;
                ConditionalFormat.Assign(source.ConditionalFormat);
            }
            // Base assignment runs last, after the settings above.
            base.Assign(o, OnlyColored);
        }
    }
}
