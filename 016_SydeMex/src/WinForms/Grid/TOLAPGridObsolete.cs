/*
 * An abstract WinForms grid control that shows and edits an OLAP slice, built on
 * TOLAPControlGeneral. It creates its helpers on first read: the axis layout and its view model,
 * the internal grid panel, the pivot manager, the drag-dropper, the full settings, the instance
 * factory and the dock panel. Each structural change ends in EndChange, which copies the
 * conditional-format actions, clears them, runs refreshes for that event type, calls the base and
 * then applies the copy again. BeginUpdate and EndUpdate can nest, and the wait cursor and
 * dock-panel layout suspension apply only at the outermost level. The dock layout is saved to
 * memory on entering query-result mode and restored on returning to standard mode, and Close(true)
 * unhooks handlers and disposes the owned helpers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using SydeMex.Common;
using SydeMex.WinForms.Docking;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.Grid
{
	/// <summary>
	///  <para>The class for displaying and manipulating the cube structure and the data of the current OLAP slice.</para>
	/// </summary> 
	[Description("The class for displaying and manipulating the cube structure and the data of the current OLAP slice.")]
	[Bindable(true)]
	[ToolboxItem(false)]
	[DefaultProperty("Cube")]
	public abstract class TOLAPGridObsolete : TOLAPControlGeneral<TOLAPPivotAppearanceGrid, TOLAPGridSettings, TOLAPControlSettingsGrid>,
		IGridManager<TOLAPPivotManager, TOLAPDragDroper, TSettingsFull, TOLAPDockPanel>, IOLAPGrid
	{
		/// <summary>
		/// Cached view model over GridAxisLayout, created on the first read of VM_AxisLayout and
		/// cleaned up and cleared in Close.
		/// </summary>
		private VM_GridAxisLayout t_GridAxisLayout;

		/// <summary>
		/// Stored in the inherited FLayout field and created with this grid as owner on first read;
		/// the cast throws InvalidCastException if FLayout already holds a layout of another type.
		/// </summary>
		internal GridAxisLayout GridAxisLayout
		{
			get
			{
				if (FLayout == null)
				{
					FLayout = new GridAxisLayout(this);
				}
				return (GridAxisLayout) FLayout;
			}
		}

		/// <summary>
		/// Neither palette is stored here; both read and write through VM_AxisLayout, so the first
		/// access also creates the view model and the axis layout.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(Palette.ColoredLight)]
		public Palette BackgroundPalette 
		{ 
			get{return VM_AxisLayout.PaletteBack;} 
			set { VM_AxisLayout.PaletteBack = value; }
		}
		
		[XmlAttribute]
		[DefaultValue(Palette.Colored)]
		public Palette ForegroundPalette
		{ 
			get{return VM_AxisLayout.PaletteFore;} 
			set { VM_AxisLayout.PaletteFore = value; }
		}

		/// <summary>
		/// Only the two color areas are handled and any other area passes through the switch with
		/// no effect; the BeginUpdate/EndUpdate pair makes the assignment one update with its
		/// cursor and layout handling.
		/// </summary>
		internal override void Pivoting_Inner(TMeasure source, TLayoutArea destArea)
		{
			switch (destArea)
			{
				case TLayoutArea.laColor:
					BeginUpdate();
					GridAxisLayout.ColorBackAxisItem = source;
					EndUpdate();
					break;

				case TLayoutArea.laColorFore:
					BeginUpdate();
					GridAxisLayout.ColorForeAxisItem = source;
					EndUpdate();
					break;
			}
		}

		public void Pivoting(TMeasure source, TLayoutArea destArea)
		{
			Pivoting_Inner(source, destArea);
		}

		/// <summary>
		/// Returns the same instance as VM_AxisLayout.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Obsolete("Use VM_AxisLayout property")]
		public VM_GridAxisLayout VM_GridAxisLayout => VM_AxisLayout;

		/// <summary>
		/// Reading this also forces GridAxisLayout to exist, because the view model is built over
		/// it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VM_GridAxisLayout VM_AxisLayout => t_GridAxisLayout ?? (t_GridAxisLayout = new VM_GridAxisLayout(GridAxisLayout, this));

		/// <summary>
		/// The parameterless constructor passes true, so a grid built that way is in dock grid
		/// mode, and OLAPDockPanel is only ever created in that mode.
		/// </summary>
		internal TOLAPGridObsolete(bool AIsDockGridMode) : base(AIsDockGridMode)
		{
		}

		public TOLAPGridObsolete() : this(true)
		{
		}

		#region ModeChanged

		/// <summary>
		/// Holds the dock layout XML saved on entering query-result mode; non-null means a saved
		/// layout is waiting to be restored.
		/// </summary>
		private MemoryStream MS;

		/// <summary>
		/// Returns without calling the base while ModeUpdater is busy. Standard mode loads the
		/// saved layout and then closes and drops the stream. Query-result mode calls EndChange
		/// first and, when a layout is already saved, returns before saving again or calling the
		/// base, so a second entry keeps the first layout. Any other mode throws.
		/// </summary>
		internal override void ModeChanged()
		{
			if (ModeUpdater.IsBusy)
				return;
			switch (Mode)
			{
				case OLAPGridMode.gmStandard:
					OLAPDockPanel.LoadFromStream(MS);
					MS.Close();
					MS = null;
					break;				
				case OLAPGridMode.gmQueryResult:
					EndChange(TGridEventType.geChangeCubeStructure);
					if (MS != null) 
						return;					
					MS = new MemoryStream();
					OLAPDockPanel.SaveAsXml(MS);

					// The panes are hidden only after the save, so the stored layout keeps their
					// visible state for the later restore.
					ShowTree = false;
					ShowRow = false;
					ShowColumn = false;
					ShowPage = false;
					ShowMeasure = false;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			base.ModeChanged();
		}

		#endregion

		#region Axis

		protected override IList<THierarchy> GetAxis_byArea(TLayoutArea Area)
		{
			return base.GetAxis_byArea(Area);
		}

		#endregion

		#region ConditionalFormat

		#region IOLAPGrid Members

		/// <summary>
		/// These explicit IOLAPGrid members forward to internal members, so the interface reaches
		/// them without making them public on the class.
		/// </summary>
		bool IOLAPGrid.PresentDrawCellFormat { get { return PresentDrawCellFormat; } }
		bool IOLAPGrid.PresentChangeEditText { get { return PresentChangeEditText; } }
		bool IOLAPGrid.PresentGetEditText { get { return PresentGetEditText; } }
		bool IOLAPGrid.PresentSetEditText { get { return PresentSetEditText; } }
		bool IOLAPGrid.PresentFillConditionalMenu { get { return PresentFillConditionalMenu; } }
		void IOLAPGrid.GetEditText(TEventGetEditTextArgs e)
		{
			GetEditText(e);
		}

		void IOLAPGrid.SetEditText(TEventSetEditTextArgs e)
		{
			SetEditText(e);
		}

		void IOLAPGrid.ChangeEditText(TEventChangeEditTextArgs e)
		{
			ChangeEditText(e);
		}

		void IOLAPGrid.DrawCellFormat(TEventDrawCellFormatArgs e)
		{
			DrawCellFormat(e);
		}

		void IOLAPGrid.EventFillConditionalMenu(TEventFillConditionalMenuArgs e)
		{
			EventFillConditionalMenu(e);
		}

		/// <summary>
		/// Goes through ApplyPerformedActions and so through its guards on null, a missing cell set
		/// and an invalid cell set.
		/// </summary>
		void IOLAPGrid.MakeConditionalAction(TConditionalPerformedActionsList arg)
		{
			ApplyPerformedActions(arg);
		}

		#region Conditional Formatting

		/// <summary>
		/// Both conditional-format properties live in OLAPGridSettings; this class keeps no copy.
		/// </summary>
		public TConditionalFormat ConditionalFormat
		{
			get => OLAPGridSettings.ConditionalFormat;
			set => OLAPGridSettings.ConditionalFormat = value;
		}

		public bool ConditionalFormatEnabled
		{
			get => OLAPGridSettings.ConditionalFormatEnabled;
			set => OLAPGridSettings.ConditionalFormatEnabled = value;
		}
		#endregion

		#endregion

		#endregion ConditionalFormat

		TInternalGrid IOLAPGrid.InternalGridInner => InternalGridInner;

		internal override TCellsetMode CellsetMode => TCellsetMode.cmGrid;

		/// <summary>
		/// Synced with FCellSet on every read, so the getter always returns the current FCellSet.
		/// </summary>
		ICellSet cellSetInterface;

		internal override ICellSet CellSetInterface
		{
			get
			{
				if (cellSetInterface != FCellSet) cellSetInterface = FCellSet;
				return cellSetInterface;
			}
		}

		/// <summary>
		/// Created on the first read of GetInternalGrid, then detached from its parent and disposed
		/// in Close.
		/// </summary>
		TInternalGrid GridPanel;

		internal override TInternalGridGeneral GetInternalGrid
		{
			get
			{
				if (GridPanel == null)
					GridPanel = new TInternalGrid(this);
				return GridPanel;
			}
		}

		/// <summary>
		/// Built with DragDroper and VM_AxisLayout, so the first read of Manager also creates those
		/// two.
		/// </summary>
		TOLAPPivotManager Pm;

		internal TOLAPPivotManager Manager
		{
			get
			{
				if (Pm == null)
					Pm = new TOLAPPivotManager(this, DragDroper, VM_AxisLayout);

				return Pm;
			}
		}

		TSettingsFull SettingsFull;

		internal TSettingsFull SettingsFullGrid
		{
			get
			{
				if (SettingsFull == null)
					SettingsFull = new TSettingsFull(this);
				return SettingsFull;
			}
		}

		internal override TPivotManager PivotManager => Manager;

		/// <summary>
		/// A panel is created only when none exists, the control is not disposed by either flag and
		/// dock grid mode is on; otherwise the current field is returned and may be null. On
		/// creation it hooks window-position changes and raises a change notice for
		/// OLAPDockPanelIsNull.
		/// </summary>
		internal override TOLAPDockPanel OLAPDockPanel
		{
			get
			{
				if (_DockPanel == null && !IsDisposed && !IsDisposed2 && IsDockGridMode)
				{
					_DockPanel = new TOLAPDockPanelGrid(this, MainPanel);

					_DockPanel.WM_WINDOWPOSCHANGED += DockPanelPositionChanged;
					OnPropertyNameChanged("OLAPDockPanelIsNull");
				}

				return _DockPanel;
			}
		}

		/// <summary>
		/// On each position change of the dock panel, the internal grid is set at the origin one
		/// pixel wider and one pixel taller than its current size.
		/// </summary>
		private void DockPanelPositionChanged(object a, EventArgs b)
		{
			InternalGridInner.SetBounds(0, 0, InternalGridInner.Width + 1, InternalGridInner.Height + 1);
		}

		internal override bool OLAPDockPanelIsNull => _DockPanel == null;

		/// <summary>
		/// The skin factory may overwrite the measure layout, the measure position and MeasurePos,
		/// so all three are captured first and written back, keeping measure placement across a
		/// skin change.
		/// </summary>
		public override void ApplySkin(TSkinType ast)
		{
			TLayoutArea ALayout = AxesLayout.MeasureLayout;
			TMeasurePosition AMPos = AxesLayout.MeasurePosition;
			TrsMeasurePos measurePos = OLAPGridSettings.MeasurePos;

			InstanceFabrica.GetSkinFactory().AssignTo(this, ast);

			AxesLayout.MeasureLayout = ALayout;
			AxesLayout.MeasurePosition = AMPos;
			OLAPGridSettings.MeasurePos = measurePos;
			
			RefreshToolboxes();
			Refresh();
			LastSkin = ast;
			UpdateSkinMenu(ast);
		}

		/// <summary>
		/// Only split-button menu items whose Tag is an object[] of at least two elements, the
		/// first being this control and the second a TSkinType, are touched. Each is checked when
		/// its skin equals AST and unchecked otherwise. For example, with items tagged {this, A}
		/// and {this, B} and AST equal to B, the first is unchecked and the second checked; items
		/// tagged with other controls stay as they are.
		/// </summary>
		internal void UpdateSkinMenu(TSkinType AST)
		{
			_ = string.Empty;
			foreach(var o in Toolbox.Items)
			{
				if (!(o is ToolStripSplitButton)) continue;
				foreach(var obj in ((ToolStripSplitButton)o).DropDownItems)
				{
					if (!(obj is ToolStripMenuItem)) continue;
					var actionParams = ((ToolStripMenuItem)obj).Tag;
					if(actionParams == null || !(actionParams is object[]) || ((object[])actionParams).Length < 2) continue;
					var objParam = ((object[])actionParams)[0];
					var objParam2 = ((object[])actionParams)[1];
					if (objParam == null || objParam2 == null
						|| !(objParam is TOLAPControlGeneral) 
						|| !(objParam2 is TSkinType) 
						|| this != (TOLAPControlGeneral)objParam) continue;
					((ToolStripMenuItem)obj).Checked = (AST == (TSkinType)objParam2);
				}
			}
		}

		/// <summary>
		/// Uses the current Skin.
		/// </summary>
		internal override void UpdateSkinMenu()
		{
			UpdateSkinMenu(Skin);
		}

		#region AutoSize

		/// <summary>
		/// Turned off at the start of every EndChange and back on by PivotBtnSizeReset.
		/// </summary>
		internal bool AutoSizeEnabled { get; set; }

		private void DisableAutoSize()
		{
			AutoSizeEnabled = false;
		}

		private void EnableAutoSize()
		{
			AutoSizeEnabled = true;
		}

		/// <summary>
		/// When ResizeRedraw is false, every resize turns auto size back on.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (!ResizeRedraw)
				PivotBtnSizeReset(this);
		}

		/// <summary>
		/// Disposes the first child, cast to TgFilterButton, before the area button itself; the
		/// cast throws if that child is of another type.
		/// </summary>
		private static void DisposeAreaButton(Control a)
		{
			var pivotBtn = a as TgAreaButton;
			if (pivotBtn.Controls.Count > 0)
				((TgFilterButton) pivotBtn.Controls[0])?.Dispose();
			pivotBtn.Dispose();
		}

		/// <summary>
		/// Source is not used; the only effect is to turn auto size on.
		/// </summary>
		protected void PivotBtnSizeReset(object Source)
		{
			EnableAutoSize();
		}

		/// <summary>
		/// Invalidates the filter button that sits as the first child of each area button; other
		/// controls and area buttons with no children are skipped.
		/// </summary>
		internal static void RefreshPanelsControls(Panel APanel)
		{
			foreach (Control control in APanel.Controls)
			{
				var areaButton = control as TgAreaButton;
				if (areaButton == null || areaButton.Controls.Count <= 0) continue;
				((TgFilterButton) areaButton.Controls[0]).Invalidate();
			}
			
		}

		#endregion

		internal void AfterEndUpdate()
		{
			InternalGridInner.EnabledRePaint = true;
		}

		/// <summary>
		/// Returns true when no update is running. While the grid is marked invalid, a
		/// geRebuildNodes event rebuilds the span data, and the flag is cleared only outside an
		/// update, so a rebuild asked for during an update runs again on the next call.
		/// </summary>
		internal override bool NowIsUpdating(TGridEventType AGridEventType)
		{
			var NoUpdate = !IsUpdating;
			if (GridInvalide)
			{
				switch (AGridEventType)
				{
					case TGridEventType.geRebuildNodes:
						InternalGridInner.UpDateSpanData(AGridEventType);
						if (!IsUpdating)
							GridInvalide = false;
						break;
					default:
						break;
				}				
			}
			return NoUpdate;
		}
		
		/// <summary>
		/// Nesting depth of SuspendLayout and ResumeLayout; LayoutProcessing is true while it is
		/// not zero.
		/// </summary>
		private int layoutSuspendCount;
		
		/// <summary>
		/// Control.SuspendLayout is not virtual, so this only hides it, and calls made through a
		/// Control reference skip the counter.
		/// </summary>
		public void SuspendLayout()
		{
			layoutSuspendCount++;
			base.SuspendLayout();
		}
		public new void ResumeLayout()
		{
			base.ResumeLayout();
			layoutSuspendCount--;
		}

		internal bool LayoutProcessing => layoutSuspendCount != 0;


		/// <summary>
		/// Does nothing once IsDisposed2 is set. PerformedActions wraps the live pool, so the
		/// actions are copied into a new list before the pool is cleared; otherwise the clear would
		/// empty the copy too.
		/// </summary>
		public override void EndChange(TGridEventType EventType, params object[] Data)
		{
			if (IsDisposed2) return;
			
			DisableAutoSize();
			var a = new TConditionalPerformedActionsList();
			a.AddRange(PerformedActions);
			ClearPerformedActions();
			switch (EventType)
			{
				case TGridEventType.geActiveChanged:
					AfterActiveChange(this);
					PivotBtnSizeReset(this);
					InternalGridInner.Invalidate();
					InternalGridInner.MemPosition = new TgMemPosition();
					break;

				case TGridEventType.gePivotAction:
					if (Active)
						PivotBtnSizeReset(this);
					else
						InternalGridInner.UpdateDataToNull();
					break;

				case TGridEventType.geEndUpdate:
				case TGridEventType.geSwapMember:
					PivotBtnSizeReset(this);
					AfterEndUpdate();
					break;

				// In tree-like display the column refresh is deferred to a timer tick instead of
				// running inside this call.
				case TGridEventType.geRebuildNodes:
				case TGridEventType.geDrillAction:
					NowIsUpdating(EventType);
					if (HierarchiesDisplayMode == HierarchiesDisplayMode.TreeLike)
						ScheduleColumnRefresh();
					break;
				default:
					break;
			}
			base.EndChange(EventType, Data);
			// Runs after base.EndChange so the stored column widths are updated against the
			// structure it built.
			switch (EventType)
			{
				case TGridEventType.geRebuildNodes:
				case TGridEventType.geDrillAction:
				case TGridEventType.gePivotAction:
				case TGridEventType.geActiveChanged:
					InternalGridInner.UpdateStoredColumnWidths(true);
					break;
			}
			// Re-applies the actions taken at the start, now on the rebuilt grid.
			ApplyPerformedActions(a);
		}

		/// <summary>
		/// A one-millisecond timer whose handler disposes it on the first tick, so the refresh runs
		/// once, on the UI thread, after the current message has been handled.
		/// </summary>
		private void ScheduleColumnRefresh()
		{
			Timer timer = new Timer();
			timer.Interval = 1;
			timer.Tick += (sender, e) => RefreshColumnWidths(timer);
			timer.Enabled = true;
		}

		/// <summary>
		/// Widens column 0 by one pixel and narrows it back, calling UpdateDesigner after each
		/// change, so the layout is redone with no net change in width. The finally block restores
		/// the width even if the first UpdateDesigner throws, and rechecks the count first; any
		/// exception is swallowed.
		/// </summary>
		private void RefreshColumnWidths(Timer timer)
		{
			timer.Dispose();
			try
			{
				if (InternalGridInner.ColWidths.Count > 0)
				{
					try
					{
						InternalGridInner.ColWidths[0] = InternalGridInner.ColWidths[0] + 1;
						InternalGridInner.UpdateDesigner(0);
					}
					finally
					{
						if (InternalGridInner.ColWidths.Count > 0)
							InternalGridInner.ColWidths[0] = InternalGridInner.ColWidths[0] - 1;
						InternalGridInner.UpdateDesigner(0);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// IsUpdating is checked before the base raises the nesting level, so only the outermost
		/// call sets the wait cursor and suspends the dock panel layout, and the dock panel is
		/// touched only if it already exists.
		/// </summary>
		public override void BeginUpdate()
		{
			if (!IsUpdating)
			{
				BeginCursorChange(Cursors.WaitCursor);
				if (!OLAPDockPanelIsNull)
					OLAPDockPanel.SuspendLayout();
			}
			base.BeginUpdate();
		}

		/// <summary>
		/// The base runs first, so only the call that closes the outermost update restores the
		/// cursor and resumes the dock panel layout.
		/// </summary>
		public override void EndUpdate()
		{
			base.EndUpdate();
			if (IsUpdating) return; 
			
			EndCursorChange();
			if (!OLAPDockPanelIsNull)
				OLAPDockPanel.ResumeLayout();
		}

		#region DesignMode

		/// <summary>
		/// At design time a drag over an area button is shown as a move; any other sender refuses
		/// the drop.
		/// </summary>
		private void DesignPanelDragOver(object sender, DragEventArgs e)
		{
			if (sender is TgAreaButton)
				e.Effect = DragDropEffects.Move;
			else
				e.Effect = DragDropEffects.None;
		}

		private void DesignPanelDragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
		}
		
		#endregion

		/// <summary>
		/// Exposed both directly and through PanelAreasVisibleLast; both read and write the same
		/// value.
		/// </summary>
		internal bool FPanelAreasVisibleLast;

		internal bool PanelAreasVisibleLast
		{
			get => FPanelAreasVisibleLast;
			set => FPanelAreasVisibleLast = value;
		}

		#region Events

		protected override Size DefaultSize => new Size(300, 200);

		internal override TCellSet CreateCellset()
		{
			return InstanceFabrica.CreateCellset();
		}
		#region Conditional Formatting

		/// <summary>
		/// Clears the cell pool and refills the colorer items; Close unhooks it from
		/// OnColorColorSchemesChanged, and RefreshConditionalMenu calls it directly.
		/// </summary>
		private void ColorSchemesChanged(object a, EventArgs b)
		{
			InternalGridInner.OIColorer.OICellPool.ClearAll();
			InternalGridInner.OIColorer.FillItems();
		}

		public void RefreshConditionalMenu()
		{
			ColorSchemesChanged(this, EventArgs.Empty);
		}
		#endregion
		#endregion

		internal TInternalGrid InternalGridInner => (TInternalGrid) InternalGrid;

		/// <summary>
		/// Created on the first read of ColumnWidth.
		/// </summary>
		ColumnWidthManager columnWidthManager;

		[Browsable(false)]
		public ISizeManager ColumnWidth
		{
			get
			{
				if (columnWidthManager == null)
					columnWidthManager = new ColumnWidthManager(InternalGridInner);
				return columnWidthManager;
			}
		}

		/// <summary>
		/// Exposes the internal grid's column widths by index. The setter returns at once when the
		/// width is unchanged; otherwise it stores the value and calls UpdateDesigner(-1). Count
		/// comes from ColCount.
		/// </summary>
		private class ColumnWidthManager : ISizeManager
		{
			private TInternalGrid grid;
			public ColumnWidthManager(TInternalGrid a)
			{
				grid = a;
			}

			public int this[int a]
			{
				get => grid.ColWidths[a];
				set
				{
					if (grid.ColWidths[a] == value) return;
					grid.ColWidths[a] = value;
					grid.UpdateDesigner(-1);
				}
			}

			public int Count => grid.ColCount;
		}

		#region Edit events

		public event TEventMouseUp OnMouseUp;
		[Browsable(true)]
		[Description("Occurs when a user begins cell editing")]
		public event TEventGetEditText OnGetEditText;
		[Description("Occurs when the cell text editing is finished")]
		[Browsable(true)]
		public event TEventSetEditText OnSetEditText;
		[Description("Occurs when altering the cell text")]
		[Browsable(true)]
		public event TEventChangeEditText OnChangeEditText;

		#endregion

		#region Events

		/// <summary>
		/// Wraps the private FillConditionalMenu event. Adding always refills the colorer items;
		/// removing refills unless the event had no handlers both before and after, so removing
		/// from an empty event causes no refill.
		/// </summary>
		public event TEventFillConditionalMenu OnFillConditionalMenu
		{
			add
			{
				FillConditionalMenu += value;
				InternalGridInner.OIColorer.FillItems();
			}
			remove
			{
				var lastConditionalHandle = FillConditionalMenu == null;
				FillConditionalMenu -= value;
				if(!(lastConditionalHandle && FillConditionalMenu == null))
					InternalGridInner.OIColorer.FillItems();
			} 
		}

		private event TEventFillConditionalMenu FillConditionalMenu;

		#endregion

		#region For XList

		/// <summary>
		/// Raises the private event; with no handlers it does nothing.
		/// </summary>
		internal void EventFillConditionalMenu(TEventFillConditionalMenuArgs args)
		{
			if (FillConditionalMenu != null)
				FillConditionalMenu(this, args);
		}

		/// <summary>
		/// Each of these virtual hooks raises its public event when a handler is attached, and a
		/// subclass can override it to change that.
		/// </summary>
		protected internal virtual void GetEditText(TEventGetEditTextArgs e)
		{
			if (OnGetEditText != null)
				OnGetEditText(this, e);
		}

		protected internal virtual void SetEditText(TEventSetEditTextArgs e)
		{
			if (OnSetEditText != null)
				OnSetEditText(this, e);
		}

		protected internal virtual void ChangeEditText(TEventChangeEditTextArgs e)
		{
			if (OnChangeEditText != null)
				OnChangeEditText(this, e);
		}

		protected internal virtual void DrawCellFormat(TEventDrawCellFormatArgs e)
		{
			if (OnDrawCellFormat != null)
				OnDrawCellFormat(this, e);
		}
		public event TEventDrawCellFormat OnDrawCellFormat;

		/// <summary>
		/// Report whether handlers are attached, so IOLAPGrid callers can skip building event
		/// arguments when nothing would receive them.
		/// </summary>
		internal bool PresentFillConditionalMenu => FillConditionalMenu != null;
		internal bool PresentDrawCellFormat => OnDrawCellFormat != null;
		internal bool PresentGetEditText => OnGetEditText != null;
		internal bool PresentSetEditText => OnSetEditText != null;
		internal bool PresentChangeEditText => OnChangeEditText != null;

		#endregion

		#region "Other"

		/// <summary>
		/// Written into OLAPPanelSettings.WidthTree during EndInitInner.
		/// </summary>
		internal int DesignTreeWidth;

		/// <summary>
		/// Both settings raise Changed before the tree width is set and before the base finishes
		/// initialization.
		/// </summary>
		internal override void EndInitInner(EventArgs e)
		{
			OLAPPanelSettings.Changed(EventArgs.Empty);
			OLAPGridSettings.Changed(EventArgs.Empty);
			OLAPPanelSettings.WidthTree = DesignTreeWidth;
			Refresh();
			base.EndInitInner(e);
		}

		/// <summary>
		/// The teardown runs under a lock on this control and only when dispose is true. The dock
		/// panel is only unhooked and the field dropped, while the grid panel, settings, factory,
		/// drag-dropper, manager, cache and view model are disposed or cleared and their fields set
		/// to null. The base Close runs in every case, outside the lock.
		/// </summary>
		internal override void Close(bool dispose)
		{
			lock(this)
			{
				if(dispose)
				{
					if(OLAPGridSettings != null)
					{
						OLAPGridSettings.ConditionalFormat.OnColorColorSchemesChanged -= ColorSchemesChanged;
						OLAPGridSettings.CloseInner();
					}
					if (_DockPanel != null && !_DockPanel.IsDisposed)
						_DockPanel.WM_WINDOWPOSCHANGED -= DockPanelPositionChanged;
					_DockPanel = null;
					if (GridPanel != null && !GridPanel.IsDisposed)
					{
						GridPanel.Parent = null;
						GridPanel.Dispose();
					}
					GridPanel = null;
					if (SettingsFull != null)
					{
						SettingsFull.Dispose();
						SettingsFull = null;
					}
					var aDisposeble = instanceFabrica as IDisposable;
					if (aDisposeble != null)
					{
						aDisposeble.Dispose();
						instanceFabrica = null;
					}
					aDisposeble = DragDr;
					if (aDisposeble != null)
					{
						aDisposeble.Dispose();
						DragDr = null;
					}
					if(Pm != null)
					{
						Pm.Dispose();
						Pm = null;
					}
					if (CachedAllowedConvertType != null)
					{
						CachedAllowedConvertType.Clear();
						CachedAllowedConvertType = null;
					}
					if (t_GridAxisLayout != null)
					{
						t_GridAxisLayout.CleanUp();
						t_GridAxisLayout = null;
					}
				}
			}
			base.Close(dispose);
		}


		/// <summary>
		/// These three go straight to the cell pool with no guards.
		/// </summary>
		public void AddAction(TConditionalAction Action)
		{
			InternalGridInner.OIColorer.OICellPool.MakeSimilarAction(Action);
		}

		public void RemoveAction(TConditionalAction Action)
		{
			InternalGridInner.OIColorer.OICellPool.DeleteMakedAction(Action);
		}

		public void ClearPerformedActions()
		{
			InternalGridInner.OIColorer.OICellPool.ClearAll();
		}

		/// <summary>
		/// A new read-only wrapper over the pool's live list on each read, not a copy, so later
		/// changes to the pool show through it.
		/// </summary>
		[Browsable(false)]
		public IList<TConditionalAction> PerformedActions => new ReadOnlyCollection<TConditionalAction>(InternalGridInner.OIColorer.OICellPool.MakedAction);
		
		/// <summary>
		/// Returns without effect when there is no list, no cell set or an invalid cell set. If the
		/// grid's column or row counts differ from the cell set's, the span data is rebuilt before
		/// each action is applied.
		/// </summary>
		private void ApplyPerformedActions(TConditionalPerformedActionsList a)
		{
			if (a == null) return;
			if (CellSet == null) return;
			if (InternalGridInner.CellSetInvalid) return;
			if (InternalGridInner.ColWidths.Count != CellSet.ColumnCount || InternalGridInner.RowHeights.Count != CellSet.RowCount)
			{
				InternalGridInner.UpDateSpanData(TGridEventType.geEndUpdate);
			}
			foreach (TConditionalAction act in a)
			{
				InternalGridInner.OIColorer.OICellPool.MakeSimilarAction(act);
			}
		}

		#endregion

		/// <summary>
		/// Besides the base settings, the action also runs on the panel settings and then the pivot
		/// appearance.
		/// </summary>
		internal override void ForEach(TActionSettings Action)
		{
			base.ForEach(Action);
			Action(OLAPPanelSettings);
			Action(OLAPPivotAppearance);
		}

		#region ScrollFullGrid
		
		/// <summary>
		/// When ScrollFullGrid is on, the internal grid is wrapped in a new TScrollable docked into
		/// DecoratorInternalGrid with the settings background. When it is off, the grid panel goes
		/// straight back into the decorator and the scrollable is detached, disposed and dropped.
		/// </summary>
		internal override void ChangedScrollFullGrid(EventArgs eventArgs)
		{
			if (OLAPGridSettings.ScrollFullGrid)
			{
				DecoratorInternalGrid.Name = "DecoratorInternalGrid";
				DecoratorInternalGrid.BackColor = Color.Transparent;
				Scrollable = new TScrollable(InternalGridInner) {BackColor = OLAPGridSettings.Background};
				DecoratorInternalGrid.BackColor = OLAPGridSettings.Background;
				Scrollable.Dock = DockStyle.Fill;
				Scrollable.Parent = DecoratorInternalGrid;
			}
			else
			{
				GridPanel.Parent = DecoratorInternalGrid;
				GridPanel.Dock = DockStyle.Fill;
				Scrollable.Parent = null;
				Scrollable.Dispose();
				Scrollable = null;
			}
		}

		#endregion

		#region Forwarding to OLAPDockPanel
		//forwarding events
		public event EventHandler<DockContentEventArgs> ContentHide
		{
			// The handlers are attached to DockPanel itself, so they are raised by the dock panel
			// and not by this control.
			add { DockPanel.ContentHide += value; }
			remove { DockPanel.ContentHide -= value; }
		}

		public event EventHandler<DockContentEventArgs> ContentRemoved
		{
			add { DockPanel.ContentRemoved += value; }
			remove { DockPanel.ContentRemoved -= value; }
		}

		/// <summary>
		/// The setter is ignored unless dock grid mode is on; the getter always reads DockPanel.
		/// </summary>
		[DefaultValue((string)null)]
		[Browsable(false)]
		public DeserializeDockContent DeserializeDockContent
		{
			get { return DockPanel.DeserializeDockContent; }
			set
			{
				if (IsDockGridMode)
					DockPanel.DeserializeDockContent = value;
			}
		}

		/// <summary>
		/// The load and save methods forward to DockPanel with the same file name or stream.
		/// </summary>
		public void LoadDockFrom(string fileName)
		{
			DockPanel.LoadDockFrom(fileName);
		}

		public void LoadDockFrom(Stream stream)
		{
			DockPanel.LoadDockFrom(stream);
		}

		public void SaveAsXml(Stream stream)
		{
			DockPanel.SaveAsXml(stream);
		}

		public void SaveAsXml(string fileName)
		{
			DockPanel.SaveAsXml(fileName);
		}

		/// <summary>
		/// All three overloads show the content in this grid's DockPanel.
		/// </summary>
		public void Show(IDockContent dockcontent, Rectangle floatWindowBounds)
		{
			dockcontent.DockHandler.Show(DockPanel, floatWindowBounds);
		}

		public void Show(IDockContent dockcontent, DockState dockState)
		{
			dockcontent.DockHandler.Show(DockPanel, dockState);
		}

		public void Show(IDockContent dockcontent)
		{
			dockcontent.DockHandler.Show(DockPanel);
		}
		#endregion

		#region ISelection

		public override Rectangle Selection
		{
			get => InternalGridInner.Selection;
			set => InternalGridInner.Selection = value;
		}

		#endregion

		#region XmlProps

		internal override TOLAPPivotAppearance OLAPPivotAppearanceGeneral
		{
			get => OLAPPivotAppearance;
			set => OLAPPivotAppearance = (TOLAPPivotAppearanceGrid) value;
		}

		#endregion

		#region IGridManager

		/// <summary>
		/// Created on the first read of DragDroper and disposed in Close.
		/// </summary>
		TOLAPDragDroper DragDr;

		internal TOLAPDragDroper DragDroper
		{
			get
			{
				if (DragDr == null)
					DragDr = new TOLAPDragDroper(this);
				return DragDr;
			}
		}

		/// <summary>
		/// The interface's DockPanel maps to OLAPDockPanel, so it can be null outside dock grid
		/// mode or after disposal.
		/// </summary>
		TOLAPPivotManager IGridManager<TOLAPPivotManager, TOLAPDragDroper, TSettingsFull, TOLAPDockPanel>.Manager => Manager;
		TOLAPDragDroper IGridManager<TOLAPPivotManager, TOLAPDragDroper, TSettingsFull, TOLAPDockPanel>.DragDroper => DragDroper;
		TOLAPDockPanel IGridManager<TOLAPPivotManager, TOLAPDragDroper, TSettingsFull, TOLAPDockPanel>.DockPanel => OLAPDockPanel;

		#endregion

		#region Properties

		public void EditCell(int ACol, int ARow)
		{
			InternalGridInner.EditCell(ACol, ARow);
		}

		#endregion

		internal override TOLAPGridBaseSettings OLAPGridSettingsGeneral
		{
			get => OLAPGridSettings;
			set => OLAPGridSettings = (TOLAPGridSettings) value;
		}

		/// <summary>
		/// Returns false with empty text when the internal grid has no cell at that column and row.
		/// </summary>
		internal override bool GetCellText(int ACol, int ARow, out string AText)
		{
			var cell = InternalGridInner.GetCellFabrica(ACol, ARow);
			if (cell != null)
			{
				AText = cell.Text;
				return true;
			}
			AText = string.Empty;
			return false;

		}

		internal override void ResetAll()
		{
		}

		/// <summary>
		/// Created as TInstanceFabricaGrid on first read; Close disposes it if it is IDisposable.
		/// </summary>
		TInstanceFabrica instanceFabrica;

		internal override TInstanceFabrica InstanceFabrica
		{
			get
			{
				if (instanceFabrica == null)
					instanceFabrica = new TInstanceFabricaGrid(this);
				return instanceFabrica;
			}
		}

		/// <summary>
		/// Filled with every TConvertType.Items entry on first read; each read then returns a new
		/// read-only wrapper over the same list.
		/// </summary>
		List<TConvertType> CachedAllowedConvertType;

		public override ReadOnlyCollection<TConvertType> AllowedConvertType
		{
			get
			{
				if (CachedAllowedConvertType == null)
				{
					CachedAllowedConvertType = new List<TConvertType>();
					foreach (var item in TConvertType.Items)
						CachedAllowedConvertType.Add(item);
				}
				return CachedAllowedConvertType.AsReadOnly();
			}
		}

		internal override void DrawThisCellInternal(Graphics FCanvas, TCustomSpan tCustomSpan, TDrawArgs da, TDrawPartCell tDrawPartCell)
		{
			InternalGridInner.DrawThisCellInternal(FCanvas, tCustomSpan, da, tDrawPartCell);
		}

		/// <summary>
		/// Forwards to the manager and passes null for its extra argument, which sits after dn.
		/// </summary>
		internal override void FillFilterMenu(TLevel CurrentLevel, string dn, ContextMenuStrip cms, ref ToolStripItem toolStripItem,
			ref ToolStripItem toolStripItem_5, ref ToolStripItem toolStripItem_6, ref ToolStripItem toolStripItem_7)
		{
			Manager.FillFilterMenu(CurrentLevel, dn, null, cms, ref toolStripItem, ref toolStripItem_5, ref toolStripItem_6, ref toolStripItem_7);
		}

		internal override void CallToolBoxCopy()
		{
			InternalGridInner.CopyDataToClipBoard();
		}

		internal override void OnShowToolboxButton(ToolStripItem item, ToolboxButtons itemType)
		{
			base.OnShowToolboxButton(item, itemType);
		}

		/// <summary>
		/// The index is not checked here, so an index out of range fails in ColWidths.
		/// </summary>
		internal override int GetColumnWidth(int colIndex)
		{
			return InternalGridInner.ColWidths[colIndex];
		}

		/// <summary>
		/// Stores the width, records it as a stored width and sets both Width and WidthOLD on every
		/// SizingWidths entry for that column, so the sizing state matches. For example, setting
		/// column 2 to 80 makes each entry with Col 2 read 80 for both widths before
		/// UpdateDesigner(80) runs.
		/// </summary>
		internal override void SetColumnWidth(int colIndex, int colWidth)
		{
			InternalGridInner.ColWidths[colIndex] = colWidth;
			InternalGridInner.AddStoredColumnWidth(colIndex);
			for(var i  = 0; i < InternalGridInner.SizingWidths.CountItems; i++)
				if (InternalGridInner.SizingWidths[i].Col == colIndex)
				{
					InternalGridInner.SizingWidths[i].Width = colWidth;
					InternalGridInner.SizingWidths[i].WidthOLD = colWidth;
				}
			InternalGridInner.UpdateDesigner(colWidth);
		}
	}
}
