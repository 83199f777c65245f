/*
 * Holds the grid's option set on top of the inherited grid settings: style entries for each kind
 * of cell, the selection-info switches and format, the auto-size limit, editing and measure-panel
 * options, colours, and a conditional-format object. Each explicit IOLAPGridSettings member
 * forwards to the class's own member, so the interface and the class read and write the same
 * state. Changing any of the six selection-info flags raises AllowSelectionChanged, and MeasurePos
 * raises a property-change notice. Init binds the conditional format to a grid and listens to it;
 * Close detaches it through CloseInner. Assign copies options from a TOLAPGridSettingsAnalysis
 * source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;

using SydeMex.Common;
using SydeMex.WinForms.Analysis;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    public class TOLAPGridSettings : TOLAPGridBaseSettings, 
        IOLAPGridSettings, IOLAPGridBaseSettings
    {
        private Color FFocusedBoundColor;

        private Color FSelectedColor;

        private TConditionalFormat FConditionalFormat;
        /// <summary>
        /// Handlers added through the interface go onto the internal AllowSelectionChanged event,
        /// so OnAllowSelectionChanged reaches them as well.
        /// </summary>
        event EventHandler IOLAPGridSettings.AllowSelectionChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add 
            { 
                AllowSelectionChanged += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove 
            {
                AllowSelectionChanged -= value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        Image IOLAPGridSettings.BmpByTypeBtn(
        TPossibleDrillActions Kind, bool focused, bool enabled) 
        {
            return BmpByTypeBtn(Kind, focused, enabled);
		}

 

        Size IOLAPGridSettings.DrillButtonSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DrillButtonSize; }
        }
        TrsModeShowMembers IOLAPGridSettings.DrillButtonsShowMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DrillButtonsShowMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { DrillButtonsShowMode = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        int IOLAPGridSettings.FilteredWidth(TSpanMember tSpanMember) 
        {
            return FilteredWidth(tSpanMember);
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        int IOLAPGridSettings.FilteredWidth()
        {
            return FilteredWidth();
        }

        IEnumerable<EventHandler> IOLAPGridSettings.OnChangedHandlers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OnChangedHandlers; }
        }

        bool IOLAPGridSettings.ScrollAndRefresh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ScrollAndRefresh; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ScrollAndRefresh = value; }
        }
        StringFormat IOLAPGridSettings.SFTypeGraphic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return SFTypeGraphic; }
        }
        /// <summary>
        /// Starts empty; the interface property reads and writes this same field.
        /// </summary>
        internal String TextSeparator = "";
        string IOLAPGridSettings.TextSeparator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TextSeparator; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { TextSeparator = value; }
        }
        TrsModeShowMembers IOLAPGridSettings.DrillButtonsShowModeLast
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DrillButtonsShowModeLast; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { DrillButtonsShowModeLast = value; }
        }
        Color IOLAPGridSettings.ForeSelect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ForeSelect; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ForeSelect = value; }
        }

        /// <summary>
        /// Gives the horizontal room a header cell keeps for its filter button. It returns 0 when
        /// the cell has no filter button or the button has no hierarchy. It also returns 0 when the
        /// hierarchy disallows filtering and the grid hides the close button. Otherwise it returns
        /// the button width plus 4, so a 16-pixel button reserves 20. The &amp;&amp;
        /// short-circuits, so ACell.Grid.Grid is only read when filtering is disallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int FilteredWidth(TSpanMember ACell)
        {
            if (ACell.FilterButton == null) return 0;
            if (ACell.FilterButton.Hierarhy == null) return 0;
            if ((!ACell.FilterButton.Hierarhy.AllowFilter) && (!ACell.Grid.Grid.ShowHierarchyCloseButton)) 
                return 0;
            return ButtonFilterSize.Width + 4;
        }

        /// <summary>
        /// Skips every cell check and always reserves the button width plus the same 4-pixel margin
        /// as the cell overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int FilteredWidth()
        {
            return ButtonFilterSize.Width + 4;
        }

        internal event EventHandler AllowSelectionChanged;

        /// <summary>
        /// Sends this object as the sender. It does nothing when no handler is attached. The
        /// selection-info setters call it only when a flag really changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void OnAllowSelectionChanged(EventArgs e)
        {
            if (AllowSelectionChanged != null) 
                AllowSelectionChanged(this, e);
        }

        /// <summary>
        /// DefaultValue only tells the designer and serializer what counts as the default; the
        /// constructor is what actually sets true.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool AllowHighlightButton { get; set; }

        private bool FAllowSelectionInfo;

        private bool FAllowSelectionInfoCount;

        private bool FAllowSelectionInfoMinimum;

        private bool FAllowSelectionInfoMaximum;
        private bool FAllowSelectionInfoAverage;

        private bool FAllowSelectionInfoSum;
        /// <summary>
        /// Two decimals with group separators, so 1234.5 prints as 1,234.50 in a culture that uses
        /// comma and dot.
        /// </summary>
        internal const String _FormatString = "#,#.00";
        internal String FFormatString = _FormatString;

        [Browsable(true)]
        public bool AllowSelectionInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FAllowSelectionInfo; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The compare keeps the event from firing when the same value is written again.
                if (FAllowSelectionInfo != value)
                {
                    FAllowSelectionInfo = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        [Browsable(true)]
        public bool AllowSelectionInfoCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FAllowSelectionInfoCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (FAllowSelectionInfoCount != value)
                {
                    FAllowSelectionInfoCount = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        [Browsable(true)]
        public bool AllowSelectionInfoMinimum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FAllowSelectionInfoMinimum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (FAllowSelectionInfoMinimum != value)
                {
                    FAllowSelectionInfoMinimum = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        [Browsable(true)]
        public bool AllowSelectionInfoMaximum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FAllowSelectionInfoMaximum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (FAllowSelectionInfoMaximum != value)
                {
                    FAllowSelectionInfoMaximum = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        [Browsable(true)]
        public bool AllowSelectionInfoAverage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FAllowSelectionInfoAverage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (FAllowSelectionInfoAverage != value)
                {
                    FAllowSelectionInfoAverage = value;
                    OnAllowSelectionChanged(EventArgs.Empty);
                }
            }
        }

        [Browsable(true)]
        public bool AllowSelectionInfoSum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FAllowSelectionInfoSum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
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
        /// Unlike the flags above, changing the format raises no event.
        /// </summary>
        public string FormatStringSelectionInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FFormatString; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FFormatString = value; }
        }



        private int FAutoSizesCellCount;
        [Browsable(true)]
        [DefaultValue(10000)]
        public int AutoSizesCellCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FAutoSizesCellCount; }
            // The field is written first and then passed by ref to TCommon.RestrictInteger with -1
            // and Int32.MaxValue as the bounds.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FAutoSizesCellCount = value;
                TCommon.RestrictInteger(ref FAutoSizesCellCount, -1, Int32.MaxValue);
            }
        }

        [XmlAttribute]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool AllowAutoSizeCell { get; set; }
        /// <summary>
        /// Reaches the grid through the conditional format. It is null before Init and after
        /// CloseInner, when FConditionalFormat itself is null.
        /// </summary>
        internal IOLAPGrid Grid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (FConditionalFormat == null || FConditionalFormat.Grid == null) return null;
                return FConditionalFormat.Grid;
            }
        }


        /// <summary>
        /// Registers the Data and DataTotal styles as TSettings and the mouse-over style as
        /// TSettingsSelect. The selection-info defaults go through the setters, so those that
        /// differ from false raise AllowSelectionChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOLAPGridSettings()
        {
            this.Properties.Add(TGridCells.Data, new TSettings());
            this.Properties.Add(TGridCells.DataTotal, new TSettings());
            this.Properties.Add(TGridCells.MouseOverCellData, new TSettingsSelect());
            FConditionalFormat = new TConditionalFormat();
            FConditionalFormatEnabled = true;
            AutoSizeCellsMode = TAutoSizeCellsMode.asAllCells;
            AllowSelectionInfo = true;
            AllowSelectionInfoAverage = false;
            AllowSelectionInfoCount = true;
            AllowSelectionInfoMaximum = false;
            AllowSelectionInfoMinimum = false;
            AllowSelectionInfoSum = true;
            AutoSizesCellCount = 10000;
            AllowHighlightButton = true;
            AllowAutoSizeCell = true;
        }
        public TSettings CellData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TGridCells.Data]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TGridCells.Data] = value; }
        }

        public TSettings CellDataTotal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TGridCells.DataTotal]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TGridCells.DataTotal] = value; }
        }


        public TSettings CellGroupSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TGridCells.Group]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TGridCells.Group] = value; }
        }
        /// <summary>
        /// The cast relies on the constructor having stored a TSettingsSelect under
        /// MouseOverCellData.
        /// </summary>
        public SydeMex.Common.TSettingsSelect ViewUnderMouseData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (SydeMex.Common.TSettingsSelect)this[TGridCells.MouseOverCellData]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TGridCells.MouseOverCellData] = value; }
        }


        /// <summary>
        /// The conditional format is detached before the base close runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Close(bool disposing)
        {
            CloseInner();
            base.Close(disposing);
        }
        /// <summary>
        /// Returns early when the format is already bound to this grid. Otherwise it binds the
        /// format, removes the handler and then adds it, which leaves exactly one subscription
        /// after repeated binds. FConditionalFormat must not be null here, so Init expects
        /// CloseInner not to have run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Init(TOLAPControlGeneral AGrid)
        {
            base.Init(AGrid);
            if (FConditionalFormat.Grid == AGrid) return;
            FConditionalFormat.Init(AGrid);
            FConditionalFormat.OnMindSelectionChanged -= ConditionalFormat_OnMindSelectionChanged;
            FConditionalFormat.OnMindSelectionChanged += ConditionalFormat_OnMindSelectionChanged;

        }
        /// <summary>
        /// Unsubscribes, unbinds the format from its grid and drops the reference. A second call
        /// finds null and does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CloseInner()
        {
            if (FConditionalFormat != null)
            {
                FConditionalFormat.OnMindSelectionChanged -= ConditionalFormat_OnMindSelectionChanged;
                FConditionalFormat.Init(null);
                FConditionalFormat = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ConditionalFormat_OnMindSelectionChanged(object sender, EventArgs e)
        {
            // Ignores notices from a format that is not bound to a grid.
            if (FConditionalFormat.Grid == null) return;
            var selectionMode = FConditionalFormat.SelectionMode;
            // Selection-based modes leave the menu as it is; every other mode rebuilds it, and
            // the rules already applied stay.
            if (selectionMode == TConditionalSelectionMode.LeftButton || selectionMode == TConditionalSelectionMode.RightButton) 
                return;
            FConditionalFormat.Grid.InternalGridInner.OIColorer.FillItems();
        }
        /// <summary>
        /// Content visibility makes the designer serialize the object's own properties instead of
        /// replacing the reference. The setter only swaps the reference; it neither calls Init nor
        /// moves the OnMindSelectionChanged handler.
        /// </summary>
        [Description("Options of conditional formatting")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public TConditionalFormat ConditionalFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FConditionalFormat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (FConditionalFormat == value)
                    return;
                FConditionalFormat = value;
            }
        }
        private bool FConditionalFormatEnabled;

        [DefaultValue(true)]
        [Description("Enabled conditional formatting cell")]
        [Browsable(true)]
        public bool ConditionalFormatEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FConditionalFormatEnabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FConditionalFormatEnabled = value; }
        }

        private bool FAllowEditing;

        [DefaultValue(false)]
        [Description("Sets a permission to edit the data")]
        public bool AllowEditing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FAllowEditing; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FAllowEditing = value; }
        }

        private TEditMode FEditorMode;
        [TypeConverter(typeof(TEnumTypeConverter))]
        [DefaultValue(TEditMode.Usual)]
        public TEditMode EditorMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FEditorMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FEditorMode = value; }
        }
        public TrsMeasurePos _MeasurePos;
        [DefaultValue(TrsMeasurePos.mpColLast)]
        [TypeConverter(typeof(TEnumTypeConverter))]
        [Description("Determines the Measure Panel position")]
        public TrsMeasurePos MeasurePos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _MeasurePos; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Compares through the getter, so the notice fires only on a real change. Writing
                // _MeasurePos directly bypasses it.
                if (MeasurePos == value) return;
                _MeasurePos = value;
                OnPropertyChanged("MeasurePos");
            }
        }

        public Color FocusedBoundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FFocusedBoundColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FFocusedBoundColor = value; }
        }
        public Color SelectedColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FSelectedColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FSelectedColor = value; }
        }
        /// <summary>
        /// Only a TOLAPGridSettingsAnalysis source is read here; any other object goes straight to
        /// base.Assign. With OnlyColored set, it copies Standalone, the highlight and auto-size
        /// switches and the three colours. It skips editing, editor mode, measure position and
        /// conditional formatting. The conditional format is copied into the existing object, so
        /// FConditionalFormat keeps its reference and its handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Assign(object o, bool OnlyColored)
        {
            var src = o as TOLAPGridSettingsAnalysis;
            if (src != null)
            {
                Standalone = src.Standalone;

                AllowHighlightButton = src.AllowHighlightButton;
                AllowAutoSizeCell = src.AllowAutoSizeCell;
                if (!OnlyColored)
                {
                    FAllowEditing = src.AllowEditing;
                    EditorMode = src.EditorMode;
                    // Goes through the property, so a changed value raises the MeasurePos notice.
                    // AllowEditing and ConditionalFormatEnabled are written to their fields and
                    // raise nothing.
                    MeasurePos = src.MeasurePos;
                    ConditionalFormat.Assign(src.ConditionalFormat);
                    FConditionalFormatEnabled = src.ConditionalFormatEnabled;
                    FEditorMode = src.EditorMode;
                }

                SelectedColor = src.SelectedColor;
                ForeSelect = src.ForeSelect;
                FocusedBoundColor = src.FocusedBoundColor;
            }
            base.Assign(o, OnlyColored);
        }


    }
}
