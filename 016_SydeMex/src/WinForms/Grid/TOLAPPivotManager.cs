/*
 * Builds the right-click menus of an OLAP pivot grid and of its pivot-panel items, and wires each
 * menu item's Click to an action on the grid, its cell set, a measure, a level or the drag-droper.
 * Each override calls the base implementation first (the caption and filter menus call it last),
 * so its items sit before or after the shared ones. The axis layout given to the constructor
 * decides which colour items are checked and enabled in the measure menu. Checked and enabled
 * states are read when the menu is built, and the handlers act when clicked, mostly by rebuilding
 * the cell set or re-pivoting the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using SydeMex.Common;

using SydeMex.WinForms.GridChart;


namespace SydeMex.WinForms.Grid
{
	/// <summary>
	/// Binds the generic pivot manager to the OLAP grid control and its drag-droper, and adds
	/// OLAP-specific menus (cube actions, paging, info attributes, colour axes).
	/// </summary>
	internal class TOLAPPivotManager : TPivotManager<TOLAPControlGeneral, TOLAPDragDroper>
	{
		/// <summary>
		/// Axis layout whose background and foreground colour items and hierarchy flags drive the
		/// colour entries of the measure menu.
		/// </summary>
		private IVM_ForeAxisLayout VM_GridAxisLayout;
		
		public TOLAPPivotManager(TOLAPControlGeneral AGrid, TOLAPDragDroper aDragDroper, 
			IVM_ForeAxisLayout aVM_GridAxisLayout) : base (AGrid, aDragDroper)
		{
			VM_GridAxisLayout = aVM_GridAxisLayout;
		}
		
		/// <summary>
		/// Exposes the same layout object that the constructor stored.
		/// </summary>
		internal IVM_ForeAxisLayout VM_AxisLayoutGrid
		{
			get
			{
				return VM_GridAxisLayout;
			}
		}
		
		internal void RemoveDragDropMethods(object item)
		{
			
		}
		
		/// <summary>
		/// Builds the cell popup in this order: base items, then data-cell items, member-cell
		/// paging, and last the cube actions attached to the cell.
		/// </summary>
		internal override void FillPopupMenu(ICell ACell, ContextMenuStrip APopupMenu)
		{
			base.FillPopupMenu(ACell, APopupMenu);
			
			var idc = ACell as IDataCell;
			
			if((ACell.CellType == TCellType.ctData))
				PopupMenu_DataCells(APopupMenu, idc);
			
			IMemberCell imc = ACell as IMemberCell;
			
			if(imc != null)
				PopupMenu_MemberCells(APopupMenu, imc);
			
			// The separator and the cube actions are added only when the cell has at least one
			// action.
			if((ACell.CubeActions != null) && (ACell.CubeActions.Count > 0))
			{
				AddSeparator(APopupMenu);
				
				if(ACell.CubeActions != null)
					foreach(TCubeAction act in ACell.CubeActions)
				{
					switch(act.ActionType)
					{
						case TCubeActionType.caURL:
							ToolStripMenuItem actTsmi = new ToolStripMenuItem(act.Caption);
							// Each iteration gets its own foreach variable, so every item opens
							// its own action's expression rather than the last one's.
							actTsmi.Click += delegate(object a, EventArgs b) {OpenActionUrl(act.Expression);};
							APopupMenu.Items.Add(actTsmi);
							break;
						case TCubeActionType.caRowset:
						case TCubeActionType.csDrillthrough:
							// Rowset and drillthrough actions appear only on data cells and only
							// while the grid allows drilling; action types not handled here add
							// nothing.
							if((ACell.CellType == TCellType.ctData) && Grid.AllowDrilling)
							{
								ToolStripMenuItemGridAction tmi = new ToolStripMenuItemGridAction(act.Caption, (IDataCell)ACell, act);
								tmi.Click += dr_ItemClick;
								APopupMenu.Items.Add(tmi);
							}
							break;
					}
				}
			}
		}
		
		/// <summary>
		/// Launches the expression only if it parses as an absolute http or https URI; relative
		/// paths, other schemes and unparsable text are ignored without any message.
		/// </summary>
		private static void OpenActionUrl(string expression)
		{
			Uri uri;
			if(Uri.TryCreate(expression, UriKind.Absolute, out uri) &&
			   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
				Process.Start(uri.AbsoluteUri);
		}
		
		/// <summary>
		/// Adds value sorting, filter, show-as, intelligence and drillthrough items for a data
		/// cell.
		/// </summary>
		private void PopupMenu_DataCells(ContextMenuStrip APopupMenu, IDataCell ACell)
		{
			ToolStripMenuItemGrid tmi = new ToolStripMenuItemGrid();
			APopupMenu.Items.Add(tmi);
			tmi.Text = RadarUtils.GetResStr("rspSortAscending");
			// Ascending or descending is radio-checked only when some column is value-sorted
			// (index 0 or more) in that direction; the no-sorting item is checked when the index
			// is -1.
			if((CellSet.ValueSortedColumn >= 0) && (CellSet.ValueSortingDirection == TValueSortingDirection.sdAscending))
				tmi.RadioCheck = true;
			tmi.Click += PMSortAsc;
			
			tmi = new ToolStripMenuItemGrid();
			APopupMenu.Items.Add(tmi);
			tmi.Text = RadarUtils.GetResStr("rspSortDescending");
			if((CellSet.ValueSortedColumn >= 0) && (CellSet.ValueSortingDirection == TValueSortingDirection.sdDescending))
				tmi.RadioCheck = true;
			tmi.Click += PMSortDesc;
			
			tmi = new ToolStripMenuItemGrid();
			APopupMenu.Items.Add(tmi);
			tmi.Text = RadarUtils.GetResStr("rspSortAbsence");
			tmi.Click += PMSortAbsence;
			tmi.RadioCheck = (CellSet.ValueSortedColumn == -1);
			
			// Filter and show-as entries need the cell address to carry a measure; without one
			// only sorting, intelligence and drillthrough items are added.
			TMeasure measure = ACell.Address.Measure;
			if(measure != null)
			{
				if(ACell.RowMember != null)
				{
					IMemberCell mc = ACell.RowMember;
					mc = mc.HierarchyMemberCell;
					if((mc != null) && (mc.Member != null))
					{
						string levelName = null;
						// An MDX level name is looked up only when the member has a cube member
						// with a non-negative level index; otherwise null is passed on.
						if((mc.Member.CubeMember != null) && (mc.Member.CubeMember.FMDXLevelIndex >= 0))
							levelName = mc.Member.CubeMember.ParentLevel.Hierarchy.FMDXLevelNames[mc.Member.CubeMember.FMDXLevelIndex];
						FillFilterMenu(mc.Member.Level, levelName, measure, APopupMenu);
					}
				}
				
				AddSeparator(APopupMenu.Items);
				
				ToolStripMenuItem showAs = Grid.InstanceFabrica.GetToolStripMenuItem();
				APopupMenu.Items.Add(showAs);
				showAs.Text = RadarUtils.GetResStr("repShowAs");
				showAs.Image = fbmpShowModes;
				// Layout of the submenu is suspended while one item per show mode is added, and
				// resumed after the loop.
				showAs.DropDown.SuspendLayout();
				for(int i = 0; i < measure.ShowModes.Count; i++)
				{
					ToolStripMenuItem sm = Grid.InstanceFabrica.GetToolStripMenuItem();
					showAs.DropDownItems.Add(sm);
					sm.Text = measure.ShowModes[i].Caption;
					// The item keeps its show mode in Tag, and Checked mirrors that mode's
					// visibility when the menu opens.
					sm.Tag = measure.ShowModes[i];
					sm.Checked = measure.ShowModes[i].Visible;
					sm.Image = measure.ShowModes[i].Bitmap;
					sm.Click += PMShowAs;
				}
				showAs.DropDown.ResumeLayout();
			}
			
			FillIntelligenceMenu(APopupMenu, ACell.Address);
			
			// The drillthrough submenu is offered only in grid cellset mode.
			if(Grid.CellsetMode == TCellsetMode.cmGrid)
				RadarUtils.FillDrillthroughMenu(ACell, APopupMenu, () => Grid.InstanceFabrica.GetToolStripMenuItem());
		}
		
		/// <summary>
		/// Adds one checkable item that shows the grid's current paging flag and flips it on click.
		/// </summary>
		private void PopupMenu_MemberCells(ContextMenuStrip APopupMenu, IMemberCell ACell)
		{
			ToolStripMenuItem tmi_pagingMemberCells = new ToolStripMenuItem(RadarUtils.GetResStr("rsAllowPaging"));
			tmi_pagingMemberCells.Checked = Grid.AllowPaging;
			tmi_pagingMemberCells.Click += delegate(object sender_, EventArgs e_){ this.Grid.AllowPaging = !this.Grid.AllowPaging; };
			APopupMenu.Items.Add(tmi_pagingMemberCells);
		}
		
		// заполнить команды для группы страниц
		internal List<Command> GetCommandsForPageCell(IMemberCell imembercell)
		{
			// Page size comes from the pager settings of the cell's level; a size of 0 returns an
			// empty list, which also avoids dividing by zero below.
			int PageSize = imembercell.Level.Level.PagerSettings.LinesInPage;
			List<Command> list = new List<Command>();
			
			if(PageSize == 0)
			{
				return list;
			}
			
			// Rounds up so a partial last page counts: 25 siblings with 10 lines per page give
			// 2.5, so 3 pages.
			int PagesCount = Convert.ToInt32(Math.Ceiling(imembercell.SiblingsCount * 1.0 / PageSize));
			
			// Five commands are built in a fixed order: first, previous, an edit entry, next,
			// last. Pages are numbered from 1, so first and previous are enabled only above page
			// 1.
			Command c = new Command(RadarUtils.GetResStr("rsPageFirst"));
			c.ToolTip = c.Text;
			c.Image = TCommonWF.GetResBitmap("PageFirst");
			c.IsEnabled = (imembercell.CurrentPage > 1);
			c.Action = delegate(){imembercell.PageTo(1);};
			list.Add(c);
			
			c = new Command(RadarUtils.GetResStr("rsPagePrevios"));
			c.ToolTip = c.Text;
			c.IsEnabled = (imembercell.CurrentPage > 1);
			c.Image = TCommonWF.GetResBitmap("PagePrior");
			c.Action = delegate(){ imembercell.PageTo(imembercell.CurrentPage-1);};
			list.Add(c);
			
			// The middle entry is always enabled but has no image and no action of its own.
			c = new Command(RadarUtils.GetResStr("rsPageEditDot"));
			c.ToolTip = c.Text;
			c.IsEnabled = true;
			c.Action = null;
			list.Add(c);
			
			c = new Command(RadarUtils.GetResStr("rsPageNext"));
			c.ToolTip = c.Text;
			c.Image = TCommonWF.GetResBitmap("PageNext");
			// Next and last are enabled only before the last page; with 3 pages and CurrentPage 3
			// both are disabled.
			c.IsEnabled = (imembercell.CurrentPage < PagesCount);
			c.Action = delegate(){imembercell.PageTo(imembercell.CurrentPage+1);};
			list.Add(c);
			
			c = new Command(RadarUtils.GetResStr("rsPageLast"));
			c.ToolTip = c.Text;
			c.Image = TCommonWF.GetResBitmap("PageLast");
			c.IsEnabled = (imembercell.CurrentPage < PagesCount);
			// The page count is captured when the list is built, so "last" jumps to the count
			// computed at that moment.
			c.Action = delegate(){imembercell.PageTo(PagesCount);};
			list.Add(c);
			
			return list;
		}
		
		/// <summary>
		/// Click handler for cube-action items; it casts the sender to the grid-action item type,
		/// which is the only type it is attached to here.
		/// </summary>
		private void dr_ItemClick(object Sender, EventArgs e)
		{
			ToolStripMenuItemGridAction tmi = (ToolStripMenuItemGridAction)Sender;
			
			switch(tmi._Act.ActionType)
			{
				case TCubeActionType.caRowset:
				case TCubeActionType.csDrillthrough:
					// The result table is wrapped in a DataSet because the drillthrough event
					// receives the set, while the built-in dialog binds the table directly.
					DataSet table = new DataSet();
					DataTable dtmp = new DataTable();
					table.Tables.Add(dtmp);
					
					try
					{
						tmi._Cell.Drillthrough(dtmp, tmi._Act.Expression);
						
						// If the grid reports a drillthrough handler, the data is passed to it;
						// otherwise a modal dialog titled with the item's text shows the rows.
						if(Grid.PresentDrillthrough())
						{
							DrillthroughActionArgs arg = new DrillthroughActionArgs(table);
							Grid.Drillthrough(arg);
						}
						else
						{
							TfmDrillthrough drt = new TfmDrillthrough();
							drt.Text = "Action " + tmi.Text;
							
							drt.DataSource = dtmp;
							drt.ShowDialog();
						}
					}
					catch(Exception ex)
					{
						// Any failure from the query or the display is shown in a message box
						// instead of propagating out of the click.
						MessageBox.Show(ex.Message, "Action error");
					}
					break;
			}
		}
		
		/// <summary>
		/// Extends the pivot-panel menu of a measure item with colour, values, move-to-values and
		/// remove-to-tree entries.
		/// </summary>
		internal override void FillContextMenuForMeasure(ContextMenuStrip AMenu, IAPDragItem AItem)
		{
			base.FillContextMenuForMeasure(AMenu, AItem);
			
			TMeasure measure = TryConvertToMeasure(AItem.Data);
			// Items whose data is not a measure get only the base entries.
			if(measure == null) return;
			
			// Colour and values entries are offered only for items outside the tree panel.
			if(AItem.PanelType != TPivotPanelType.pptTree)
			{
				AddSeparator(AMenu.Items);
				
				ToolStripMenuItem tsmi = Grid.InstanceFabrica.GetToolStripMenuItem();
				tsmi.Image = null;
				tsmi.Text = RadarUtils.GetResStr("rsBackColor");
				tsmi.Checked = VM_GridAxisLayout.ColorBackAxisItem != null && VM_GridAxisLayout.ColorBackAxisItem.UniqueName == measure.UniqueName;
				// Background colouring by a measure is unavailable while a hierarchy holds the
				// background.
				tsmi.Enabled = !VM_GridAxisLayout.HierarchyBackgrounded;
				// Clicking the checked item passes null to clear the colour axis; clicking an
				// unchecked one assigns this measure. The same rule applies to the foreground item
				// below.
				TMeasure mb = tsmi.Checked ? null : measure;
				tsmi.Click += delegate(object s, EventArgs e) {
					Grid.Pivoting_Inner(mb, TLayoutArea.laColor);
				};
				AMenu.Items.Add(tsmi);
			
				tsmi = Grid.InstanceFabrica.GetToolStripMenuItem();
				tsmi.Image = null;
				tsmi.Text = RadarUtils.GetResStr("rsForeColor");
				tsmi.Checked = VM_GridAxisLayout.ColorForeAxisItem != null && VM_GridAxisLayout.ColorForeAxisItem.UniqueName == measure.UniqueName;
				// Foreground colouring is enabled only while no measure holds it, so another
				// measure has to be cleared first; the checked measure's own item stays
				// enabled so it can be cleared.
				tsmi.Enabled = !VM_GridAxisLayout.HierarchyForegrounded && (VM_GridAxisLayout.ColorForeAxisItem == null || tsmi.Checked);
				TMeasure mf = tsmi.Checked ? null : measure;
				tsmi.Click += delegate(object s, EventArgs e) {
					Grid.Pivoting_Inner(mf, TLayoutArea.laColorFore);
				};
				AMenu.Items.Add(tsmi);
				
				tsmi = Grid.InstanceFabrica.GetToolStripMenuItem();
				tsmi.Image = null;
				tsmi.Text = RadarUtils.GetResStr("rsValues");
				tsmi.Checked = measure.Visible;
				// Toggles the measure's visibility in the values area; Checked shows its state
				// when the menu was built.
				tsmi.Click += delegate(object s, EventArgs e) { measure.Visible = ! measure.Visible; };
				AMenu.Items.Add(tsmi);
			}
			
			// The move-to-values entry is added only when the measure is not already present, and
			// inserts it after the existing measures.
			if(!PresentMeasure(measure))
			{
				AddSeparator(AMenu.Items);
				
				ToolStripMenuItem mi = Grid.InstanceFabrica.GetToolStripMenuItem();
				mi.Image = TCommonWF.GetResBitmap("PivotGrid");
				mi.Text = RadarUtils.GetResStr("rep_MoveMeasureToValues");
				mi.Click += delegate(object a, EventArgs b) { this.DragDroper.InsertMeasureLast(AItem.Data); };
				AMenu.Items.Add(mi);
			}
			
			// Removing to the tree is offered only outside the tree panel and passes the panel the
			// item came from.
			if(AItem.PanelType != TPivotPanelType.pptTree)
			{
				AddSeparator(AMenu.Items);
				ToolStripMenuItem mi = Grid.InstanceFabrica.GetToolStripMenuItem();
				mi.Image = TCommonWF.GetResBitmap("PivotTree");
				mi.Text = RadarUtils.GetResStr("repRemoveToTree");
				mi.Click += delegate(object a, EventArgs b) { this.DragDroper.RemoveMeasure(measure, AItem.PanelType); };
				AMenu.Items.Add(mi);
			}
		}
		
		/// <summary>
		/// Adds nothing beyond the base hierarchy menu.
		/// </summary>
		internal override void FillContextMenuForHierarchy(ContextMenuStrip menu, IAPDragItem item)
		{
			base.FillContextMenuForHierarchy(menu, item);
			return;
		}
		
		/// <summary>
		/// Puts three total-placement choices (first, last, hidden) ahead of the base caption items
		/// when the hierarchy allows changing totals.
		/// </summary>
		internal override void FillCaptionPopup(THierarchy H, ContextMenuStrip APopupMenu, ICell ACell)
		{
			var levelCell = ACell as ILevelCell;
			
			if(H.AllowChangeTotalAppearance)
			{
				AddSeparator(APopupMenu);
				
				ToolStripMenuItem totalAppearMenu = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rspSbtShowFirst"), 
				                                                                              new System.Drawing.Bitmap(16, 16), false);
				APopupMenu.Items.Add(totalAppearMenu);
				totalAppearMenu.MergeIndex = 0;
				
				// The check marks read the level's current total appearance, while the clicks set
				// it on the level's hierarchy.
				if(levelCell.Level.TotalAppearance == TTotalAppearance.taFirst)
					totalAppearMenu.Checked = true;
				
				totalAppearMenu.Click += delegate(object a, EventArgs e){ levelCell.Level.FHierarchy.TotalAppearance = TTotalAppearance.taFirst; };
				
				totalAppearMenu = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rspSbtShowLast"), null, false);
				APopupMenu.Items.Add(totalAppearMenu);
				totalAppearMenu.MergeIndex = 0;
				
				if(levelCell.Level.TotalAppearance == TTotalAppearance.taLast)
					totalAppearMenu.Checked = true;
				
				totalAppearMenu.Click += delegate(object a, EventArgs e){ levelCell.Level.FHierarchy.TotalAppearance = TTotalAppearance.taLast; };
				
				totalAppearMenu = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rspSbtDontShow"), null, false);
				APopupMenu.Items.Add(totalAppearMenu);
				totalAppearMenu.MergeIndex = 0;
				
				if(levelCell.Level.TotalAppearance == TTotalAppearance.taInvisible)
					totalAppearMenu.Checked = true;
				
				totalAppearMenu.Click += delegate(object a, EventArgs e){ levelCell.Level.FHierarchy.TotalAppearance = TTotalAppearance.taInvisible; };

				AddSeparator(APopupMenu);
			}
			
			base.FillCaptionPopup(H, APopupMenu, ACell);
		}
		
		/// <summary>
		/// When the cube level has info attributes, adds two submenus, one for showing them as
		/// report columns and one for showing them as tooltips, before the base filter entries.
		/// </summary>
		internal override void FillFilterMenu(TLevel level, string MDXLevelName, TMeasure measure, 
		                                      System.Windows.Forms.ContextMenuStrip popupMenu, ref System.Windows.Forms.ToolStripItem tsmReset, 
		                                      ref System.Windows.Forms.ToolStripItem tsmFilter1, ref System.Windows.Forms.ToolStripItem tsmFilter2, 
		                                      ref System.Windows.Forms.ToolStripItem tsmFilter3)
		{
			if(level.CubeLevel != null)
			{
				var ii = level.CubeLevel.InfoAttributes;
				
				if(ii.Count > 0)
				{
					AddSeparator(popupMenu);
					// Every handler below rebuilds the cell set after changing an attribute so the
					// grid shows the new display mode.
					System.Action rebuild = () => {Grid.CellSet.Rebuild();};
					
					ToolStripMenuItem root = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsShowPropertiesReport"), null, false);
					
					// Show-all and hide-all entries are added only when there are at least two
					// attributes; with a single attribute its own item is enough.
					if(ii.Count > 1)
					{
						ToolStripMenuItem elem = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsShowAllProperties"), null, false);
						root.DropDownItems.Add(elem);
						elem.Click += delegate(object s1, EventArgs e) { ii.ForEach(x => {x.IsDisplayModeAsColumn = true;}); rebuild();};
						
						elem = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsHideAllProperties"), null, false);
						root.DropDownItems.Add(elem);
						elem.Click += delegate(object s1, EventArgs e) { ii.ForEach(x => {x.IsDisplayModeAsColumn = false;}); rebuild();};
						
						AddSeparator(root.DropDownItems);
					}
					
					foreach(TInfoAttribute tmp_ia in ii)
					{
						string capt = tmp_ia.DisplayName;
						
						var mi = Grid.InstanceFabrica.GetToolStripMenuItem(capt, null, false);
						mi.Checked = tmp_ia.IsDisplayModeAsColumn;
						// The handler sets the flag to the opposite of the item's Checked state at
						// click time, which matches the attribute's state when the menu was built.
						mi.Click += delegate(object s1, EventArgs e){tmp_ia.IsDisplayModeAsColumn = !mi.Checked; rebuild();};
						
						root.DropDownItems.Add(mi);
					}
					
					popupMenu.Items.Add(root);
					
					// Second submenu, built the same way but for tooltip display instead of column
					// display.
					root = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsShowPropertiesTooltip"), null, false);
					
					if(ii.Count > 1)
					{
						ToolStripMenuItem elem = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsShowAllProperties"), null, false);
						root.DropDownItems.Add(elem);
						elem.Click += delegate(object s, EventArgs e) { ii.ForEach(x => {x.IsDisplayModeAsTooltip = true;}); rebuild();};
						
						elem = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsHideAllProperties"), null, false);
						root.DropDownItems.Add(elem);
						elem.Click += delegate(object s, EventArgs e) { ii.ForEach(x => {x.IsDisplayModeAsTooltip = false;}); rebuild();};
						
						AddSeparator(root.DropDownItems);
					}
					
					foreach(TInfoAttribute tmp_ia in ii)
					{
						string capt = tmp_ia.DisplayName;
						
						var mi = Grid.InstanceFabrica.GetToolStripMenuItem(capt, null, false);
						mi.Checked = tmp_ia.IsDisplayModeAsTooltip;
						mi.Click += delegate(object s1, EventArgs e){tmp_ia.IsDisplayModeAsTooltip = !mi.Checked; rebuild();};
						
						root.DropDownItems.Add(mi);
					}
					
					popupMenu.Items.Add(root);
					
					AddSeparator(popupMenu);
				}
			}
			
			// The base filter entries follow the property submenus, and the reference parameters
			// are passed straight through.
			base.FillFilterMenu(level, MDXLevelName, measure, popupMenu, ref tsmReset, ref tsmFilter1, ref tsmFilter2, ref tsmFilter3);
		}
		
		/// <summary>
		/// A null key applies the mode to every attribute; otherwise only the attribute found by
		/// that key changes. Either way the cell set is rebuilt afterwards.
		/// </summary>
		private void ShowApply(TInfoAttributes ia, string key, AttributeDispalyMode mode)
		{
			if(key == null)
			{
				foreach(var tmp_ia in ia)
					tmp_ia.DisplayMode = mode;
			}
			else
				ia.Find(key).DisplayMode = mode;
			
			Grid.CellSet.Rebuild();
		}
		
		
		/// <summary>
		/// After the base wiring, place-box changer items are registered as drag candidates and
		/// receive drag-over and drop handlers that the converter builds for this grid.
		/// </summary>
		internal override void AssignedDragDropMethods(TAPSIMPLEList AItem)
		{
			base.AssignedDragDropMethods(AItem);
			
			TAddonPlaceBoxChanger iaddon = AItem as TAddonPlaceBoxChanger;
			
		    if(iaddon != null)
		    {
				AddToDragCandidateList(AItem);
				DoAssingHandlers(AItem, OLAPToVM_AxisConverter.GetDragOverChanger(Grid), OLAPToVM_AxisConverter.GetDragDropChanger(Grid));
		    }
		}
	}
}
