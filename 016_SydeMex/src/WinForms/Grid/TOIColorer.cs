/*
 * Builds a small WinForms panel for the grid that shows a conditional-formatting drop-down button
 * and statistics (average, count, maximum, minimum, sum) for the grid's current selection. Show
 * refreshes the button's drop-down through GetItemMainMenu, computes selection statistics into the
 * cell pool and adds one label per active statistic; a timer tick then puts the button at the top
 * of the tool strip. FillItemsLIST rebuilds the shared menuItems list from the grid's
 * ConditionalFormat options, and GetItemMainMenu and GetItemPopupMenu copy that list into their
 * drop-downs. The cell pool keeps the applied actions, and the resize, export and reset methods
 * keep bar actions sized to the cells they cover.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	/// <summary>
	/// Created through the public constructor that takes the grid; the private constructor it
	/// chains to creates the timer, tool strip, pool and lists that the other members rely on.
	/// </summary>
	internal class TOIColorer : System.Windows.Forms.UserControl
		{
		private ContextMenuStrip contextMenu;
		private TOICellsPool cellsPool;
		private TInternalGrid grid;
		/// <summary>
		/// Delays showing the formatting button: Show starts it, and the first tick inserts the
		/// button, resizes the panel and stops it.
		/// </summary>
		private System.Windows.Forms.Timer showTimer;
		private ToolStrip tsMenu;
		private ToolStripDropDownButton tsbtnOI;
		private List<TOIColorerInfo> colorerItems;
		private ToolStripContainer toolStripContainer;
		/// <summary>
		/// Taken from the grid at construction and set to null on dispose; ColorerOptions reads the
		/// grid's current value instead of this field.
		/// </summary>
		private TConditionalFormat conditionalFormat;
		/// <summary>
		/// The selection-mode submenu from the latest FillItemsLIST run; SelectionModeItem_Click
		/// walks its items to move the check mark.
		/// </summary>
		private ToolStripMenuItem selectModeMenu;

		internal List<TOIColorerInfo> ListOIColorerItems
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
		    {
		    	return colorerItems;
		    }
		}

		internal TInternalGrid Grid
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
		    {
		    	return grid;
		    }
		}

		internal TOICellsPool OICellPool
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
		    {
		    	return cellsPool;
		    }
		}
		/// <summary>
		/// Root items of the formatting drop-down. FillItemsLIST refills it, and both menu getters
		/// add these same item instances to their own drop-downs.
		/// </summary>
		private List<ToolStripItem> menuItems = new List<ToolStripItem>();
		/// <summary>
		/// The timer handler is attached before the controls exist, but the timer does not run
		/// until Show starts it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private TOIColorer()
			{
			showTimer = new System.Windows.Forms.Timer();
			showTimer.Tick += new System.EventHandler(ShowTimer_Tick);
			InitializeComponent();
			contextMenu = new ContextMenuStrip();

			// The pool gets this control as its owner; its ApplySelected event hides the panel and
			// returns the grid to normal state.
			cellsPool = new TOICellsPool(this);
			cellsPool.OnApplySelected += new System.EventHandler(CellsPool_ApplySelected);
			colorerItems = new List<TOIColorerInfo>();
			commands = new List<TConditionalCommand>();
			this.VisibleChanged += new EventHandler(TOIColorer_VisibleChanged);
			// Layout is suspended while the button image is set, then resumed and performed once
			// for both the tool strip and this control.
			tsMenu.SuspendLayout();
			this.SuspendLayout();
			tsbtnOI.Image = TCommonGrid.GetResBitmap("ConditionalFormat");
			tsMenu.ResumeLayout(false);
			tsMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

			this.LocationChanged += new EventHandler(TOIColorer_LocationChanged);
			}

		/// <summary>
		/// Places the tool strip in the left panel of a ToolStripContainer that fills the control;
		/// the top, right and bottom panels are hidden, so the strip lays its items out vertically
		/// in the left panel.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void InitializeComponent()
			{
			tsMenu = new ToolStrip();
			tsbtnOI = new ToolStripDropDownButton("Conditional Formatting");

			toolStripContainer = new ToolStripContainer();

			toolStripContainer.LeftToolStripPanel.SuspendLayout();
			toolStripContainer.SuspendLayout();

			this.SuspendLayout();
			//tsMenu
			this.tsMenu.Dock = System.Windows.Forms.DockStyle.None;
			this.tsMenu.GripMargin = new System.Windows.Forms.Padding(0);
			this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsMenu.Location = new Point(0, 3);
			this.tsMenu.Name = "tsMenu";
			this.tsMenu.Size = new System.Drawing.Size(26, 50);
			this.tsMenu.TabIndex = 1;
			//tsbtnOI
			this.tsbtnOI.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			this.tsbtnOI.ImageTransparentColor = System.Drawing.Color.Magenta;

			this.tsbtnOI.Name = "tsbtnOI";
			this.tsbtnOI.Size = new Size(90, 4);
			this.tsbtnOI.Text = "Mind format";
			//toolStripContainer1
			// toolStripContainer1.BottomToolStripPanel
			this.toolStripContainer.BottomToolStripPanelVisible = false;
			// toolStripContainer1.ContentPanel
			this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(9, 36);
			this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			// toolStripContainer1.LeftToolStripPanel
			this.toolStripContainer.LeftToolStripPanel.Controls.Add(this.tsMenu);
			this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer.Name = "toolStripContainer1";
			// toolStripContainer1.RightToolStripPanel
			this.toolStripContainer.RightToolStripPanelVisible = false;

			this.toolStripContainer.Size = new System.Drawing.Size(35, 36);
			this.toolStripContainer.TabIndex = 2;
			this.toolStripContainer.Text = "toolStripContainer1";
			this.toolStripContainer.TopToolStripPanelVisible = false;

			// TOIColorer
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.Transparent;

			this.Controls.Add(this.toolStripContainer);
			this.Name = "TOIColorer";

			this.Size = new System.Drawing.Size(35, 36);
			this.Margin = new Padding(0);
			this.toolStripContainer.LeftToolStripPanel.ResumeLayout(false);
			this.toolStripContainer.LeftToolStripPanel.PerformLayout();
			this.toolStripContainer.ResumeLayout(false);
			this.toolStripContainer.PerformLayout();
			this.ResumeLayout(false);
			}

		/// <summary>
		/// Formats a statistic with the grid's selection-info format string, passed for each of the
		/// three format slots of RadarUtils.InternalFormatValue.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private string FormatValue(object a, string b)
			{
			return RadarUtils.InternalFormatValue(a, this.Grid.VisualSettings.FormatStringSelectionInfo, this.Grid.VisualSettings.FormatStringSelectionInfo, this.Grid.VisualSettings.FormatStringSelectionInfo, "");
			}

		/// <summary>
		/// Replaces the control's context menu with one check item per selection command; each item
		/// carries its command in Tag and starts checked when the command is Active.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void FillContextMenu()
			{
			this.ContextMenuStrip = new ContextMenuStrip();

			foreach (var selectionCommand in selectionCommands)
				{
				var menuItem = new ToolStripMenuItem(selectionCommand.Name);
				menuItem.Click += new System.EventHandler(ContextMenuItem_Click);
				menuItem.Tag = selectionCommand;
				this.ContextMenuStrip.Items.Add(menuItem);
				menuItem.Checked = selectionCommand.Active;
				}
			}

		/// <summary>
		/// Toggles one statistic on or off from the context menu and adds or removes its label on
		/// the tool strip, resizing the panel to match.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void ContextMenuItem_Click(object a, System.EventArgs b)
			{
			// Values are refreshed first so a label created below shows the current statistics;
			// this indexes selectionCommands 0 to 4, so the list must already be built.
			UpdateSelectionValues();
			(a as System.Windows.Forms.ToolStripMenuItem).Checked = !(a as System.Windows.Forms.ToolStripMenuItem).Checked;

			var toolStripMenuItem = a as ToolStripMenuItem;
			TLikeExcelCommand command = toolStripMenuItem.Tag as TLikeExcelCommand;

			if (toolStripMenuItem.Checked)
				{
				// One item means only the formatting button is on the strip, so a separator is
				// placed before the first statistic label and the panel grows by 3 pixels.
				if (tsMenu.Items.Count == 1)
					{
					tsMenu.Items.Add(new ToolStripSeparator());
					this.Size = new Size(this.Width, Height + 3);
					}

				command.Active = true;
				// The lookup prevents a second label for the same command if it is already on the
				// strip.
				if (FindSelectionItem(command) == null)
					AddSelectionItem(command);
				}
			else
				{
				command.Active = false;
				ToolStripItem asToolStripItem = FindSelectionItem(command);
				if (asToolStripItem != null)
					{
					tsMenu.Items.Remove(asToolStripItem);
					// After removal the panel is sized from the tool strip itself, plus 2 pixels
					// of width and 4 of height.
					this.Size = new Size(tsMenu.Size.Width + 2, tsMenu.Size.Height + 4);
					}

				// Two items left means the button and its separator; the separator at index 1 is
				// dropped and the 3 pixels added for it are taken back.
				if (tsMenu.Items.Count == 2)
					{
					tsMenu.Items.RemoveAt(1);
					this.Size = new Size(this.Width, this.Height - 3);
					}
				}
			}

		/// <summary>
		/// Matches by reference on Tag, which AddSelectionItem sets to the command; returns null
		/// when no label for that command is on the strip.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private ToolStripItem FindSelectionItem(TLikeExcelCommand a)
			{
			return tsMenu.Items.OfType<ToolStripItem>().FirstOrDefault(x => x.Tag == a);
			}

		/// <summary>
		/// Builds the label and also stores its text on the command's FormattedValue.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private ToolStripLabel CreateSelectionLabel(TLikeExcelCommand a)
			{
			ToolStripLabel toolStripLabel = new ToolStripLabel
			{
				Margin = new Padding(2)
			};

			// Count is shown with the general numeric format, e.g. 12 cells gives "rsCount: 12";
			// every other statistic goes through the grid's selection-info format string.
			if (a.Commandtype == TCommandType.Count)
				a.FormattedValue = string.Format("{0}: {1:G}", a.Name, a.Value);
			else
				a.FormattedValue = string.Format("{0}: {1}", a.Name, FormatValue(a.Value, null));

			toolStripLabel.Text = a.FormattedValue;
			toolStripLabel.TextAlign = ContentAlignment.TopLeft;
			return toolStripLabel;
			}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void TOIColorer_VisibleChanged(object a, System.EventArgs b)
			{
			}

		/// <summary>
		/// Hooks this control to the grid's column resizing, the colour-scheme changes of the
		/// grid's ConditionalFormat and the AllowSelection setting; TOIColorer_Disposed unhooks all
		/// three.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public TOIColorer(TInternalGrid AGrid)
			: this()
			{
			grid = AGrid;
			grid.OnColumnResize += new TEventColumnResize(Grid_OnColumnResize);
			conditionalFormat = grid.VisualSettings.ConditionalFormat;

			ColorerOptions.OnColorColorSchemesChanged += new EventHandler(ColorerOptions_ColorSchemesChanged);
			this.Grid.VisualSettings.AllowSelectionChanged += new System.EventHandler(VisualSettings_AllowSelectionChanged);
			// The selection commands and context menu exist only while selection info is allowed;
			// VisualSettings_AllowSelectionChanged builds or clears them later.
			if (this.Grid.VisualSettings.AllowSelectionInfo)
				{
				CreateSelectionCommands();
				FillContextMenu();
				}

			this.Disposed += new System.EventHandler(TOIColorer_Disposed);
			}

		/// <summary>
		/// Unhooks the handlers attached in the constructor. A new delegate for the same target and
		/// method compares equal, so -= removes the original one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void TOIColorer_Disposed(object a, System.EventArgs b)
			{
			conditionalFormat = null;
			this.Grid.VisualSettings.AllowSelectionChanged -= new System.EventHandler(VisualSettings_AllowSelectionChanged);
			ColorerOptions.OnColorColorSchemesChanged -= new EventHandler(ColorerOptions_ColorSchemesChanged);
			// grid is cleared last because the lines above reach it through Grid and
			// ColorerOptions, both of which read the grid field.
			grid.OnColumnResize -= new TEventColumnResize(Grid_OnColumnResize);
			grid = null;
			}

		/// <summary>
		/// Turning selection info on rebuilds the commands and context menu; turning it off empties
		/// both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void VisualSettings_AllowSelectionChanged(object a, System.EventArgs b)
			{
			if (this.Grid.VisualSettings.AllowSelectionInfo)
				{
				CreateSelectionCommands();
				FillContextMenu();
				}
			else
				{
				if ((this.ContextMenuStrip != null))
					this.ContextMenuStrip.Items.Clear();

				// Emptying the list lets CreateSelectionCommands rebuild all five commands, with
				// fresh Active flags from the settings, the next time selection info is turned on.
				if ((selectionCommands != null))
					selectionCommands.Clear();
				}
			}

		/// <summary>
		/// A new colour scheme changes the command lists, so the whole menu tree is rebuilt.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void ColorerOptions_ColorSchemesChanged(object a, System.EventArgs b)
			{
			FillItemsLIST();
			}

		/// <summary>
		/// With a TConditionalAction as sender only that action's bars are resized; with any other
		/// sender every applied action is rechecked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void Grid_OnColumnResize(object sender, TEventColumnResizeArgs e)
			{
			TConditionalAction senderAction = sender as TConditionalAction;
			if (senderAction != null)
				{
				UpdateBarSizes(senderAction);
				}
			else
				{
				foreach (var action in OICellPool.MakedAction)
					{
					if ((e.Col != -1))
						{
						if ((e.Col < action.Rect.Left))
							{
							if ((e.Col > action.Rect.Right))
								continue;
							}
						}

					// Actions with zero width or zero height are skipped, so UpdateBarSizes is
					// only given a range with at least one cell.
					if ((action.Rect.Width != 0))
						{
						if ((action.Rect.Height != 0))
							UpdateBarSizes(action);
						}
					}
				}
			}

		/// <summary>
		/// For each applied bar action, finds the widest and narrowest column and the tallest and
		/// shortest row it covers in an exported two-dimensional cell layout, and hands those sizes
		/// to its bars.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void MaxMinFromExport(TCells2Dim Cells2Dim)
			{
			foreach (var makedAction in cellsPool.MakedAction)
				{
				if ((makedAction.ActionMaker as TActionMakerStats).ActionType != typeof(TOIActionBar))
					continue;
				if (makedAction.Actions.Count == 0)
					continue;

				// Max starts at 0 and min at int.MaxValue so the first mapped cell sets both; e.g.
				// inner widths 40 and 60 with one unmapped column give max 60 and min 40.
				Size maxCell = new Size(0, 0);
				Size minCell = new Size(int.MaxValue, int.MaxValue);

				for (int i = makedAction.Rect.Left; (i < makedAction.Rect.Right); i++)
					{
					// A result of -1 means the real column is absent from the export, and it is
					// left out of the range.
					int innerCol = Cells2Dim.RealColToInner(i);

					if ((innerCol != -1))
						{
						maxCell.Width = Math.Max(maxCell.Width, Cells2Dim.ColWidths[innerCol]);
						minCell.Width = Math.Min(minCell.Width, Cells2Dim.ColWidths[innerCol]);
						}
					}

				for (int j = makedAction.Rect.Top; (j < makedAction.Rect.Bottom); j++)
					{
					int innerRow = Cells2Dim.RealRowToInner(j);

					if ((innerRow != -1))
						{
						maxCell.Height = Math.Max(maxCell.Height, Cells2Dim.RowHeights[innerRow]);
						minCell.Height = Math.Min(minCell.Height, Cells2Dim.RowHeights[innerRow]);
						}
					}

				// If no column or row mapped, the int.MaxValue start would remain, so the minimum
				// falls back to 0.
				if (minCell.Width == int.MaxValue)
					minCell.Width = 0;
				if (minCell.Height == int.MaxValue)
					minCell.Height = 0;

				foreach (var action in makedAction.Actions)
					{
					TOIActionBar bar = action as TOIActionBar;
					// Bars are switched to the export sizes here; MaxMinFroGridReset switches them
					// back to grid mode.
					bar.UseinOLAPGrid = false;
					bar.MaxCell = maxCell;
					bar.MinCell = minCell;
					}
				}
			}

		/// <summary>
		/// Switches every bar of the applied bar actions back to grid mode without recomputing
		/// their sizes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void MaxMinFroGridReset()
			{
			foreach (var makedAction in cellsPool.MakedAction)
				{
				if ((makedAction.ActionMaker as TActionMakerStats).ActionType != typeof(TOIActionBar))
					continue;
				if (makedAction.Actions.Count == 0)
					continue;

				foreach (var action in makedAction.Actions)
					{
					var bar = action as TOIActionBar;
					if ((bar != null))
						bar.UseinOLAPGrid = true;
					}
				}
			}

		/// <summary>
		/// Computes the largest and smallest column width and row height inside the action's
		/// rectangle from the grid's own size arrays and gives them to each bar.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void UpdateBarSizes(TConditionalAction a)
			{
			if ((a.ActionMaker as TActionMakerStats).ActionType != typeof(TOIActionBar))
				return;
			if (a.Actions.Count == 0)
				return;

			Size maxCell, minCell;
			// Both extremes start from the top-left cell, so no sentinel is needed; e.g. widths
			// 50, 80 and 30 give a maximum of 80 and a minimum of 30.
			maxCell = new Size(grid.ColWidths[(a.Rect.Left)], grid.RowHeights[a.Rect.Top]);
			minCell = maxCell;

			for (int i = a.Rect.Left; (i < a.Rect.Right); i++)
				{
				maxCell.Width = Math.Max(maxCell.Width, grid.ColWidths[i]);
				minCell.Width = Math.Min(minCell.Width, grid.ColWidths[i]);
				}

			for (int j = a.Rect.Top; (j < a.Rect.Bottom); j++)
				{
				maxCell.Height = Math.Max(maxCell.Height, grid.RowHeights[j]);
				minCell.Height = Math.Min(minCell.Height, grid.RowHeights[j]);
				}

			foreach (var action in a.Actions)
				{
				TOIActionBar bar = action as TOIActionBar;
				// Marks the bars as sized from the grid rather than from an export.
				bar.UseinOLAPGrid = true;
				bar.MaxCell = maxCell;
				bar.MinCell = minCell;
				}
			}

		/// <summary>
		/// Refreshes the drop-down, clears the strip (the button included) and, when selection info
		/// is allowed, adds labels for the current statistics; the button itself comes back on the
		/// timer tick.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Show()
			{

			this.GetItemMainMenu();

			tsMenu.Items.Clear();
			if (this.Grid.VisualSettings.AllowSelectionInfo)
				{
				// Statistics must be computed before UpdateSelectionValues reads them from the
				// pool.
				CalculateStatistics();

				UpdateSelectionValues();

				AddActiveSelectionItems();

				// Calls the base Control.Show, because this method has the same name.
				base.Show();
				}
			// The timer is started whether or not selection info is allowed, so the button appears
			// about 1.1 seconds after each call.
			showTimer.Interval = 1100;
			showTimer.Start();
			}

		/// <summary>
		/// Shows the control, puts the formatting button first and, if statistic labels follow, a
		/// separator second, then sizes the panel and stops the timer so this runs once per Show.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void ShowTimer_Tick(object a, System.EventArgs b)
			{
			base.Show();
			tsMenu.Items.Insert(0, tsbtnOI);
			if ((tsMenu.Items.Count > 1))
				tsMenu.Items.Insert(1, new ToolStripSeparator());
			// The second assignment replaces this size: the panel ends up as wide as the tool
			// strip and as tall as the strip plus the item count plus 4 pixels.
			this.Size = new System.Drawing.Size(Math.Max(tsbtnOI.Width + 5, this.Width), this.Height + tsbtnOI.Size.Height + tsMenu.Items.Count);
			this.Size = new Size(tsMenu.Size.Width, tsMenu.Size.Height + tsMenu.Items.Count + 4);
			showTimer.Stop();
			}

		/// <summary>
		/// Adds a label for each statistic flagged Active; with none active the panel size is set
		/// to empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void AddActiveSelectionItems()
			{
			bool anyActive = false;
			for (int index = 0; (index < selectionCommands.Count); index++)
				{
				TLikeExcelCommand selectionCommand = selectionCommands[index];
				if (selectionCommand.Active)
					{
					AddSelectionItem(selectionCommand);
					anyActive = true;
					}
				}
			if ((!anyActive))
				this.Size = System.Drawing.Size.Empty;
			}

		/// <summary>
		/// The label's Tag is set to the command so FindSelectionItem can later find and remove it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void AddSelectionItem(TLikeExcelCommand a)
			{
			ToolStripLabel label = CreateSelectionLabel(a);
			tsMenu.Items.Add(label);
			label.Tag = a;
			// As in the timer tick, the next line overrides this size with the tool strip's own
			// size plus 4 pixels of height.
			this.Size = new System.Drawing.Size(Math.Max(label.Width + 5, this.Width), this.Height + label.Size.Height + tsMenu.Items.Count);
			this.Size = new Size(tsMenu.Size.Width, tsMenu.Size.Height + 4);
			}

		/// <summary>
		/// Builds the five statistic commands only when the list is null or empty, each starting
		/// active or not from its VisualSettings flag.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void CreateSelectionCommands()
			{
			if ((selectionCommands == null) || (selectionCommands.Count == 0))
				{
				selectionCommands = new List<TLikeExcelCommand>();
				// The order Average, Count, Max, Min, Sum must stay as it is, because
				// UpdateSelectionValues writes values by index 0 to 4.
				selectionCommands.Add(new TLikeExcelCommand("rsAverage", TCommandType.Average, this.Grid.VisualSettings.AllowSelectionInfoAverage, this.Grid.VisualSettings));
				selectionCommands.Add(new TLikeExcelCommand("rsCount", TCommandType.Count, this.Grid.VisualSettings.AllowSelectionInfoCount, this.Grid.VisualSettings));
				selectionCommands.Add(new TLikeExcelCommand("rsMax", TCommandType.Max, this.Grid.VisualSettings.AllowSelectionInfoMaximum, this.Grid.VisualSettings));
				selectionCommands.Add(new TLikeExcelCommand("rsMin", TCommandType.Min, this.Grid.VisualSettings.AllowSelectionInfoMinimum, this.Grid.VisualSettings));
				selectionCommands.Add(new TLikeExcelCommand("rsSumma", TCommandType.Sum, this.Grid.VisualSettings.AllowSelectionInfoSum, this.Grid.VisualSettings));
				}
			}

		/// <summary>
		/// Copies the pool's statistics into the commands by position; Statistics must be non-null
		/// and the list must hold all five commands.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void UpdateSelectionValues()
			{
			selectionCommands[0].Value = OICellPool.Statistics.Aver;
			selectionCommands[1].Value = OICellPool.Statistics.Count;
			selectionCommands[2].Value = OICellPool.Statistics.Max;
			selectionCommands[3].Value = OICellPool.Statistics.Min;
			selectionCommands[4].Value = OICellPool.Statistics.Sum;
			}

		/// <summary>
		/// Computes statistics for the grid's current selection by wrapping each selected cell in a
		/// TOICell and passing them all to one TActionMakerStats.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void CalculateStatistics()
			{
			// Cleared first, so when selection info is not allowed the pool is left with no
			// statistics.
			OICellPool.Statistics = null;
			if (this.Grid.VisualSettings.AllowSelectionInfo)
				{
				Rectangle selection = this.Grid.Selection;

				TConditionalAction action = new TConditionalAction(selection);
				// Goes column by column over the rectangle; e.g. a selection 2 columns wide and 3
				// rows high adds 6 cells.
				for (int col = this.Grid.Selection.X; (col < selection.Right); col++)
					{
					for (int row = selection.Y; (row < selection.Bottom); row++)
						{
						TOICell cell = new TOICell(col, row, this.Grid.CellSet);
						action.Add(cell);
						}
					}

				var stats = new TActionMakerStats(null, TFormatType.BackColor, 0);
				stats.MakeActionsFor(action);

				// The Aver, Count, Max, Min and Sum values that UpdateSelectionValues reads come
				// from this object.
				OICellPool.Statistics = stats;
				}
			}

		/// <summary>
		/// Stopping the timer stops a pending tick from showing the panel again after it was
		/// hidden.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void Reset()
			{
			this.Hide();
			showTimer.Stop();
			}

		/// <summary>
		/// Once the pool applies a selected command, the panel hides and the grid is set back to
		/// normal state.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void CellsPool_ApplySelected(object a, System.EventArgs b)
			{
			this.Hide();
			grid.GridState = TrsGridState.gsNormal;
			}

		/// <summary>
		/// Reads the grid's current ConditionalFormat on each access, so it requires grid to be
		/// set.
		/// </summary>
		public TConditionalFormat ColorerOptions
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
		    {
		    	return grid.VisualSettings.ConditionalFormat;
		    }
		}

		/// <summary>
		/// Creates the context-menu entry once through the grid's InstanceFabrica, then fills its
		/// drop-down from menuItems on each call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal ToolStripDropDownItem GetItemPopupMenu()
			{
			if (popupMenuItem == null)
				{
				popupMenuItem = grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_MindFormat"), TCommonGrid.GetResBitmap("ConditionalFormat"), false);
				// Removing before adding keeps a single MouseEnter subscription.
				popupMenuItem.MouseEnter -= MenuItem_MouseEnter;
				popupMenuItem.MouseEnter += MenuItem_MouseEnter;
				}
			// A ToolStripItem has only one owner at a time, so adding menuItems here moves them
			// out of the main button's drop-down; GetItemMainMenu moves them back.
			popupMenuItem.DropDownItems.Clear();

			foreach (ToolStripItem item in menuItems)
				{
				popupMenuItem.DropDownItems.Add(item);
				}

			return popupMenuItem;
			}
		private ToolStripDropDownItem popupMenuItem;

		/// <summary>
		/// Uses the tool strip's drop-down button as the main menu entry, builds the menu tree when
		/// menuItems is empty and moves menuItems into its drop-down.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal ToolStripDropDownItem GetItemMainMenu()
			{
			if (mainMenuItem == null)
				{
				mainMenuItem = tsbtnOI;
				// Attached only in the first-call branch, so the handler is added once.
				mainMenuItem.MouseEnter += MenuItem_MouseEnter;
				mainMenuItem.Text = RadarUtils.GetResStr("MF_MindFormat");
				mainMenuItem.Image = TCommonGrid.GetResBitmap("ConditionalFormat");
				mainMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				}

			// An empty list means the tree was never built; the pool is cleared before it is
			// built, as in ReFill.
			if ((menuItems == null) || !(menuItems.Any()))
				{
				OICellPool.ClearAll();
				FillItems();
				}
			
			mainMenuItem.DropDownItems.Clear();

			foreach (ToolStripItem item in menuItems)
				{
				mainMenuItem.DropDownItems.Add(item);
				}

			mainMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			// The button size is fixed after each refill at 29 by 20 pixels.
			mainMenuItem.Size = new Size(29, 20);

			return mainMenuItem;
			}
		private ToolStripDropDownItem mainMenuItem;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void FillItems()
			{
			FillItemsLIST();
			}

		/// <summary>
		/// Rebuilds the last-used submenu from the highest-rated indexes in LastUseIndexes, each
		/// shown as a copy of the matching entry in ListOIColorerItems.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void FillLastUsing()
			{
			// The submenu is visible only when at least one index is recorded; its separator
			// follows this through the handler set in FillItemsLIST.
			this._itemlastusing.Visible = (this.ColorerOptions.LastUseIndexes.Count > 0);

			// With last commands shown and nothing recorded there is nothing to list, so the old
			// entries are left and the method returns.
			if ((this.ColorerOptions.LastCommands != TShowMode.smHide) && (this.ColorerOptions.LastUseIndexes.Count == 0))
				return;

			this._itemlastusing.DropDownItems.Clear();
			// LastUseIndexes is disabled while the entries are built and enabled again at the end.
			this.ColorerOptions.LastUseIndexes.Enabled = false;

			List<TOIColorerInfo> lastInfos = new List<TOIColorerInfo>();

			foreach (var index in this.ColorerOptions.LastUseIndexes.GetMaxRating())
				{
				// Indexes at or beyond the end of ListOIColorerItems are skipped.
				if (index < this.ListOIColorerItems.Count)
					lastInfos.Add(this.ListOIColorerItems[index]);
				}

			foreach (var info in lastInfos)
				{
				TOIColorerManager manager = new TOIColorerManager(info.Pool, info.Command);
				manager.Assign(info);
				_itemlastusing.DropDownItems.Add(manager);
				}

			_itemlastusing.DropDownItems.Add(new ToolStripSeparator());

			ToolStripMenuItem clearItem = new ToolStripMenuItem(RadarUtils.GetResStr("MF_ClearList"));
			clearItem.Image = TCommon.GetResBitmap("clear");

			clearItem.Click += new EventHandler(ClearLastUsing_Click);

			_itemlastusing.DropDownItems.Add(clearItem);

			this.ColorerOptions.LastUseIndexes.Enabled = true;
			}

		/// <summary>
		/// Rebuilds the remove submenu: a remove-all entry, enabled only when actions exist, then
		/// one remover per applied action.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void FillMaked()
			{
			_itemmaked.DropDownItems.Clear();

			ToolStripMenuItem removeAllItem = new ToolStripMenuItem(RadarUtils.GetResStr("MF_AllAction"));
			removeAllItem.Image = TCommon.GetResBitmap("delgroup");
			removeAllItem.Click += new System.EventHandler(RemoveAll_Click);
			removeAllItem.Enabled = (OICellPool.MakedAction.Count > 0);
			_itemmaked.DropDownItems.Add(removeAllItem);
			if ((OICellPool.MakedAction.Count > 0))
				_itemmaked.DropDownItems.Add(new ToolStripSeparator());

			foreach (var makedAction in OICellPool.MakedAction)
				{
				TOIColorerRemover remover = new TOIColorerRemover(OICellPool, makedAction.Command);
				// The remover carries its action in Tag, which RemoverItem_Click passes to the
				// pool for deletion.
				remover.Tag = makedAction;
				remover.Click += new System.EventHandler(RemoverItem_Click);
				_itemmaked.DropDownItems.Add(remover);
				}
			}
		/// <summary>
		/// Recreated by each FillItemsLIST run; FillLastUsing and ClearLastUsing_Click work on the
		/// current instance.
		/// </summary>
		internal ToolStripMenuItem _itemlastusing;

		internal ToolStripMenuItem _itemthemes;

		/// <summary>
		/// Recreated by FillItemsLIST only while remove commands are shown.
		/// </summary>
		internal ToolStripMenuItem _itemmaked;
		/// <summary>
		/// Formatting commands built by the last FillItemsLIST run; they are disposed and replaced
		/// on every rebuild, and FindCommandAs searches them.
		/// </summary>
		private List<TConditionalCommand> commands;
		/// <summary>
		/// Selection statistic commands in the fixed order Average, Count, Max, Min, Sum; null
		/// until selection info is first allowed.
		/// </summary>
		private List<TLikeExcelCommand> selectionCommands;
		internal ToolStripMenuItem _itemselectmode;

	    /// <summary>
	    /// Disposes the previous commands and colorer items and rebuilds the whole drop-down tree:
	    /// last used, six command groups, colour schemes, remove and selection mode, each optional
	    /// section depending on its show mode.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void FillItemsLIST()
			{
			List<ToolStripMenuItem> parentMenus = null;
			TConditionalCommand command = null;
			ToolStripMenuItem parentMenu = null;
			TOIColorerManager manager;

			menuItems.Clear();
			foreach (TConditionalCommand oldCommand in commands)
				oldCommand.Dispose();

			commands.Clear();

			parentMenu = null;

			ToolStripSeparator lastUsingSeparator = null;
			ToolStripSeparator separator = null;

			// Resets a static counter on TOIColorerItem<Color>, which is shared by every instance
			// and not just by this control.
			TOIColorerItem<Color>.CountItems = 0;

			foreach (TOIColorerInfo info in colorerItems)
				info.Dispose();

			colorerItems.Clear();

			ColorerOptions.LastUseIndexes.Enabled = true;

			_itemlastusing = grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_LastCommand"), false);
			lastUsingSeparator = new ToolStripSeparator();
			// The separator shows and hides together with the last-used submenu, including when
			// FillLastUsing or ClearLastUsing_Click changes its visibility.
			_itemlastusing.VisibleChanged += (a, b) => lastUsingSeparator.Visible = _itemlastusing.Visible;
			// The last-used submenu is always created, because FillLastUsing needs it, but joins
			// the root only when last commands are not hidden.
			if ((ColorerOptions.LastCommands != TShowMode.smHide))
				{
				menuItems.Add(_itemlastusing);
				menuItems.Add(lastUsingSeparator);
				}

			parentMenus = new List<ToolStripMenuItem>();

			parentMenu = grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_Background"), false);

			// One gradient background command per colour set in the Fill options; if Fill is empty
			// this group has no entries and is left out of the root below.
			for (int i = 0; (i < ColorerOptions.Fill.Count); i++)
				{
				command = TConditionalCommand.CreateStandardCommand(parentMenu, TFormatType.BackColor, TActivityType.Gradient, ColorerOptions.Fill[i], -1);
				command.Text = ColorerOptions.Fill[i].ToString();
				commands.Add(command);
				}

			parentMenus.Add(parentMenu);

			parentMenu = grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_ChartBar"), false);

			for (int i = 0; (i < ColorerOptions.Chart.Count); i++)
				{
				command = TConditionalCommand.CreateStandardCommand(parentMenu, TFormatType.ChartBar, TActivityType.Gradient, ColorerOptions.Chart[i], -1);
				command.Text = ColorerOptions.Chart[i].ToString();
				commands.Add(command);
				}

			parentMenus.Add(parentMenu);

			parentMenu = grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_BelowThan"), false);

			int percent;
			for (percent = 1; (percent <= 9); percent++)
				{
				// Dividing by 10f gives a float threshold from 0.1 to 0.9; e.g. percent 3 gives
				// 0.3 and the text "30 %". Integer division would give 0 for every step.
				command = TConditionalCommand.CreateStandardCommand(parentMenu, TFormatType.BackColor, TActivityType.BelowThan, ColorerOptions.Selector, percent / 10f);
				command.Text = $"{(percent * 10)} %";
				commands.Add(command);
				}

			parentMenus.Add(parentMenu);

			parentMenu = grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_MoreThan"), false);

			for (percent = 1; (percent <= 9); percent++)
				{
				command = TConditionalCommand.CreateStandardCommand(parentMenu, TFormatType.BackColor, TActivityType.MoreThan, ColorerOptions.Selector, percent / 10f);
				command.Text = $"{(percent * 10)} %";
				commands.Add(command);
				}

			parentMenus.Add(parentMenu);

			parentMenu = grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_NearAverage"), false);

			for (percent = 1; (percent <= 9); percent++)
				{
				command = TConditionalCommand.CreateStandardCommand(parentMenu, TFormatType.BackColor, TActivityType.NearAvarage, ColorerOptions.Selector, percent / 10f);
				command.Text = $"{(percent * 10)} %";
				commands.Add(command);
				}

			parentMenus.Add(parentMenu);

			parentMenu = grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_FarAverage"), false);

			for (percent = 1; (percent <= 9); percent++)
				{
				command = TConditionalCommand.CreateStandardCommand(parentMenu, TFormatType.BackColor, TActivityType.FarAverage, ColorerOptions.Selector, percent / 10f);
				command.Text = $"{(percent * 10)} %";
				commands.Add(command);
				}

			parentMenus.Add(parentMenu);

			// The default commands and their parent menus are wrapped in one args object so the
			// same lists can be handed to the grid's OLAP event.
			TEventFillConditionalMenuArgs args = new TEventFillConditionalMenuArgs(commands, parentMenus);

			TConditionalCommand selected = null;

			// Picks the first built command equal in standard terms to the saved selected command,
			// if any.
			foreach (TConditionalCommand candidate in args.Commands)
				{
				if (TConditionalCommand.EqualsStandard(candidate, ColorerOptions.SelectedCommand))
					{
					selected = candidate;
					break;
					}
				}

			if (selected != null)
				args.SelectCommand = selected;

			// The OLAP grid gets args before the menus are filled, so the loops below use
			// args.Commands and args.SelectCommand as they stand after this call.
			if ((this.Grid.OLAPGrid != null))
				this.Grid.OLAPGrid.EventFillConditionalMenu(args);

			// Each command is placed under its own parent menu by reference; a command whose
			// parent is none of these six menus is not shown.
			foreach (ToolStripMenuItem cmenu in parentMenus)
				{
				// Идет поиск "Родительских" к определенному меню команд
				foreach (TConditionalCommand cmd in args.Commands)
					{
					if ((cmd.ParentMenu == cmenu))
						{
						manager = new TOIColorerManager(OICellPool, cmd);
						cmenu.DropDownItems.Add(manager);
						// The saved selected command is replaced by its newly built equivalent,
						// since the old command objects were disposed above.
						if (TConditionalCommand.EqualsStandard(args.SelectCommand, cmd))
							grid.VisualSettings.ConditionalFormat.SelectedCommand = cmd;
						}
					}

				// Groups with no commands are not added to the root.
				if ((cmenu.DropDownItems.Count > 0))
					menuItems.Add(cmenu); // Все меню добавляем в корень
				}

			// КОНЕЦ ФОРМИРОВАНИЯ ДЕРЕВА КОМАНД

			if ((ColorerOptions.ColorSchemesMenu != TShowMode.smHide))
				{
				// Делимитер
				separator = new ToolStripSeparator();
				menuItems.Add(separator);
				var schemesMenu = new ToolStripMenuItem(RadarUtils.GetResStr("MF_ColorChemes"));

				menuItems.Add(schemesMenu);

				// One checked item per available colour scheme, the current scheme checked;
				// clicking one sets the scheme.
				foreach (var scheme in TColorSchemes.Items)
					{
					TOIColorerChems schemeItem = new TOIColorerChems(this, scheme.ToString(), scheme);
					schemeItem.Tag = scheme;
					schemeItem.Click += new System.EventHandler(ColorSchemeItem_Click);
					schemeItem.Checked = ColorerOptions.ColorSchemes == scheme;
					schemesMenu.DropDownItems.Add(schemeItem);
					}
				}

			if ((ColorerOptions.RemoveCommands != TShowMode.smHide))
				{
				separator = new ToolStripSeparator();
				menuItems.Add(separator);
				_itemmaked = new ToolStripMenuItem(RadarUtils.GetResStr("MF_Remove"));
				_itemmaked.Image = TCommon.GetResBitmap("delgroup");

				menuItems.Add(_itemmaked);
				FillMaked();
				}

			// Runs whether or not last commands are shown, so the last-used submenu created above
			// is always filled and its visibility set.
			FillLastUsing();

			// Three mode items (standard, left button, right button), each with its mode in Tag
			// and checked when it matches the current option.
			if ((ColorerOptions.SelectModeMenu != TShowMode.smHide))
				{
				menuItems.Add(new ToolStripSeparator());

				ToolStripMenuItem selectionModeMenu = new ToolStripMenuItem(RadarUtils.GetResStr("MF_SelectionMode"));

				selectionModeMenu.Image = TCommonGrid.GetResBitmap("ConditionalSelectionNone");

				ToolStripMenuItem item = new ToolStripMenuItem(RadarUtils.GetResStr("MF_StandardMode"));
				item.Image = TCommonGrid.GetResBitmap("ConditionalSelectionNone");
				item.Tag = TConditionalSelectionMode.None;
				item.Click += new System.EventHandler(SelectionModeItem_Click);
				item.Checked = ColorerOptions.SelectionMode == TConditionalSelectionMode.None;

				selectionModeMenu.DropDownItems.Add(item);

				item = new ToolStripMenuItem(RadarUtils.GetResStr("MF_UseLeftButton"));
				item.Image = TCommonGrid.GetResBitmap("ConditionalSelectionLeft");
				item.Tag = TConditionalSelectionMode.LeftButton;
				item.Click += new System.EventHandler(SelectionModeItem_Click);
				item.Checked = ColorerOptions.SelectionMode == TConditionalSelectionMode.LeftButton;

				selectionModeMenu.DropDownItems.Add(item);

				item = new ToolStripMenuItem(RadarUtils.GetResStr("MF_UseRightButton"));
				item.Image = TCommonGrid.GetResBitmap("ConditionalSelectionRight");
				item.Tag = TConditionalSelectionMode.RightButton;
				item.Click += new System.EventHandler(SelectionModeItem_Click);
				item.Checked = ColorerOptions.SelectionMode == TConditionalSelectionMode.RightButton;

				selectionModeMenu.DropDownItems.Add(item);

				// Добавили в опции меню
				menuItems.Add(selectionModeMenu);
				// Kept so the click handler can find the sibling mode items.
				selectModeMenu = selectionModeMenu;
				}
			}

		/// <summary>
		/// Reads the chosen mode from the clicked item's Tag, checks only the item with that mode,
		/// stores the mode and repaints the grid.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void SelectionModeItem_Click(object a, System.EventArgs b)
			{
			var mode = (TConditionalSelectionMode)(a as ToolStripMenuItem).Tag;
			// Сменить указания
			foreach (ToolStripMenuItem modeItem in selectModeMenu.DropDownItems)
				{
				modeItem.Checked = (((TConditionalSelectionMode)(modeItem.Tag)) == mode);
				}

			// The option is stored before the refresh, so the repaint uses the new mode.
			ColorerOptions.SelectionMode = mode;
			grid.Refresh();
			}

		/// <summary>
		/// Applies the clicked colour scheme taken from the item's Tag.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void ColorSchemeItem_Click(object a, System.EventArgs b)
			{
			TColorSchemes scheme = ((ToolStripMenuItem)a).Tag as TColorSchemes;
			// Cleared before the assignment, so any handler run by setting the scheme sees an
			// empty last-used list.
			ColorerOptions.LastUseIndexes.Clear();
			ColorerOptions.ColorSchemes = scheme;
			}

		/// <summary>
		/// Deletes the applied action that FillMaked stored in the remover's Tag.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void RemoverItem_Click(object a, System.EventArgs b)
			{
			var removerItem = a as ToolStripMenuItem;
			cellsPool.DeleteMakedAction(removerItem.Tag as TConditionalAction);
			}

		/// <summary>
		/// Passes the given rectangle and cell set to the pool as its current selection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void LoadCurrentCells(Rectangle ARect, TCellSet ACellSet)
			{
			cellsPool.LoadSelection(ARect, ACellSet);
			}

		/// <summary>
		/// Hovering a menu button loads the grid's current selection into the pool before any item
		/// in its drop-down can be clicked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void MenuItem_MouseEnter(object a, System.EventArgs b)
			{
			LoadCurrentCells(grid.Selection, grid.CellSet);
			}

		/// <summary>
		/// Copies the format, grid reference and pool state from another TOIColorer; any other
		/// object, null included, raises ArgumentException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void Assign(object o)
			{
			TOIColorer toi = o as TOIColorer;

			if (toi == null)
				throw new ArgumentException("Only based TOIColorer enabled");

			// Only references are copied; the handlers attached in the constructor stay on the
			// grid this instance was built with.
			conditionalFormat = toi.conditionalFormat;
			grid = toi.grid;

			cellsPool.Assign(toi.cellsPool);
			}

		/// <summary>
		/// Returns the first current standard command equal in standard terms to the given one, or
		/// null when none matches.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal TConditionalCommand FindCommandAs(TConditionalCommand command)
			{
			foreach (TConditionalCommand standardCommand in commands)
				if (command.EqualsStandard(standardCommand) && standardCommand.ItsStandard)
					return standardCommand;

			return null;
			}

		/// <summary>
		/// Clears every applied action from the pool, then rebuilds the menu tree.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void ReFill()
			{
			OICellPool.ClearAll();
			FillItems();
			}

		/// <summary>
		/// Each move of this control invalidates the whole grid, so the grid is redrawn.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void TOIColorer_LocationChanged(object a, System.EventArgs b)
			{
			this.Grid.Invalidate();
			}

		/// <summary>
		/// Clears the recorded indexes and rebuilds the last-used submenu, then hides it; its
		/// separator hides with it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void ClearLastUsing_Click(object a, System.EventArgs b)
			{
			ColorerOptions.LastUseIndexes.Clear();
			FillLastUsing();
			_itemlastusing.Visible = false;
			}

		/// <summary>
		/// Removes every applied action from the pool at once.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void RemoveAll_Click(object a, System.EventArgs b)
			{
			cellsPool.ClearAll();
			}
		}
}
