/*
 * A dockable tool window that hosts the chart's modifier list (a TAPSIMLEListAddons) inside a
 * scrollable TScrollablePivotList and exposes it through IMediator. Assigning Grid builds the
 * panel: it fetches the list for that grid and wraps it in a scroll container that fills the
 * window. Initialize adds four check items to the tab's context menu. On mouse enter their checks
 * are refreshed from the list's visibility flags. A click toggles that addon's visibility both
 * here and in the chart dock panel's settings list, then resizes the scroll container.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.WinForms.Analysis;
using SydeMex.Common;
using System.Runtime.CompilerServices;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.GridChart
{
	public class TDockModificator : TToolWindow, IMediator
	{
		/// <summary>
		/// Returns whatever aplist currently holds, which is replaced each time a new Grid is
		/// assigned, so callers should not keep it across a grid change.
		/// </summary>
		internal TAPSIMLEListAddons List
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return aplist; }
		}
		
		/// <summary>
		/// The scroll container is a child of this window, so base.Dispose usually disposes it
		/// already and the IsDisposed check skips it then. When it has been extracted (Parent
		/// null), it is disposed here explicitly. Nulling both fields makes a repeated Dispose call
		/// skip them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (aplist != null)
				aplist.Dispose();

			aplist = null;

			if (FAPSIMPLEListScrollable != null && !FAPSIMPLEListScrollable.IsDisposed)
				FAPSIMPLEListScrollable.Dispose();
			FAPSIMPLEListScrollable = null;
		}
 
		/// <summary>Initializes a new instance of the TDockModificator class.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDockModificator()
		{
			// Gives aplist a non-null list before any grid is assigned, so the Grid getter and
			// Dispose have an object to use.
			aplist = new TAPSIMLEListAddons();
			IsPersistStringByNameInner = false;
		}
 
		/// <internalonly/>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void Initialize()
		{
			base.Initialize();
			// Menu items and the sync handler are added only when the base Initialize created a
			// tab context menu.
			if (TabPageContextMenuStrip != null)
			{
				TabPageContextMenuStrip.MouseEnter += OnMouseEnter;
				LoadContextMenu(TabPageContextMenuStrip);
			}

		}
 
		/// <summary>
		/// Refreshes the check marks just before the user can open the menu. Find(..., false)
		/// searches top-level items only, and a missing item is skipped. List.Dict must hold all
		/// four addon types here, or the indexer throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMouseEnter(object sender, EventArgs e)
		{
			ToolStripItem[] items;
			items = TabPageContextMenuStrip.Items.Find("mnColor", false);
			if (items.Length > 0)
				((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Color].Visible;
			
			items = TabPageContextMenuStrip.Items.Find("mnSize", false);
			if (items.Length > 0)
				((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Size].Visible;
			
			items = TabPageContextMenuStrip.Items.Find("mnShape", false);
			if (items.Length > 0)
				((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Shape].Visible;
			
			items = TabPageContextMenuStrip.Items.Find("mnDetails", false);
			if(items.Length > 0)
        ((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Details].Visible;
		}
		
		/// <internalonly/>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PerformResize()
		{
			// Valid only after InitPanel has run, because before that FAPSIMPLEListScrollable is
			// null.
			FAPSIMPLEListScrollable.ResizeCall();
		}
		
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PivotPanelModificators(TAddonType aType)
    {
      // For example, if Visible was true, both this list and the chart dock panel's
      // ModificatorsSettings list become false, which keeps the two panels in step.
      // Grid.OLAPDockPanel must be a TOLAPDockPanelChart or the cast throws.
      bool visible = !(List.Dict[aType].Visible);
      this.List.Dict[aType].Visible = visible;
      ((TOLAPDockPanelChart)Grid.OLAPDockPanel).ModificatorsSettings.List.Dict[aType].Visible = visible;
      this.PerformResize();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadContextMenu(ContextMenuStrip cm)
    {
			TabPageContextMenuStrip.SuspendLayout();
      // Adds a separator, then four items. Their Name values are the keys OnMouseEnter looks up,
      // so renaming one breaks its check sync.
      TPivotManager.AddSeparator(cm.Items);
      ToolStripMenuItem miColor = new ToolStripMenuItem(TCommonGC.GetStringCG("mnColorAxis"));
      miColor.Name = "mnColor";
      miColor.Click += TDockModificator_Click;
      cm.Items.Add(miColor);
      ToolStripMenuItem miSize = new ToolStripMenuItem(TCommonGC.GetStringCG("mnSizeAxis"));
      miSize.Name = "mnSize";
      miSize.Click += new System.EventHandler(TDockModificator_Click1);
      cm.Items.Add(miSize);
      ToolStripMenuItem miShape = new ToolStripMenuItem(TCommonGC.GetStringCG("mnShapeAxis"));
      miShape.Name = "mnShape";
      miShape.Click += new System.EventHandler(TDockModificator_Click2);
      cm.Items.Add(miShape);
      ToolStripMenuItem miDetail = new ToolStripMenuItem(TCommonGC.GetStringCG("mnDetails"));
      miDetail.Name = "mnDetails";
      miDetail.Click += new System.EventHandler(TDockModificator_Click3);
      cm.Items.Add(miDetail);
			TabPageContextMenuStrip.ResumeLayout();
    }
		/// <summary>OLAPControl to which the TDockModificator is bound.</summary>		
		public TOLAPControlGeneral Grid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return aplist.Grid; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Null and re-assigning the current grid are both ignored, so the panel is rebuilt
				// only for a different grid.
				if (value == null)
					return;

				if (
					aplist != null
					&&
					value == aplist.Grid
					)
					return;

				// Clear detaches the old container without disposing it, and InitPanel disposes it
				// before creating the new one.
				this.Controls.Clear();

				InitPanel(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitPanel(TOLAPControlGeneral grid)
		{
			this.SuspendLayout();
			this.AutoScroll = false;

			// Replaces the list with the one GetListChanger supplies for this grid.
			TAPSIMLEListAddons list = TAPSIMLEListAddons.GetListChanger(grid);
			aplist = list;

			if (FAPSIMPLEListScrollable != null)
				FAPSIMPLEListScrollable.Dispose();
			FAPSIMPLEListScrollable = new TScrollablePivotList(aplist);
			FAPSIMPLEListScrollable.Parent = this;
			FAPSIMPLEListScrollable.Dock = DockStyle.Fill;

			// With Dock None the list keeps its own size inside the container instead of being
			// stretched to fill it.
			aplist.Parent = FAPSIMPLEListScrollable;
			aplist.Dock = DockStyle.None;

			this.ResumeLayout(false);
		}

		string IMediator.Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.Text; }
		}
		Image IMediator.Image
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.Image; }
		}
		/// <summary>
		/// Hands out the scroll container rather than this window, so the mediator's host moves
		/// only the list.
		/// </summary>
		Control IMediator.Item
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.FAPSIMPLEListScrollable; }
		}
		/// <summary>
		/// Reports extracted whenever the container's parent is anything other than this window.
		/// Setting true detaches it, and setting false re-parents it here.
		/// </summary>
		bool IMediator.IsExtracted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.FAPSIMPLEListScrollable.Parent != this; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.FAPSIMPLEListScrollable.Parent = value ? null : this; }
		}
		TPivotTypeInner IMediator.PanelType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return TPivotTypeInner.Modificators; }
		}
		/// <summary>
		/// The four click handlers map to Color, Size, Shape and Details, in the order
		/// LoadContextMenu adds the items.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TDockModificator_Click(object sender, EventArgs e)
		{
			PivotPanelModificators(TAddonType.Color);
		}
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TDockModificator_Click1(object sender, EventArgs e)
		{
			PivotPanelModificators(TAddonType.Size);
		}
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TDockModificator_Click2(object sender, EventArgs e)
		{
			PivotPanelModificators(TAddonType.Shape);
		}
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TDockModificator_Click3(object sender, EventArgs e)
		{
			PivotPanelModificators(TAddonType.Details);
		}

		TAPSIMLEListAddons aplist;
		TScrollablePivotList FAPSIMPLEListScrollable;
	}
}
