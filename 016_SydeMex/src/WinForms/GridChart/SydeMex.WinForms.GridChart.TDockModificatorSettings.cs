/*
 * A dockable tool window that hosts the chart's modifier-settings list inside a scrollable
 * TScrollablePivotList and exposes it through IMediator as the ModificatorsSettings panel.
 * Assigning Grid fetches the settings list for that grid via GetListChangerSettings and wraps it
 * in a container that fills the window. Initialize hooks a mouse-enter handler that syncs check
 * marks from the list's visibility flags, calls LoadContextMenu, and removes a top-level
 * "mnDetails" item from the tab menu if one is present. PivotPanelModificators toggles an addon's
 * visibility here and in the analysis dock panel's settings list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using System.Runtime.CompilerServices;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.GridChart
{
	public class TDockModificatorSettings : TToolWindow, IMediator
	{
    /// <summary>
    /// Returns the current aplist, which is replaced whenever a different Grid is assigned.
    /// </summary>
    internal TAPSIMLEListAddons List
    {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return aplist; }
    }
		
		/// <summary>Initializes a new instance of the TDockModificatorSettings class.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TDockModificatorSettings()
		{
			// Ensures aplist is non-null before a grid is assigned, so the Grid getter has an
			// object to read.
			aplist = new TAPSIMLEListAddons();
			IsPersistStringByNameInner = false;
		}
 
		/// <internalonly/>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void Initialize()
		{
			base.Initialize();
			if (TabPageContextMenuStrip != null)
			{
				TabPageContextMenuStrip.MouseEnter += OnMouseEnter;
				LoadContextMenu(TabPageContextMenuStrip);
				ToolStripItem[] items;
				// Only the first top-level match is removed, even though Find returns every item
				// with that name.
				items = TabPageContextMenuStrip.Items.Find("mnDetails", false);
				if(items.Length > 0)
					TabPageContextMenuStrip.Items.Remove(items[0]);
			}

		}
 
		/// <summary>
		/// Color, Size and Shape need entries in List.Dict, or the indexer throws. Details is
		/// guarded instead: a missing key just leaves its item unchecked.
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
        if(List.Dict.ContainsKey(TAddonType.Details))
          ((ToolStripMenuItem)items[0]).Checked = List.Dict[TAddonType.Details].Visible;
        else
          ((ToolStripMenuItem)items[0]).Checked = false;
		}
		
		/// <internalonly/>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PerformResize()
		{
			FAPSIMPLEListScrollable.ResizeCall();
		}
		
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PivotPanelModificators(TAddonType aType)
    {
      // Flips the flag, for example from false to true, and writes it to the analysis dock panel's
      // ModificatorsSettings list as well. Grid.OLAPDockPanel must be a TOLAPDockAnalysis or the
      // cast throws.
      bool visible = !(List.Dict[aType].Visible);
      this.List.Dict[aType].Visible = visible;
      ((SydeMex.WinForms.Analysis.TOLAPDockAnalysis)Grid.OLAPDockPanel).ModificatorsSettings.List.Dict[aType].Visible = visible;
      this.List.Dict[aType].Visible = visible;
      this.PerformResize();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadContextMenu(ContextMenuStrip cm)
    {
      // The Grid getter dereferences aplist, so this early return keeps the next line from
      // throwing.
      if (aplist == null)
        return;

      TOLAPControlGeneral grid = this.Grid;
    }
		/// <summary>OLAPControl to which the TDockModificatorSettings is bound.</summary>
		public TOLAPControlGeneral Grid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return aplist.Grid; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Null and re-assigning the current grid are ignored, so the children are cleared
				// and rebuilt only for a different grid.
				if (value == null)
					return;

				if (aplist != null && 
						value == aplist.Grid
						)
					return;
					
				this.Controls.Clear();

				InitPanel(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitPanel(TOLAPControlGeneral grid)
		{
			this.SuspendLayout();
			this.AutoScroll = false;

			// Takes the settings variant of the list for this grid in place of the constructor's
			// placeholder.
			TAPSIMLEListAddons list = TAPSIMLEListAddons.GetListChangerSettings(grid);
			aplist = list;

			FAPSIMPLEListScrollable = new TScrollablePivotList(aplist);
			FAPSIMPLEListScrollable.Parent = this;
			FAPSIMPLEListScrollable.Dock = DockStyle.Fill;

			// With Dock None the list keeps its own size inside the scroll container rather than
			// being stretched.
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
		Control IMediator.Item
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.FAPSIMPLEListScrollable; }
		}
		/// <summary>
		/// Reports extracted when the container's parent is not this window. Setting true detaches
		/// it, and setting false puts it back here.
		/// </summary>
		bool IMediator.IsExtracted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.FAPSIMPLEListScrollable.Parent != this; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.FAPSIMPLEListScrollable.Parent = value ? null : this; }
		}
		/// <summary>
		/// Identifies this mediator as the settings panel, not the plain modifier panel.
		/// </summary>
		TPivotTypeInner IMediator.PanelType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return TPivotTypeInner.ModificatorsSettings; }
		}
		/// <summary>
		/// These handlers map Color, Size, Shape and Details to PivotPanelModificators.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TDockModificatorSettings_Click(object sender, EventArgs e)
		{
			PivotPanelModificators(TAddonType.Color);
		}
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TDockModificatorSettings_Click1(object sender, EventArgs e)
		{
			PivotPanelModificators(TAddonType.Size);
		}
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TDockModificatorSettings_Click2(object sender, EventArgs e)
		{
			PivotPanelModificators(TAddonType.Shape);
		}
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TDockModificatorSettings_Click3(object sender, EventArgs e)
		{
			PivotPanelModificators(TAddonType.Details);
		}

		TAPSIMLEListAddons aplist;
		TScrollablePivotList FAPSIMPLEListScrollable;
	}
}
