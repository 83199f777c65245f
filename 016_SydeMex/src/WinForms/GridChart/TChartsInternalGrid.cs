using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;
using SydeMex.WinForms.Analysis;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// The chart grid: lays out one plot per data cell of the chart cell set. The member cells of
    /// the rows stand on the left (PTColumns, one column per row level), those of the columns on
    /// top (PTRows, one row per column level); each data column has its X axis (ListX) along the
    /// bottom, each data row a Y axis per chart area (ListY) on the left, and each chart area of
    /// each data cell is drawn by a TChartAdaptor between its two axes.
    /// </summary>
    internal class TChartsInternalGrid : TInternalGridGeneral
    {
        internal delegate void EventHandlerScale(object sender, EventArgsScale e);

        private TListAxis FListX;
        private TListAxis FListY;
        private TPTRows FPTRows;
        private TPTColumns FPTColumns;
        private readonly List<TChartAdaptor> FAdaptors = new List<TChartAdaptor>();
        private readonly Dictionary<TChartAdaptor, int> FMaxCountSeries = new Dictionary<TChartAdaptor, int>();
        private readonly HScrollBar FHScrollBar;
        private readonly VScrollBar FVScrollBar;
        private readonly List<TChartCellDetails> FSelectedDetails = new List<TChartCellDetails>();
        private TAdaptiveMenu FAdaptiveMenu;
        private TPTCell FCellUnderMouse;
        private TChartAdaptor FAdaptorUnderMouse;
        private Rectangle FSelectionInternal;
        // A rectangle dragged over a plot: its plot, its corners, and the range selections of the
        // plot's X and Y axes it spans.
        private TChartAdaptor FRangeAdaptor;
        private Point FRangeStart, FRangeEnd;
        private readonly TRageSelection FRangeX = new TRageSelection(), FRangeY = new TRageSelection();
        private int FUpdateCount;
        private bool FRefitOnLayout;
        private bool FZoomed;

        internal Dictionary<IDescriptionable, TCharAreaBars> _MaxSummByChartArea = new Dictionary<IDescriptionable, TCharAreaBars>();

        internal event EventHandlerScale OnScaleChange;

        /// <summary>
        /// Raised when the pointer moves onto another chart area (or off the charts).
        /// </summary>
        internal event EventHandler OnMeasureGroupUnderMouseChange;

        public TChartsInternalGrid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            FHScrollBar = new HScrollBar { Dock = DockStyle.Bottom, Visible = false };
            FVScrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };
            FHScrollBar.Scroll += (s, e) => ScrollTo();
            FVScrollBar.Scroll += (s, e) => ScrollTo();
            Controls.Add(FHScrollBar);
            Controls.Add(FVScrollBar);
            ListMeasureGroup = new TPropertyForClass<TList<TList<TMeasure>>>();
            XAxisMeasure = new TPropertyForClass<TMeasure>();
            ChartViewState = new TChartViewState();
        }

        #region The control and its settings

        internal new TOLAPChartbase Grid { get { return base.Grid as TOLAPChartbase; } }

        internal TOLAPAnalysis OLAP { get { return base.Grid as TOLAPAnalysis; } }

        internal override void Init(TOLAPControlGeneral AGrid)
        {
            base.Init(AGrid);
            FListX = new TListAxis((SliceChart)this, TAxisDirection.adHorizontal);
            FListY = new TListAxis((SliceChart)this, TAxisDirection.adVertical);
            FListX.Init((SliceChart)this);
            FListY.Init((SliceChart)this);
            FPTRows = new TPTRows((SliceChart)this);
            FPTColumns = new TPTColumns((SliceChart)this);
        }

        internal TChartCellSet CellSet
        {
            get { return Grid != null ? Grid.FCellSet as TChartCellSet : null; }
        }

        internal TChartAxesLayout AxesLayout { get { return Grid != null ? Grid.AxesLayout : null; } }

        internal TOLAPChartSettings OLAPChartSettings { get { return Grid != null ? Grid.OLAPChartSettings : null; } }

        /// <summary>
        /// The chart settings the plots are drawn with.
        /// </summary>
        internal TOLAPChartSettings Appearance { get { return OLAPChartSettings; } }

        internal TOLAPControlSettingsChart OLAPControlSettings { get { return Grid != null ? Grid.OLAPControlSettings : null; } }

        internal TChartSettingsPool SettingsPool { get { return Grid != null ? Grid.SettingsPool : null; } }

        internal TColorsPool ColorsPool { get { return Grid != null ? Grid.ColorsPool : null; } }

        internal TTrendPool TrendPool { get { return Grid != null ? Grid.TrendPool : null; } }

        internal TPalettePool PalettePool { get { return Grid != null ? Grid.PalettePool : null; } }

        internal TPlotSeriesSettingsPool PlotSeriesSettingsPool { get { return Grid != null ? Grid.PlotSeriesSettingsPool : null; } }

        internal BrushManager BrushManager { get { return OLAPToVM_AxisConverter.GetBrushManager(Grid); } }

        internal IVM_BackAxisLayout VM_AxisLayout { get { return OLAPToVM_AxisConverter.VmAxisLayout(Grid); } }

        internal TOLAPPivotManagerChart Manager
        {
            get { return OLAP != null ? OLAP.ManagerChart : (Grid != null ? Grid.PivotManager as TOLAPPivotManagerChart : null); }
        }

        internal TMeasureFilter _MeasureFilterVisiblity { get { return Grid != null ? Grid._MeasureFilterVisiblity : null; } }

        internal TIntervalDouble GetMeasureInterval(TMeasure AMeasure)
        {
            return Grid != null ? Grid.GetMeasureInterval(AMeasure) : new TIntervalDouble();
        }

        /// <summary>
        /// The settings of a series: those of its measure (of the X measure when it has none),
        /// shared by every cell.
        /// </summary>
        internal TChartSettingSeries GetPlotSeriesSettingsFor(TOLAPChartSeries ASeries, bool AIncreaseBusyColor)
        {
            return SettingsPool.GetPlotSeriesSettingsFor(ASeries, AIncreaseBusyColor);
        }

        #endregion

        #region State

        /// <summary>
        /// 0 while the chart shows its cell set; anything else while it has none to show.
        /// </summary>
        internal int CellSetState
        {
            get { return CellSet == null || CellSet.ColumnCount == 0 ? 1 : 0; }
        }

        internal TChartViewState ChartViewState { get; private set; }

        /// <summary>
        /// The measure groups on the Y axis when the charts were last built, and before.
        /// </summary>
        internal TPropertyForClass<TList<TList<TMeasure>>> ListMeasureGroup { get; private set; }

        /// <summary>
        /// The measure on the X axis when the charts were last built, and before.
        /// </summary>
        internal TPropertyForClass<TMeasure> XAxisMeasure { get; private set; }

        internal TListAxis ListX { get { return FListX; } }

        internal TListAxis ListY { get { return FListY; } }

        internal TPTRows PTRows { get { return FPTRows; } }

        internal TPTColumns PTColumns { get { return FPTColumns; } }

        internal HScrollBar HScrollBar { get { return FHScrollBar; } }

        internal VScrollBar VScrollBar { get { return FVScrollBar; } }

        /// <summary>
        /// How far the charts are scrolled to the left and up.
        /// </summary>
        internal int LeftShift { get { return FHScrollBar.Visible ? FHScrollBar.Value : 0; } }

        internal int TopShift { get { return FVScrollBar.Visible ? FVScrollBar.Value : 0; } }

        internal TPTCell CellUnderMouse { get { return FCellUnderMouse; } }

        internal TChartAdaptor AdaptorUnderMouse { get { return FAdaptorUnderMouse; } }

        internal TAdaptiveMenu AdaptiveMenu
        {
            get
            {
                if (FAdaptiveMenu == null)
                    FAdaptiveMenu = new TAdaptiveMenu(new TSettings()) { Image = TCommonChart.GetResBitmap("mnMenu") };
                return FAdaptiveMenu;
            }
        }

        /// <summary>
        /// The details of the selected points.
        /// </summary>
        internal ReadOnlyCollection<TChartCellDetails> SelectedDetails
        {
            get { return FSelectedDetails.AsReadOnly(); }
        }

        /// <summary>
        /// The selected chart cells: columns and rows counted from the first chart.
        /// </summary>
        internal Rectangle SelectionInternal
        {
            get { return FSelectionInternal; }
            set
            {
                FSelectionInternal = value;
                Invalidate();
            }
        }

        #endregion

        #region Sizes

        /// <summary>
        /// The heights of the column header rows AFrom to ATo.
        /// </summary>
        internal int HeightsRows(int AFrom, int ATo)
        {
            int result = 0;
            for (int i = Math.Max(0, AFrom); i <= ATo && i < FPTRows.Heights.Count; i++)
                result += FPTRows.Heights[i];
            return result;
        }

        /// <summary>
        /// The widths of the row header columns AFrom to ATo.
        /// </summary>
        internal int WidthsColumns(int AFrom, int ATo)
        {
            int result = 0;
            for (int i = Math.Max(0, AFrom); i <= ATo && i < FPTColumns.Count; i++)
                result += FPTColumns[i].Width;
            return result;
        }

        /// <summary>
        /// The area the charts are drawn in: right of the row headers and Y axes, below the column
        /// headers and above the X axes.
        /// </summary>
        internal Rectangle GetDataRect()
        {
            int left = FListY.MinSizeFar + FListY.AxisSize.Width;
            int top = FPTRows.Height;
            int right = ClientSize.Width - (FVScrollBar.Visible ? FVScrollBar.Width : 0);
            int bottom = Math.Min(FListX.Top, ClientSize.Height - (FHScrollBar.Visible ? FHScrollBar.Height : 0));
            return TCommon.RectangleLTRB(left, top, Math.Max(left, right), Math.Max(top, bottom));
        }

        public override int FixedWidth
        {
            get { return FPTColumns == null ? 0 : FPTColumns.Width + FListY.AxisSize.Width + FListX.Length; }
        }

        public override int FixedHeight
        {
            get { return FPTRows == null ? 0 : FPTRows.Height + FListY.Length + FListX.AxisSize.Height; }
        }

        internal override int WidthSlice { get { return FixedWidth; } }

        internal override int HeightSlice { get { return FixedHeight; } }

        /// <summary>
        /// Shows a scroll bar where the charts do not fit and keeps the scroll positions in range.
        /// </summary>
        internal void RefreshScrollBars()
        {
            if (FListX == null) return;
            int needWidth = FixedWidth, needHeight = FixedHeight;
            bool horz = needWidth > ClientSize.Width;
            bool vert = needHeight > ClientSize.Height - (horz ? FHScrollBar.Height : 0);
            horz = needWidth > ClientSize.Width - (vert ? FVScrollBar.Width : 0);
            SetBar(FHScrollBar, horz, needWidth, ClientSize.Width - (vert ? FVScrollBar.Width : 0));
            SetBar(FVScrollBar, vert, needHeight, ClientSize.Height - (horz ? FHScrollBar.Height : 0));
        }

        private static void SetBar(ScrollBar ABar, bool AVisible, int ANeed, int AView)
        {
            ABar.Visible = AVisible;
            if (!AVisible)
            {
                ABar.Value = 0;
                return;
            }
            ABar.Minimum = 0;
            ABar.Maximum = Math.Max(0, ANeed - 1);
            ABar.LargeChange = Math.Max(1, AView);
            ABar.SmallChange = 16;
            int max = Math.Max(0, ANeed - AView);
            if (ABar.Value > max) ABar.Value = max;
        }

        private void ScrollTo()
        {
            InvalidateAllCharts();
        }

        #endregion

        #region Building

        public override void Rebuild(bool DoReFill)
        {
            UpdateCharts(CellSet);
        }

        /// <summary>
        /// Forgets the zoom and the selection and builds the charts again.
        /// </summary>
        internal void ResetAllFromGrid()
        {
            FSelectionInternal = Rectangle.Empty;
            FSelectedDetails.Clear();
            _MaxSummByChartArea.Clear();
            FRefitOnLayout = true;
            FZoomed = false;
            UpdateCharts(CellSet);
        }

        private void ClearCharts()
        {
            foreach (TChartAdaptor a in FAdaptors)
                a.Dispose();
            FAdaptors.Clear();
            FMaxCountSeries.Clear();
            FAdaptorUnderMouse = null;
            FCellUnderMouse = null;
            if (FListX != null)
            {
                foreach (TPlotAxisBase axis in FListX.ToList()) axis.Dispose();
                foreach (TPlotAxisBase axis in FListY.ToList()) axis.Dispose();
                FListX.Clear();
                FListY.Clear();
            }
            if (FPTRows != null) FPTRows.Dispose();
            if (FPTColumns != null) FPTColumns.Dispose();
            FPTRows = new TPTRows((SliceChart)this);
            FPTColumns = new TPTColumns((SliceChart)this);
        }

        /// <summary>
        /// Makes the axes, the header cells and a chart adaptor for each chart area of each cell of
        /// ACellSet.
        /// </summary>
        internal void UpdateCharts(TCellSet ACellSet)
        {
            if (FListX == null || Grid == null)
                return;
            TChartCellSet cs = ACellSet as TChartCellSet;
            bool firstBuild = FAdaptors.Count == 0;
            double zoomX = FListX.Stretch, zoomY = FListY.Stretch;
            ClearCharts();
            if (cs == null || cs.ColumnCount == 0 || OLAPChartSettings == null)
            {
                RefreshScrollBars();
                Invalidate();
                return;
            }
            XAxisMeasure.Value = Grid.FLayout.fXAxisMeasure;
            TList<TList<TMeasure>> groups = new TList<TList<TMeasure>>();
            foreach (TMeasureGroup g in Grid.FLayout.fYAxisMeasures)
            {
                TList<TMeasure> list = new TList<TMeasure>();
                list.AddRange(g.ToArray());
                groups.Add(list);
            }
            ListMeasureGroup.Value = groups;
            // Beside a measure on X the measure groups are drawn as points only (TGridState.SaveTo's
            // rule), whatever view their measures were given before.
            if (Manager != null && Manager.OnlyPointView())
                foreach (TMeasureGroup g in Grid.FLayout.fYAxisMeasures)
                    Manager.ChangePlotViewFor(g, TChartView.pvPoint);
            FListX.Init((SliceChart)this);
            FListY.Init((SliceChart)this);
            FListX.BeginUpdate();
            FListY.BeginUpdate();
            TPlotAxis[] xAxes = new TPlotAxis[cs.ChartColumnCount];
            for (int c = 0; c < cs.ChartColumnCount; c++)
                xAxes[c] = MakeXAxis(cs, c);
            int areas = cs.YAxesDescriptor.ChartAreas.Count;
            TPlotAxis[,] yAxes = new TPlotAxis[cs.ChartRowCount, Math.Max(1, areas)];
            for (int r = 0; r < cs.ChartRowCount; r++)
                for (int a = 0; a < Math.Max(1, areas); a++)
                    yAxes[r, a] = MakeYAxis(cs, r, a);
            FListX.EndUpdate();
            FListY.EndUpdate();
            FListX.Init(true);
            FListY.Init(true);

            for (int r = 0; r < cs.ChartRowCount; r++)
                for (int c = 0; c < cs.ChartColumnCount; c++)
                {
                    TChartCell cell = cs.ChartCell(c, r);
                    if (cell == null) continue;
                    for (int a = 0; a < cell.Charts.Length; a++)
                    {
                        TChartAdaptor adaptor = new TChartAdaptor(typeof(TChartAdaptor), cell, (SliceChart)this, xAxes[c], yAxes[r, a]);
                        FAdaptors.Add(adaptor);
                        adaptor.LoadSeriesesFrom(cell.Charts[a], a);
                    }
                }

            FillHeaders(cs);
            // The charts' commands (zoom, views, palettes) that the toolbox and menus call.
            if (Manager != null && Manager.CommandSet.Properties.Count == 0)
                Manager.FillCommands(null);
            FListX.Init(false);
            FListY.Init(false);
            if (firstBuild || FRefitOnLayout || !FZoomed)
            {
                FRefitOnLayout = false;
                FitToWindow();
            }
            else
            {
                // The charts built again keep the zoom the user set.
                if (FListX.Count > 0) FListX.SetStretchDirect(Restrict(zoomX, FListX));
                if (FListY.Count > 0) FListY.SetStretchDirect(Restrict(zoomY, FListY));
            }
            RefreshScrollBars();
            InvalidateAllCharts();
            RefreshToolbox();
        }

        /// <summary>
        /// The toolbox's zoom buttons follow the charts' commands, which change as the charts are
        /// built and zoomed.
        /// </summary>
        private void RefreshToolbox()
        {
            TToolbox toolbox = Grid.OLAPToolStrip;
            if (toolbox != null)
                toolbox.CheckAllowedButtons();
        }

        private TPlotAxis MakeXAxis(TChartCellSet ACellSet, int AColumn)
        {
            TChartCell cell = ACellSet.ChartCell(AColumn, 0);
            TChartAxis data = cell != null ? cell.AxisX : ACellSet.XAxisDescriptor.AxisData;
            TPlotAxis axis = MakeAxis(true, data, cell != null ? cell.XMembers : new List<TMember>());
            axis.IndexInCellSet = AColumn;
            axis.IndexInPlotSet = 0;
            return axis;
        }

        private TPlotAxis MakeYAxis(TChartCellSet ACellSet, int ARow, int AArea)
        {
            List<TChartAxisDescriptor> areas = ACellSet.YAxesDescriptor.ChartAreas;
            TChartAxis data = AArea < areas.Count ? areas[AArea].AxisData : null;
            TChartCell cell = ACellSet.ChartCell(0, ARow);
            TPlotAxis axis = MakeAxis(false, data, cell != null ? cell.YMembers : new List<TMember>());
            axis.IndexInCellSet = ARow;
            axis.IndexInPlotSet = AArea;
            return axis;
        }

        /// <summary>
        /// A continuous axis over the data's range, or a discrete one with a label for each member
        /// (one empty label, a stub, when there is none).
        /// </summary>
        private TPlotAxis MakeAxis(bool AHorizontal, TChartAxis AData, IList<TMember> AMembers)
        {
            TChartSettingAxis settings = AHorizontal ? OLAPChartSettings.AxisX : OLAPChartSettings.AxisY;
            TListAxis list = AHorizontal ? FListX : FListY;
            TPlotAxis axis;
            if (AData != null && AData.Format == TChartAxisFormat.Continuous)
            {
                double min = AData.Min, max = AData.Max;
                if (double.IsNaN(min) || double.IsNaN(max)) { min = 0; max = 1; }
                if (min == max) { min = Math.Min(0, min); max = Math.Max(0, max); if (min == max) max = min + 1; }
                axis = AHorizontal
                    ? new TPlotAxisH((SliceChart)this, settings, list, min, max)
                    : new TPlotAxisV(this, settings, list, min, max);
            }
            else
            {
                axis = AHorizontal
                    ? new TPlotAxisH((SliceChart)this, settings, list)
                    : new TPlotAxisV(this, settings, list);
                if (AMembers.Count == 0)
                {
                    axis.IsStub = true;
                    axis.RealLabels.Add(new TChartLabel(axis, "", null));
                }
                else
                    foreach (TMember m in AMembers)
                        axis.RealLabels.Add(new TChartLabel(axis, m.DisplayName, m));
            }
            axis.ChartAxis = AData;
            if (AData != null && AData.Descriptor != null && AData.Descriptor.DescriptorObject != null)
                axis.TitleText = AData.Descriptor.DescriptorObject.DisplayName;
            return axis;
        }

        /// <summary>
        /// The member cells of the rows go into the header columns on the left, those of the
        /// columns into the header rows on top, the level cells of the corner into the header
        /// columns.
        /// </summary>
        private void FillHeaders(TChartCellSet ACellSet)
        {
            FPTRows.Init(ACellSet.FixedRows);
            for (int i = 0; i < ACellSet.FixedRows; i++)
                FPTRows.Add(new TPTRow((SliceChart)this));
            for (int i = 0; i < ACellSet.FixedColumns; i++)
                FPTColumns.Add(new TPTColumn((SliceChart)this));
            for (int row = 0; row < ACellSet.FixedRows; row++)
                for (int col = 0; col < ACellSet.FixedColumns; col++)
                {
                    ICell cell = ACellSet.Cells(col, row);
                    if (cell.CellType == TCellType.ctLevel && cell.StartColumn == col && cell.StartRow == row)
                        FPTColumns[col].Add(new TPTCellLevel((SliceChart)this, cell));
                }
            for (int row = ACellSet.FixedRows; row < ACellSet.RowCount; row++)
                for (int col = 0; col < ACellSet.FixedColumns; col++)
                {
                    ICell cell = ACellSet.Cells(col, row);
                    if (cell is IMemberCell && cell.StartColumn == col && cell.StartRow == row)
                        FPTColumns[col].Add(new TPTCellCol((SliceChart)this, cell));
                }
            for (int row = 0; row < ACellSet.FixedRows; row++)
                for (int col = ACellSet.FixedColumns; col < ACellSet.ColumnCount; col++)
                {
                    ICell cell = ACellSet.Cells(col, row);
                    if (cell is IMemberCell && cell.StartColumn == col && cell.StartRow == row)
                        FPTRows[row].Add(new TPTCellRow((SliceChart)this, cell));
                }
        }

        /// <summary>
        /// Stretches both axis lists so the charts fill the data area, within the stretch each
        /// list allows.
        /// </summary>
        private void FitToWindow()
        {
            Rectangle data = GetDataRect();
            // charts built while the control has no room yet (its panels laid out anew, as a loaded
            // state does) are fitted when it gets its size
            FRefitOnLayout = data.Width <= 0;
            int height = DataHeight(data);
            if (FListX.Count > 0 && FListX.Length > 0 && data.Width > 0)
                FListX.SetStretchDirect(Restrict(FListX.Stretch * data.Width / FListX.Length, FListX));
            if (FListY.Count > 0 && FListY.Length > 0 && height > 0)
                FListY.SetStretchDirect(Restrict(FListY.Stretch * height / FListY.Length, FListY));
        }

        /// <summary>
        /// The height the charts may take: below the column headers and above the X axes (the
        /// data area itself ends where the charts end).
        /// </summary>
        private int DataHeight(Rectangle AData)
        {
            return ClientSize.Height - (FHScrollBar.Visible ? FHScrollBar.Height : 0) - AData.Top - FListX.AxisSize.Height;
        }

        private static double Restrict(double AValue, TListAxis AList)
        {
            double min = AList.StretchMin, max = AList.StretchMax;
            if (min > max) return AList.Stretch;
            TCommon.RestrictDouble(ref AValue, min, max);
            return AValue;
        }

        #endregion

        #region Charts

        /// <summary>
        /// The adaptors of the chart areas drawn for AArea (a measure group or measure); all of
        /// them for null.
        /// </summary>
        internal IEnumerable<TChartAdaptor> GetAdaptors(IChartable AArea)
        {
            foreach (TChartAdaptor a in FAdaptors.ToArray())
            {
                if (a.IsDisposed) continue;
                if (AArea == null || SameArea(a.ChartArea.Chartable, AArea))
                    yield return a;
            }
        }

        private static bool SameArea(IChartable a, IChartable b)
        {
            if (a == b) return true;
            TMeasureGroup ga = a as TMeasureGroup, gb = b as TMeasureGroup;
            if (ga != null && b is TMeasure) return ga.Contains((TMeasure)b);
            if (gb != null && a is TMeasure) return gb.Contains((TMeasure)a);
            return false;
        }

        /// <summary>
        /// The most series any chart of the adaptor's area has, so bars keep one width in every
        /// cell.
        /// </summary>
        internal int GetMaxCountSeries(TChartAdaptor AAdaptor)
        {
            int result = 0;
            foreach (KeyValuePair<TChartAdaptor, int> p in FMaxCountSeries)
                if (p.Key.Index == AAdaptor.Index)
                    result = Math.Max(result, p.Value);
            return result;
        }

        internal void SetMaxCountSeries(TChartAdaptor AAdaptor, int ACount)
        {
            FMaxCountSeries[AAdaptor] = ACount;
        }

        /// <summary>
        /// Called when an adaptor has loaded its series: the series of each new measure get a colour
        /// of the palette, and the adaptor is drawn again.
        /// </summary>
        internal void CustomLoadSeries(TChartAdaptor AAdaptor)
        {
            AAdaptor.InvalidateImage();
        }

        internal void InvalidateCharts(IEnumerable<TChartAdaptor> AAdaptors)
        {
            foreach (TChartAdaptor a in AAdaptors)
                if (!a.IsDisposed) a.InvalidateImage();
            Invalidate();
        }

        /// <summary>
        /// Draws the charts again, reloading their series first when AReload is set (after their
        /// view, palette or bar type changed).
        /// </summary>
        internal void InvalidateCharts(bool AReload)
        {
            if (AReload)
                RefreshAllCharts(true);
            else
                InvalidateAllCharts();
        }

        internal void InvalidateAllCharts()
        {
            InvalidateCharts(FAdaptors);
        }

        internal void InvalidateAxisY()
        {
            if (FListY != null)
                FListY.Init(true);
            InvalidateAllCharts();
        }

        /// <summary>
        /// Loads the series of every chart again from its cell (after the colour, size or shape
        /// settings changed) and draws them.
        /// </summary>
        internal void RefreshAllCharts(bool AInvalidate)
        {
            _MaxSummByChartArea.Clear();
            foreach (TChartAdaptor a in FAdaptors.ToArray())
                if (!a.IsDisposed)
                    a.LoadSeriesesFrom(a.ChartArea, a.Index);
            if (AInvalidate)
                InvalidateAllCharts();
        }

        /// <summary>
        /// True when a shape axis can change the charts: some chart draws markers (points, or lines
        /// with markers).
        /// </summary>
        internal bool GetAllowedShape()
        {
            foreach (TChartAdaptor a in FAdaptors)
                foreach (TChartLayer layer in a.Layers)
                    if (layer.ChartView == TChartView.pvPoint || layer.ChartView == TChartView.pvLine)
                        return true;
            return FAdaptors.Count == 0;
        }

        #endregion

        #region Update, zoom

        internal void BeginUpdate()
        {
            FUpdateCount++;
        }

        /// <summary>
        /// Ends an update; the last one draws the charts again.
        /// </summary>
        internal void EndUpdate(TEventChartGridArgs AArgs)
        {
            if (FUpdateCount > 0) FUpdateCount--;
            if (FUpdateCount == 0)
            {
                if (AArgs != null && AArgs.Adaptors != null && AArgs.Adaptors.Count > 0)
                    InvalidateCharts(AArgs.Adaptors.OfType<TChartAdaptor>());
                else
                    InvalidateAllCharts();
            }
        }

        /// <summary>
        /// A view or bar type of the charts in AArgs changed: their series are loaded again so the
        /// layers take the new drawer, and the bar sums are made again.
        /// </summary>
        internal void EndChangeState(TEventChartGridArgs AArgs)
        {
            _MaxSummByChartArea.Clear();
            IEnumerable<TChartAdaptor> adaptors = AArgs != null && AArgs.Adaptors != null && AArgs.Adaptors.Count > 0
                ? AArgs.Adaptors.OfType<TChartAdaptor>() : FAdaptors;
            foreach (TChartAdaptor a in adaptors.ToArray())
                if (!a.IsDisposed)
                    a.LoadSeriesesFrom(a.ChartArea, a.Index);
        }

        /// <summary>
        /// Zooms by the action: in or out by a step, back to the start, or to fit the window.
        /// </summary>
        internal void DoAction(TChartsGAction AAction)
        {
            if (FListX == null) return;
            double x = double.NaN, y = double.NaN;
            switch (AAction.Action)
            {
                case TChartsGAction.TAction.Inc:
                case TChartsGAction.TAction.Dec:
                    double step = AAction.Action == TChartsGAction.TAction.Inc ? TStretch.__INCVALUE : TStretch.__DECVALUE;
                    if (AAction.ItsHorz) x = Restrict(FListX.Stretch * step, FListX);
                    if (AAction.ItsVert) y = Restrict(FListY.Stretch * step, FListY);
                    break;
                case TChartsGAction.TAction.Reset:
                    if (AAction.ItsHorz) x = Restrict(1, FListX);
                    if (AAction.ItsVert) y = Restrict(1, FListY);
                    break;
                case TChartsGAction.TAction.CutCube:
                case TChartsGAction.TAction.ZoomAll:
                    Rectangle data = GetDataRect();
                    if (FListX.Length > 0) x = Restrict(FListX.Stretch * data.Width / FListX.Length, FListX);
                    if (FListY.Length > 0) y = Restrict(FListY.Stretch * DataHeight(data) / FListY.Length, FListY);
                    break;
                default:
                    return;
            }
            DoScaleToValues(AAction, x, y);
        }

        /// <summary>
        /// Sets the stretch of the X and Y axes (NaN leaves one as it is) and tells the zoom panel.
        /// </summary>
        internal void DoScaleToValues(TChartsGAction AAction, double AZoomX, double AZoomY)
        {
            if (FListX == null) return;
            FZoomed = true;
            if (!double.IsNaN(AZoomX) && FListX.Count > 0)
                FListX.SetStretchDirect(AZoomX);
            if (!double.IsNaN(AZoomY) && FListY.Count > 0)
                FListY.SetStretchDirect(AZoomY);
            RefreshScrollBars();
            InvalidateAllCharts();
            RefreshToolbox();
            if (OnScaleChange != null)
                OnScaleChange(this, new EventArgsScale(FListX.Stretch, FListY.Stretch));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (FRefitOnLayout)
            {
                FitToWindow();
                InvalidateAllCharts();
            }
            RefreshScrollBars();
            Invalidate();
        }

        #endregion

        #region Painting and the mouse

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Color back = OLAPChartSettings != null ? OLAPChartSettings.Background : SystemColors.Window;
            using (SolidBrush brush = new SolidBrush(back.IsEmpty || back.A == 0 ? SystemColors.Window : back))
                g.FillRectangle(brush, ClientRectangle);
            if (FListX == null || FAdaptors.Count == 0 && FPTColumns.Count == 0)
                return;
            Rectangle data = GetDataRect();
            // Each part is clipped to its own band, so scrolled parts never paint over the fixed
            // ones.
            Rectangle clip = e.ClipRectangle;
            DrawPart(g, clip, Rectangle.FromLTRB(data.Left, data.Top, data.Right, data.Bottom), () =>
            {
                foreach (TChartAdaptor a in FAdaptors)
                    a.Draw(g, data);
                DrawSelection(g);
                if (FRangeAdaptor != null)
                    TDrawRouting.DrawBackground(g, new TDrawData(FRangeAdaptor.Settings.Selection, true) { Rect = RangeRect() });
                if (FAdaptorUnderMouse != null)
                    AdaptiveMenu.DrawBitMap(Point.Empty, e);
            });
            DrawPart(g, clip, Rectangle.FromLTRB(FListY.Left, data.Top, data.Left, data.Bottom), () =>
            {
                foreach (TPlotAxisBase axis in FListY) axis.Draw(g, clip);
            });
            DrawPart(g, clip, Rectangle.FromLTRB(data.Left, data.Bottom, data.Right, ClientSize.Height), () =>
            {
                foreach (TPlotAxisBase axis in FListX) axis.Draw(g, clip);
            });
            DrawPart(g, clip, Rectangle.FromLTRB(data.Left, 0, data.Right, data.Top), () => FPTRows.Draw(g, clip));
            DrawPart(g, clip, Rectangle.FromLTRB(0, 0, FListY.Left, data.Bottom), () => FPTColumns.Draw(g, clip));
        }

        private static void DrawPart(Graphics g, Rectangle AClip, Rectangle APart, Action ADraw)
        {
            if (APart.Width <= 0 || APart.Height <= 0 || !APart.IntersectsWith(AClip))
                return;
            Region old = g.Clip;
            g.SetClip(APart);
            ADraw();
            g.Clip = old;
        }

        private void DrawSelection(Graphics g)
        {
            foreach (TChartAdaptor a in FAdaptors)
                foreach (TChartSeries s in a.AllSeries)
                    foreach (TChartPoint p in s)
                        if (p.Selected && p.Path != null)
                        {
                            System.Drawing.Drawing2D.GraphicsState state = g.Save();
                            g.TranslateTransform(a.Bounds.X, a.Bounds.Y);
                            using (Pen pen = new Pen(SystemColors.Highlight, 2))
                                g.DrawPath(pen, p.Path);
                            g.Restore(state);
                        }
        }

        private TChartAdaptor AdaptorAt(Point ALocation)
        {
            if (!GetDataRect().Contains(ALocation)) return null;
            foreach (TChartAdaptor a in FAdaptors)
                if (!a.IsDisposed && a.Bounds.Contains(ALocation))
                    return a;
            return null;
        }

        private TPTCell CellAt(Point ALocation)
        {
            foreach (TPTColumn column in FPTColumns)
                foreach (TPTCellCol cell in column)
                    if (cell.Bounds.Contains(ALocation)) return cell;
            foreach (TPTRow row in FPTRows)
                foreach (TPTCellRow cell in row)
                    if (cell.Bounds.Contains(ALocation)) return cell;
            return null;
        }

        /// <summary>
        /// The points of the adaptor under ALocation, found by their outlines.
        /// </summary>
        private List<TChartPoint> PointsAt(TChartAdaptor AAdaptor, Point ALocation)
        {
            List<TChartPoint> result = new List<TChartPoint>();
            Point local = new Point(ALocation.X - AAdaptor.Bounds.X, ALocation.Y - AAdaptor.Bounds.Y);
            foreach (TChartSeries s in AAdaptor.AllSeries)
                foreach (TChartPoint p in s)
                    if (p.Path != null && p._Visiblity && p.Path.IsVisible(local))
                        result.Add(p);
            return result;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (FRangeAdaptor != null && e.Button == MouseButtons.Left)
            {
                FRangeEnd = e.Location;
                Invalidate();
            }
            TPTCell cell = CellAt(e.Location);
            if (cell != FCellUnderMouse)
            {
                FCellUnderMouse = cell;
                Invalidate();
            }
            TChartAdaptor adaptor = AdaptorAt(e.Location);
            if (adaptor != FAdaptorUnderMouse)
            {
                IChartable oldArea = FAdaptorUnderMouse != null && !FAdaptorUnderMouse.IsDisposed ? FAdaptorUnderMouse.ChartArea.Chartable : null;
                FAdaptorUnderMouse = adaptor;
                IChartable newArea = adaptor != null ? adaptor.ChartArea.Chartable : null;
                if (oldArea != newArea && OnMeasureGroupUnderMouseChange != null)
                    OnMeasureGroupUnderMouseChange(this, EventArgs.Empty);
                // The area's advanced menu goes once the pointer has left its area.
                AdaptiveMenu.Hide();
                Invalidate();
            }
            // The area's advanced menu (its views) opens from the icon at its top left corner.
            if (adaptor != null && Manager != null && AdaptiveMenu.Parent == null)
            {
                AdaptiveMenu.Show(new Point(adaptor.Bounds.Left + 2, adaptor.Bounds.Top + 2), this);
                if (AdaptiveMenu.Parent != null)
                {
                    Manager.CommandSet.MeasureGroup = adaptor.ChartArea.Chartable;
                    Manager.FillAdvancedMenuForChart(AdaptiveMenu);
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (FCellUnderMouse != null)
            {
                FCellUnderMouse = null;
                Invalidate();
            }
            // The pointer gone onto the area's advanced menu is still over its area.
            if (AdaptiveMenu.Parent == null || !AdaptiveMenu.Bounds.Contains(PointToClient(MousePosition)))
            {
                AdaptiveMenu.Hide();
                FAdaptorUnderMouse = null;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            TPTCell cell = CellAt(e.Location);
            if (cell != null && e.Button == MouseButtons.Left)
            {
                cell.DrillApprobation((SliceChart)this, e.Location, e.Clicks);
                return;
            }
            TChartAdaptor adaptor = AdaptorAt(e.Location);
            if (adaptor == null && e.Button == MouseButtons.Right && Manager != null)
            {
                // A member or level header has the menu of its cell, as in the grid; an axis that
                // of its level or measure and of the member of the label under the mouse.
                ContextMenuStrip menu = new ContextMenuStrip();
                TPlotAxis axis = FListX.Concat(FListY).OfType<TPlotAxis>().FirstOrDefault(a => a.BoundsAbsolete().Contains(e.Location));
                if (cell != null)
                    Manager.FillPopupMenu(cell.Cell, menu);
                else if (axis != null)
                    Manager.FillContextMenuForAxis(menu, axis, axis.RealLabels.Where(l => l.BoundsAbsolete.Contains(e.Location)).Select(l => l.Data).FirstOrDefault());
                ShowMenu(menu, e.Location, cell != null ? cell.Cell : null, null);
            }
            if (adaptor == null)
                return;
            List<TChartPoint> points = PointsAt(adaptor, e.Location);
            if (e.Button == MouseButtons.Left || points.Count > 0)
                SelectPoints(points, (ModifierKeys & Keys.Control) != 0);
            if (e.Button == MouseButtons.Left)
            {
                FRangeAdaptor = adaptor;
                FRangeStart = FRangeEnd = e.Location;
                LoadRange(e.Location, true);
            }
            FSelectionInternal = new Rectangle(adaptor.AxisX.IndexInCellSet, adaptor.AxisY.IndexInCellSet, 1, 1);
            if (e.Button == MouseButtons.Right && Manager != null)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                Manager.FillContextMenuForPoint(menu, adaptor.ChartArea.Chartable, SelectedDetails,
                    points.Count > 0 ? points : FAdaptors.SelectMany(a => a.AllSeries).SelectMany(s => s).Where(p => p.Selected).ToList());
                ShowMenu(menu, e.Location, null, SelectedDetails);
            }
        }

        /// <summary>
        /// A rectangle dragged over a plot selects the points inside it: those in the range of its
        /// X axis and in the range of its Y axis.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (FRangeAdaptor == null)
                return;
            if (Math.Abs(FRangeEnd.X - FRangeStart.X) > 2 || Math.Abs(FRangeEnd.Y - FRangeStart.Y) > 2)
            {
                LoadRange(FRangeEnd, false);
                SelectPoints(FRangeAdaptor.AllSeries.SelectMany(s => s).Where(p => FRangeX.Contains(p) && FRangeY.Contains(p)).ToList(),
                    (ModifierKeys & Keys.Control) != 0);
            }
            FRangeAdaptor = null;
            Invalidate();
        }

        private Rectangle RangeRect()
        {
            return Rectangle.Intersect(FRangeAdaptor.Bounds, TCommon.RectangleLTRB(Math.Min(FRangeStart.X, FRangeEnd.X),
                Math.Min(FRangeStart.Y, FRangeEnd.Y), Math.Max(FRangeStart.X, FRangeEnd.X), Math.Max(FRangeStart.Y, FRangeEnd.Y)));
        }

        /// <summary>
        /// Loads the start or the end of the range selections from the labels of the plot's axes
        /// nearest to ALocation.
        /// </summary>
        private void LoadRange(Point ALocation, bool AStart)
        {
            Point local = new Point(ALocation.X - FListX.Left, ALocation.Y - FListY.Top);
            FRangeX.LoadSelection(LabelAt(FRangeAdaptor.AxisX, ALocation.X), local, AStart);
            FRangeY.LoadSelection(LabelAt(FRangeAdaptor.AxisY, ALocation.Y), local, AStart);
        }

        private static TChartLabel LabelAt(TPlotAxisBase AAxis, int APosition)
        {
            bool horizontal = AAxis.Direction == TAxisDirection.adHorizontal;
            return AAxis.RealLabels.OrderBy(l =>
            {
                Rectangle r = l.BoundsAbsolete;
                int from = horizontal ? r.Left : r.Top, to = horizontal ? r.Right : r.Bottom;
                return APosition < from ? from - APosition : APosition >= to ? APosition - to + 1 : 0;
            }).FirstOrDefault();
        }

        /// <summary>
        /// Shows the menu when it has items, once the host may have changed them (OnGetPopupMenu,
        /// as for the grid's menus).
        /// </summary>
        private void ShowMenu(ContextMenuStrip AMenu, Point ALocation, ICell ACell, object AData)
        {
            if (AMenu.Items.Count == 0) return;
            Grid.GetPopupMenu(new TEventPopupMenuArgs(Grid, AMenu, ACell, AData));
            AMenu.Show(this, ALocation);
        }

        private void SelectPoints(List<TChartPoint> APoints, bool AAdd)
        {
            if (!AAdd)
            {
                foreach (TChartAdaptor a in FAdaptors)
                    foreach (TChartSeries s in a.AllSeries)
                        foreach (TChartPoint p in s)
                            p.Selected = false;
                FSelectedDetails.Clear();
            }
            foreach (TChartPoint p in APoints)
            {
                p.Selected = true;
                TPlotCoupleGrid couple = p as TPlotCoupleGrid;
                if (couple != null && couple.Detais != null && !FSelectedDetails.Contains(couple.Detais))
                    FSelectedDetails.Add(couple.Detais);
            }
            Invalidate();
        }

        /// <summary>
        /// Copies the picture of the charts to the clipboard.
        /// </summary>
        internal void CopyDataToClipBoard()
        {
            if (ClientSize.Width <= 0 || ClientSize.Height <= 0) return;
            using (Bitmap bmp = new Bitmap(ClientSize.Width, ClientSize.Height))
            {
                DrawToBitmap(bmp, ClientRectangle);
                Clipboard.SetImage(bmp);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearCharts();
                if (FListX != null) FListX.Dispose();
                if (FListY != null) FListY.Dispose();
                if (FAdaptiveMenu != null) FAdaptiveMenu.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
