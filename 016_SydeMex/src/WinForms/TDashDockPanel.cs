/*
 * Hosts several OLAP controls (TOLAPControlGeneral) in one shared dock panel. Each control gets a
 * document tab, and each pivot type gets a single side panel that borrows the matching pane from
 * whichever control is active. DashGrid registers a control with the panel and follows its
 * disposal and settings changes, while DashContent moves a control's inner pane into its own host
 * panel and later gives it back. Changes are wrapped in BeginUpdate/EndUpdate, and the outermost
 * EndUpdate (or RaiseUpdate) runs DoUpdate, which brings the active grid, tabs, side-panel
 * visibility, toolbox and dock settings into line. Layouts are saved as lines of dock XML and
 * mapped back to contents by persist string in ResolveDockContent. OLAPControlSite, the Designer
 * and ISupportInitialize hold the active control and layout back until EndInit.
 */
#pragma warning disable 1591

namespace SydeMex.WinForms {
	using System;
	using System.Collections.Generic;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using SydeMex.WinForms.Analysis;
	using System.IO;
	using SydeMex.Common;
	using SydeMex.WinForms.Docking;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.ComponentModel.Design;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using WeifenLuo.WinFormsUI.Docking;

	/// <summary>
	/// The outer control owns the inner dock panel, the toolbox strip on top, a hidden message
	/// panel, and the registries of grids, contents, custom contents and sites. The Designer
	/// attribute attaches the design-time verbs defined in the nested Designer class.
	/// </summary>
	[ToolboxItem(true)]
	[System.ComponentModel.Designer(typeof(TDashDockPanel.Designer))]
	public class TDashDockPanel : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize {

		/// <summary>
		/// One entry of the default side-panel layout: which pivot pane goes on which dock edge,
		/// and what share it takes when it is split off the pane placed before it on the same edge.
		/// </summary>
		private struct DefaultDockItem {
			public SydeMex.WinForms.Docking.TPivotType PivotType;
			public WeifenLuo.WinFormsUI.Docking.DockState State;
			/// <summary>
			/// Used only for the second and later items on an edge, where CreateDefaultContents
			/// passes it to DockHandler.Show(pane, Bottom, portion). The first item on an edge is
			/// shown with content.Show and ignores it.
			/// </summary>
			public double Portion;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DefaultDockItem(SydeMex.WinForms.Docking.TPivotType pivotType, WeifenLuo.WinFormsUI.Docking.DockState state, double portion) {
				PivotType = pivotType;
				State = state;
				Portion = portion;
			}
			/// <summary>
			/// Only forwards to the constructor, so the item table in CreateDefaultContents can be
			/// written as one array literal.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static TDashDockPanel.DefaultDockItem Create(SydeMex.WinForms.Docking.TPivotType pivotType, WeifenLuo.WinFormsUI.Docking.DockState state, double portion) {
				return new TDashDockPanel.DefaultDockItem(pivotType, state, portion);
			}
		}

		/// <summary>
		/// Raised by ResolveDockContent when a persist string that starts with "Grid" matches no
		/// content, so the handler can register the missing grid. Resolution is then retried once.
		/// </summary>
		public delegate void AddContentEventHandler(object sender, TDashDockPanel.AddContentEventArgs e);

		/// <summary>
		/// Lets a handler swap the content chosen for a persist string. If the handler leaves
		/// DockContent non-null, that value is returned instead of the candidate.
		/// </summary>
		public delegate void GetContentFromPersistStringEvent(object sender, TDashDockPanel.GetContentFromPersistStringEventArgs e);

		/// <summary>
		/// Signature of the DashGridList Added and Removed events. The sender is the owning panel,
		/// or the list itself when it has no owner.
		/// </summary>
		public delegate void DashGridListEvent(object sender, TDashDockPanel.DashGridListEventArgs e);

		/// <summary>
		/// Public view of a dash tab or side panel. Sticked is always false on grid tabs, which
		/// have no sticked menu item, and setting it to true on one throws.
		/// </summary>
		public interface IDashContent : WeifenLuo.WinFormsUI.Docking.IDockContent {
			TDashDockPanel OwnerPanel { get; }
			SydeMex.WinForms.Docking.TPivotType PivotType { get; }
			bool Sticked { get; set; }
		}

		[TypeConverter(typeof(ExpandableObjectConverter))]
		internal interface IDashGrid : IDisposable {
			TDashDockPanel OwnerPanel { get; }
			TOLAPControlGeneral Grid { get; }
			bool IsDisposeGrid { get; set; }
			bool IsActive { get; set; }
			TDashDockPanel.IDashContent this[SydeMex.WinForms.Docking.TPivotType pivotType] { get; }
			event System.EventHandler Disposed;
		}

		[TypeConverter(typeof(ExpandableObjectConverter))]
		internal interface IDashGridList : System.Collections.Generic.IEnumerable<TDashDockPanel.IDashGrid>, IEnumerable {
			void Clear();
			int IndexOf(TDashDockPanel.IDashGrid grid);
			int IndexOf(TOLAPControlGeneral grid);
			TDashDockPanel.IDashGrid Add(TOLAPControlGeneral grid, bool isDisposeGrid);
			void Add(System.Collections.Generic.IEnumerable<TOLAPControlGeneral> collection, bool isDisposeGrid);
			bool TryAdd(TOLAPControlGeneral grid, bool isDisposeGrid, out TDashDockPanel.IDashGrid dashGrid);
			bool TryAdd(TOLAPControlGeneral grid, bool isDisposeGrid);
			bool TryAdd(System.Collections.Generic.IEnumerable<TOLAPControlGeneral> collection, bool isDisposeGrid);
			void Remove(int index);
			bool Remove(TDashDockPanel.IDashGrid grid);
			bool Remove(TOLAPControlGeneral grid);
			TDashDockPanel OwnerPanel { get; }
			int Count { get; }
			TDashDockPanel.IDashGrid this[int index] { get; }
			TDashDockPanel.IDashGrid this[TOLAPControlGeneral grid] { get; }
			event DashGridListEvent Added;
			event DashGridListEvent Removed;
		}

		/// <summary>
		/// Registration of one OLAP control with the panel. Constructing it registers it, and
		/// Dispose unregisters it. The control is disposed along with it only when IsDisposeGrid is
		/// set.
		/// </summary>
		internal class DashGrid : System.IDisposable, TDashDockPanel.IDashGrid {
			private TDashDockPanel ownerPanel;
			private TOLAPControlGeneral grid;
			/// <summary>
			/// Backing delegate chain for the Disposed event. It is swapped with Interlocked
			/// operations, and Dispose takes and clears it so each handler added runs at most once.
			/// </summary>
			private System.EventHandler disposedHandlers;
			private bool isDisposeGrid;
			/// <summary>
			/// Re-entrancy guard shared with the panel's SetActiveGrid. While it is set,
			/// OnGridSettingsChanged does not copy the control's dock settings into the inner dock
			/// panel again.
			/// </summary>
			internal bool inSettingsChanging;

			[MethodImpl(MethodImplOptions.NoInlining)]
			private DashGrid() {
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public DashGrid(TDashDockPanel ownerPanel, TOLAPControlGeneral grid, bool isDisposeGrid)
				: this() {
				this.ownerPanel = ownerPanel;
				this.grid = grid;
				this.isDisposeGrid = isDisposeGrid;
				// RegisterDashGrid appends to dashGrids and activationHistory inside
				// BeginUpdate/EndUpdate. When no outer update is open, its EndUpdate already runs
				// DoUpdate here, before the hooks below are attached and before Added is raised.
				ownerPanel.RegisterDashGrid(this);
				// If the control is disposed from outside, OnGridDisposed tears this registration
				// down without disposing the control a second time.
				grid.Disposed += new System.EventHandler(OnGridDisposed);
				grid.OLAPGridSettingsGeneral.OnChanged += new System.EventHandler(OnGridSettingsChanged);
				// Added is raised last, so handlers already find the new grid in dashGrids and
				// activationHistory.
				ownerPanel.dashGrids.RaiseAdded(this);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			~DashGrid() {
				Dispose();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Dispose() {
				// The control's noInternalGridResize counter stays raised for the whole teardown
				// and is lowered in the finally, so it stays balanced even when a step throws. A
				// local is needed because grid is set to null further down.
				TOLAPControlGeneral resizingGrid = grid;
				if (resizingGrid != null) {
					resizingGrid.noInternalGridResize++;
				}
				try {
					if (ownerPanel != null) {
						// A local copy is needed because ownerPanel is set to null before
						// FindNeighbourGrid and EndUpdate, and both still need the panel.
						TDashDockPanel panel = ownerPanel;
						panel.BeginUpdate();
						try {
							// The active grid is cleared before any content is touched. The same
							// test is repeated after disposing the tab and releasing the toolbox,
							// because hiding or disposing dock contents can raise dock events
							// whose handler (OnInnerActiveContentChanged) assigns ActiveGrid
							// again.
							if (ownerPanel.ActiveGrid == this) {
								ownerPanel.ActiveGrid = null;
							}
							ownerPanel.dashGrids.RaiseRemoved(this);
							// Only this grid's own Grid tab is disposed. Its Grid is cleared
							// first, so AssignGrid(null) gives the captured pane back to its
							// original parent before the tab goes away.
							foreach (DashContent content in ownerPanel.dashContents) {
								if (content.Grid == this && content.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
									content.Grid = null;
									content.Dispose();
									break;
								}
							}
							// Only the first remaining content bound to this grid is unbound here.
							// UnregisterDashGrid below unbinds any others.
							foreach (DashContent content in ownerPanel.dashContents) {
								if (content.Grid == this) {
									content.Grid = null;
									break;
								}
							}
							if (ownerPanel.ActiveGrid == this) {
								ownerPanel.ActiveGrid = null;
							}
							if (grid != null && ownerPanel.toolbox.Grid == grid) {
								ownerPanel.toolbox.Grid = null;
							}
							if (ownerPanel.ActiveGrid == this) {
								ownerPanel.ActiveGrid = null;
							}
							// UnregisterDashGrid removes this grid from dashGrids and
							// activationHistory and unbinds any remaining contents. Setting
							// ownerPanel to null afterwards makes a repeated Dispose skip this
							// whole block.
							ownerPanel.UnregisterDashGrid(this);
							ownerPanel = null;
							// With this grid already removed from both lists, the forward search
							// returns the least recently activated grid that still has a control.
							// Example: history [A, B] gives A, and with no other grid left it
							// returns null, which clears the active grid.
							panel.ActiveGrid = panel.FindNeighbourGrid(false, this);
						} finally {
							panel.EndUpdate();
						}
					}
					if (grid != null) {
						// The released control shows its own toolbox again. DoUpdate turns
						// ShowToolbox off on the control the dash toolbox pointed at before.
						grid.ShowToolbox = true;
						grid.Disposed -= new System.EventHandler(OnGridDisposed);
						grid.OLAPControlSettingsGeneral.OnChanged -= new System.EventHandler(OnGridSettingsChanged);
						// Ownership is cleared before the call, so a re-entrant Dispose cannot
						// dispose the same control twice.
						if (isDisposeGrid) {
							isDisposeGrid = false;
							grid.Dispose();
						}
						grid = null;
					}
				} finally {
					if (resizingGrid != null) {
						resizingGrid.noInternalGridResize--;
					}
				}
				// Interlocked.Exchange takes the handler chain and leaves null behind in one step,
				// so handlers subscribed before the first Dispose are invoked only once.
				System.EventHandler handlers = System.Threading.Interlocked.Exchange(ref disposedHandlers, null);
				if (handlers != null) {
					handlers(this, System.EventArgs.Empty);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnGridDisposed(object sender, System.EventArgs e) {
				isDisposeGrid = false;
				Dispose();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnGridSettingsChanged(object sender, System.EventArgs e) {
				if (ownerPanel != null && ownerPanel.ActiveGrid == this && grid != null) {
					if (!inSettingsChanging) {
						inSettingsChanging = true;
						try {
							ownerPanel.BeginUpdate();
							try {
								ownerPanel.InnerDockPanel.Settings.Assign(grid.OLAPDockSettings, false);
								ownerPanel.InnerDockPanel.Invalidate(true);
							} finally {
								ownerPanel.EndUpdate();
							}
						} finally {
							inSettingsChanging = false;
						}
					}
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool IsPivotShow(SydeMex.WinForms.Docking.TPivotType pivotType) {
				if (grid != null && grid.OLAPDockPanel != null) {
					WeifenLuo.WinFormsUI.Docking.IDockContent dockContent = grid.OLAPDockPanel.GetDockContentInner(pivotType);
					if (dockContent != null && dockContent.DockHandler != null) {
						return !dockContent.DockHandler.IsHidden;
					}
				}
				return false;
			}
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			public TDashDockPanel OwnerPanel {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return ownerPanel;
				}
			}
			public TOLAPControlGeneral Grid {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return grid;
				}
			}
			public bool IsDisposeGrid {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return isDisposeGrid;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					isDisposeGrid = value;
				}
			}
			/// <summary>
			/// Setting true activates this grid. Setting false on the active grid first tries
			/// ActivatePrevGrid, and if no other grid with a live control exists, the active grid
			/// is cleared. Setting false on a grid that is not active does nothing.
			/// </summary>
			public bool IsActive {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return ownerPanel.ActiveGrid == this;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					if (value) {
						ownerPanel.ActiveGrid = this;
					} else if (ownerPanel.ActiveGrid == this) {
						ownerPanel.ActivatePrevGrid();
						if (ownerPanel.ActiveGrid == this) {
							ownerPanel.ActiveGrid = null;
						}
					}
				}
			}
			/// <summary>
			/// Forwards to the private accessor below, which updates disposedHandlers without
			/// locks.
			/// </summary>
			public event System.EventHandler Disposed {
				[MethodImpl(MethodImplOptions.NoInlining)]
				add { this.disposedInner += value; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				remove { this.disposedInner -= value; }
			}
			/// <summary>
			/// Linear search of the panel's contents for one of the given type bound to this grid.
			/// After Dispose, ownerPanel is null, so the result is always null.
			/// </summary>
			public TDashDockPanel.DashContent this[SydeMex.WinForms.Docking.TPivotType pivotType] {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					if (ownerPanel != null) {
						foreach (DashContent content in ownerPanel.dashContents) {
							if (content.PivotType == pivotType && content.Grid == this) {
								return content;
							}
						}
					}
					return null;
				}
			}

			/// <summary>
			/// Compare-and-swap loop: it builds a new chain from a snapshot and publishes it only
			/// if the field still holds that snapshot, otherwise it retries with the value it
			/// found. Every event accessor pair in this file uses the same pattern.
			/// </summary>
			private event System.EventHandler disposedInner {
				[MethodImpl(MethodImplOptions.NoInlining)]
				add {
					System.EventHandler current = disposedHandlers;
					System.EventHandler expected;
					do {
						expected = current;
						System.EventHandler combined = (System.EventHandler)System.Delegate.Combine(expected, value);
						current = System.Threading.Interlocked.CompareExchange(ref disposedHandlers, combined, expected);
					} while (current != expected);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				remove {
					System.EventHandler current = disposedHandlers;
					System.EventHandler expected;
					do {
						expected = current;
						System.EventHandler reduced = (System.EventHandler)System.Delegate.Remove(expected, value);
						current = System.Threading.Interlocked.CompareExchange(ref disposedHandlers, reduced, expected);
					} while (current != expected);
				}
			}

			/// <summary>
			/// The explicit interface indexer returns the same DashContent through the public
			/// interface type.
			/// </summary>
			TDashDockPanel.IDashContent TDashDockPanel.IDashGrid.this[SydeMex.WinForms.Docking.TPivotType pivotType] {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this[pivotType];
				}
			}
		}

		/// <summary>
		/// List of DashGrid objects whose entries are added and removed by DashGrid itself, through
		/// RegisterDashGrid and UnregisterDashGrid. Its own add and remove methods create or
		/// dispose DashGrid objects instead of editing the list directly.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		private class DashGridList : List<TDashDockPanel.DashGrid>, IEnumerable<TDashDockPanel.IDashGrid>, IEnumerable, TDashDockPanel.IDashGridList {
			private TDashDockPanel ownerPanel;
			private TDashDockPanel.DashGridListEvent addedHandlers;
			private TDashDockPanel.DashGridListEvent removedHandlers;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DashGridList(TDashDockPanel ownerPanel) {
				this.ownerPanel = ownerPanel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void ClearAll() {
				ownerPanel.ClearDashGrids();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int IndexOf(TDashDockPanel.IDashGrid grid) {
				if (grid != null) {
					int count = Count;
					if (count > 0) {
						for (int i = 0; i < count; i++) {
							if (this[i] == grid) {
								return i;
							}
						}
					}
				}
				return -1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int IndexOf(TOLAPControlGeneral grid) {
				if (grid != null) {
					int count = Count;
					if (count > 0) {
						for (int i = 0; i < count; i++) {
							if (this[i].Grid == grid) {
								return i;
							}
						}
					}
				}
				return -1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TDashDockPanel.DashGrid AddGrid(TOLAPControlGeneral grid, bool isDisposeGrid) {
				if (grid == null) {
					throw new System.ArgumentNullException("grid");
				}
				foreach (DashGrid dashGrid in this) {
					if (dashGrid.Grid == grid) {
						throw new System.InvalidOperationException();
					}
				}
				return new DashGrid(ownerPanel, grid, isDisposeGrid);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Add(System.Collections.Generic.IEnumerable<TOLAPControlGeneral> collection, bool isDisposeGrid) {
				if (collection == null) {
					throw new System.ArgumentNullException("collection");
				}
				if (collection == this) {
					throw new System.InvalidOperationException();
				}
				ownerPanel.BeginUpdate();
				try {
					foreach (TOLAPControlGeneral grid in collection) {
						AddGrid(grid, isDisposeGrid);
					}
				} finally {
					ownerPanel.EndUpdate();
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool TryAdd(TOLAPControlGeneral grid, bool isDisposeGrid, out TDashDockPanel.IDashGrid dashGrid) {
				if (grid == null) {
					dashGrid = null;
					return false;
				}
				foreach (DashGrid existing in this) {
					if (existing.Grid == grid) {
						dashGrid = null;
						return false;
					}
				}
				dashGrid = new DashGrid(ownerPanel, grid, isDisposeGrid);
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool TryAdd(TOLAPControlGeneral grid, bool isDisposeGrid) {
				if (grid == null) {
					return false;
				}
				foreach (DashGrid existing in this) {
					if (existing.Grid == grid) {
						return false;
					}
				}
				new DashGrid(ownerPanel, grid, isDisposeGrid);
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool TryAdd(System.Collections.Generic.IEnumerable<TOLAPControlGeneral> collection, bool isDisposeGrid) {
				if (collection == null) {
					return false;
				}
				if (collection == this) {
					return false;
				}
				bool added = false;
				ownerPanel.BeginUpdate();
				try {
					foreach (TOLAPControlGeneral grid in collection) {
						added = TryAdd(grid, isDisposeGrid) | added;
					}
				} finally {
					ownerPanel.EndUpdate();
				}
				return added;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void RemoveGridAt(int index) {
				DashGrid dashGrid = this[index];
				dashGrid.IsDisposeGrid = false;
				dashGrid.Dispose();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool RemoveDashGrid(TDashDockPanel.DashGrid dashGrid) {
				if (dashGrid == null) {
					return false;
				}
				if (dashGrid.OwnerPanel != ownerPanel) {
					return false;
				}
				dashGrid.IsDisposeGrid = false;
				dashGrid.Dispose();
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool RemoveControl(TOLAPControlGeneral grid) {
				if (grid == null) {
					return false;
				}
				int index = IndexOf(grid);
				if (index < 0) {
					return false;
				}
				DashGrid dashGrid = this[index];
				dashGrid.IsDisposeGrid = false;
				dashGrid.Dispose();
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void RaiseAdded(TDashDockPanel.IDashGrid grid) {
				if (addedHandlers != null) {
					addedHandlers((object)ownerPanel ?? this, new DashGridListEventArgs(this, grid));
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void RaiseRemoved(TDashDockPanel.IDashGrid grid) {
				if (removedHandlers != null) {
					removedHandlers((object)ownerPanel ?? this, new DashGridListEventArgs(this, grid));
				}
			}

			/// <summary>
			/// Throws InvalidOperationException when the control is not registered, instead of
			/// returning null.
			/// </summary>
			public TDashDockPanel.DashGrid this[TOLAPControlGeneral grid] {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					int index = IndexOf(grid);
					if (index < 0) {
						throw new System.InvalidOperationException();
					}
					return this[index];
				}
			}
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			public TDashDockPanel OwnerPanel {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return ownerPanel;
				}
			}
			/// <summary>
			/// Exposes the capacity of the underlying List.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			public int GridCapacity {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return Capacity;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					Capacity = value;
				}
			}
			public event TDashDockPanel.DashGridListEvent Added {
				[MethodImpl(MethodImplOptions.NoInlining)]
				add {
					TDashDockPanel.DashGridListEvent current = addedHandlers;
					TDashDockPanel.DashGridListEvent expected;
					do {
						expected = current;
						TDashDockPanel.DashGridListEvent combined = (TDashDockPanel.DashGridListEvent)System.Delegate.Combine(expected, value);
						current = System.Threading.Interlocked.CompareExchange(ref addedHandlers, combined, expected);
					} while ((object)current != (object)expected);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				remove {
					TDashDockPanel.DashGridListEvent current = addedHandlers;
					TDashDockPanel.DashGridListEvent expected;
					do {
						expected = current;
						TDashDockPanel.DashGridListEvent reduced = (TDashDockPanel.DashGridListEvent)System.Delegate.Remove(expected, value);
						current = System.Threading.Interlocked.CompareExchange(ref addedHandlers, reduced, expected);
					} while ((object)current != (object)expected);
				}
			}
			public event TDashDockPanel.DashGridListEvent Removed {
				[MethodImpl(MethodImplOptions.NoInlining)]
				add {
					TDashDockPanel.DashGridListEvent current = removedHandlers;
					TDashDockPanel.DashGridListEvent expected;
					do {
						expected = current;
						TDashDockPanel.DashGridListEvent combined = (TDashDockPanel.DashGridListEvent)System.Delegate.Combine(expected, value);
						current = System.Threading.Interlocked.CompareExchange(ref removedHandlers, combined, expected);
					} while ((object)current != (object)expected);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				remove {
					TDashDockPanel.DashGridListEvent current = removedHandlers;
					TDashDockPanel.DashGridListEvent expected;
					do {
						expected = current;
						TDashDockPanel.DashGridListEvent reduced = (TDashDockPanel.DashGridListEvent)System.Delegate.Remove(expected, value);
						current = System.Threading.Interlocked.CompareExchange(ref removedHandlers, reduced, expected);
					} while ((object)current != (object)expected);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			void TDashDockPanel.IDashGridList.Clear() {
				ClearAll();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			TDashDockPanel.IDashGrid TDashDockPanel.IDashGridList.Add(TOLAPControlGeneral grid, bool isDisposeGrid) {
				return AddGrid(grid, isDisposeGrid);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			void TDashDockPanel.IDashGridList.Remove(int index) {
				RemoveGridAt(index);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			bool TDashDockPanel.IDashGridList.Remove(TDashDockPanel.IDashGrid grid) {
				int index = IndexOf(grid);
				return index >= 0 && RemoveDashGrid(this[index]);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			bool TDashDockPanel.IDashGridList.Remove(TOLAPControlGeneral grid) {
				return RemoveControl(grid);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			System.Collections.Generic.IEnumerator<TDashDockPanel.IDashGrid> System.Collections.Generic.IEnumerable<TDashDockPanel.IDashGrid>.GetEnumerator() {
				foreach (DashGrid dashGrid in this) {
					yield return dashGrid;
				}
			}
			TDashDockPanel.IDashGrid TDashDockPanel.IDashGridList.this[int index] {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this[index];
				}
			}
			TDashDockPanel.IDashGrid TDashDockPanel.IDashGridList.this[TOLAPControlGeneral grid] {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this[grid];
				}
			}
		}

		/// <summary>
		/// Dock content of the dash. It is either a Grid tab (document area only, one per grid,
		/// with a Close menu item) or a side panel for one pivot type (edges, or float outside
		/// design mode, with a Sticked menu item). It binds to at most one DashGrid, and while
		/// bound it moves that grid's pane for its pivot type into hostPanel and remembers where
		/// the pane came from.
		/// </summary>
		internal class DashContent : SydeMex.WinForms.Docking.TDockContent, TDashDockPanel.IDashContent {
			private TDashDockPanel ownerPanel;
			private SydeMex.WinForms.Docking.TPivotType pivotType;
			private TDashDockPanel.DashGrid grid;
			/// <summary>
			/// capturedControl is the pane taken from the grid, and capturedParent is its parent
			/// before capture, where UncaptureGridControl puts it back.
			/// </summary>
			private Control capturedControl;
			private Control capturedParent;
			private Panel hostPanel;
			/// <summary>
			/// Null on Grid tabs. For side panels its Checked state is the Sticked value and the
			/// saved "Sticked"/"Unsticked" name suffix.
			/// </summary>
			private ToolStripMenuItem stickedMenuItem;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DashContent(TDashDockPanel ownerPanel, SydeMex.WinForms.Docking.TPivotType pivotType) {
				hostPanel = new Panel();
				hostPanel.Parent = this;
				hostPanel.Dock = DockStyle.Fill;
				// Closing only hides the content. The panel's ContentHide handler then decides
				// whether to dispose it or just unbind it.
				HideOnClose = true;
				this.ownerPanel = ownerPanel;
				this.pivotType = pivotType;
				// RegisterContent adds the content to dashContents and turns the close button on
				// for every content.
				ownerPanel.RegisterContent(this);
				// The name starts as the pivot type name and is what persist strings are matched
				// against in ResolveDockContent. AssignGrid and Sticked later extend it with a
				// "||" suffix.
				this.Name = pivotType.ToString();
				this.Text = pivotType.ToString();
				if (pivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
					DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
					TabPageContextMenuStrip = new ContextMenuStrip();
					ToolStripMenuItem closeItem = new ToolStripMenuItem("Close");
					closeItem.Click += new EventHandler(OnCloseClick);
					TabPageContextMenuStrip.Items.Add(closeItem);
				}
				else {
					// Floating is allowed only at run time. With no owner panel, or in design
					// mode, side panels are limited to the four edges.
					if (ownerPanel != null && !ownerPanel.DesignMode) {
						DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
					}
					else {
						DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
					}
					TabPageContextMenuStrip = new ContextMenuStrip();
					stickedMenuItem = new ToolStripMenuItem("Sticked");
					// Side panels start sticked, so DoUpdate shows them whenever any registered
					// grid shows that pivot.
					stickedMenuItem.Checked = true;
					stickedMenuItem.Click += new EventHandler(OnStickedClick);
					TabPageContextMenuStrip.Items.Add(stickedMenuItem);
				}
				// Entering the dock form makes this tab's grid active and raises ActiveGridEnter
				// (OnFormEnter).
				if (DockHandler != null && DockHandler.Form != null) {
					DockHandler.Form.Enter += new EventHandler(OnFormEnter);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void Dispose(bool disposing) {
				if (DockHandler != null && DockHandler.Form != null) {
					DockHandler.Form.Enter -= new EventHandler(OnFormEnter);
				}
				if (grid != null) {
					AssignGrid(null);
				}
				if (ownerPanel != null) {
					// A local copy: hiding a content with no grid disposes it (OnInnerContentHide),
					// and that inner Dispose sets ownerPanel to null.
					TDashDockPanel panel = ownerPanel;
					// The inner dock panel is switched on for the hide and restored afterwards,
					// because DesignerInstance disables it at design time. The same save, enable
					// and restore pattern surrounds every dock-state change in this file.
					bool prvEnb = panel.innerDockPanel.Enabled;
					panel.innerDockPanel.Enabled = true;
					try {
						if (!IsHidden) {
							IsHidden = true;
						}
					} finally {
						panel.InnerDockPanel.Enabled = prvEnb;
					}
				}
				else {
					IsHidden = true;
				}
				base.Dispose(disposing);
				// ownerPanel may already be null here, when the nested Dispose reached through the
				// hide has unregistered the content.
				if (ownerPanel != null) {
					ownerPanel.UnregisterContent(this);
					ownerPanel = null;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private Control GetGridControl(TDashDockPanel.DashGrid dashGrid) {
				if (dashGrid != null && dashGrid.Grid != null && dashGrid.Grid.OLAPDockPanel != null) {
					return dashGrid.Grid.OLAPDockPanel.GetDockContentInner(pivotType) as Control;
				}
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private Control GetGridControl() {
				return GetGridControl(grid);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void AssignGrid(TDashDockPanel.DashGrid dashGrid) {
				if (grid != dashGrid) {
					if (grid != null) {
						if (pivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
							this.Name = pivotType.ToString();
						}
						else {
							this.Name = pivotType.ToString() + "||" + (Sticked ? "Sticked" : "Unsticked");
						}
						// capturedControl is hidden while Text is reset, so OnTextChanged does not
						// copy the plain pivot name onto the old grid's pane. It is restored in
						// the finally.
						Control ctrl = capturedControl;
						capturedControl = null;
						try {
							this.Text = pivotType.ToString();
						} finally {
							capturedControl = ctrl;
						}
					}
					grid = dashGrid;
					if (grid != null) {
						if (grid.Grid != null) {
							if (pivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
								this.Name = pivotType.ToString() + "||" + grid.Grid.Name;
								// The tab title is the control's Text, or "Grid||" plus the
								// control name when that Text is empty.
								if (!string.IsNullOrEmpty(grid.Grid.Text)) {
									this.Text = grid.Grid.Text;
								}
								else {
									this.Text = pivotType.ToString() + "||" + grid.Grid.Name;
								}
							}
							else {
								this.Name = pivotType.ToString() + "||" + (Sticked ? "Sticked" : "Unsticked");
							}
						}
						CaptureGridControl();
					}
					else {
						UncaptureGridControl();
					}
				}
			}

			/// <summary>The control this content captured has left it (its grid docked it in its own dock panel).</summary>
			internal bool CaptureLost {
				get { return capturedControl != null && capturedControl.Parent != hostPanel; }
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void CaptureGridControl() {
				if (grid != null) {
					Control ctrl = GetGridControl();
					{
						WeifenLuo.WinFormsUI.Docking.DockContent dockContent = ctrl as WeifenLuo.WinFormsUI.Docking.DockContent;
						if (dockContent != null) {
							if (dockContent.IsHidden) {
								ctrl = null;
							}
						}
					}
					if (ctrl != null) {
						// The same pane captured again is first given back to its recorded parent.
						// It is then captured below with its current parent recorded afresh.
						if (ctrl == capturedControl) {
							UncaptureGridControl();
							capturedControl = null;
							capturedParent = null;
						}
					}
					if (ctrl != null) {
						Control prnt = ctrl.Parent;

						// Only when nothing is captured and the pane's parent has a parent of its
						// own: that parent is briefly moved into this content, shown and updated,
						// then moved back before the pane itself is taken.
						if (capturedControl == null) {
							if (prnt != null) {
								Control prnt2 = prnt.Parent;
								if (prnt2 != null) {
									prnt.Visible = false;
									prnt.Parent = this;
									prnt.Visible = true;
									prnt.Update();
									prnt.Visible = false;
									prnt.Parent = prnt2;
									prnt.Visible = true;
								}
							}
						}
						// The pane is hidden while it changes parent and is shown again once it is
						// docked to fill hostPanel.
						ctrl.Visible = false;
						ctrl.Parent = hostPanel;
						ctrl.Dock = DockStyle.Fill;
						ctrl.SendToBack();
						ctrl.Visible = true;
						// A different pane captured earlier, from a previously bound grid, is
						// given back to its own parent before the new pane is recorded.
						if (capturedControl != null) {
							UncaptureGridControl();
						}

						capturedControl = ctrl;
						capturedParent = prnt;

						ctrl.BringToFront();

						ctrl.Visible = true;
						ctrl.Update();

						// Side-panel titles follow the pane's own Text and fall back to the pivot
						// name. Grid tab titles are set by AssignGrid instead.
						if (pivotType != SydeMex.WinForms.Docking.TPivotType.Grid) {
							if (ctrl != null && !string.IsNullOrEmpty(ctrl.Text)) {
								this.Text = ctrl.Text;
							}
							else {
								this.Text = pivotType.ToString();
							}
						}

						// TextChanged keeps the pane's title and this title in step. Disposed
						// releases the pane if the grid disposes it while it is captured.
						capturedControl.TextChanged += new EventHandler(OnCapturedTextChanged);
						capturedControl.Disposed += new EventHandler(OnCapturedDisposed);

					}
					else {
						UncaptureGridControl();
						capturedControl = null;
						capturedParent = null;
					}
				}
				else {
					UncaptureGridControl();
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void UncaptureGridControl() {
				if (capturedControl != null) {
					capturedControl.TextChanged -= new EventHandler(OnCapturedTextChanged);
					capturedControl.Disposed -= new EventHandler(OnCapturedDisposed);
					capturedControl.Dock = DockStyle.None;
					capturedControl.Parent = capturedParent;
					capturedControl = null;
					capturedParent = null;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void OnTextChanged(EventArgs e) {
				base.OnTextChanged(e);
				if (capturedControl != null) {
					if (!string.Equals(this.Text, capturedControl.Text)) {
						capturedControl.Text = this.Text;
					}
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnCapturedTextChanged(object sender, EventArgs e) {
				if (sender != null && sender == capturedControl) {
					if (!string.Equals(this.Text, capturedControl.Text)) {
						this.Text = capturedControl.Text;
					}
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnFormEnter(object sender, EventArgs e) {
				if (sender != null && DockHandler != null && DockHandler.Form == sender && pivotType == SydeMex.WinForms.Docking.TPivotType.Grid && this.Grid != null) {
					ownerPanel.ActiveGrid = this.Grid;
					if (ownerPanel.activeGridEnterHandler != null) {
						ownerPanel.activeGridEnterHandler(ownerPanel, EventArgs.Empty);
					}
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnCapturedDisposed(object sender, EventArgs e) {
				if (sender != null && sender == capturedControl) {
					UncaptureGridControl();
				}
			}

			public TDashDockPanel OwnerPanel {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return ownerPanel;
				}
			}
			public SydeMex.WinForms.Docking.TPivotType PivotType {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return pivotType;
				}
			}
			/// <summary>
			/// The setter throws InvalidOperationException for a DashGrid whose OwnerPanel differs
			/// from this content's, which includes one already disposed. Null is always accepted
			/// and releases the pane.
			/// </summary>
			public TDashDockPanel.DashGrid Grid {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return grid;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					if (grid != value) {
						if (value == null) {
							AssignGrid(value);
						}
						else {
							if (value.OwnerPanel != ownerPanel) {
								throw new System.InvalidOperationException();
							}
							AssignGrid(value);
						}
					}
				}
			}
			/// <summary>
			/// A sticked side panel stays shown while any registered grid shows that pivot, and an
			/// unsticked one only while the active grid does (see DoUpdate). Setting true on a Grid
			/// tab throws, and setting false on it does nothing. On a real change, the name suffix
			/// is rewritten and RaiseUpdate runs DoUpdate unless an update is already open.
			/// </summary>
			public bool Sticked {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return stickedMenuItem != null ? stickedMenuItem.Checked : false;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					if (value) {
						if (stickedMenuItem == null) {
							throw new System.InvalidOperationException();
						}
						if (!stickedMenuItem.Checked) {
							stickedMenuItem.Checked = true;
							if (pivotType != SydeMex.WinForms.Docking.TPivotType.Grid) {
								// The name is rebuilt after Checked changes, so it reads the new
								// state. Example: Row becomes "Row||Sticked".
								this.Name = pivotType.ToString() + "||" + (Sticked ? "Sticked" : "Unsticked");
							}
							ownerPanel.RaiseUpdate();
						}
					}
					else {
						if (stickedMenuItem != null && stickedMenuItem.Checked) {
							stickedMenuItem.Checked = false;
							if (pivotType != SydeMex.WinForms.Docking.TPivotType.Grid) {
								this.Name = pivotType.ToString() + "||" + (Sticked ? "Sticked" : "Unsticked");
							}
							ownerPanel.RaiseUpdate();
						}
					}
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnCloseClick(object sender, EventArgs e) {
				this.Grid.Dispose();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnStickedClick(object sender, EventArgs e) {
				Sticked = !Sticked;
			}
		}

		/// <summary>
		/// Registry of all DashContent objects of the panel. Contents add themselves in their
		/// constructor and remove themselves in Dispose.
		/// </summary>
		private class DashContentList : List<TDashDockPanel.DashContent>, IEnumerable<TDashDockPanel.IDashContent>, IEnumerable, TDashDockPanel.IDashContentList {
			private TDashDockPanel ownerPanel;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DashContentList(TDashDockPanel ownerPanel) {
				this.ownerPanel = ownerPanel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int IndexOf(SydeMex.WinForms.Docking.TPivotType pivotType) {
				int count = Count;
				if (count > 0) {
					for (int i = 0; i < count; i++) {
						DashContent content = this[i];
						if (content.PivotType == pivotType) {
							if (pivotType != SydeMex.WinForms.Docking.TPivotType.Grid) {
								return i;
							}
							if (ownerPanel.ActiveGrid == content.Grid) {
								return i;
							}
						}
					}
				}
				return -1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int IndexOfGrid(TDashDockPanel.IDashGrid grid) {
				if (grid != null && grid.OwnerPanel == ownerPanel) {
					int count = Count;
					if (count > 0) {
						for (int i = 0; i < count; i++) {
							DashContent content = this[i];
							if (content.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid && content.Grid == grid) {
								return i;
							}
						}
					}
				}
				return -1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int IndexOf(TOLAPControlGeneral grid) {
				if (grid != null) {
					int count = Count;
					if (count > 0) {
						for (int i = 0; i < count; i++) {
							DashContent content = this[i];
							if (content.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid && content.Grid != null && content.Grid.Grid == grid) {
								return i;
							}
						}
					}
				}
				return -1;
			}
			public TDashDockPanel OwnerPanel {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return ownerPanel;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			int TDashDockPanel.IDashContentList.IndexOf(TDashDockPanel.IDashContent item) {
				if (item != null) {
					int count = Count;
					if (count > 0) {
						for (int i = 0; i < count; i++) {
							if (this[i] == item) {
								return i;
							}
						}
					}
				}
				return -1;
			}
			TDashDockPanel.IDashContent TDashDockPanel.IDashContentList.this[int index] {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return this[index];
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			System.Collections.Generic.IEnumerator<TDashDockPanel.IDashContent> System.Collections.Generic.IEnumerable<TDashDockPanel.IDashContent>.GetEnumerator() {
				foreach (DashContent content in this) {
					yield return content;
				}
			}
		}

		/// <summary>
		/// External dock contents shown in the document area of the inner dock panel. An entry
		/// removes itself when it is disposed, as long as it is a Component.
		/// </summary>
		private class CustomContentList : List<IDockContent>, ICollection<IDockContent>, IEnumerable<IDockContent>, IEnumerable {
			private TDashDockPanel ownerPanel;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public CustomContentList(TDashDockPanel ownerPanel) {
				this.ownerPanel = ownerPanel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnContentDisposed(object sender, System.EventArgs e) {
				if (sender != null && sender is IDockContent && Contains((IDockContent)sender)) {
					RemoveContent((IDockContent)sender);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddContent(IDockContent content) {
				if (content == null) {
					throw new System.ArgumentNullException("content");
				}
				if (Contains(content)) {
					throw new System.InvalidOperationException();
				}
				Add(content);
				// IsHidden is set both before and after Show, so showing the content in the
				// document area leaves it hidden.
				content.DockHandler.IsHidden = true;
				content.DockHandler.Show(ownerPanel.innerDockPanel, DockState.Document);
				content.DockHandler.IsHidden = true;
				ownerPanel.InnerDockPanel.Contents.Add(content);
				if (content is System.ComponentModel.Component) {
					((System.ComponentModel.Component)content).Disposed += new System.EventHandler(OnContentDisposed);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void RemoveContent(IDockContent content) {
				if (content == null) {
					throw new System.ArgumentNullException("content");
				}
				if (!Contains(content)) {
					throw new System.InvalidOperationException();
				}
				if (content is System.ComponentModel.Component) {
					((System.ComponentModel.Component)content).Disposed -= new System.EventHandler(OnContentDisposed);
				}
				if (!content.DockHandler.IsHidden) {
					content.DockHandler.IsHidden = true;
				}
				Remove(content);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void ClearContents() {
				int index = Count;
				while (index > 0) {
					index--;
					RemoveContent(this[index]);
				}
				Clear();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TDashDockPanel GetOwnerPanel() {
				return ownerPanel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			void ICollection<IDockContent>.Add(IDockContent content) {
				AddContent(content);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			void ICollection<IDockContent>.Clear() {
				ClearContents();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			bool ICollection<IDockContent>.Remove(IDockContent content) {
				if (Contains(content)) {
					RemoveContent(content);
					return true;
				}
				else {
					return false;
				}
			}
		}

		/// <summary>
		/// The toolbox strip of the dash. For its buttons that change panes, state or layout of the
		/// active grid, it unbinds the contents from that grid before the action and binds them
		/// again after it, so the action runs with the grid's panes back in the grid's own dock
		/// panel.
		/// </summary>
		private class DashToolbox : TToolbox {
			private TDashDockPanel dashPanel;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DashToolbox(TDashDockPanel dashPanel) {
				this.dashPanel = dashPanel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal override void OnBeforeClick(object sender, System.EventArgs e, ToolboxButtons button) {
				if (this.Grid != null && dashPanel.ActiveGrid != null) {
					if (dashPanel.ActiveGrid.Grid == this.Grid) {
						// Export, undo/redo, pivot toggle, zoom and palette buttons run without
						// detaching anything.
						switch (button) {
							case ToolboxButtons.ExportGroup:
							case ToolboxButtons.Undo:
							case ToolboxButtons.Redo:
							case ToolboxButtons.TogglePivot:
							case ToolboxButtons.ZoomIn:
							case ToolboxButtons.ZoomOut:
							case ToolboxButtons.ZoomReset:
							case ToolboxButtons.ZoomGroup:
							case ToolboxButtons.ApplyPalette:
								break;
							case ToolboxButtons.LoadSavedState:
								dashPanel.DetachContentsFromActiveGrid();
								break;
							case ToolboxButtons.SaveStateGroup:
							case ToolboxButtons.SavePivot:
							case ToolboxButtons.SaveData:
							case ToolboxButtons.SaveAppearance:
							case ToolboxButtons.SavePivotAndData:
							case ToolboxButtons.SaveAll:
								dashPanel.DetachContentsFromActiveGrid();
								break;
							case ToolboxButtons.PanelsGroup:
							case ToolboxButtons.PanelsAllAreas:
							case ToolboxButtons.PanelsPivotAndData:
							case ToolboxButtons.PanelsDataOnly:
							case ToolboxButtons.PanelsResetDefault:
								dashPanel.DetachContentsFromActiveGrid();
								break;
							case ToolboxButtons.PanelTree:
							case ToolboxButtons.PanelColumn:
							case ToolboxButtons.PanelRow:
							case ToolboxButtons.PanelPage:
							case ToolboxButtons.PanelQuickFilter:
							case ToolboxButtons.PanelGrid:
							case ToolboxButtons.PanelMeasure:
							case ToolboxButtons.PanelModificator:
							case ToolboxButtons.PanelModificatorSettings:
							case ToolboxButtons.ApplySkin:
								dashPanel.DetachContentsFromActiveGrid();
								break;
						}
					}
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal override void OnAfterClick(object sender, System.EventArgs e, ToolboxButtons button) {
				// Acts only when the toolbox is showing the active grid's control. Afterwards
				// DoUpdate runs unless an update is open.
				if (this.Grid != null && dashPanel.ActiveGrid != null) {
					if (dashPanel.ActiveGrid.Grid == this.Grid) {
						switch (button) {
							// Detaching again releases anything the action left captured, then
							// AttachContentsToActiveGrid binds every side panel and any unbound
							// Grid tab to the active grid.
							case ToolboxButtons.LoadSavedState:
								dashPanel.DetachContentsFromActiveGrid();
								dashPanel.AttachContentsToActiveGrid();
								break;
							case ToolboxButtons.SaveStateGroup:
							case ToolboxButtons.SavePivot:
							case ToolboxButtons.SaveData:
							case ToolboxButtons.SaveAppearance:
							case ToolboxButtons.SavePivotAndData:
							case ToolboxButtons.SaveAll:
								{
									dashPanel.DetachContentsFromActiveGrid();
									dashPanel.AttachContentsToActiveGrid();
									break;
								}
							case ToolboxButtons.PanelsGroup:
							case ToolboxButtons.PanelsAllAreas:
							case ToolboxButtons.PanelsPivotAndData:
							case ToolboxButtons.PanelsDataOnly:
							case ToolboxButtons.PanelsResetDefault:
								dashPanel.DetachContentsFromActiveGrid();
								dashPanel.AttachContentsToActiveGrid();
								break;
							case ToolboxButtons.PanelTree:
							case ToolboxButtons.PanelColumn:
							case ToolboxButtons.PanelRow:
							case ToolboxButtons.PanelPage:
							case ToolboxButtons.PanelQuickFilter:
							case ToolboxButtons.PanelGrid:
							case ToolboxButtons.PanelMeasure:
							case ToolboxButtons.PanelModificator:
							case ToolboxButtons.PanelModificatorSettings:
							case ToolboxButtons.ApplySkin:
								dashPanel.DetachContentsFromActiveGrid();
								dashPanel.AttachContentsToActiveGrid();
								break;
						}
						// A side panel the grid now hides is unsticked, as one closed in the dash is
						// (OnInnerContentHide): sticked, it stays for the other grids' panels.
						if (ToolboxButtons.PanelsGroup <= button && button <= ToolboxButtons.PanelModificatorSettings) {
							foreach (DashContent content in dashPanel.dashContents) {
								if (content.PivotType != SydeMex.WinForms.Docking.TPivotType.Grid && !dashPanel.activeGrid.IsPivotShow(content.PivotType)) {
									content.Sticked = false;
								}
							}
						}
						dashPanel.RaiseUpdate();
					}
				}
			}
		}

		/// <summary>
		/// The dock panel inside the dash. Its Grid is the active grid's control, so dock-panel
		/// code always works against the active grid.
		/// </summary>
		private class InnerDockPanelControl : TDockPanel {
			private TDashDockPanel dashPanel;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public InnerDockPanelControl(TDashDockPanel dashPanel) {
				this.dashPanel = dashPanel;
			}
			internal override SydeMex.WinForms.Docking.ITOLAPControlGeneral Grid {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					if (dashPanel.ActiveGrid != null) {
						return dashPanel.ActiveGrid.Grid;
					}
					return null;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal override void BeginDrag(WeifenLuo.WinFormsUI.Docking.IDockDragSource sourceControl) {
				base.BeginDrag(sourceControl);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TDashDockPanel GetOwnerPanel() {
				return dashPanel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void LoadLayoutFromResource(string filename, ResourceManager rm) {
				LoadFromResource(filename, rm);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void LoadFromResource(string AResourceName, ResourceManager rm) {
				SuspendLayout(true);
				bool prvEnableEndUserDocking = AllowEndUserDocking;
				CloseAllContents();
				if (!string.IsNullOrEmpty(AResourceName)) {
					Stream stream = SydeMex.Common.TCommon.GetResXmlStream(rm, AResourceName, System.Text.Encoding.Unicode, false, 0);
					stream.Position = 0;
					LoadFromXml(stream);
				}
				AllowEndUserDocking = prvEnableEndUserDocking;
				ResumeLayout(true, true);
				TOLAPControlGeneral activeControl = GetActiveControl();
				if (activeControl != null) {
					activeControl.CheckAllowedButtons();
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal TOLAPControlGeneral GetActiveControl() {
				// Null when no grid is active, and throws InvalidCastException if the active
				// grid's object is not a TOLAPControlGeneral.
				return (TOLAPControlGeneral)this.Grid;
			}
		}

		/// <summary>
		/// Design-time support: it disables the inner dock panel, offers verbs to add sites and
		/// move between grids, lets the layout be edited in a dialog, and passes clicks through to
		/// the message panel.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class Designer : ControlDesigner {
			private TDashDockPanel panel;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Designer() {
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void Dispose(bool disposing) {
				base.Dispose(disposing);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Initialize(IComponent component) {
				base.Initialize(component);
				panel = component as TDashDockPanel;
				if (panel != null) {
					panel.DesignerInstance = this;
				}
			}
			public override System.ComponentModel.Design.DesignerVerbCollection Verbs {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					// A new verb collection is built on every get. The analysis and chart verbs
					// are added only when Type.GetType resolves the type names shown.
					System.ComponentModel.Design.DesignerVerbCollection verbs = new System.ComponentModel.Design.DesignerVerbCollection();

					Type chartType = null;
					Type analysisType = null;
					try {
						System.Type.GetType("SydeMex.WinForms.Grid.TOLAPGrid");
					} catch { }
					try {
						chartType = System.Type.GetType("SydeMex.WinForms.GridChart.TOLAPChart");
					} catch { }
					try {
						analysisType = System.Type.GetType("SydeMex.WinForms.Analysis.TOLAPAnalysis");
					} catch { }

					// Add our custom verbs here
					verbs.Add(new System.ComponentModel.Design.DesignerVerb("New empty site", (object sender, System.EventArgs e) => {
						// Creates a site through the designer host, marks it inner so it is
						// disposed with the panel, and binds it to the panel without a control.
						SydeMex.WinForms.TDashDockPanel.OLAPControlSite olapSite = ((System.ComponentModel.Design.IDesignerHost)panel.Site.GetService(typeof(System.ComponentModel.Design.IDesignerHost))).CreateComponent(typeof(SydeMex.WinForms.TDashDockPanel.OLAPControlSite)) as SydeMex.WinForms.TDashDockPanel.OLAPControlSite;
						olapSite.IsInner = true;
						olapSite.SelectPanelControl(panel, null);
					}));
					if (analysisType != null) {
						// Creates a site and a control through the host, sets the control's Text
						// to its Name, and binds the pair to the panel.
						verbs.Add(new System.ComponentModel.Design.DesignerVerb("New TOLAPAnalysis site", (object sender, System.EventArgs e) => {
							System.ComponentModel.Design.IDesignerHost host = ((System.ComponentModel.Design.IDesignerHost)panel.Site.GetService(typeof(System.ComponentModel.Design.IDesignerHost)));
							SydeMex.WinForms.TDashDockPanel.OLAPControlSite olapSite = host.CreateComponent(typeof(SydeMex.WinForms.TDashDockPanel.OLAPControlSite)) as SydeMex.WinForms.TDashDockPanel.OLAPControlSite;
							SydeMex.WinForms.TOLAPControlGeneral ctrl = host.CreateComponent(analysisType) as SydeMex.WinForms.TOLAPControlGeneral;
							olapSite.IsInner = true;
							ctrl.Text = ctrl.Name;
							olapSite.SelectPanelControl(panel, ctrl);
						}));
					}
					if (chartType != null) {
						verbs.Add(new System.ComponentModel.Design.DesignerVerb("New chart site", (object sender, System.EventArgs e) => {
							System.ComponentModel.Design.IDesignerHost host = ((System.ComponentModel.Design.IDesignerHost)panel.Site.GetService(typeof(System.ComponentModel.Design.IDesignerHost)));
							SydeMex.WinForms.TDashDockPanel.OLAPControlSite olapSite = host.CreateComponent(typeof(SydeMex.WinForms.TDashDockPanel.OLAPControlSite)) as SydeMex.WinForms.TDashDockPanel.OLAPControlSite;
							SydeMex.WinForms.TOLAPControlGeneral ctrl = host.CreateComponent(analysisType) as SydeMex.WinForms.TOLAPControlGeneral;
							// Same as the analysis verb, with the control's AnalysisType set to
							// Chart.
							ctrl.AsOLAPAnalysis().AnalysisType = SydeMex.WinForms.Analysis.AnalysisType.Chart;
							olapSite.IsInner = true;
							ctrl.Text = ctrl.Name;
							olapSite.SelectPanelControl(panel, ctrl);
						}));
					}
					verbs.Add(new System.ComponentModel.Design.DesignerVerb("Previous OLAP component", (object sender, System.EventArgs e) => {
						// Steps back through the activation history and notifies the change
						// service, so the designer sees the panel as modified.
						panel.ActivatePrevGrid();
						System.ComponentModel.Design.IComponentChangeService srv = this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
						if (srv != null) { srv.OnComponentChanged(panel, null, null, null); }
					}));
					verbs.Add(new System.ComponentModel.Design.DesignerVerb("Next OLAP component", (object sender, System.EventArgs e) => {
						panel.ActivateNextGrid();
						System.ComponentModel.Design.IComponentChangeService srv = this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
						if (srv != null) { srv.OnComponentChanged(panel, null, null, null); }
					}));
					verbs.Add(new System.ComponentModel.Design.DesignerVerb("Edit layout", (object sender, System.EventArgs e) => {
						EditLayout();
					}));
					return verbs;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void EditLayout() {
				try {
					bool isChanged = false;
					bool prvEnb = panel.innerDockPanel.Enabled;
					panel.innerDockPanel.Enabled = true;
					try {
						System.Windows.Forms.Form f = new Form();
						try {

							TDashDockPanel ddp = new TDashDockPanel();
							Panel pnl = new Panel();
							Button btn1 = new Button();
							Button btn2 = new Button();

							ddp.Parent = f;
							ddp.Dock = DockStyle.Fill;

							pnl.Parent = f;
							pnl.Dock = DockStyle.Bottom;
							pnl.Height = 20;

							btn1.Parent = pnl;
							btn1.Dock = DockStyle.Right;
							btn1.Text = "OK";

							btn2.Parent = pnl;
							btn2.Dock = DockStyle.Right;
							btn2.Text = "Cancel";

							f.Text = "Edit layout";
							f.AcceptButton = btn1;
							f.CancelButton = btn2;

							SydeMex.WinForms.TOLAPControlGeneral activeGrid = panel.ActiveOLAPControl;
							// The current active control and layout are taken before the dialog.
							// OK overwrites both from the temporary panel and sets isChanged.
							string[] strings = panel.LayoutSerializedStrings;

							btn1.Click += (object sender, System.EventArgs e) => {
								activeGrid = ddp.ActiveOLAPControl;
								strings = ddp.LayoutSerializedStrings;
								f.Close();
								isChanged = true;
							};
							// ReleaseGridControls opens an update and gives every pane back to its
							// grid. RecaptureGridControls in the finally captures them again and
							// ends that update.
							List<TOLAPControlGeneral> grids = panel.ReleaseGridControls();
							try {
								foreach (TOLAPControlGeneral grid in grids) {
									// Registered without ownership, so the later DashGrids.Clear
									// on the temporary panel disposes only its wrappers and never
									// the real controls.
									ddp.DashGrids.Add(grid, false);
								}
								ddp.LayoutSerializedStrings = strings;
								ddp.ActiveOLAPControl = activeGrid;

								Rectangle rc1 = panel.Parent.RectangleToScreen(panel.Bounds);
								// The dialog covers the panel with a margin. Example: a panel at
								// screen (100, 200) sized 400 by 300 gives a form at (90, 170)
								// sized 420 by 360.
								f.Bounds = new Rectangle(rc1.X - 10, rc1.Y - 30, rc1.Width + 20, rc1.Height + 60);
								f.ShowDialog();

								// The grids are unregistered from the temporary panel before the
								// real panel's layout is set.
								ddp.DashGrids.Clear();
								if (isChanged) {
									panel.LayoutSerializedStrings = strings;
									panel.ActiveOLAPControl = activeGrid;
								}
							} finally {
								panel.RecaptureGridControls();
							}
							if (isChanged) {
								// The active control is set again after recapture, once the held
								// update has ended.
								panel.ActiveOLAPControl = activeGrid;
							}


						} finally {
							if (f != null) {
								f.Dispose();
							}
						}

					} finally {
						panel.innerDockPanel.Enabled = prvEnb;

					}
					// The change service is notified only after OK, so the designer records the
					// new layout.
					if (isChanged) {
						System.ComponentModel.Design.IComponentChangeService srv = this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
						if (srv != null) { srv.OnComponentChanged(panel, null, null, null); }
					}
				} catch (Exception ex) {
					panel.ShowInnerMessage(ex.ToString());
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override bool GetHitTest(Point point) {
				return panel.HitTestMessage(point, base.GetHitTest(point));
			}
		}

		/// <summary>
		/// Component pairing one panel with one control. Rebinding removes the control from the old
		/// panel's grids and the site from its list, then registers both with the new panel. During
		/// ISupportInitialize, Parent, Active and Cube are buffered and applied at EndInit.
		/// </summary>
		[ToolboxItem(false)]
		public class OLAPControlSite : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize {
			private TDashDockPanel panel;
			private TOLAPControlGeneral control;
			private bool isInner;
			/// <summary>
			/// initParent, initActive and initCube hold the values set between BeginInit and
			/// EndInit. initializing turns on that buffering and relaxes the setters' checks.
			/// </summary>
			private System.Windows.Forms.Control initParent;
			private bool initActive;
			private TCyriTia initCube;
			private bool initializing;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public OLAPControlSite()
				: this(null, null) {
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal OLAPControlSite(TDashDockPanel panel, TOLAPControlGeneral control) {
				SelectPanelControl(panel, control);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void Dispose(bool disposing) {
				if (disposing) {
					TOLAPControlGeneral ctrl = control;
					SelectPanelControl(null, null);
					if (ctrl != null) { ctrl.Dispose(); }
				}
				base.Dispose(disposing);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal void SelectPanelControl(TDashDockPanel panel, TOLAPControlGeneral control) {
				if (this.panel != panel || this.control != control) {
					if (this.panel != null) {
						if (this.control != null) {
							this.panel.DashGrids.Remove(this.control);
						}
						this.panel.DoRemoveOLAPSite(this);
					}
					if (this.control != null) {
						this.control.Disposed -= new System.EventHandler(OnControlDisposed);
					}
					this.panel = panel;
					this.control = control;
					if (this.control != null) {
						this.control.Disposed += new System.EventHandler(OnControlDisposed);
					}
					if (this.panel != null) {
						this.panel.DoAddOLAPSite(this);
						if (this.control != null) {
							// The control that was active before the add is set active again
							// afterwards.
							TOLAPControlGeneral active = this.panel.ActiveOLAPControl;
							this.panel.DashGrids.Add(control, false);
							if (active != null) {
								this.panel.ActiveOLAPControl = active;
							}
						}
					}
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnControlDisposed(object sender, EventArgs e) {
				this.Control = null;
			}
			[Category("Data")]
			public TDashDockPanel Panel {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return panel;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					SelectPanelControl(value, control);
				}
			}
			[Category("Data")]
			public TOLAPControlGeneral Control {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return control;
				}
				// During initialization the control's current parent becomes the buffered Parent.
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					SelectPanelControl(panel, value);
					if (initializing) {
						if (control != null) {
							initParent = control.Parent;
						}
					}
				}
			}
			[Category("Behavior")]
			public System.Windows.Forms.Control Parent {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					if (control != null) {
						return control.Parent;
					}
					return null;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					if (value != null) {
						if (control != null) {
							if (value == control) {
								throw new System.InvalidOperationException();
							}
							control.Parent = value;
							control.BringToFront();
						}
						else {
							if (!initializing) { throw new System.NullReferenceException(); }
						}
					}
					else {
						if (control != null) {
							control.Parent = value;
						}
					}
					if (initializing) {
						initParent = value;
					}
				}
			}
			[Category("Behavior")]
			public bool Active {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					if (panel != null && control != null) {
						int index = panel.DashGrids.IndexOf(control);
						if (index >= 0) {
							return panel.dashGrids[index].IsActive;
						}
					}
					return false;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					if (initializing) {
						initActive = value;
					}
					if (panel != null && control != null) {
						int index = panel.DashGrids.IndexOf(control);
						if (index >= 0) {
							panel.dashGrids[index].IsActive = value;
							return;
						}
					}
					if (value && !initializing) {
						throw new System.InvalidOperationException();
					}
				}
			}
			[Category("Behavior")]
			public bool IsInner {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return isInner;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					isInner = value;
				}
			}
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public TDashDockPanel.IDashContent this[SydeMex.WinForms.Docking.TPivotType pivotType] {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					if (panel != null && control != null) {
						int index = panel.DashGrids.IndexOf(control);
						if (index >= 0) {
							return panel.dashGrids[index][pivotType];
						}
					}
					throw new System.InvalidOperationException();
				}
			}
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public event System.EventHandler DashGridDisposed {
				[MethodImpl(MethodImplOptions.NoInlining)]
				add {
					if (panel != null && control != null) {
						int index = panel.DashGrids.IndexOf(control);
						if (index >= 0) {
							panel.dashGrids[index].Disposed += value;
							return;
						}
					}
					throw new System.InvalidOperationException();
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				remove {
					if (panel != null && control != null) {
						int index = panel.DashGrids.IndexOf(control);
						if (index >= 0) {
							panel.dashGrids[index].Disposed -= value;
							return;
						}
					}
					throw new System.InvalidOperationException();
				}
			}
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public string ControlText {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					if (panel != null && control != null) {
						int index = panel.DashGrids.IndexOf(control);
						if (index >= 0) {
							return panel.dashGrids[index][SydeMex.WinForms.Docking.TPivotType.Grid].DockHandler.TabText;
						}
					}
					return string.Empty;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					if (panel != null && control != null) {
						control.Text = value;
						int index = panel.DashGrids.IndexOf(control);
						if (index >= 0) {
							panel.dashGrids[index][SydeMex.WinForms.Docking.TPivotType.Grid].DockHandler.TabText = value;
							panel.dashGrids[index][SydeMex.WinForms.Docking.TPivotType.Grid].Text = value;
						}
					}
				}
			}
			[Category("Data")]
			public TCyriTia Cube {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					if (control != null) {
						return control.Cube;
					}
					return null;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					if (initializing) {
						initCube = value;
					}
					if (value != null) {
						if (control != null) {
							control.Cube = value;
						}
						else {
							if (!initializing) { throw new System.InvalidOperationException(); }
						}
					}
					else {
						if (control != null) {
							control.Cube = value;
						}
					}
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			void System.ComponentModel.ISupportInitialize.BeginInit() {
				initializing = true;
				initParent = this.Parent;
				initActive = this.Active;
				initCube = this.Cube;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			void System.ComponentModel.ISupportInitialize.EndInit() {
				initializing = false;
				this.Parent = initParent;
				this.Active = initActive;
				this.Cube = initCube;
				initParent = null;
				initCube = null;
			}
		}

		public interface IDashContentList : IEnumerable<IDashContent>, IEnumerable {
			int IndexOf(SydeMex.WinForms.Docking.TPivotType pivotType);
			int IndexOf(TOLAPControlGeneral grid);
			int IndexOf(TDashDockPanel.IDashContent item);
			TDashDockPanel OwnerPanel { get; }
			int Count { get; }
			TDashDockPanel.IDashContent this[int index] { get; }
		}

		/// <summary>
		/// Read-only live view over the panel's controlSites list, with no copy taken.
		/// </summary>
		private class ControlSiteCollection : System.Collections.IEnumerable, IEnumerable<TDashDockPanel.OLAPControlSite>, TDashDockPanel.IOLAPControlSites {
			private TDashDockPanel ownerPanel;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ControlSiteCollection(TDashDockPanel ownerPanel) {
				this.ownerPanel = ownerPanel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
				return ownerPanel.controlSites.GetEnumerator();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			System.Collections.Generic.IEnumerator<TDashDockPanel.OLAPControlSite> System.Collections.Generic.IEnumerable<TDashDockPanel.OLAPControlSite>.GetEnumerator() {
				return ownerPanel.controlSites.GetEnumerator();
			}
			int TDashDockPanel.IOLAPControlSites.Count {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return ownerPanel.controlSites.Count;
				}
			}
			TDashDockPanel.OLAPControlSite TDashDockPanel.IOLAPControlSites.this[int index] {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return ownerPanel.controlSites[index];
				}
			}
		}

		public interface IOLAPControlSites {
			int Count { get; }
			TDashDockPanel.OLAPControlSite this[int index] { get; }
		}

		public class AddContentEventArgs : System.EventArgs {
			private string persistString;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal AddContentEventArgs(string AString) {
				this.PersistString = AString;
			}
			public string PersistString {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return persistString;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					persistString = value;
				}
			}
		}

		/// <summary>
		/// DockContent starts as the candidate ResolveDockContent found, which may be null. A
		/// handler may replace it.
		/// </summary>
		public class GetContentFromPersistStringEventArgs : System.EventArgs {
			private TDashDockPanel dashPanel;
			private string persistString;
			private WeifenLuo.WinFormsUI.Docking.IDockContent dockContent;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public GetContentFromPersistStringEventArgs() {
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			public GetContentFromPersistStringEventArgs(TDashDockPanel dashPanel, string persistString, WeifenLuo.WinFormsUI.Docking.IDockContent dockContent) {
				this.dashPanel = dashPanel;
				this.persistString = persistString;
				this.dockContent = dockContent;
			}
			public TDashDockPanel DashPanel {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return dashPanel;
				}
			}
			public string PersistString {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return persistString;
				}
			}
			public WeifenLuo.WinFormsUI.Docking.IDockContent DockContent {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return dockContent;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					dockContent = value;
				}
			}
		}

		/// <summary>
		/// List and Grid are internal, so outside handlers receive the event without access to
		/// either.
		/// </summary>
		public class DashGridListEventArgs : System.EventArgs {
			private TDashDockPanel.IDashGridList list;
			private TDashDockPanel.IDashGrid grid;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DashGridListEventArgs() {
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal DashGridListEventArgs(TDashDockPanel.IDashGridList list, TDashDockPanel.IDashGrid grid) {
				this.list = list;
				this.grid = grid;
			}
			internal TDashDockPanel.IDashGridList List {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return list;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					list = value;
				}
			}
			internal TDashDockPanel.IDashGrid Grid {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return grid;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set {
					grid = value;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDashDockPanel() {
			this.innerDockPanel = new TDashDockPanel.InnerDockPanelControl(this);
			this.dashGrids = new TDashDockPanel.DashGridList(this);
			this.dashContents = new TDashDockPanel.DashContentList(this);
			this.toolbox = new TDashDockPanel.DashToolbox(this);
			this.activationHistory = new List<TDashDockPanel.DashGrid>();
			this.controlSites = new List<TDashDockPanel.OLAPControlSite>();
			messagePanel = new Panel();
			messageTextBox = new TextBox();
			messageCloseButton = new Button();
			this.customContents = new TDashDockPanel.CustomContentList(this);
			innerDockPanel.Parent = this;
			innerDockPanel.Dock = DockStyle.Fill;
			innerDockPanel.Settings = new SydeMex.Common.TOLAPDockSettings();
			// ActiveContentChanged and ActiveDocumentChanged share one handler, which makes the
			// grid of the activated content the active grid.
			innerDockPanel.ActiveContentChanged += new EventHandler(OnInnerActiveContentChanged);
			innerDockPanel.ActiveDocumentChanged += new EventHandler(OnInnerActiveContentChanged);
			innerDockPanel.ContentHide += new EventHandler<WeifenLuo.WinFormsUI.Docking.DockContentEventArgs>(OnInnerContentHide);
			// Loading a dock layout asks ResolveDockContent to map each persist string to a
			// content.
			innerDockPanel.DeserializeDockContent += new WeifenLuo.WinFormsUI.Docking.DeserializeDockContent(ResolveDockContent);
			toolbox.Dock = DockStyle.Top;
			toolbox.Parent = this;
			messagePanel.Parent = this;
			messagePanel.Dock = DockStyle.Fill;
			messagePanel.Visible = false;
			messagePanel.SendToBack();
			messageTextBox.Multiline = true;
			messageTextBox.WordWrap = false;
			messageTextBox.ScrollBars = ScrollBars.Both;
			messageTextBox.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			messageTextBox.Parent = messagePanel;
			messageTextBox.Dock = DockStyle.Fill;
			Panel pnlInner = new Panel();
			pnlInner.Parent = messagePanel;
			pnlInner.Dock = DockStyle.Bottom;
			pnlInner.Height = 20;
			messageCloseButton.Parent = pnlInner;
			messageCloseButton.Text = "Close";
			messageCloseButton.Dock = DockStyle.Right;
			messageCloseButton.Click += new EventHandler(OnMessageCloseClick);
			// The default side panels are all created hidden. They are bound to a grid and shown
			// by DoUpdate once grids exist.
			CreateDefaultContents();
			this.Width = 400;
			this.Height = 300;
		}
		/// <summary>
		/// True from the start of this class's Dispose, before the base control reports Disposing.
		/// </summary>
		public bool Disposing {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return base.Disposing || disposingCount > 0;
			}
		}

		/// <summary>
		/// Raised for the span of Dispose. Read by the Disposing property.
		/// </summary>
		private int disposingCount;
		private TDashDockPanel.AddContentEventHandler addCustomContentHandler;
		private TDashDockPanel.InnerDockPanelControl innerDockPanel;
		private TDashDockPanel.DashGridList dashGrids;
		private TDashDockPanel.DashGrid activeGrid;
		private TDashDockPanel.DashContentList dashContents;
		/// <summary>
		/// Nesting depth of BeginUpdate. DoUpdate runs only when the outermost EndUpdate, or a
		/// RaiseUpdate with no update open, finishes.
		/// </summary>
		private int updateCount;
		private TDashDockPanel.DashToolbox toolbox;
		/// <summary>
		/// Grids in activation order, least recent first and most recent last. SetActiveGrid moves
		/// the grid it activates to the end.
		/// </summary>
		private List<TDashDockPanel.DashGrid> activationHistory;
		private TDashDockPanel.Designer designer;
		private List<TDashDockPanel.OLAPControlSite> controlSites;
		/// <summary>
		/// Set between BeginInit and EndInit. ActiveGrid, ActiveOLAPControl and
		/// LayoutSerializedStrings then buffer their values instead of applying or throwing.
		/// </summary>
		private bool initializing;
		private TOLAPControlGeneral initActiveControl;
		private Panel messagePanel;
		private TextBox messageTextBox;
		private Button messageCloseButton;
		private string[] initLayoutStrings;
		private TDashDockPanel.CustomContentList customContents;
		/// <summary>
		/// Guards the single retry in ResolveDockContent after AddCustomContent, so the handler
		/// cannot make resolution recurse.
		/// </summary>
		private bool resolvingAddedContent;
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			disposingCount++;
			try {
				if (disposing) {
					SuspendLayout();
					try {
						Hide();
						int index = controlSites.Count;
						while (index > 0) {
							index--;
							// Walks backwards, because setting Panel to null calls
							// DoRemoveOLAPSite, which removes the site from controlSites.
							if ((object)controlSites[index].Panel == (object)this) {
								TDashDockPanel.OLAPControlSite site = controlSites[index];
								site.Panel = null;
								if (site.IsInner) {
									site.Dispose();
								}
							}
						}
						controlSites.Clear();
						dashGrids.ClearAll();
						DoClearContents();
						index = customContents.Count;
						while (index > 0) {
							index--;
							WeifenLuo.WinFormsUI.Docking.IDockContent content = customContents[index];
							if (content is WeifenLuo.WinFormsUI.Docking.DockContent) {
								if (!((WeifenLuo.WinFormsUI.Docking.DockContent)content).IsHidden) {
									((WeifenLuo.WinFormsUI.Docking.DockContent)content).IsHidden = true;
								}
								((WeifenLuo.WinFormsUI.Docking.DockContent)content).Dispose();
							}
						}
						customContents.Clear();
					} finally {
						ResumeLayout(false);
					}
				}
				base.Dispose(disposing);
			} finally {
				disposingCount--;
			}
		}
		private TDashDockPanel.GetContentFromPersistStringEvent getContentFromPersistStringHandler;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateDefaultContents() {
			foreach (WeifenLuo.WinFormsUI.Docking.DockState state in new WeifenLuo.WinFormsUI.Docking.DockState[] {
				WeifenLuo.WinFormsUI.Docking.DockState.DockBottom,
				WeifenLuo.WinFormsUI.Docking.DockState.DockRight,
				WeifenLuo.WinFormsUI.Docking.DockState.DockTop,
				WeifenLuo.WinFormsUI.Docking.DockState.DockLeft
			}) {
				WeifenLuo.WinFormsUI.Docking.DockPane pane = null;
				foreach (TDashDockPanel.DefaultDockItem item in new TDashDockPanel.DefaultDockItem[] {
					TDashDockPanel.DefaultDockItem.Create(SydeMex.WinForms.Docking.TPivotType.Tree, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft, 0.5),
					TDashDockPanel.DefaultDockItem.Create(SydeMex.WinForms.Docking.TPivotType.Row, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft, 0.6),
					TDashDockPanel.DefaultDockItem.Create(SydeMex.WinForms.Docking.TPivotType.Measure, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft, 0.5),
					TDashDockPanel.DefaultDockItem.Create(SydeMex.WinForms.Docking.TPivotType.Page, WeifenLuo.WinFormsUI.Docking.DockState.DockTop, 0.5),
					TDashDockPanel.DefaultDockItem.Create(SydeMex.WinForms.Docking.TPivotType.Column, WeifenLuo.WinFormsUI.Docking.DockState.DockTop, 0.4),
					TDashDockPanel.DefaultDockItem.Create(SydeMex.WinForms.Docking.TPivotType.QuickFilter, WeifenLuo.WinFormsUI.Docking.DockState.DockRight, 0.5),
					TDashDockPanel.DefaultDockItem.Create(SydeMex.WinForms.Docking.TPivotType.Modificators, WeifenLuo.WinFormsUI.Docking.DockState.DockRight, 0.7),
					TDashDockPanel.DefaultDockItem.Create(SydeMex.WinForms.Docking.TPivotType.ModificatorsSettings, WeifenLuo.WinFormsUI.Docking.DockState.DockRight, 0.4)
				}) {
					if (state == item.State) {
						TDashDockPanel.DashContent content = new TDashDockPanel.DashContent(this, item.PivotType);
						content.IsHidden = true;
						if (pane == null) {
							content.Show(innerDockPanel, item.State);
						}
						else {
							content.DockHandler.Show(pane, WeifenLuo.WinFormsUI.Docking.DockAlignment.Bottom, item.Portion);
						}
						pane = content.Pane;
						content.IsHidden = true;
					}
				}
			}
			// A second pass gives any pivot type missing from the table its own hidden content on
			// the edge the switch names. Grid, types mapped to Hidden, and Unknown get none, so
			// Grid tabs come only from DoUpdate.
			foreach (SydeMex.WinForms.Docking.TPivotType pivotType in Enum.GetValues(typeof(SydeMex.WinForms.Docking.TPivotType))) {
				if (dashContents.IndexOf(pivotType) < 0) {
					WeifenLuo.WinFormsUI.Docking.DockState dockState = WeifenLuo.WinFormsUI.Docking.DockState.Unknown;
					switch (pivotType) {
						case SydeMex.WinForms.Docking.TPivotType.Grid:
							dockState = WeifenLuo.WinFormsUI.Docking.DockState.Document;
							break;
						case SydeMex.WinForms.Docking.TPivotType.Column:
							dockState = WeifenLuo.WinFormsUI.Docking.DockState.DockTop;
							break;
						case SydeMex.WinForms.Docking.TPivotType.Row:
							dockState = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
							break;
						case SydeMex.WinForms.Docking.TPivotType.Measure:
							dockState = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
							break;
						case SydeMex.WinForms.Docking.TPivotType.Page:
							dockState = WeifenLuo.WinFormsUI.Docking.DockState.DockTop;
							break;
						case SydeMex.WinForms.Docking.TPivotType.Tree:
							dockState = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
							break;
						case SydeMex.WinForms.Docking.TPivotType.QuickFilter:
							dockState = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
							break;
						case SydeMex.WinForms.Docking.TPivotType.Modificators:
							dockState = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
							break;
						case SydeMex.WinForms.Docking.TPivotType.ModificatorsSettings:
							dockState = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
							break;
						default:
							dockState = WeifenLuo.WinFormsUI.Docking.DockState.Hidden;
							break;
					}
					switch (dockState) {
						case WeifenLuo.WinFormsUI.Docking.DockState.Unknown:
						case WeifenLuo.WinFormsUI.Docking.DockState.Document:
						case WeifenLuo.WinFormsUI.Docking.DockState.Hidden:
							break;
						default:
							TDashDockPanel.DashContent content = new TDashDockPanel.DashContent(this, pivotType);
							content.IsHidden = true;
							content.Show(innerDockPanel, dockState);
							content.IsHidden = true;
							break;
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInnerActiveContentChanged(object sender, System.EventArgs e) {
			TDashDockPanel.DashContent content = innerDockPanel.ActiveContent as TDashDockPanel.DashContent;
			if (content != null) {
				if (content.Grid != null) {
					ActiveGrid = content.Grid;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnInnerContentHide(object sender, WeifenLuo.WinFormsUI.Docking.DockContentEventArgs e) {
			if (e != null) {
				if (e.Content != null) {
					TDashDockPanel.DashContent content = e.Content as TDashDockPanel.DashContent;
					if (content != null) {
						bool prvEnb = innerDockPanel.Enabled;
						innerDockPanel.Enabled = true;
						try {
							if (content.Grid == null) {
								content.Dispose();
							}
							else if (content.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
								BeginUpdate();
								try {
									TDashDockPanel.DashGrid dashGrid = content.Grid;
									// The field is cleared directly, so DashGrid.Dispose skips its
									// own clearing and goes straight to activating a neighbour
									// grid through ActiveGrid.
									if (activeGrid == content.Grid) {
										activeGrid = null;
									}
									dashGrid.Dispose();
									content.Dispose();
								} finally {
									EndUpdate();
								}
							}
							else {
								BeginUpdate();
								try {
									// Unsticking makes the panel follow only the active grid,
									// while hiding the grid's pane makes that grid no longer show
									// it.
									content.Sticked = false;
									TOLAPControlGeneral grid = content.Grid.Grid;
									content.Grid = null;
									if (grid != null) {
										if (grid.OLAPDockPanel != null) {
											WeifenLuo.WinFormsUI.Docking.IDockContent con = grid.OLAPDockPanel.GetDockContentInner(content.PivotType);
											if (con != null) {
												if (con.DockHandler != null) {
													con.DockHandler.IsHidden = true;
												}
											}
										}
									}
								} finally {
									EndUpdate();
								}
							}
						} finally {
							innerDockPanel.Enabled = prvEnb;
						}
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private WeifenLuo.WinFormsUI.Docking.IDockContent ResolveDockContent(string persistString) {
			foreach (WeifenLuo.WinFormsUI.Docking.IDockContent custom in customContents) {
				if (custom is WeifenLuo.WinFormsUI.Docking.DockContent) {
					if (custom.GetType().Name == persistString.Split('|')[0]) {
						if (getContentFromPersistStringHandler != null) {
							TDashDockPanel.GetContentFromPersistStringEventArgs e = new TDashDockPanel.GetContentFromPersistStringEventArgs(this, persistString, custom);
							getContentFromPersistStringHandler(this, e);
							if (e.DockContent != null) {
								return e.DockContent;
							}
						}
						return custom;
					}
				}
			}
			foreach (DashContent content in dashContents) {
				if (content.Name == persistString) {
					if (getContentFromPersistStringHandler != null) {
						TDashDockPanel.GetContentFromPersistStringEventArgs e = new TDashDockPanel.GetContentFromPersistStringEventArgs(this, persistString, content);
						getContentFromPersistStringHandler(this, e);
						if (e.DockContent != null) {
							return e.DockContent;
						}
					}
					return content;
				}
			}
			// Splits at the first "||". Example: "Row||Sticked" gives name1 "Row" and name2
			// "Sticked". Without "||", name1 is the whole string and name2 is empty.
			string name1 = persistString;
			string name2 = string.Empty;
			{
				int idx = persistString.IndexOf("||");
				if (idx > 0 && idx < persistString.Length) {
					name1 = persistString.Substring(0, idx);
					name2 = persistString.Substring(idx + 2);
				}
			}
			// Splitting on the '|' characters leaves the text before the first '|' in element 0.
			// Example: "Grid||grid1" gives "Grid", so Grid strings skip the side-panel search.
			if (persistString.Split("||".ToCharArray())[0] != "Grid") {
				for (int i = 0; i < dashContents.Count; i++) {
					TDashDockPanel.DashContent content = dashContents[i];
					if (content.PivotType != SydeMex.WinForms.Docking.TPivotType.Grid) {
						string gName1 = content.Name;
						{
							int idx = content.Name.IndexOf("||");
							if (idx > 0 && idx < content.Name.Length) {
								gName1 = content.Name.Substring(0, idx);
							}
						}
						if (gName1 == name1) {
							// The suffix restores the sticked state that AssignGrid and Sticked
							// store in the name. Example: "Row||Unsticked" sets Sticked to false.
							// Any other suffix leaves it unchanged.
							if (name2 == "Sticked") {
								content.Sticked = true;
							}
							if (name2 == "Unsticked") {
								content.Sticked = false;
							}
							if (getContentFromPersistStringHandler != null) {
								TDashDockPanel.GetContentFromPersistStringEventArgs e = new TDashDockPanel.GetContentFromPersistStringEventArgs(this, persistString, content);
								getContentFromPersistStringHandler(this, e);
								if (e.DockContent != null) {
									return e.DockContent;
								}
							}
							return content;
						}
					}
				}
			}
			// Splitting on '|' turns each "||" into an empty element. Example: "Grid||X||Y" gives
			// [Grid, "", X, "", Y], so s1 is X and s2 is Y. A content matches when its Text is Y
			// and its grid control's Tag is of a type named X.
			if (persistString.Split('|', '|').Length > 3) {
				string s1 = persistString.Split('|', '|')[2];
				string s2 = persistString.Split('|', '|')[4];
				for (int i = 0; i < dashContents.Count; i++) {
					if (dashContents[i].Text == s2) {
						if (dashContents[i].Grid.Grid.Tag.GetType().Name == s1) {
							return dashContents[i];
						}
					}
				}
			}
			if (getContentFromPersistStringHandler != null) {
				// The dock panel's own default resolution supplies the candidate handed to the
				// handler.
				WeifenLuo.WinFormsUI.Docking.IDockContent defaultContent = innerDockPanel.DefaultGetContentFromPersistString(persistString);
				TDashDockPanel.GetContentFromPersistStringEventArgs e = new TDashDockPanel.GetContentFromPersistStringEventArgs(this, persistString, defaultContent);
				getContentFromPersistStringHandler(this, e);
				if (e.DockContent != null) {
					return e.DockContent;
				}
			}
			if (persistString.Split("||".ToCharArray())[0] == "Grid") {
				// The handler gets one chance to register the missing grid. The retried call skips
				// this branch because resolvingAddedContent is set, and returns null if the string
				// still resolves to nothing.
				if (addCustomContentHandler != null && !resolvingAddedContent) {
					resolvingAddedContent = true;
					try {
						addCustomContentHandler(this, new TDashDockPanel.AddContentEventArgs(persistString));
						return ResolveDockContent(persistString);
					} finally {
						resolvingAddedContent = false;
					}
				}
			}
			return null;
		}
		private System.EventHandler activeGridChangedHandler;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RegisterDashGrid(TDashDockPanel.DashGrid dashGrid) {
			BeginUpdate();
			try {
				dashGrids.Add(dashGrid);
				activationHistory.Add(dashGrid);
			} finally {
				EndUpdate();
			}
		}

		public event TDashDockPanel.AddContentEventHandler AddCustomContent {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add {
				TDashDockPanel.AddContentEventHandler current = addCustomContentHandler;
				TDashDockPanel.AddContentEventHandler expected;
				do {
					expected = current;
					TDashDockPanel.AddContentEventHandler combined = (TDashDockPanel.AddContentEventHandler)System.Delegate.Combine(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref addCustomContentHandler, combined, expected);
				} while ((object)current != (object)expected);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove {
				TDashDockPanel.AddContentEventHandler current = addCustomContentHandler;
				TDashDockPanel.AddContentEventHandler expected;
				do {
					expected = current;
					TDashDockPanel.AddContentEventHandler reduced = (TDashDockPanel.AddContentEventHandler)System.Delegate.Remove(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref addCustomContentHandler, reduced, expected);
				} while ((object)current != (object)expected);
			}
		}

		private event TDashDockPanel.GetContentFromPersistStringEvent getContentFromPersistString {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add {
				TDashDockPanel.GetContentFromPersistStringEvent current = getContentFromPersistStringHandler;
				TDashDockPanel.GetContentFromPersistStringEvent expected;
				do {
					expected = current;
					TDashDockPanel.GetContentFromPersistStringEvent combined = (TDashDockPanel.GetContentFromPersistStringEvent)System.Delegate.Combine(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref getContentFromPersistStringHandler, combined, expected);
				} while ((object)current != (object)expected);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove {
				TDashDockPanel.GetContentFromPersistStringEvent current = getContentFromPersistStringHandler;
				TDashDockPanel.GetContentFromPersistStringEvent expected;
				do {
					expected = current;
					TDashDockPanel.GetContentFromPersistStringEvent reduced = (TDashDockPanel.GetContentFromPersistStringEvent)System.Delegate.Remove(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref getContentFromPersistStringHandler, reduced, expected);
				} while ((object)current != (object)expected);
			}
		}

		public event TDashDockPanel.GetContentFromPersistStringEvent GetContentFromPersistString {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { this.getContentFromPersistString += value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { this.getContentFromPersistString -= value; }
		}

		private event System.EventHandler activeGridChanged {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add {
				System.EventHandler current = activeGridChangedHandler;
				System.EventHandler expected;
				do {
					expected = current;
					System.EventHandler combined = (System.EventHandler)System.Delegate.Combine(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref activeGridChangedHandler, combined, expected);
				} while ((object)current != (object)expected);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove {
				System.EventHandler current = activeGridChangedHandler;
				System.EventHandler expected;
				do {
					expected = current;
					System.EventHandler reduced = (System.EventHandler)System.Delegate.Remove(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref activeGridChangedHandler, reduced, expected);
				} while ((object)current != (object)expected);
			}
		}

		public event System.EventHandler ActiveGridChanged {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { this.activeGridChanged += value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { this.activeGridChanged -= value; }
		}
		private System.EventHandler activeGridEnterHandler;

		private event System.EventHandler activeGridEnter {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add {
				System.EventHandler current = activeGridEnterHandler;
				System.EventHandler expected;
				do {
					expected = current;
					System.EventHandler combined = (System.EventHandler)System.Delegate.Combine(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref activeGridEnterHandler, combined, expected);
				} while ((object)current != (object)expected);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove {
				System.EventHandler current = activeGridEnterHandler;
				System.EventHandler expected;
				do {
					expected = current;
					System.EventHandler reduced = (System.EventHandler)System.Delegate.Remove(expected, value);
					current = System.Threading.Interlocked.CompareExchange(ref activeGridEnterHandler, reduced, expected);
				} while ((object)current != (object)expected);
			}
		}

		public event System.EventHandler ActiveGridEnter {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { this.activeGridEnter += value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { this.activeGridEnter -= value; }
		}
		private TDashDockPanel.ControlSiteCollection controlSitesView;

		/// <summary>
		/// The view object is created on first use and reused afterwards.
		/// </summary>
		public TDashDockPanel.IOLAPControlSites ControlSites {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				if (controlSitesView == null) {
					controlSitesView = new TDashDockPanel.ControlSiteCollection(this);
				}
				return controlSitesView;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TDashDockPanel.OLAPControlSite ActiveControlSite {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				foreach (TDashDockPanel.OLAPControlSite site in controlSites) {
					if (site.Active) {
						return site;
					}
				}
				return null;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UnregisterDashGrid(TDashDockPanel.DashGrid dashGrid) {
			BeginUpdate();
			try {
				if (activeGrid == dashGrid) {
					SetActiveGrid(null);
				}
				foreach (DashContent content in dashContents) {
					if (content.Grid == dashGrid) {
						content.Grid = null;
					}
				}
				dashGrids.Remove(dashGrid);
				activationHistory.Remove(dashGrid);
			} finally {
				EndUpdate();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetActiveGrid(TDashDockPanel.DashGrid dashGrid) {
			if (activeGrid != dashGrid) {
				bool prvEnb = innerDockPanel.Enabled;
				innerDockPanel.Enabled = true;
				try {
					BeginUpdate();
					try {
						activeGrid = dashGrid;
						if (activeGrid != null) {
							if (activeGrid.Grid != null) {
								if (!activeGrid.inSettingsChanging) {
									activeGrid.inSettingsChanging = true;
									try {
										this.InnerDockPanel.Settings.Assign(activeGrid.Grid.OLAPDockSettings, false);
										this.InnerDockPanel.Invalidate(true);
									} finally {
										activeGrid.inSettingsChanging = false;
									}
								}
							}
							activationHistory.Remove(activeGrid);
							activationHistory.Add(activeGrid);
						}
					} finally {
						EndUpdate();
					}
				} finally {
					innerDockPanel.Enabled = prvEnb;
				}
				// When no outer update is open, DoUpdate has already rebound the contents by the
				// time handlers run.
				if (activeGridChangedHandler != null) {
					activeGridChangedHandler(this, EventArgs.Empty);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearDashGrids() {
			BeginUpdate();
			try {
				if (activeGrid != null) {
					SetActiveGrid(null);
				}
				int index = dashGrids.Count;
				while (index > 0) {
					index--;
					dashGrids[index].Dispose();
				}
				dashGrids.Clear();
			} finally {
				EndUpdate();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RegisterContent(TDashDockPanel.DashContent content) {
			dashContents.Add(content);
			foreach (TDashDockPanel.DashContent item in dashContents) {
				item.CloseButton = true;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UnregisterContent(TDashDockPanel.DashContent content) {
			dashContents.Remove(content);
			int gridContentCount = 0;
			TDashDockPanel.DashContent lastGridContent = content;
			foreach (TDashDockPanel.DashContent item in dashContents) {
				if (item.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid && item.Grid != null) {
					gridContentCount++;
					lastGridContent = item;
				}
			}
			if (gridContentCount == 1) {
				lastGridContent.CloseButton = false;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DoAddOLAPSite(TDashDockPanel.OLAPControlSite olapSite) {
			controlSites.Add(olapSite);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DoRemoveOLAPSite(TDashDockPanel.OLAPControlSite olapSite) {
			controlSites.Remove(olapSite);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<TOLAPControlGeneral> ReleaseGridControls() {
			BeginUpdate();
			List<TOLAPControlGeneral> grids = new List<TOLAPControlGeneral>();
			foreach (TDashDockPanel.DashGrid dashGrid in dashGrids) {
				grids.Add(dashGrid.Grid);
			}
			foreach (TDashDockPanel.DashContent content in dashContents) {
				content.UncaptureGridControl();
			}
			return grids;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RecaptureGridControls() {
			bool prvEnb = innerDockPanel.Enabled;
			innerDockPanel.Enabled = true;
			try {
				foreach (TDashDockPanel.DashContent content in dashContents) {
					content.CaptureGridControl();
				}
				EndUpdate();
			} finally {
				innerDockPanel.Enabled = prvEnb;
			}
		}
		[Category("Layout")]
		public string[] LayoutSerializedStrings {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
					foreach (DashContent c in dashContents) {
						if (c.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
							if (c.Grid != null) {
								if (c.Grid.Grid != null) {
									if (c.Name != c.PivotType.ToString() + "||" + c.Grid.Grid.Name) {
										c.Name = c.PivotType.ToString() + "||" + c.Grid.Grid.Name;
										if (!string.IsNullOrEmpty(c.Grid.Grid.Text)) {
											c.Text = c.Grid.Grid.Text;
										}
										else {
											c.Text = c.PivotType.ToString() + "||" + c.Grid.Grid.Name;
										}
									}
								}
							}
						}
					}
					innerDockPanel.SaveAsXml(ms);
					// GetBuffer returns the stream's whole internal array, whose unused tail is
					// zero bytes. Decoded as UTF-16, these become '\0' characters at the end of
					// the last line. Example: "</DockPanel>\0\0\0" is trimmed to "</DockPanel>".
					byte[] data = ms.GetBuffer();
					if (data != null && data.Length != 0) {
						using (System.IO.Stream str = new System.IO.MemoryStream(data)) {
							using (System.IO.StreamReader sr = new System.IO.StreamReader(str, System.Text.Encoding.Unicode)) {
								List<string> ls = new List<string>();
								while (!sr.EndOfStream) {
									string st = sr.ReadLine();
									if (!string.IsNullOrEmpty(st)) {
										int idx = st.Length;
										while (idx > 0 && st[idx - 1] == '\0') {
											idx--;
										}
										if (st.Length > idx) {
											st = st.Substring(0, idx);
										}
									}
									ls.Add(st);
								}
								string[] result = new string[ls.Count];
								ls.CopyTo(result, 0);
								return result;
							}
						}
					}
				}
				// Returned only when the buffer is empty.
				return new string[] { };
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (initializing) {
					initLayoutStrings = value;
					return;
				}
				if (value == null || value.Length == 0) {
					throw new System.InvalidOperationException();
				}
				{
					string[] lyt = this.LayoutSerializedStrings;
					if (lyt.Length == value.Length) {
						int i = 0;
						for (; i < value.Length; i++) {
							if (lyt[i] != value[i]) {
								// Setting i to Length ends the loop, and the loop's i++ then makes
								// it Length + 1, so the test below fails on any mismatch. Example:
								// 3 lines, mismatch at 1, i becomes 3 and then 4, so the layout is
								// loaded.
								i = value.Length;
							}
						}
						if (i == value.Length) {
							return;
						}
					}
				}
				using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
					using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ms, System.Text.Encoding.Unicode)) {
						for (int i = 0; i < value.Length; i++) {
							sw.WriteLine(value[i]);
						}
						sw.Flush();
						ms.Seek(0, System.IO.SeekOrigin.Begin);
						BeginUpdate();
						try {
							// Grid tabs are renamed to "Grid||name" before loading, so persist
							// strings find them by Name in ResolveDockContent.
							foreach (DashContent c in dashContents) {
								if (c.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
									if (c.Grid != null) {
										if (c.Grid.Grid != null) {
											if (c.Name != c.PivotType.ToString() + "||" + c.Grid.Grid.Name) {
												c.Name = c.PivotType.ToString() + "||" + c.Grid.Grid.Name;
												if (!string.IsNullOrEmpty(c.Grid.Grid.Text)) {
													c.Text = c.Grid.Grid.Text;
												}
												else {
													c.Text = c.PivotType.ToString() + "||" + c.Grid.Grid.Name;
												}
											}
										}
									}
								}
							}
							innerDockPanel.LoadDockFrom(ms);
						} finally {
							EndUpdate();
						}
					}
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ICollection<IDockContent> CustomContents {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return customContents;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Category("Data")]
		internal TDashDockPanel.IDashGridList DashGrids {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return dashGrids;
			}
		}
		[Browsable(true)]
		[Category("Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal TDashDockPanel.IDashGrid ActiveGrid {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return activeGrid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (activeGrid != value) {
					if (value == null) {
						SetActiveGrid(null);
						if (initializing) {
							initActiveControl = null;
						}
						return;
					}
					else {
						if (initializing) {
							initActiveControl = value.Grid;
						}
						if (value.OwnerPanel == this) {
							foreach (DashGrid dashGrid in dashGrids) {
								if (dashGrid == value) {
									SetActiveGrid(dashGrid);
									return;
								}
							}
						}
					}
					if (!initializing) {
						throw new System.InvalidOperationException();
					}
				}
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public TOLAPControlGeneral ActiveOLAPControl {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				if (activeGrid != null) {
					return activeGrid.Grid;
				}
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (initializing) {
					initActiveControl = value;
				}
				if (value != null) {
					if (ActiveGrid == null || ActiveGrid.Grid != value) {
						int index = dashGrids.IndexOf(value);
						if (index >= 0 && index < dashGrids.Count) {
							ActiveGrid = dashGrids[index];
							return;
						}
						if (!initializing) {
							throw new System.InvalidOperationException();
						}
					}
				}
				else {
					ActiveGrid = null;
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private TDashDockPanel.Designer DesignerInstance {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return designer;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (designer != value) {
					designer = value;
					if (designer != null) {
						innerDockPanel.Enabled = false;
					}
					else {
						innerDockPanel.Enabled = true;
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void System.ComponentModel.ISupportInitialize.BeginInit() {
			initializing = true;
			initActiveControl = ActiveOLAPControl;
			initLayoutStrings = null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void System.ComponentModel.ISupportInitialize.EndInit() {
			initializing = false;
			BeginUpdate();
			try {
				if (initLayoutStrings != null) {
					if (dashGrids.Count > 0 || customContents.Count > 0) {
						foreach (DashContent content in dashContents) {
							if (content.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid && content.Grid != null && content.Grid.Grid != null) {
								string gridName = content.PivotType.ToString() + "||" + content.Grid.Grid.Name;
								if (content.Name != gridName) {
									content.Name = gridName;
									content.Text = string.IsNullOrEmpty(content.Grid.Grid.Text) ? gridName : content.Grid.Grid.Text;
								}
							}
						}
						LayoutSerializedStrings = initLayoutStrings;
					}
				}
				initLayoutStrings = null;
				ActiveOLAPControl = initActiveControl;
				initActiveControl = null;
			} finally {
				EndUpdate();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadDockState(string filename, ResourceManager rm) {
			// The grids' panes are captured again first when a grid that loaded its own dock layout
			// (LoadDockFrom) has docked them in its own dock panel.
			foreach (DashContent content in dashContents) {
				if (content.CaptureLost) {
					ReleaseGridControls();
					RecaptureGridControls();
					break;
				}
			}
			innerDockPanel.LoadLayoutFromResource(filename, rm);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DoClearContents() {
			BeginUpdate();
			try {
				int index = dashContents.Count;
				while (index > 0) {
					index--;
					dashContents[index].Hide();
				}
				index = dashContents.Count;
				while (index > 0) {
					index--;
					dashContents[index].Close();
				}
				index = dashContents.Count;
				while (index > 0) {
					index--;
					dashContents[index].Dispose();
				}
				dashContents.Clear();
			} finally {
				EndUpdate();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AttachContentsToActiveGrid() {
			foreach (DashContent content in dashContents) {
				if (content.Grid != activeGrid) {
					if (content.PivotType != SydeMex.WinForms.Docking.TPivotType.Grid) {
						content.Grid = activeGrid;
					}
					else {
						if (content.Grid == null) {
							content.Grid = activeGrid;
						}
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DetachContentsFromActiveGrid() {
			foreach (DashContent content in dashContents) {
				if (content.Grid == activeGrid) {
					content.Grid = null;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DoUpdate() {
			TDashDockPanel.DashGrid prevActive = activeGrid;
			bool prvEnb = innerDockPanel.Enabled;
			innerDockPanel.Enabled = true;
			try {
				if (activeGrid == null) {
					// The most recent grid in the activation history is chosen when it still has a
					// control. activeGrid is set directly, and the change event is raised at the
					// end of DoUpdate.
					if (dashGrids.Count > 0 && activationHistory.Count > 0) {
						TDashDockPanel.DashGrid lastGrid = activationHistory[activationHistory.Count - 1];
						if (lastGrid.Grid != null) {
							activeGrid = lastGrid;
						}
					}
				}
				// Fallback: the dock panel's active content, when it is a visible Grid tab of a
				// registered grid.
				if (activeGrid == null) {
					if (innerDockPanel.ActiveContent != null) {
						TDashDockPanel.DashContent content = innerDockPanel.ActiveContent as TDashDockPanel.DashContent;
						if (content != null) {
							if (content.Grid != null) {
								if (content.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
									if (dashGrids.Contains(content.Grid)) {
										if (!content.IsHidden) {
											activeGrid = content.Grid;
										}
									}
								}
							}
						}
					}
				}
				if (activeGrid != null) {
					if (dashContents.IndexOfGrid(activeGrid) < 0) {
						TDashDockPanel.DashContent content = new TDashDockPanel.DashContent(this, SydeMex.WinForms.Docking.TPivotType.Grid);
						content.Grid = activeGrid;
						content.Show(innerDockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
					}
				}
				// Side panels are bound to the active grid before the missing tabs are created,
				// and again after, because tab creation can change the active content.
				foreach (DashContent content in dashContents) {
					if (content.PivotType != SydeMex.WinForms.Docking.TPivotType.Grid) {
						if (content.Grid != activeGrid) {
							content.Grid = activeGrid;
						}
					}
				}
				{
					int i = 0;
					// Every registered grid without a Grid tab gets one in the document area.
					for (; i < dashGrids.Count; i++) {
						TDashDockPanel.DashGrid dashGrid = dashGrids[i];
						if (dashContents.IndexOfGrid(dashGrid) < 0) {
							DashContent content = new TDashDockPanel.DashContent(this, SydeMex.WinForms.Docking.TPivotType.Grid);
							content.Grid = dashGrid;
							content.Show(innerDockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
						}
					}
				}
				foreach (DashContent content in dashContents) {
					if (content.PivotType != SydeMex.WinForms.Docking.TPivotType.Grid) {
						if (content.Grid != activeGrid) {
							content.Grid = activeGrid;
						}
					}
				}
				{
					// Grid tabs whose grid is no longer registered are unbound here, and the next
					// backward pass disposes every unbound Grid tab, since Dispose removes the
					// entry.
					int i = dashContents.Count;
					while (i > 0) {
						i--;
						TDashDockPanel.DashContent content = dashContents[i];
						if (content.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
							if (content.Grid != null) {
								if (dashGrids.IndexOf(content.Grid) < 0) {
									content.Grid = null;
								}
							}
						}
					}
				}
				{
					int i = dashContents.Count;
					while (i > 0) {
						i--;
						TDashDockPanel.DashContent content = dashContents[i];
						if (content.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
							if (content.Grid == null) {
								content.Dispose();
							}
						}
					}
				}
				// For each side pivot, sp is whether the active grid shows that pane and spx is
				// whether any registered grid shows it. A sticked panel is shown when spx holds,
				// an unsticked one only when sp holds. Example: active A hides Measure while B
				// shows it, so a sticked Measure panel stays shown and an unsticked one is hidden.
				if (dashGrids.Count > 0) {
					foreach (SydeMex.WinForms.Docking.TPivotType pt in Enum.GetValues(typeof(SydeMex.WinForms.Docking.TPivotType))) {
						if (pt != SydeMex.WinForms.Docking.TPivotType.Grid) {
							bool sp = false;
							if (activeGrid != null) {
								sp = activeGrid.IsPivotShow(pt);
							}
							bool spx = sp;
							if (!sp) {
								foreach (DashGrid dashGrid in dashGrids) {
									spx |= dashGrid.IsPivotShow(pt);
								}
							}
							foreach (DashContent content in dashContents) {
								if (content.PivotType == pt) {
									if (content.Grid == activeGrid) {
										bool nsp = sp;
										if (content.Sticked) {
											nsp |= spx;
										}
										// IsHidden equal to nsp means the panel's state differs
										// from the one wanted. To show it, the content is unbound,
										// unhidden and bound again, so its pane is captured anew
										// while the content is visible.
										if (content.IsHidden == nsp) {
											if (nsp) {
												content.Grid = null;
												content.IsHidden = false;
												content.Grid = activeGrid;
											}
											else {
												content.IsHidden = true;
											}
										}
									}
								}
							}
						}
					}
				}
				else {
					// With no grids registered, every side panel bound to the active grid, which
					// is null here, is hidden.
					foreach (DashContent content in dashContents) {
						if (content.PivotType != SydeMex.WinForms.Docking.TPivotType.Grid) {
							if (content.Grid == activeGrid) {
								content.IsHidden = true;
							}
						}
					}
				}
				if (activeGrid != null) {
					foreach (DashContent content in dashContents) {
						if (content.Grid == activeGrid) {
							if (content.PivotType == SydeMex.WinForms.Docking.TPivotType.Grid) {
								// The active grid's tab is activated and focused unless it is
								// already the active content, is disabled, or is not visible.
								if (innerDockPanel.ActiveContent != content) {
									if (content.Enabled) {
										content.Activate();
										if (content.Visible) {
											if (!content.Focused) {
												content.Focus();
											}
										}
									}
								}
								break;
							}
						}
					}
				}
				// The toolbox moves to the active control. The control it showed before has
				// ShowToolbox switched off, even when it is the same control.
				if (toolbox != null) {
					TOLAPControlGeneral g = toolbox.Grid;
					if (activeGrid != null) {
						toolbox.Grid = activeGrid.Grid;
					}
					else {
						toolbox.Grid = null;
					}
					if (g != null) {
						g.ShowToolbox = false;
					}
				}
				if (activeGrid != null) {
					InnerDockPanel.Settings.Assign(activeGrid.Grid.OLAPDockSettings, false);
				}
			} finally {
				innerDockPanel.Enabled = prvEnb;
			}
			foreach (DashGrid dashGrid in dashGrids) {
				if (dashGrid.Grid != null) {
					dashGrid.Grid.Invalidate(true);
				}
			}
			foreach (DashContent content in dashContents) {
				content.Invalidate(true);
			}
			innerDockPanel.Invalidate(true);
			Invalidate(true);
			if (activeGrid != prevActive) {
				if (activeGridChangedHandler != null) {
					activeGridChangedHandler(this, EventArgs.Empty);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void RaiseUpdate() {
			if (updateCount == 0) {
				updateCount++;
				try {
					DoUpdate();
				} finally {
					updateCount--;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void BeginUpdate() {
			updateCount++;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void EndUpdate() {
			if (updateCount == 1) {
				try {
					DoUpdate();
				} finally {
					updateCount--;
				}
			}
			else {
				updateCount--;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private TDashDockPanel.DashGrid FindNeighbourGrid(bool backward, TDashDockPanel.DashGrid exclude) {
			if (dashGrids.Count > 0) {
				if (backward) {
					int i = activationHistory.Count;
					while (i > 0) {
						i--;
						TDashDockPanel.DashGrid candidate = activationHistory[i];
						if (candidate != exclude && candidate.Grid != null) {
							return candidate;
						}
					}
					i = dashGrids.Count;
					while (i > 0) {
						i--;
						TDashDockPanel.DashGrid candidate = dashGrids[i];
						if (candidate != exclude && candidate.Grid != null) {
							return candidate;
						}
					}
				}
				else {
					int i = 0;
					for (; i < activationHistory.Count; i++) {
						TDashDockPanel.DashGrid candidate = activationHistory[i];
						if (candidate != exclude && candidate.Grid != null) {
							return candidate;
						}
					}
					i = 0;
					for (; i < dashGrids.Count; i++) {
						TDashDockPanel.DashGrid candidate = dashGrids[i];
						if (candidate != exclude && candidate.Grid != null) {
							return candidate;
						}
					}
				}
			}
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ActivateNextGrid() {
			TDashDockPanel.DashGrid next = FindNeighbourGrid(false, activeGrid);
			if (next != null) {
				if (ActiveGrid != next) {
					ActiveGrid = next;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ActivatePrevGrid() {
			TDashDockPanel.DashGrid previous = FindNeighbourGrid(true, activeGrid);
			if (previous != null) {
				if (ActiveGrid != previous) {
					TDashDockPanel.DashGrid current = activeGrid;
					if (current != null) {
						activationHistory.Remove(current);
						activationHistory.Insert(0, current);
					}
					ActiveGrid = previous;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSizeChanged(System.EventArgs e) {
			base.OnSizeChanged(e);
			if (resizeLock == 0) {
				if (System.Threading.Interlocked.CompareExchange(ref resizeLock, 1, 0) == 0) {
					try {
						resizePending = true;
						if (resizeTimer == null) {
							resizeTimer = new Timer();
						}
					} finally {
						resizeLock = 0;
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnResizeTimerTick(object sender, System.EventArgs e) {
			if (resizeLock == 0) {
				if (System.Threading.Interlocked.CompareExchange(ref resizeLock, 1, 0) == 0) {
					try {
						if (resizePending) {
							RelayoutControls(this, 0);
							resizePending = false;
							if (resizeTimer != null) {
								resizeTimer.Enabled = false;
							}
						}
					} finally {
						resizeLock = 0;
					}
				}
			}
			resizePending = false;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RelayoutControls(Control control, int depth) {
			if (depth == 0) {
				Control parent = control.Parent;
				if (parent != null) {
					parent.SuspendLayout();
				}
			}
			try {
				control.SuspendLayout();
				try {
					if (depth >= 8 && depth <= 12) {
						Rectangle r1 = control.Bounds;
						Rectangle r2 = r1;
						r2.Width++;
						r2.Height++;
						try {
							control.Bounds = r2;
						} finally {
							control.Bounds = r1;
						}
					}

					foreach (Control child in control.Controls) {
						if (child != null) {
							if (child != control) {
								if (control.Visible) {
									RelayoutControls(child, depth + 1);
								}
							}
						}
					}
				} finally {
					control.ResumeLayout();
				}
			} finally {
				Control parent = control.Parent;
				if (parent != null) {
					parent.ResumeLayout();
				}
			}
		}
		private Timer resizeTimer;
		private int resizeLock;
		private bool resizePending;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMessageCloseClick(object sender, System.EventArgs e) {
			messageTextBox.Text = string.Empty;
			messagePanel.SendToBack();
			messagePanel.Hide();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void ShowInnerMessage(string text) {
			try {
				this.messageTextBox.Text = text;
				this.messagePanel.Show();
				this.messagePanel.BringToFront();
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString());
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool HitTestMessage(Point point, bool defaultResult) {
			if (messagePanel.Visible) {
				if (messagePanel.RectangleToScreen(messagePanel.ClientRectangle).Contains(point)) {
					return true;
				}
			}
			return defaultResult;
		}
		protected internal SydeMex.WinForms.Docking.TDockPanel InnerDockPanel {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.innerDockPanel;
			}
		}

		/// <summary>
		/// The same inner dock panel object, exposed as the library's DockPanel type.
		/// </summary>
		public WeifenLuo.WinFormsUI.Docking.DockPanel DockPanel {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.innerDockPanel;
			}
		}
	}
#pragma warning restore 1591
}
