/*
 * Base WinForms control for OLAP data displays that keeps the dimensions, measures, engine,
 * cellset, axes layout and history, and tears all of them down in Close(bool). Routed command
 * handlers act on view-model items passed as the command parameter: they open the hierarchy
 * editor, pivot items out of the layout, and edit or add colour gradients. Property setters that
 * change the view rebuild the cellset or its list-source table when one exists. Errors go first to
 * Error subscribers and then, if none marks them handled, to a dialog. Dispose runs Close(bool)
 * once, guarded by fIsDisposing.
 */
namespace SydeMex.WinForms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    using SydeMex.Common;
    using SydeMex.WinForms.Analysis;
    using SydeMex.WinForms.GridChart;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A basic control for displaying data
    /// </summary>
    public abstract partial class TCustomOLAPControl : Control, IListSource, IStreamedObject
    {
        /// <summary>
        /// Does nothing unless the parameter is a VM_Descriptionable hierarchy. The editor gets the
        /// grid from the hierarchy's own dimension, cast with "as", so a grid of another type
        /// arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditHierarchyCommandExecuted(
          object sender, ExecutedRoutedEventArgs e)
        {
            VM_Descriptionable parameter = e.Parameter as VM_Descriptionable;
            if (parameter == null)
                return;
            if (!parameter.IsHierarchy)
                return;
            THierarchyEditor.ShowEditor(parameter.AsHierarchy, parameter.AsHierarchy.FDimension.FGrid as TOLAPControlGeneral);
        }

        /// <summary>
        /// Always enables the command; EditHierarchyCommandExecuted does the filtering itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CanEditHierarchyCommandHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <param name="sender">Object.</param>
        /// <param name="e">Event args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DeleteCommandExecuted(
          object sender, ExecutedRoutedEventArgs e)
        {
            // Each kind is tested in its own if, not else-if, so an item reporting more than one
            // kind is pivoted out once per kind. Measures take an extra true argument. A level
            // removes its whole owning hierarchy. Each call passes the item's LayoutArea wrapped
            // as a nullable.
            VM_Descriptionable c = e.Parameter as VM_Descriptionable;
            if (c == null)
                return;
            if (c.IsMeasure)
                this.PivotingOut(c.AsMeasure, true, new TLayoutArea?(c.LayoutArea));
            if (c.IsHierarchy)
                this.PivotingOut(c.AsHierarchy, new TLayoutArea?(c.LayoutArea));
            if (!c.IsLevel)
                return;
            this.PivotingOut(c.AsLevel.Hierarchy, new TLayoutArea?(c.LayoutArea));
        }

        /// <summary>
        /// Always enables delete; DeleteCommandExecuted ignores parameters it cannot handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CanDeleteCommandHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <param name="sender">Object.</param>
        /// <param name="e">Event args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void EditGradientCommandExecuted(
          object sender, ExecutedRoutedEventArgs e)
        {
            // Only VM_ColorGradient parameters are handled.
            VM_ColorGradient evm = e.Parameter as VM_ColorGradient;
            if (evm == null)
                return;
            // Items with no model have nothing to edit, so no dialog opens.
            if (evm.Model != null)
            {
                // Taken from the unedited item before the dialog opens, so a later preview cannot
                // change which branch the action takes.
                bool flag = this.AsOLAPAnalysis().VM_AxisLayout.IsDefaultGradient(evm);
                // The dialog edits a clone's model, so the item itself changes only through the
                // action below.
                VM_ColorGradient clone = evm.Clone();
                // The dialog gets no captions and a 0 to 100 range, and is disposed when the using
                // block ends.
                using (TGradientEditorForm gradientEditorForm = new TGradientEditorForm(clone.Model, (string)null, (string)null, 0.0, 100.0, this.AsOLAPAnalysis()))
                {
                    // Every preview click runs the action stored in Tag, so the chart shows the
                    // edited gradient while the dialog is still open.
                    gradientEditorForm.OnPreview += new EventHandler(this.GradientEditor_OnPreview);
                    // Captured by the lambda and starting null, so the first run only adds a
                    // custom gradient and every later run swaps out the one the previous run
                    // added.
                    TGradientColor colorGradient = null;
                    TGradientColor model = evm.Model;
                    // Snapshot of the whole serialized state before any preview touches it, used
                    // to undo previews on cancel.
                    string xmlString = Serializer.XMLString;
                    // The same action serves both preview and OK. It registers the edited gradient
                    // (the dialog's own copy, ReturnGradient) as a custom gradient in place of the
                    // one an earlier preview registered; when the edited item was a default
                    // gradient, the defaults keep a copy of it as it was; then the item takes the
                    // edited stops; within an update, whose end rebuilds the chart with them.
                    Action action = () =>
                    {
                        this.BeginUpdate();
                        if (colorGradient != null)
                            this.AsOLAPAnalysis().FCustomGradients.Remove(colorGradient);
                        colorGradient = gradientEditorForm.ReturnGradient;
                        this.AsOLAPAnalysis().FCustomGradients.Add(colorGradient);
                        if (flag)
                            this.AsOLAPAnalysis().VM_AxisLayout.ReplaceGradient(model);
                        evm.Assign(new VM_ColorGradient(colorGradient));
                        this.EndUpdate();
                    };
                    // GradientEditor_OnPreview finds the action through Tag.
                    gradientEditorForm.Tag = action;
                    // On OK the action runs once more, so the final ReturnGradient replaces
                    // whatever the last preview registered.
                    if (gradientEditorForm.ShowDialog() == DialogResult.OK)
                    {
                        action();
                    }
                    else
                    {
                        // On cancel, writing the snapshot back undoes every preview: the custom
                        // gradient list, the defaults and the item's stops.
                        Serializer.XMLString = xmlString;
                    }
                    // The handler is detached and Tag cleared before the form is disposed, so the
                    // form no longer references this control or the lambda.
                    gradientEditorForm.OnPreview -= new EventHandler(this.GradientEditor_OnPreview);
                    gradientEditorForm.Tag = null;
                }
            }
        }

        /// <summary>
        /// Reset is always disabled, whatever the parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CanResetGradientCommandHandler(
          object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
        }

        /// <summary>
        /// Always enables removal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CanRemoveGradientCommandHandler(
          object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Always enables copying.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CanCopyGradientCommandHandler(
          object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Always enables New; NewGradientCommandExecuted checks the parameter type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CanNewGradientCommandHandler(
          object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Adds a new gradient
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NewGradientCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The parameter only gates the command; its value is not used. The new gradient is a
            // clone of the first entry in DefaultColorList, added through the sender, which must
            // be a TOLAPAnalysis.
            if (!(e.Parameter is VM_ColorGradient))
                return;
            TOLAPAnalysis tolapAnalysis = sender as TOLAPAnalysis;
            tolapAnalysis.VM_AxisLayout.AddGradient(tolapAnalysis.VM_AxisLayout.Model.DefaultColorList.FirstOrDefault<VM_ColorGradient>().Clone());
        }

        /// <param name="sender">Object.</param>
        /// <param name="e">Event args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GradientEditor_OnPreview(object sender, EventArgs e)
        {
            (((TGradientEditorForm)sender).Tag as Action)();
        }

        /// <summary>
        /// Can edit the gradient.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CanEditGradientCommandHandler(
          object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enables gradient editing; EditGradientCommandExecuted checks the parameter
            // and its model.
            e.CanExecute = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CanChangePaletteCommandHandler(
          object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CanEditColorCommandHandler(
          object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CanEditMarkCommandHandler(
          object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// The item's LayoutArea picks which palette is replaced: laColor sets the background
        /// palette and laColorFore the foreground one. Any other area throws before anything
        /// changes. After the assignment the item's view-model entries are refreshed, then the
        /// cellset is rebuilt so cells pick up the new colours.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ChangePalette(VM_Descriptionable vmD, Palette APalette)
        {
            TOLAPAnalysis olapAnalysis = this.AsOLAPAnalysis();
            switch (vmD.LayoutArea)
            {
                case TLayoutArea.laColor:
                    olapAnalysis.BackgroundPalette = APalette;
                    break;
                case TLayoutArea.laColorFore:
                    olapAnalysis.ForegroundPalette = APalette;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Unexpected value LayoutArea!");
            }
            olapAnalysis.VM_AxisLayout.RefreshItemsOf(vmD);
            this.CellSet.Rebuild();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditColorCommandExecuted(
          object sender, ExecutedRoutedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditMarkCommandExecuted(
          object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Virtual hook asked before a level's visibility changes; this base version allows every
        /// change, whatever the arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool IsAllowVisibleChanged(TLevel tLevel, bool Visible, bool value)
        {
            return true;
        }

        /// <summary>
        /// These collections hold back-references through FGrid or fGrid; Close(bool) clears those
        /// references and nulls each field.
        /// </summary>
        internal TDimensions FDimensions;
        protected TCyriTia FCube;
        internal TCellSet FCellSet;
        internal TAxesLayout FLayout;
        internal TCubeEngine FEngine;
        internal TMeasures fMeasures;
        /// <summary>
        /// Read here only through IsReadXMLProcessing.
        /// </summary>
        internal bool _IsReadXMLProcessing;

        private bool fAllowPaging = false;

        /// <summary>
        /// Wraps fIsActive; Close(bool) sets it to false.
        /// </summary>
        internal bool FActive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fIsActive;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fIsActive = value;
            }
        }

        internal bool IsReadXMLProcessing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._IsReadXMLProcessing;
            }
        }

        private bool fIsActive = false;

        /// <summary>
        /// filtered hierarchies
        /// </summary>
        internal List<THierarchy> FFilteredHierarchies;

        /// <summary>
        /// filtered levels
        /// </summary>
        internal List<TLevel> FFilteredLevels;

        /// <summary>
        /// Update counter
        /// </summary>
        internal int FUpdateCounter;

        /// <summary>
        /// Backs ListSourceMode and decides which data the IListSource table carries.
        /// </summary>
        internal TCellsetTableMode fCellSetTableMode;
        /// <summary>
        /// Chart mode forces HierarchiesDisplayMode to report TreeLike.
        /// </summary>
        internal abstract TCellsetMode CellsetMode { get; }

        internal abstract TCellSet CreateCellset();

        /// <summary>
        /// Compared with the cube's metadata guid by CheckMetadata; a mismatch triggers a
        /// reconnect.
        /// </summary>
        internal Guid FMetadataGuid;

        /// <summary>
        /// Ignored while CellsetMode is cmChart; the getter then reports TreeLike.
        /// </summary>
        private HierarchiesDisplayMode fHierarchiesDisplayMode;

        /// <summary>
        /// Stored inverted, so the default false means the button is shown, matching
        /// DefaultValue(true) on ShowHierarchyCloseButton.
        /// </summary>
        private bool fHideHierarchyCloseButton;

        /// <summary>
        /// Inverted in the same way for ShowMeasureCloseButton.
        /// </summary>
        private bool fHideMeasureCloseButton;

        /// <summary>
        /// Backing delegate for the Error event, swapped by compare-exchange in its accessors.
        /// </summary>
        private EventHandler<ExceptionHandlerEventArs> fError;

        internal const string __PREFERRED_LANG = "en";

        /// <summary>
        /// Set at the start of Dispose; it makes repeat Dispose calls return at once and makes
        /// IsDisposed2 true during teardown.
        /// </summary>
        private bool fIsDisposing = false;

        /// <summary>
        /// The mode of the grid (wizard or normal).
        /// </summary>
        internal OLAPGridMode FMode;

        /// <summary>
        /// log and history
        /// </summary>
        internal HistoryManager fHistory;

        private bool fFinalized = false;

        private int fLinesInPage;

        /// <summary>
        /// Min lines in page -- width hint
        /// </summary>
        internal const int __MIN_LINES_IN_PAGE = 5;

        /// <summary>
        /// Lines in page for non-expand mode -- width hint
        /// </summary>
        internal const int __LINES_IN_PAGE = 10;

        /// <summary>
        /// Internal parameter: True -- grid is in state of reserving or calculated
        /// </summary>
        internal bool isCalculatedState;

        internal const string __CurrencyFormatString = "$#,#.00";

        private EventHandler<TGridEventArgs> fGridEvent;

        private bool fDeferLayoutUpdate;

        /// <summary>
        /// Clears every draw cache, whatever the sender or event data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearDrawCachesHandler(
          object sender, EventArgs e)
        {
            DrawCaches.ClearALL();
        }

        /// <summary>
        /// With no subscriber every member is displayed. Otherwise all handlers share one args
        /// object and the returned Allow is whatever it holds after the last of them ran. Example:
        /// one handler sets Allow false and a later one sets true; the member is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsAllowMember(
          ICubeAddress address,
          TMember member,
          bool isTotal)
        {
            if (this.fOnAllowDisplayMember == null)
                return true;
            TAllowDisplayMemberArgs allowDisplayMemberArgs = new TAllowDisplayMemberArgs(address, member, isTotal);
            this.fOnAllowDisplayMember(this, allowDisplayMemberArgs);
            return allowDisplayMemberArgs.Allow;
        }

        /// <summary>
        /// Returns null unless the address carries both a measure and a measure mode. Otherwise the
        /// engine's metaline for FLineID gives the line for the hierarchy id, measure and mode, and
        /// that line's range comes back as a pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Tuple<double, double> GetMeasureRange(
          ICubeAddress address)
        {
            if (address.Measure == null || address.MeasureMode == null)
                return null;
            return this.FEngine.GetMetaline(address.FLineID).GetLine(address.FHierID, address.Measure, address.MeasureMode).GetRange();
        }

        /// <summary>
        /// Rebuilds the IListSource table from scratch with four columns and a read-only default
        /// view. BeginInit and EndInit bracket the schema change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitCellsetTableColumns(
          System.Data.DataTable table)
        {
            table.BeginInit();
            table.Rows.Clear();
            table.Columns.Clear();
            table.Columns.Add(new System.Data.DataColumn("Name", typeof(string)));
            table.Columns.Add(new System.Data.DataColumn("Value", typeof(double)));
            table.Columns.Add(new System.Data.DataColumn("ColorBack", typeof(double)));
            table.Columns.Add(new System.Data.DataColumn("ColorFore", typeof(double)));
            table.DefaultView.AllowDelete = false;
            table.DefaultView.AllowEdit = false;
            table.DefaultView.AllowNew = false;
            // In the designer, three sample rows give bound components something to show. The
            // string values "5", "10" and "15" are converted to the double Value column, and both
            // colour columns stay empty.
            if (this.DesignMode)
            {
                System.Data.DataRow row = table.NewRow();
                row[0] = "a";
                row[1] = "5";
                table.Rows.Add(row);
                row = table.NewRow();
                row[0] = "b";
                row[1] = "10";
                table.Rows.Add(row);
                row = table.NewRow();
                row[0] = "c";
                row[1] = "15";
                table.Rows.Add(row);
            }
            table.EndInit();
        }

        /// <summary>
        /// False: GetList returns the rows themselves, not a list of lists.
        /// </summary>
        bool IListSource.ContainsListCollection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Binds consumers to the default view of the cellset table, which InitCellsetTableColumns
        /// makes read-only. Close(bool) disposes that table and nulls the field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList IListSource.GetList()
        {
            return this.fCellSetTable.DefaultView;
        }

        /// <summary>
        /// Exposes the protected DesignMode to code that only holds an internal reference.
        /// </summary>
        internal bool IsDesignMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.DesignMode;
            }
        }

        /// <summary>
        /// Reffers to drilling behavior of the Grid that are useful when the Grid is pivoted to a Pivot Grid, 
        /// which supports up to 1000 members by default.
        /// </summary>
        [Description("Defines, if the automatic drilling down to the nodes of a new hierarchy pivoted to the active area is performed")]
        [DefaultValue(PivotingBehavior.Excel2010)]
        [Category("Behavior")]
        public PivotingBehavior PivotingBehavior
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fPivotingBehavior;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Raises the change notice only when the value actually changes.
                if (this.fPivotingBehavior == value)
                    return;
                this.fPivotingBehavior = value;
                OnPropertyNameChanged("PivotingBehavior");
            }
        }

        /// <summary>
        /// Picks the drill behaviour for a hierarchy just pivoted to the row or column area. A
        /// CyriTia setting always wins. Otherwise the new cell count is estimated as the product
        /// of CompleteMembersCount over the axis's cellset levels, times the first-level count of
        /// the axis's last hierarchy. Up to 1000 auto-drills Excel2010-style; above that falls back
        /// to CyriTia.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PivotingBehavior CalcBehavior(TLayoutArea area)
        {
            // Without a cellset there are no levels to count, so the configured value is returned
            // as is.
            if (this.CellSet == null)
                return this.PivotingBehavior;
            if (this.PivotingBehavior == PivotingBehavior.CyriTia)
                return PivotingBehavior.CyriTia;
            if (area == TLayoutArea.laColumn)
            {
                THierarchy thierarchy = this.AxesLayout.ColumnAxis.LastOrDefault<THierarchy>();
                // An empty column axis has no hierarchy to drill, so the configured behaviour
                // stands.
                if (thierarchy == null)
                    return this.PivotingBehavior;
                // Starts at 1 so an axis with no cellset levels leaves the estimate as just the
                // last hierarchy's first-level count. Example: levels of 10 and 20 members give
                // 200; a first level of 5 gives 1000 (Excel2010), one of 6 gives 1200 (CyriTia).
                int levelProduct = 1;
                foreach (TCellsetLevel columnLevel in this.CellSet.FColumnLevels)
                    levelProduct *= columnLevel.FLevel.CompleteMembersCount;
                int estimatedCells = levelProduct * thierarchy.Levels[0].CompleteMembersCount;
                if (estimatedCells <= 1000)
                    return PivotingBehavior.Excel2010;
                return PivotingBehavior.CyriTia;
            }
            // Same estimate as the column case, over the row levels and the last row hierarchy.
            if (area == TLayoutArea.laRow)
            {
                THierarchy thierarchy = this.AxesLayout.RowAxis.LastOrDefault<THierarchy>();
                if (thierarchy == null)
                    return this.PivotingBehavior;
                int levelProduct = 1;
                foreach (TCellsetLevel fRowLevel in this.CellSet.FRowLevels)
                    levelProduct *= fRowLevel.FLevel.CompleteMembersCount;
                int estimatedCells = levelProduct * thierarchy.Levels[0].CompleteMembersCount;
                if (estimatedCells <= 1000)
                    return PivotingBehavior.Excel2010;
                return PivotingBehavior.CyriTia;
            }
            // Areas other than rows and columns keep the configured behaviour.
            return this.PivotingBehavior;
        }

        [Category("Appearance")]
        [DefaultValue(HierarchiesDisplayMode.TreeLike)]
        public HierarchiesDisplayMode HierarchiesDisplayMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Chart mode always reports TreeLike, whatever value is stored.
                if (this.CellsetMode == TCellsetMode.cmChart)
                    return HierarchiesDisplayMode.TreeLike;
                return this.fHierarchiesDisplayMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.fHierarchiesDisplayMode == value)
                    return;
                // In chart mode the value is dropped, yet the change notice below still fires.
                // Outside chart mode the cellset is rebuilt when one exists.
                if (this.CellsetMode != TCellsetMode.cmChart)
                {
                    this.fHierarchiesDisplayMode = value;
                    if (this.CellSet != null)
                        this.CellSet.Rebuild();
                }
                OnPropertyNameChanged("HierarchiesDisplayMode");
            }
        }

        [Category("Appearance")]
        [DefaultValue(true)]
        public bool ShowHierarchyCloseButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Inverts the stored hide flag; the setter stores the inverse back.
                return !this.fHideHierarchyCloseButton;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fHideHierarchyCloseButton = !value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(true)]
        public bool ShowMeasureCloseButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return !this.fHideMeasureCloseButton;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fHideMeasureCloseButton = !value;
            }
        }

        [Description("Defines which data will be passed to components that use the Grid as data source (IListSource).")]
        [DefaultValue(TCellsetTableMode.ctmNone)]
        public TCellsetTableMode ListSourceMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fCellSetTableMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // No change notice is raised. When a cellset exists, its list table is rebuilt for
                // the last saved cellset rectangle so bound components see the new mode.
                if (this.fCellSetTableMode == value)
                    return;
                this.fCellSetTableMode = value;
                if (this.FCellSet == null)
                    return;
                this.FCellSet.RebuildCellsetTable(this.fSavedCellsetRect);
            }
        }

        /// <summary>
        /// Occurs when error raised
        /// </summary>
        public event EventHandler<ExceptionHandlerEventArs> Error
        {
            // Lock-free add: a new combined delegate is built from the value read, and it is
            // published only if fError still holds that value. If another thread swapped it in
            // between, the loop retries with the fresh value, so no subscription is lost.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler<ExceptionHandlerEventArs> eventHandler = this.fError;
                EventHandler<ExceptionHandlerEventArs> comparand;
                do
                {
                    comparand = eventHandler;
                    EventHandler<ExceptionHandlerEventArs> handler2 = (EventHandler<ExceptionHandlerEventArs>)Delegate.Combine(comparand, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<ExceptionHandlerEventArs>>(ref this.fError, handler2, comparand);
                }
                while (eventHandler != comparand);
            }
            // Lock-free remove, retried the same way as add until fError is unchanged between read
            // and exchange.
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler<ExceptionHandlerEventArs> eventHandler = this.fError;
                EventHandler<ExceptionHandlerEventArs> comparand;
                do
                {
                    comparand = eventHandler;
                    EventHandler<ExceptionHandlerEventArs> handler2 = (EventHandler<ExceptionHandlerEventArs>)Delegate.Remove(comparand, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<ExceptionHandlerEventArs>>(ref this.fError, handler2, comparand);
                }
                while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Standard error handler
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool OnError(Exception ex)
        {
            // Without a cellset, false is returned without raising Error or showing anything.
            if (this.FCellSet == null)
                return false;
            // The args carry the cellset's latest state along with the exception.
            ExceptionHandlerEventArs exceptionHandlerEventArs = new ExceptionHandlerEventArs(ex, this.CellSet.latestState);
            if (this.fError != null)
                this.fError(this, exceptionHandlerEventArs);
            // The dialog appears only when no subscriber marked the error handled; the return
            // value tells the caller which happened.
            if (!exceptionHandlerEventArs.Handled)
                ExceptionHandlerForm.ShowException(ex);
            return exceptionHandlerEventArs.Handled;
        }

        /// <summary>
        /// Find measure or hierarchy by unique name.
        /// </summary>
        /// <param name="uniqueName">Any name whitch describes object.</param>
        /// <returns><see cref="SydeMex.Common.IDescriptionable"/></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IDescriptionable FindMeasureOrHierarchy(string uniqueName)
        {
            // Measures are searched first, so a name used by both a measure and a hierarchy
            // resolves to the measure.
            IDescriptionable desc = this.Measures.Find(uniqueName);
            if (desc != null)
                return desc;
            return Dimensions.FindHierarchy(uniqueName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CheckMetadata()
        {
            // Reconnects only when the cube is active, has a metadata guid set, and that guid
            // differs from the one this control holds.
            if (this.Cube == null)
                return;
            if (!this.Cube.Active)
                return;
            if (this.Cube.FMetadataGuid == Guid.Empty)
                return;
            if (this.Cube.FMetadataGuid != this.FMetadataGuid)
                this.DoReconnect();
        }

        /// <summary>
        /// Kills engine data
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close()
        {
            // Deletes groups and calculated members inside one update. The finally block keeps
            // BeginUpdate and EndUpdate paired even if a delete throws.
            this.BeginUpdate();
            try
            {
                this.Dimensions.DeleteGroups();
                this.Dimensions.DeleteCalculatedMembers();
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Becomes true as soon as Dispose starts, before base.Dispose has set IsDisposed.
        /// </summary>
        internal bool IsDisposed2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (!this.fIsDisposing)
                    return this.IsDisposed;
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Close(bool dispose)
        {
            // Each owned part is released in turn, and each step tests for null, so a partly built
            // control can pass through. Measures are hidden before they are closed.
            if (this.fMeasures != null)
            {
                foreach (TMeasure tmeasure in this.fMeasures)
                {
                    tmeasure.Visible = false;
                    tmeasure.Close();
                }
                this.fMeasures.Clear();
                this.fMeasures.FGrid = null;
            }
            this.fMeasures = null;
            if (this.FDimensions != null)
            {
                // Every hierarchy is reset and each dimension's back-reference cleared before the
                // collection is emptied.
                foreach (TDimension fdimension in this.FDimensions)
                {
                    foreach (THierarchy thierarchy in fdimension.Hierarchies)
                        thierarchy.ResetHierarchy();
                    fdimension.FGrid = null;
                }
                this.FDimensions.Clear();
                this.FDimensions.FGrid = null;
            }
            this.FDimensions = null;
            if (this.FEngine != null)
            {
                this.FEngine.Clear();
                this.FEngine.FGrid = null;
                this.FEngine = null;
            }
            // Resets the rectangle that ListSourceMode uses to rebuild the cellset table.
            this.fSavedCellsetRect = Rectangle.Empty;
            this.FActive = false;
            if (this.FCellSet != null)
            {
                this.FCellSet.Dispose();
                this.FCellSet = null;
            }
            if (this.fHistory != null)
            {
                this.fHistory.Close();
                this.fHistory = null;
            }
            if (this.FLayout != null)
            {
                this.FLayout.Clear();
                this.FLayout.fGrid = null;
                this.FLayout = null;
            }
            this.FilteredHierarchiesClear();
            this.FFilteredHierarchies = null;
            this.FilteredLevelsClear();
            this.FFilteredLevels = null;
            if (this._OnGridEvent != null)
            {
                // Iterates a snapshot, so handlers can be detached through the OnGridEvent
                // accessor while the list changes; Clear then drops whatever remains.
                foreach (EventHandler<TGridEventArgs> eventHandler in this._OnGridEvent.ToArray())
                    this.OnGridEvent -= eventHandler;
                this._OnGridEvent.Clear();
            }
            this._OnGridEvent = null;
            if (this.fCellSetTable != null)
                this.fCellSetTable.Dispose();
            this.fCellSetTable = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // fIsDisposing is set before Close, so a Dispose reached again during teardown returns
            // at once. The base class is disposed only after this control's parts are released.
            if (this.fIsDisposing)
                return;
            this.fIsDisposing = true;
            this.Close(disposing);
            base.Dispose(disposing);
        }

        internal bool GridInvalide
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fGridInvalide;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fGridInvalide = value;
            }
        }

        internal abstract void UpdateUIGrid(bool DoReFill);

        /// <summary>
        /// Grid mode
        /// </summary>
        [Browsable(false)]
        public OLAPGridMode Mode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.FMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set
            {
                // If ModeUpdater is busy, ModeChanged is deferred to its UpdateEnd. Removing
                // before adding keeps a single subscription, so several mode changes during one
                // busy period run ModeChanged once rather than once per change.
                if (this.Mode == value)
                    return;
                this.FMode = value;
                if (this.ModeUpdater.IsBusy)
                {
                    this.ModeUpdater.UpdateEnd -= new EventHandler(this.FModeUpdater_UpdateEnd);
                    this.ModeUpdater.UpdateEnd += new EventHandler(this.FModeUpdater_UpdateEnd);
                }
                else
                {
                    this.ModeChanged();
                }
                OnPropertyNameChanged("Mode");
            }
        }

        /// <summary>
        /// DefinesWhetherTheDrillingIsAllowed
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Defines whether the drilling option is allowed for users.")]
        public bool AllowDrilling
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fAllowDrilling;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stores the flag without raising a change notice.
                if (this.fAllowDrilling == value)
                    return;
                this.fAllowDrilling = value;
            }
        }

        private Updater fModeUpdater;

        private bool fGridInvalide;

        private EventHandler<TPivotEventArgs> fOnPivot;

        private EventHandler<TPivotEventArgs> fAfterPivot;

        private EventHandler<TEventMemberSortArgs> fOnMemberSort;

        private EventHandler<TEventInitHierarchyArgs> fOnInitHierarchy;

        private EventHandler<TCalcMemberArgs> fAfterCalcMember;

        private EventHandler<TAllowDisplayMemberArgs> fOnAllowDisplayMember;

        private EventHandler<TShowMeasureArgs> fOnShowMeasure;

        private EventHandler fAfterSerialize;

        private EventHandler<AllowDrillActionEventArgs> fAllowDrillMemberAction;

        /// <summary>
        /// History and log manager
        /// </summary>
        [Browsable(false)]
        public HistoryManager History
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fHistory;
            }
        }

        private ResizeColumnMode fResizeColumnMode = ResizeColumnMode.None;

        private PropertyChangedEventHandler fPropertyChanged;

        /// <summary>
        /// Gets the serializer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TBaseOLAPGridSerializer Serializer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A serializer is fetched from GetSerializer for this control on every read.
                return TBaseOLAPGridSerializer.GetSerializer(this);
            }
        }

        private Updater fUpdater;

        private PivotingBehavior fPivotingBehavior = PivotingBehavior.Excel2010;

        /// <summary>
        /// Gets the serializer without slices.
        /// </summary>
        internal TOLAPGridSerializer SerializerwoSlices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Builds a new serializer on every read, with slice saving switched off, and loads
                // this control's state into it.
                TOLAPGridSerializer tolapGridSerializer = new TOLAPGridSerializer();
                tolapGridSerializer.SuppressSaveOLAPSlices = true;
                tolapGridSerializer.fGrid = this;
                tolapGridSerializer.LoadFrom(this, false);
                return tolapGridSerializer;
            }
        }

        private int fCutLength = 50;

        private DataConverterHandler fDataConverter;

        private OnSerializeHandler fOnSerialize;

        private EventHandler fOnInitMeasures;

        private EventHandler fOnBeforLoad;

        private OnSerializeHandler fOnAfterLoad;

        private Updater fUpdater2 = new Updater();
    }
}
