/*
 * Shows an OLAP slice as a set of charts rather than as a text grid, supplying the chart-specific
 * pieces that the TOLAPChartbase base asks for: a SliceChart as the internal grid, a chart
 * instance factory, a pivot manager, a drag-dropper, a dock panel and zoom controllers. Each of
 * these is created lazily on first read. Close disposes the manager, dock panel, chart surface,
 * factory and drag-dropper. Pivot and update notifications enter through EndChange and reach
 * NowIsUpdating, which rebuilds the charts from the current cell set once the grid is marked
 * invalid and no update is pending. Toolbox zoom, palette and panel buttons are bound to commands
 * from the chart command set, and ApplySkin re-checks the skin menu items that belong to this
 * control.
 */
namespace SydeMex.WinForms.GridChart {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections.ObjectModel;
    using SydeMex.Common;
    using SydeMex.WinForms.Docking;
    using SydeMex.CommonChart;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.ComponentModel.Design;
    using System.Linq;
    using WeifenLuo.WinFormsUI.Docking;

    /// <summary>
    /// The control for displayng OLAP-slice as a set of charts
    /// </summary>
    [ToolboxItem(false)]
    [DefaultProperty("Cube")]
    [Description("The control for displayng OLAP-slice as a set of charts")]
    [Bindable(true)]
    public class TOLAPChartObsolete :
        TOLAPChartbase,
        IGridManager<TOLAPPivotManagerChart, TOLAPDragDroperChart, TSettingsFullChart, TOLAPDockPanelChart>,
        IOLAPChart
        {
        /// <summary>
        /// Axis-layout view model, created on the first read of VM_AxisLayout and cached from then
        /// on.
        /// </summary>
        private VM_ChartAxisLayout FVM_AxisLayout;
        /// <summary>
        /// Chart surface handed out as the internal grid; GetInternalGrid creates it and Close
        /// detaches and disposes it.
        /// </summary>
        private SliceChart FGrid;
        /// <summary>
        /// Factory for chart-specific objects such as the cell set, skin factory and menu items;
        /// built lazily by InstanceFabrica and disposed in Close when it implements IDisposable.
        /// </summary>
        private TInstanceFabrica FInstanceFabrica;
        private TOLAPPivotManagerChart FOLAPChartManager;
        private TOLAPDragDroperChart FOLAPDragDroper;
        private TSettingsFullChart FSettingsFullChart;
        /// <summary>
        /// Export formats computed once by AllowedConvertType; Close clears and nulls the list, so
        /// the next read rebuilds it.
        /// </summary>
        private List<TConvertType> FLastConvertTypes;
        /// <summary>
        /// Cached export wrapper over the cell set; ClearBuffer and Close null it so that
        /// CellSetInterface builds a new one.
        /// </summary>
        private ICellSet LastCellSetInterface;
        /// <summary>
        /// Zoom controllers, each built on its first read by ZoomX, ZoomY or ZoomXY and then
        /// reused; neither ClearBuffer nor Close resets them.
        /// </summary>
        private IZoom<float> FZoomX;
        private IZoom<float> FZoomY;
        private IZoom<PointF> FZoomXY;

        /// <summary>
        /// Explicit interface view of the general grid settings; the cast throws if the settings
        /// object is not a TOLAPGridSettingsChart.
        /// </summary>
        TOLAPGridSettingsChart IOLAPChart.OLAPGridSettingsGeneral {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return (TOLAPGridSettingsChart)this.OLAPGridSettingsGeneral;
            }
        }

        /// <summary>
        /// For Close method (inner for TCustomOLAPGrid)
        /// </summary>
        /// <param name="dispose"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void Close(bool dispose) {
            // Teardown runs under a lock on the control and only when dispose is true. Each owned
            // helper is disposed and its field nulled, so a later read of a lazy getter such as
            // Manager or DragDroper builds a new instance instead of returning the disposed one.
            lock (this) {
                if (dispose) {
                    if (this.FOLAPChartManager != null) {
                        this.FOLAPChartManager.Dispose();
                        this.FOLAPChartManager = null;
                    }
                    // The dock panel is disposed only if it is not already disposed, and its
                    // position-change handler is detached in the same branch; the field is cleared
                    // in both cases.
                    if (this._DockPanel != null) {
                        if (!this._DockPanel.IsDisposed) {
                            this._DockPanel.Dispose();
                            this._DockPanel.WM_WINDOWPOSCHANGED -= _DockPanel_WM_WINDOWPOSCHANGED;
                        }
                        this._DockPanel = null;
                    }
                    // Clearing Parent first removes the chart surface from its parent's Controls
                    // collection, so the parent no longer holds a disposed child.
                    if (FGrid != null && !FGrid.IsDisposed) {
                        FGrid.Parent = null;
                        FGrid.Dispose();
                    }
                    FGrid = null;
                    // The factory field is nulled only when the factory is disposable; a
                    // non-disposable factory stays referenced and is reused by InstanceFabrica.
                    if (FInstanceFabrica is IDisposable) {
                        ((IDisposable)FInstanceFabrica).Dispose();
                        FInstanceFabrica = null;
                    }
                    // Disposed through its IDisposable interface, then nulled so DragDroper would
                    // create a new one.
                    IDisposable dragDr = this.FOLAPDragDroper;
                    if (dragDr != null) {
                        dragDr.Dispose();
                        this.FOLAPDragDroper = null;
                    }
                    if (FLastConvertTypes != null) {
                        FLastConvertTypes.Clear();
                        FLastConvertTypes = null;
                    }
                    if (LastCellSetInterface != null) {
                        LastCellSetInterface = null;
                    }
                }
            }
            // base.Close runs after the lock is released and also when dispose is false, in which
            // case it is the only work done.
            base.Close(dispose);
        }

        /// <summary>
        /// Resets the control
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void ResetAll() {
            // Each of the four settings groups is reset from a newly constructed default instance,
            // then the draw-data pool of the internal grid is emptied.
            this.OLAPGridSettings.Assign(new TOLAPGridSettingsChart(), false);
            this.OLAPPivotAppearanceGeneral.Assign(new TOLAPPivotAppearanceChart(), false);
            this.OLAPDockSettings.Assign(new TOLAPDockSettings(), false);
            this.OLAPChartSettings.Assign(new TOLAPChartSettings(), false);
            ((TInternalGridGeneral)this.InternalGrid).DrawDataPool.Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void ResetAllChart() {
            // ApplySkin calls this right after the skin factory has assigned the new skin values,
            // so the chart surface is reset from them.
            ChartsInternalGrid.ResetAllFromGrid();
        }

        /// <summary>
        /// Current Olap slice
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TChartCellSet CellSet {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Casts the base cell-set field; returns null when no cell set exists and throws
                // if the field holds another cell-set type. CreateCellset produces the object
                // through the chart factory.
                return (TChartCellSet)this.FCellSet;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VM_ChartAxisLayout VM_AxisLayout {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Built once from FLayout, which the constructor sets to a TChartAxesLayout;
                // because the result is cached, a later change to FLayout does not reach this view
                // model.
                return FVM_AxisLayout ??
                       (FVM_AxisLayout = new VM_ChartAxisLayout(this.FLayout as TChartAxesLayout, this));
            }
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void ChangedSettings()
        {
            // Chart and control settings raise Changed after the base settings, so their listeners
            // run after the base listeners.
            base.ChangedSettings();
            OLAPChartSettings.Changed(EventArgs.Empty);
            OLAPControlSettings.Changed(EventArgs.Empty);
        }


        /// <param name="AHandler"></param>
        /// <param name="AEvent"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void UnAssignToChangedEvent(EventHandler AHandler, EventHandler<TGridEventArgs> AEvent) {
            // Mirrors AssignToChangedEvent in reverse order; only AHandler was attached to the
            // chart settings, so only AHandler is removed here.
            base.UnAssignToChangedEvent(AHandler, AEvent);
            OLAPChartSettings.OnChanged -= AHandler;
        }

        /// <param name="AHandler"></param>
        /// <param name="AEvent"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void AssignToChangedEvent(EventHandler AHandler, EventHandler<TGridEventArgs> AEvent) {
            // The chart settings take only AHandler; AEvent is passed on to the base only.
            OLAPChartSettings.OnChanged += AHandler;
            base.AssignToChangedEvent(AHandler, AEvent);
        }


        /// <summary>
        /// Pivoting measure to newArea. The measure will be converted and placed to the related measure group (appropriate measure group) at the area specified. This function is like the context menu's items "Move to the area X"
        /// <param name="Source">The measure to be pivoted</param>
        /// <param name="DestArea">The destination area</param>
        /// <returns>The destination measure group</returns>
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TMeasureGroup Pivoting(TMeasure Source, TLayoutArea DestArea) {
            // Forwards to the four-argument overload with no target group and laNone as the extra
            // area.
            return Pivoting(Source, DestArea, null, TLayoutArea.laNone);
        }

        /// <summary>
        /// Overloads Pivoting(TMeasure, TLayoutArea). Pivots the measure to the specified area and places it to the specified measure group if allowable
        /// <param name="destMeasureGroup">
        /// The measure group to place the measure after pivoting if it is allowable. Otherwise, the appropriate measure group will be else determined
        /// </param>
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TMeasureGroup Pivoting(TMeasure Source, TLayoutArea DestArea, TMeasureGroup destMeasureGroup) {
            // Same forwarding as the two-argument overload, but keeps the caller's preferred
            // measure group.
            return Pivoting(Source, DestArea, destMeasureGroup, TLayoutArea.laNone);
        }

        /// <summary>
        /// Pivoting the measure to area (laNone). The measure will be placed to the related measure group (appropriate measure group) in the related area. This function is like the context menu's items "Move to the area X"
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PivotingOut(TMeasure measure, TLayoutArea from) {
            // Forwards to the three-argument overload with true as its flag.
            PivotingOut(measure, true, from);
        }

        /// <inheritdoc />
        protected override Size DefaultSize {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Size in pixels that WinForms uses when no explicit size is set, for example when
                // the control is dropped onto a form.
                return new Size(300, 200);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override TCellSet CreateCellset() {
            // The factory picks the concrete cell-set type; CellSet later casts that object to
            // TChartCellSet.
            return this.InstanceFabrica.CreateCellset();
        }



       
#pragma warning disable
        /// <summary>
        /// Default chart adapter type; the ChartType setter accepts only types that implement
        /// IChartAdapter.
        /// </summary>
        Type FChartType = typeof(TSeriesImageAdapter);
#pragma warning restore

        /// <summary>
        /// Constructor. Sets Layout and the internal grid
        /// </summary>
        /// <param name="AIsDockGridMode"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TOLAPChartObsolete(bool AIsDockGridMode)
            : base(AIsDockGridMode) {

            // The axes layout is created first, because later reads of VM_AxisLayout, AxesLayout
            // and the interface layout properties all rely on FLayout.
            FLayout = new TChartAxesLayout(this);
            // Layout is suspended while the control tree is built: ChartsInternalGrid sits inside
            // DecoratorInternalGrid, which sits inside MainPanel. The ResumeLayout(false) calls
            // and the PerformLayout call below then lay the tree out once.
            SuspendLayout();
            DecoratorInternalGrid.Parent = MainPanel;
            DecoratorInternalGrid.Dock = DockStyle.Fill;
            ChartsInternalGrid.Parent = DecoratorInternalGrid;
            ChartsInternalGrid.SuspendLayout();
            ChartsInternalGrid.Dock = DockStyle.Fill;
            ChartsInternalGrid.AllowDrop = true;
            // The background colour is copied from the grid settings once, at construction.
            ChartsInternalGrid.BackColor = OLAPGridSettings.Background;
            // In dock mode the dock panel fills the control; otherwise MainPanel is placed
            // directly on the control.
            if (IsDockGridMode) {
                DockPanel.Parent = this;
                DockPanel.Dock = DockStyle.Fill;
            } else {
                MainPanel.Parent = this;
                MainPanel.Dock = DockStyle.Fill;
            }
            OLAPGridSettings.Standalone = false;
            OLAPPanelSettings.Standalone = false;
            ChartsInternalGrid.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
            // The default dock state is loaded and the allowed buttons are checked only after
            // layout has resumed, when the panels are already parented.
            LoadDockState(DockStateDefault);
            CheckAllowedButtons();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TOLAPChartObsolete()
            : this(true) {
        }

        /// <summary>
        /// Initializes grid after ending loading from stream or any
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void EndInitInner(EventArgs e) {
            // Base initialization finishes first; the chart settings are then notified through
            // ChangedInternal with the same arguments.
            base.EndInitInner(e);
            OLAPChartSettings.ChangedInternal(e);
        }

        /// <summary>
        /// GetInternalGrid
        /// </summary>
        internal override TInternalGridGeneral GetInternalGrid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The chart surface is built only while neither dispose flag is set; after Close
                // this returns null instead of creating a new surface. Init binds the new surface
                // to this control.
                if (FGrid == null && !IsDisposed2) {
                    if (!IsDisposed) {
                        FGrid = new SliceChart();
                        FGrid.Init(this);
                    }
                }
                return FGrid;
            }
        }

        /// <summary>
        /// InstanceFabrica
        /// </summary>
        internal override TInstanceFabrica InstanceFabrica {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerStepThrough]
            get {
                // After Close disposes and nulls a disposable factory, the next read creates a new
                // TInstanceFabricaChart.
                if (FInstanceFabrica == null)
                    FInstanceFabrica = new TInstanceFabricaChart(this);
                return FInstanceFabrica;
            }
        }

        /// <summary>
        /// Customizes selected region
        /// </summary>
        public override Rectangle Selection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The selection rectangle is stored on the chart surface, not in this control.
                return ChartsInternalGrid.SelectionInternal;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                ChartsInternalGrid.SelectionInternal = value;
            }
        }
        
        /// <summary>
        /// Selected chart cells as reported by the chart surface.
        /// </summary>
        public ReadOnlyCollection<TChartCellDetails> SelectedDetails {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ChartsInternalGrid.SelectedDetails;
            }
        }

        internal override TCellsetMode CellsetMode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Fixes the cell-set mode to chart for this control.
                return TCellsetMode.cmChart;
            }
        }

        /// <summary>
        /// Exposes the chart appearance through the general base type; the setter throws if the
        /// value is not a TOLAPPivotAppearanceChart.
        /// </summary>
        internal override TOLAPPivotAppearance OLAPPivotAppearanceGeneral {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.OLAPPivotAppearance; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.OLAPPivotAppearance = (TOLAPPivotAppearanceChart)value; }
        }

        /// <summary>
        /// The base pivot manager is the lazily built chart Manager.
        /// </summary>
        internal override TPivotManager PivotManager {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.Manager; }
        }

        internal override SydeMex.WinForms.Docking.TOLAPDockPanel OLAPDockPanel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Created only in dock mode and while the control is not disposed; otherwise the
                // current field, which may be null, is returned. On creation the position-change
                // handler is attached and a change of OLAPDockPanelIsNull is announced, because
                // that property has just turned from true to false.
                if (_DockPanel == null && !IsDisposed && !IsDisposed2 && IsDockGridMode) {
                    _DockPanel = new TOLAPDockPanelChart(this, MainPanel);
                    _DockPanel.WM_WINDOWPOSCHANGED += this._DockPanel_WM_WINDOWPOSCHANGED;
                    OnPropertyNameChanged("OLAPDockPanelIsNull");
                }
                return _DockPanel;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _DockPanel_WM_WINDOWPOSCHANGED(object sender, EventArgs e) {
            // On each dock panel position change the chart surface is set to the origin and grown
            // by one pixel in each direction, for example from 400x300 to 401x301, so that its
            // size really changes and a resize is raised on it.
            ChartsInternalGrid.SetBounds(0, 0, ChartsInternalGrid.Width + 1, ChartsInternalGrid.Height + 1, BoundsSpecified.All);
        }

        /// <summary>
        /// Reads the field directly, so asking does not create the panel as the OLAPDockPanel
        /// getter would.
        /// </summary>
        internal override bool OLAPDockPanelIsNull {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _DockPanel == null; }
        }

        /// <summary>
        /// Typed OLAPDockPanel
        /// </summary>
        internal TOLAPDockPanelChart DockPanelChart {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ((IGridManager<TOLAPPivotManagerChart, TOLAPDragDroperChart, TSettingsFullChart, TOLAPDockPanelChart>)this).DockPanel; }
        }

        /// <summary>
        /// Gets or sets whether the process of the modificators displayed is allowable. Example: TheOLAPChart.ShowModificator = false;
        /// </summary>
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowModificator {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Outside dock mode the getter reports false without touching the dock panel,
                // which does not exist there.
                if (!IsDockGridMode)
                    return false;
                return DockPanelChart.ShowModificators;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                DockPanelChart.ShowModificators = value;
                // Hiding the modificators resets the dock state to None.
                if (!value)
                    _DockState = TDockState.None;
            }
        }

        [DefaultValue(true)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowModificatorsSettings {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Same dock-mode guard as ShowModificator.
                if (!IsDockGridMode)
                    return false;
                return DockPanelChart.ShowModificatorsSettings;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                DockPanelChart.ShowModificatorsSettings = value;
                // Hiding the modificator settings also resets the dock state to None.
                if (!value)
                    _DockState = TDockState.None;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void EndChange(TGridEventType EventType, params object[] Data) {
            // After disposal nothing runs, not even the base handler. geActiveChanged repaints,
            // flushes a pending rebuild and clears the cached buffers. gePivotAction flushes and
            // then runs the pie handling. geEndUpdate and geRebuildNodes both call NowIsUpdating
            // with geEndUpdate, so from this path a rebuild happens only when no update is
            // running. All event types, handled or not, then reach base.EndChange.
            if (IsDisposed2)
                return;
            switch (EventType) {
                case TGridEventType.geActiveChanged:
                    InternalGrid.Invalidate();
                    NowIsUpdating(TGridEventType.geEndUpdate);
                    ClearBuffer();
                    break;
                case TGridEventType.gePivotAction:
                    NowIsUpdating(EventType);
                    Manager_OnPivot(this, EventArgs.Empty);
                    break;
                case TGridEventType.geEndUpdate:
                    NowIsUpdating(TGridEventType.geEndUpdate);
                    break;
                case TGridEventType.geRebuildNodes:
                    NowIsUpdating(TGridEventType.geEndUpdate);
                    break;
            }
            base.EndChange(EventType, Data);
        }

        /// <summary>
        /// Clears buffers for future using
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearBuffer() {
            // Drops the cached preferred plot sizes, icon and layer settings, trends, the export
            // wrapper and the measure-filter visibility, so each is built again from the current
            // state.
            ClearChartSizeBuffer();
            ChartsInternalGrid.SettingsPool.ClearOnIconChanged();
            ChartsInternalGrid.SettingsPool.Clear();
            ChartsInternalGrid.SettingsPool.ClearLayerSettings();
            ChartsInternalGrid.TrendPool.Clear();
            LastCellSetInterface = null;
            _MeasureFilterVisiblity = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearChartSizeBuffer() {
            // Only the preferred measure plot views are cleared here; ClearBuffer calls it first.
            ChartsInternalGrid.SettingsPool.ClearPrefferedMeasurePlotView();
        }

        /// <summary>
        /// Handler of IsUpdating property
        /// </summary>
        /// <param name="AGridEventType"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override bool NowIsUpdating(TGridEventType AGridEventType) {
            // The charts are rebuilt only while GridInvalide is set. geRebuildNodes rebuilds even
            // during an update; any other event waits until IsUpdating is false. For example, with
            // GridInvalide set and IsUpdating true, geEndUpdate rebuilds nothing and returns
            // false, and the flag stays set, so a later call with IsUpdating false does the
            // rebuild. The result is true when no update is in progress.
            if (GridInvalide) {
                if (AGridEventType == TGridEventType.geRebuildNodes) {
                    ChartsInternalGrid.UpdateCharts(CellSet);
                    GridInvalide = false;
                } else if (!IsUpdating) {
                    ChartsInternalGrid.UpdateCharts(CellSet);
                    GridInvalide = false;
                }
            }
            return !IsUpdating;
        }

        #region IGridManager<..> Members
        internal TOLAPPivotManagerChart Manager {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Creating the manager also creates DragDroper if needed and ties both to the
                // chart surface; Close disposes the manager and nulls the field.
                if (FOLAPChartManager == null) {
                    FOLAPChartManager = new TOLAPPivotManagerChart(
                        this,
                        DragDroper,
                        ChartsInternalGrid);
                }
                return FOLAPChartManager;
            }
        }

        internal TOLAPDragDroperChart DragDroper {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if (FOLAPDragDroper == null) {
                    // Built on first read; Close disposes it and nulls the field.
                    FOLAPDragDroper = new TOLAPDragDroperChart(this);
                }
                return FOLAPDragDroper;
            }
        }

        internal TSettingsFullChart SettingsFullChart {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Built on first read; Close leaves it in place.
                if (FSettingsFullChart == null) {
                    FSettingsFullChart = new TSettingsFullChart(this);
                }
                return FSettingsFullChart;
            }
        }

        /// <summary>
        /// Interface members forward to the lazy getters, so either access path yields the same
        /// instances.
        /// </summary>
        TOLAPPivotManagerChart IGridManager<TOLAPPivotManagerChart, TOLAPDragDroperChart, TSettingsFullChart, TOLAPDockPanelChart>.Manager {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Manager; }
        }

        TOLAPDragDroperChart IGridManager<TOLAPPivotManagerChart, TOLAPDragDroperChart, TSettingsFullChart, TOLAPDockPanelChart>.DragDroper {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return DragDroper; }
        }

        /// <summary>
        /// OLAPDockPanel creates only TOLAPDockPanelChart instances, so the cast matches whatever
        /// it returns, including null outside dock mode.
        /// </summary>
        TOLAPDockPanelChart IGridManager<TOLAPPivotManagerChart, TOLAPDragDroperChart, TSettingsFullChart, TOLAPDockPanelChart>.DockPanel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (TOLAPDockPanelChart)OLAPDockPanel; }
        }
        #endregion

        internal Type ChartType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return FChartType; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // A null type is rejected before any check. GetInterfaces also lists interfaces
                // inherited from base types, so a class that gets IChartAdapter through its base
                // class is accepted. A type that does not implement IChartAdapter throws
                // ArgumentException and leaves the previous value in place.
                if (value == null)
                    throw new ArgumentNullException("value");

                Type[] interfacesArr = value.GetInterfaces();
                bool isChartAdapter = false;
                foreach (Type item in interfacesArr) {
                    if (item == typeof(IChartAdapter))
                        isChartAdapter = true;
                }
                if (!isChartAdapter)
                    throw new ArgumentException("AChart must derived from IChartAdapter");

                FChartType = value;
            }
        }

        /// <summary>
        /// Calls a TActionSettings procedure for every setting of this object (for ex., Measures, Backgound, IsActive, Filter, OLAPViewAppearance, etc.)
        /// </summary>
        /// <param name="Action">
        /// The procedure must receive TSettingGeneral as the input parameter and call method Inited for it.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void ForEach(TActionSettings Action) {
            // The base settings are visited first, then the chart settings, then the control
            // settings.
            base.ForEach(Action);
            Action(this.OLAPChartSettings);
            Action(this.OLAPControlSettings);
        }

        /// <inheritdoc />
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ApplySkin(TSkinType ast) {
            // The skin values are assigned first; the chart reset, toolbox refresh and repaint
            // then run on the new values. The skin is recorded last, followed by the menu checks.
            InstanceFabrica.GetSkinFactory().AssignTo(this, ast);
            ResetAllChart();
            RefreshToolboxes();
            Refresh();
            LastSkin = ast;
            UpdateSkinMenu(ast);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void UpdateSkinMenu(TSkinType AST) {
            // Only drop-down items of split buttons are examined. A menu item qualifies when its
            // Tag is an object array of at least two entries holding this control and a skin. For
            // example, a Tag of {this, X} is checked when AST equals X and unchecked otherwise;
            // items with other tags or belonging to another control are left unchanged.
            foreach (System.Windows.Forms.ToolStripItem item in Toolbox.Items) {
                if (item is ToolStripSplitButton) {
                    foreach (ToolStripItem item2 in ((ToolStripSplitButton)item).DropDownItems) {
                        if (item2 is ToolStripMenuItem) {
                            object ob = item2.Tag;
                            if (ob != null && ob is object[] && ((object[])ob).Length >= 2) {
                                object item1 = ((object[])ob)[0];
                                object item3 = ((object[])ob)[1];
                                if (item1 != null && item3 != null && item1 is TOLAPControlGeneral && item3 is TSkinType && this == (TOLAPControlGeneral)item1) {
                                    ((ToolStripMenuItem)item2).Checked = (AST == (TSkinType)item3);
                                }
                            }
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void UpdateSkinMenu() {
            // Uses the current Skin property.
            UpdateSkinMenu(Skin);
        }

        /// <summary>
        /// Exposes the chart grid settings through the general base type; the setter throws if the
        /// value is not a TOLAPGridSettingsChart.
        /// </summary>
        internal override TOLAPGridBaseSettings OLAPGridSettingsGeneral {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.OLAPGridSettings; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.OLAPGridSettings = (TOLAPGridSettingsChart)value; }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override bool GetCellText(int ACol, int ARow, out string AText) {
            // Charts have no text cells, so this reports no text for every cell.
            AText = "";
            return false;
        }

        /// <inheritdoc />
        public override ReadOnlyCollection<TConvertType> AllowedConvertType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Built on the first read: HTML and PDF, then every image-type format, then XLS
                // and XLSX removed if the image pass added them. Later reads return a read-only
                // view over the same cached list.
                if (FLastConvertTypes == null) {
                    FLastConvertTypes = new List<TConvertType>();
                    FLastConvertTypes.Add(TConvertType.ctHTML);
                    FLastConvertTypes.Add(TConvertType.ctPDF);
                    foreach(var item in TConvertType.Items)
                        if (item.ItsImage) FLastConvertTypes.Add(item);
                    if (FLastConvertTypes.Contains(TConvertType.ctXLS))
                        FLastConvertTypes.Remove(TConvertType.ctXLS);
                    if (FLastConvertTypes.Contains(TConvertType.ctXLSX))
                        FLastConvertTypes.Remove(TConvertType.ctXLSX);

                }
                return FLastConvertTypes.AsReadOnly();
            }
        }

        internal override ICellSet CellSetInterface {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The wrapper gets a delegate rather than the cell set itself, so it reads CellSet
                // at the time of use and sees a cell set that was replaced after the wrapper was
                // built.
                if (LastCellSetInterface == null) {
                    LastCellSetInterface = new TCellSetExportTEMP(() => this.CellSet);
                }
                return LastCellSetInterface;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IChartSize<int> GetColumnWidth(int index) {
            // Each call returns a new size manager for the given column of the chart surface.
            return new TSizeManagerColumn(ChartsInternalGrid,index);
        }

        /// <summary>
        /// Row's height
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IChartSize<int> GetRowHeight(int index) {
            // Each call returns a new size manager for the given row of the chart surface.
            return new TSizeManagerRow(ChartsInternalGrid,index);
        }

        /// <summary>
        /// Chart's size
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IChartSize<Size> GetChartSize(int col, int row) {
            // Each call returns a new size manager for the chart at the given column and row.
            return new TSizeManagerChart(ChartsInternalGrid, col, row);
        }

 
        #region ToolBox


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void FillToolBoxSinglePanel(System.Windows.Forms.ToolStripSplitButton AMenu) {
            // Adds two panel entries after the base entries; each entry toggles its panel through
            // the handlers at the end of the class.
            base.FillToolBoxSinglePanel(AMenu);
            AddDockElement(AMenu, ToolboxButtons.PanelModificator, TCommonGC.GetStringCG("mdModificators"), DoOLAPModificator);
            AddDockElement(AMenu, ToolboxButtons.PanelModificatorSettings, TCommonGC.GetStringCG("mdModificatorsSettings"), DoOLAPModificatorsSettings);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void FillToolBoxSinglePanelPalette(System.Windows.Forms.ToolStripSplitButton AMenu) {
            base.FillToolBoxSinglePanelPalette(AMenu);
            // With an empty command set the base palette entries stay. Otherwise they are replaced
            // by one menu item per palette command, added between SuspendLayout and ResumeLayout
            // so the drop-down is laid out once.
            if (CommandSet.Properties.Count == 0)
                return;
            AMenu.DropDownItems.Clear();
            var chartCom_Pal = CommandSet.Properties[TChartCommandGroup.Palettes];
            // The split button itself is bound to the palette group's main command.
            chartCom_Pal.CallCommand.AssignTo(AMenu, false);
            AMenu.DropDown.SuspendLayout();
            foreach (var item in chartCom_Pal) {
                ToolStripMenuItem menuItem = this.InstanceFabrica.GetToolStripMenuItem();
                item.AssignTo(menuItem, false);
                AMenu.DropDownItems.Add(menuItem);
            }
            AMenu.DropDown.ResumeLayout();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void OnShowToolboxButton(System.Windows.Forms.ToolStripItem item, ToolboxButtons itemType) {
            // zoomCom stays null when the manager's command set is empty, and then all three zoom
            // buttons are disabled. Indices 0, 1 and 2 are reset, in and out, the same as in the
            // CallToolBox zoom methods.
            TChartCommandCollection zoomCom = null;

            if (Manager.CommandSet.Properties.Count != 0)
                zoomCom = OLAPToVM_AxisConverter.GetPivotManagerChart(this).CommandSet.Properties[TChartCommandGroup.Zoom];
            switch (itemType) {
                case ToolboxButtons.ZoomReset:
                    item.Enabled = (zoomCom != null && zoomCom[0].Enabled);
                    break;
                case ToolboxButtons.ZoomIn:
                    item.Enabled = (zoomCom != null && zoomCom[1].Enabled);
                    break;
                case ToolboxButtons.ZoomOut:
                    item.Enabled = (zoomCom != null && zoomCom[2].Enabled);
                    break;
                case ToolboxButtons.PanelsAllAreas:
                    // Enabled only when at least one dock content is not in a pane; the loop stops
                    // at the first such content.
                    item.Enabled = false;
                    foreach (IDockContent item1 in OLAPDockPanel.Contents) {
                        if (((DockContent)item1).Pane == null) {
                            item.Enabled = true;
                            break;
                        }
                    }
                    break;
                case ToolboxButtons.PanelModificator:
                    ((ToolStripMenuItem)item).Checked = ShowModificator;
                    break;
                case ToolboxButtons.PanelModificatorSettings:
                    ((ToolStripMenuItem)item).Checked = ShowModificatorsSettings;
                    break;
                case ToolboxButtons.ZoomGroup:
                    break;
                case ToolboxButtons.PanelsGroup:
                    break;
                default:
                    break;
            }
            // The base handler runs after the chart-specific enable and check states are set.
            base.OnShowToolboxButton(item, itemType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void CallToolBoxCopy() {
            // Copying is handled entirely by the chart surface.
            ChartsInternalGrid.CopyDataToClipBoard();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void CallToolBoxZoom() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void CallToolBoxResetZoom() {
            // Index 0 of the zoom group is reset, matching the ZoomReset button state.
            CommandSet.Properties[TChartCommandGroup.Zoom][0].Execute();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void CallToolBoxZoomIn() {
            // Index 1 of the zoom group zooms in.
            CommandSet.Properties[TChartCommandGroup.Zoom][1].Execute();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void CallToolBoxZoomOut() {
            // Index 2 of the zoom group zooms out.
            CommandSet.Properties[TChartCommandGroup.Zoom][2].Execute();
        }


        #endregion


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IMeasureModificator MeasureModificator(TMeasure AMeasure)
        {
            // Each call wraps the measure in a new modificator bound to the chart surface.
            return new TMeasureModificator(ChartsInternalGrid, AMeasure);
        }

        /// <inheritdoc />
        [Browsable(false)]
        public IZoom<float> ZoomX {
            get {
                // Built once on the horizontal list of the chart surface and reused on later
                // reads.
                if (FZoomX == null) {
                    FZoomX = new TZoom(ChartsInternalGrid, ChartsInternalGrid.ListX);
                }
                return FZoomX;
            }
        }
        /// <inheritdoc />
        [Browsable(false)]
        public IZoom<float> ZoomY
        {
            get
            {
                if (FZoomY == null)
                {
                    // Built once on the vertical list of the chart surface and reused on later
                    // reads.
                    FZoomY = new TZoom(ChartsInternalGrid, ChartsInternalGrid.ListY);
                }
                return FZoomY;
            }
        }
        /// <inheritdoc />
        [Browsable(false)]
        public IZoom<PointF> ZoomXY
        {
            get
            {
                if (FZoomXY == null)
                {
                    // Two-dimensional zoom built once on the chart surface.
                    FZoomXY = new TZoomXY(ChartsInternalGrid);
                }
                return FZoomXY;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override TIntervalDouble GetMeasureInterval(TMeasure AMeasure)
        {
            // The Y-axis groups are searched first; the first match returns the min and max of the
            // chart area with the same group index, or an empty interval when there are no areas
            // or the index is outside 0..Count-1. For example, a measure in group 1 with three
            // chart areas gets area 1's range. The X, colour and size axes are tried next, and an
            // unplaced measure gets the default interval.
            var result = new TIntervalDouble();
            TChartAxis cad;
            if (AxesLayout.fYAxisMeasures != null)
                for (var i = 0; i < AxesLayout.fYAxisMeasures.Count; i++)
                    for (int j = 0; j < AxesLayout.fYAxisMeasures[i].Count; j++)
                        if (AxesLayout.fYAxisMeasures[i][j] == AMeasure)
                        {
                            if (CellSet.YAxesDescriptor != null && TCommon.InLine(i, 0, CellSet.YAxesDescriptor.ChartAreas.Count - 1))
                            {
                                cad = CellSet.YAxesDescriptor.ChartAreas[i].AxisData;
                                result.Start = cad.Min;
                                result.End = cad.Max;
                            }
                            return result;
                        }
            // The X, colour and size items are compared by reference with the measure.
            if (AxesLayout.fXAxisMeasure == AMeasure)
            {
                cad = CellSet.XAxisDescriptor.AxisData;
                result.Start = cad.Min;
                result.End = cad.Max;
                return result;
            }
            if (AxesLayout.fColorAxisItem == AMeasure)
            {
                cad = CellSet.ColorAxisDescriptor.AxisData;
                result.Start = cad.Min;
                result.End = cad.Max;
                return result;
            }
            
            if (AxesLayout.fSizeAxisItem == AMeasure)
            {
                cad = CellSet.SizeAxisDescriptor.AxisData;
                result.Start = cad.Min;
                result.End = cad.Max;
                return result;
            }
            return result;
        }
         
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void CustomLoadSeries(TChartAdaptor Adaptor) {
        }

        /// <inheritdoc />
        public Palette ForegroundPalette {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Returns the same built-in coloured palette on every read.
                return Palette.Colored;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void OnSeriesTypeChanged(IChartable ichartable, TChartView aChartView) {
        }

      
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Manager_OnPivot(object sender, EventArgs e) {
            
            // Run after a pivot action from EndChange so that a pie layout keeps its colour axis
            // in step.
            PieProc();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void DoAfterPivoting(THierarchy h, TLayoutArea? from, TLayoutArea to)
        {
            // When pie charts are not allowed, every Y-axis layer shown as a pie is switched to
            // points before the pie handling and the base handler run.
            if (!AllowPie())
            {
                AxesLayout.fYAxisMeasures.Select(GetChartSettingLayer)
                    .ForEach(y => { if (y.ChartView == TChartView.pvPie)y.ChartView = TChartView.pvPoint;});
            }

            PieProc();
            base.DoAfterPivoting(h, @from, to);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PieProc()
        {
            // With a pie present, the last column level is pivoted into the colour area unless the
            // colour item is already the last column-axis entry or equals that level's hierarchy.
            // The hierarchy comes from converting the level, falling back to item.Hierarchy when
            // the conversion yields null. With no column levels nothing moves.
            if (IsPiePresent)
            {
                var item = AxesLayout.fColumnLevels.LastOrDefault();
                THierarchy h = RadarUtils.ConvertLevelToHierarchy(item);
                if (h == null && item != null)
                    h = item.Hierarchy;
                if (item != null && (AxesLayout.fColorAxisItem != AxesLayout.ColumnAxis.LastOrDefault() && h != AxesLayout.fColorAxisItem))
                    Pivoting(item, TLayoutArea.laColor);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void BeforePivot(object sender, TPivotEventArgs e) {
            base.BeforePivot(sender, e);
        }

        /// <inheritdoc />
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void RefreshDetailsProperties() {
            // The details items are rebuilt as a new array on every refresh, each wrapped with the
            // details area so the view model lists them under that area.
            base.RefreshDetailsProperties();
            VM_AxisLayout.DetailsAxisItems = AxesLayout.DetailsAxis.Select(
                x => new VM_Descriptionable(x, TLayoutArea.laDetails)).ToArray();
        }

        TAxesLayout IOLAPChart.AxesLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns the layout set in the constructor.
                return this.FLayout;
            }
        }

        IAxesLayout IOLAPChart.IAxesLayout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Null when the layout does not implement IAxesLayout.
                return this.FLayout as IAxesLayout;
            }
        }

        BrushManager IOLAPChart.BrushManager
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The brush manager belongs to the cached axis-layout view model.
                return VM_AxisLayout.BrushManager;
            }
        }

        TMeasures IOLAPChart.Measures
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Forwards the control's measures to interface callers.
                return this.Measures;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void IOLAPChart.ChangePlotViewFor_Addition(TChartView aSeriesType)
        {
            // Forwards to the control's own overload.
            ChangePlotViewFor_Addition(aSeriesType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DoOLAPModificator(object sender, EventArgs e) { this.ShowModificator = !this.ShowModificator; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DoOLAPModificatorsSettings(object sender, EventArgs e) { this.ShowModificatorsSettings = !this.ShowModificatorsSettings; }
    }
}
