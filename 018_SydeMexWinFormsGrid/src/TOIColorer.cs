/*
 * Implements a small user control docked to a grid that shows statistics for the current selection
 * (average, count, maximum, minimum, sum) and hosts the menus for conditional formatting. Show
 * computes the statistics over the grid selection, fills the strip with a label for each active
 * statistic, and starts a timer; the first tick inserts the formatting drop-down button and
 * resizes the control. FillItemsLIST builds one shared list of menu entries (gradient, chart-bar
 * and threshold commands, colour schemes, removal and selection-mode items), which GetItemMainMenu
 * and GetItemPopupMenu copy into their drop-downs. Bar actions store the largest and smallest cell
 * sizes over their rectangle, taken from the grid or from an export cell map.
 */
using System;
using System.Collections.Generic;
using SydeMex.Common;
using System.Drawing;
using SydeMex.WinForms.Docking;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid
{
	/// <summary>
	/// Окно, присоединяемое к гриду в правом нижнем углу. Выводит информацию о текущем выделении, а также является инструментом управления раскраской
	/// </summary>
	internal class TOIColorer : UserControl
	{
		/// <summary>
		/// Stored when the control is built but not read anywhere in this class; the right-click
		/// menu is the inherited ContextMenuStrip, filled by FillContextMenu.
		/// </summary>
		private ContextMenuStrip _Menu;
		/// <summary>
		/// Holds the loaded cells, the statistics of the last selection and the list of conditional
		/// actions already made; most of the methods below read or change it.
		/// </summary>
		private TOICellsPool _OICellPool;

		private TInternalGrid _Grid;

		/// <summary>
		/// Delays the appearance of the drop-down button; Show starts it and Timer_Show or Reset
		/// stops it.
		/// </summary>
		private Timer _Timer;

		private ToolStrip tsMenu;
		private ToolStripDropDownButton tsbtnOI;
		/// <summary>
		/// Disposed and cleared at the start of each FillItemsLIST; FillLastUsing reads the stored
		/// last-use indexes as positions in this list.
		/// </summary>
		private List<TOIColorerInfo> _ListOIColorerItems;

		internal List<TOIColorerInfo> ListOIColorerItems { get { return _ListOIColorerItems; } }		

		private ToolStripContainer toolStripContainer1;

		/// <summary>
		/// Commands created by FillItemsLIST; this class owns them and disposes them before each
		/// rebuild.
		/// </summary>
		private List<TConditionalCommand> _Commands;

		/// <summary>
		/// The five selection statistics in the fixed order built by FillLastUsing's sibling
		/// FillLikeExcelList; UpdateLikeExcelList writes values by position, so the order must not
		/// change.
		/// </summary>
		private List<TLikeExcelCommand> _LikeExcelCommands;

		private ToolStripMenuItem _menuMindSelection;

		private TConditionalFormat _ColorerOptions;

		/// <summary>
		/// Menu entries shared by the main and popup menus; FillItemsLIST rebuilds the list and
		/// both getters copy it into their drop-downs.
		/// </summary>
		private List<ToolStripItem> _Items = new List<ToolStripItem>();

		/// <summary>
		/// Элемент ПОПАП меню, в котором отображается экземпляр цветовой схемы
		/// </summary>
		private ToolStripDropDownItem _ItemPopupMenu;
		/// <summary>
		/// Элемент главного меню, в котором отображается экземпляр цветовой схемы
		/// </summary>
		private ToolStripDropDownItem _ItemMainMenu;

		/// <summary>
		/// Элемент меню, в котором отображаются листок последних использованных команд раскраски
		/// </summary>
		internal ToolStripMenuItem _itemlastusing;
		/// <summary>
		/// Элемент меню, в котором отображаются доступные темы раскраски
		/// </summary>
		internal ToolStripMenuItem _itemthemes;
		/// <summary>
		/// Элемент меню, в котором отображаются используемый цвета
		/// </summary>
		internal ToolStripMenuItem _itemmaked;
		/// <summary>
		/// Элемент меню, в котором можно выбрать ячейки которые должны быть раскрашены
		/// </summary>
		internal ToolStripMenuItem _itemselectmode;

		internal TInternalGrid Grid { get { return _Grid; } }

		internal TOICellsPool OICellPool { get { return _OICellPool; } }

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		private TOIColorer()
		{
			// The timer is wired before anything else so that Show can start it as soon as the
			// control exists.
			_Timer = new Timer();
			_Timer.Tick += Timer_Show;

			InitializeComponent();

			_Menu = new ContextMenuStrip();

			_OICellPool = new TOICellsPool(this);
			_OICellPool.OnApplySelected += _OICellPool_OnApplySelected;
			_ListOIColorerItems = new List<TOIColorerInfo>();
			_Commands = new List<TConditionalCommand>();

			// The handler attached here has an empty body.
			VisibleChanged += TOIColorer_VisibleChanged;

			tsMenu.SuspendLayout();
			SuspendLayout();

			tsbtnOI.Image = TCommonGrid.GetResBitmap("ConditionalFormat");

			tsMenu.ResumeLayout(false);
			tsMenu.PerformLayout();			
			ResumeLayout(false);
			PerformLayout();
			// The control is drawn over the grid, so moving it makes the grid repaint the area it
			// leaves.
			LocationChanged += (sender, args) => { Grid.Invalidate(); };
		}

		private void InitializeComponent()
		{
			tsMenu = new ToolStrip();
			tsbtnOI = new ToolStripDropDownButton("Conditional Formatting");
			toolStripContainer1 = new ToolStripContainer();
			toolStripContainer1.LeftToolStripPanel.SuspendLayout();
			toolStripContainer1.SuspendLayout();
			SuspendLayout();
			// 
			// tsMenu
			// 
			tsMenu.Dock = DockStyle.None;
			tsMenu.GripMargin = new Padding(0);
			tsMenu.GripStyle = ToolStripGripStyle.Hidden;
			tsMenu.Location = new Point(0, 3);
			tsMenu.Name = "tsMenu";
			tsMenu.Size = new Size(26, 50);
			tsMenu.TabIndex = 1;
			// 
			// tsbtnOI
			// 
			tsbtnOI.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			tsbtnOI.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsbtnOI.Name = "tsbtnOI";
			tsbtnOI.Size = new Size(90, 4);
			tsbtnOI.Text = "Mind format";
			// 
			// toolStripContainer1
			// 
			toolStripContainer1.BottomToolStripPanelVisible = false;
			// 
			// toolStripContainer1.ContentPanel
			// 
			toolStripContainer1.ContentPanel.Size = new Size(9, 36);
			toolStripContainer1.Dock = DockStyle.Fill;
			toolStripContainer1.LeftToolStripPanel.Controls.Add(tsMenu);
			toolStripContainer1.Location = new Point(0, 0);
			toolStripContainer1.Name = "toolStripContainer1";
			toolStripContainer1.RightToolStripPanelVisible = false;
			toolStripContainer1.Size = new Size(35, 36);
			toolStripContainer1.TabIndex = 2;
			toolStripContainer1.Text = "toolStripContainer1";
			toolStripContainer1.TopToolStripPanelVisible = false;
			// 
			// TOIColorer
			// 
			AutoSize = true;
			BackColor = Color.Transparent;
			Controls.Add(toolStripContainer1);
			Name = "TOIColorer";
			Size = new Size(35, 36);
            Margin = new System.Windows.Forms.Padding(0);
			toolStripContainer1.LeftToolStripPanel.ResumeLayout(false);
			toolStripContainer1.LeftToolStripPanel.PerformLayout();
			toolStripContainer1.ResumeLayout(false);
			toolStripContainer1.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Formats the value with the grid's selection-info format string, passed three times, and
		/// an empty string as the last argument.
		/// </summary>
		private string FormatValue(object Value, string FormatStr)
		{
			return RadarUtils.InternalFormatValue(Value,
				Grid.VisualSettings.FormatStringSelectionInfo,
				Grid.VisualSettings.FormatStringSelectionInfo,
				Grid.VisualSettings.FormatStringSelectionInfo,
				"");
		}

		/// <summary>
		/// Creates a new right-click menu with one checkable item per statistic; each item keeps
		/// its command in Tag and starts checked when that command is active.
		/// </summary>
		private void FillContextMenu()
		{
			ContextMenuStrip = new ContextMenuStrip();
			foreach (TLikeExcelCommand TmpCommand in _LikeExcelCommands)
			{
				ToolStripMenuItem TmpItem = new ToolStripMenuItem(TmpCommand.Name);
				TmpItem.Click += new EventHandler(mi_Click);
				TmpItem.Tag = TmpCommand;
				ContextMenuStrip.Items.Add(TmpItem);
				TmpItem.Checked = TmpCommand.Active;
			}
		}

		/// <summary>
		/// Toggles one statistic on the strip. Its values are refreshed first so that the label
		/// text built here matches the text of the label already shown, which is how removal finds
		/// it; this needs OICellPool.Statistics to have been set by SetSelectionInfo.
		/// </summary>
		private void mi_Click(object sender, EventArgs e)
		{
			UpdateLikeExcelList();
			ToolStripMenuItem TmpItem = sender as ToolStripMenuItem;
			TmpItem.Checked = !TmpItem.Checked;
			TLikeExcelCommand TmpCommand = TmpItem.Tag as TLikeExcelCommand;
			ToolStripLabel lbl;
			if (TmpItem.Checked)
			{
				// A count of one means the strip holds only the drop-down button, so a separator
				// goes in before the first label and the control grows by 3 pixels.
				if (tsMenu.Items.Count == 1)
				{
					tsMenu.Items.Add(new ToolStripSeparator());
					Size = new Size(Width, Height + 3);
				}
				TmpCommand.Active = true;
				lbl = GetLabel(TmpCommand);
				tsMenu.Items.AddRange(new ToolStripItem[] { lbl });
				tsMenu.Items[tsMenu.Items.Count - 1].Tag = TmpCommand;
				Size = new Size(Math.Max(lbl.Width + 5, Width), Height + lbl.Size.Height + tsMenu.Items.Count);
				// The size is set twice; the second value, the strip's size plus 2 in height, is
				// the one that stays.
				Size = new Size(tsMenu.Size.Width, tsMenu.Size.Height + 2);
			}
			else
			{
				TmpCommand.Active = false;
				// A label is found by comparing its text with "Name = value"; if the statistic
				// changed since the label was made, no label matches and nothing is removed.
				for (int i = 0; i < tsMenu.Items.Count; i++)
					if (tsMenu.Items[i].Text == TmpCommand.Name + " = " + FormatValue(TmpCommand.Value, ""))
					{
						tsMenu.Items.RemoveAt(i);
						Size = new Size(tsMenu.Size.Width + 2, tsMenu.Size.Height + 4);
						break;
					}
				// A count of two means only the button and the separator are left, so the
				// separator at index 1 goes and the control shrinks by the same 3 pixels.
				if (tsMenu.Items.Count == 2)
				{
					tsMenu.Items.RemoveAt(1);
					Size = new Size(Width, Height - 3);
				}
			}
		}

		private ToolStripLabel GetLabel(TLikeExcelCommand command)
		{
			return new ToolStripLabel()
			{
				Margin = new Padding(2),
				Text = command.Name + " = " + FormatValue(command.Value, ""),
				TextAlign = ContentAlignment.TopLeft
			};
		}

		private void TOIColorer_VisibleChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Subscribes to column resizes, colour-scheme changes and changes of AllowSelectionInfo;
		/// the statistics list and right-click menu are built only when selection info is allowed.
		/// </summary>
		public TOIColorer(TInternalGrid AGrid) : this()
		{
			_Grid = AGrid;
			_Grid.OnColumnResize += Grid_OnColumnResize;
			_ColorerOptions = _Grid.VisualSettings.ConditionalFormat;

			ColorerOptions.OnColorColorSchemesChanged += ColorerOptions_OnColorSetChanged;
			Grid.VisualSettings.AllowSelectionChanged += VisualSettings_AllowSelectionChanged;
			if (Grid.VisualSettings.AllowSelectionInfo)
			{
				FillLikeExcelList();
				FillContextMenu();
			}
		}

		/// <summary>
		/// Turning selection info on rebuilds the statistics list and right-click menu; turning it
		/// off empties both, each only if it has been created.
		/// </summary>
		private void VisualSettings_AllowSelectionChanged(object sender, EventArgs e)
		{
			if (Grid.VisualSettings.AllowSelectionInfo)
			{
				FillLikeExcelList();
				FillContextMenu();
			}
			else
			{
				if (ContextMenuStrip != null) ContextMenuStrip.Items.Clear();
				if (_LikeExcelCommands != null) _LikeExcelCommands.Clear();
			}
		}

		private void ColorerOptions_OnColorSetChanged(object sender, EventArgs e)
		{
			FillItemsLIST();
		}

		/// <summary>
		/// With a conditional action as the sender, only that action's bar sizes are recomputed.
		/// Otherwise each made action in the pool is checked: a column of -1 passes the column
		/// test, and an action with a zero-width or zero-height rectangle is skipped.
		/// </summary>
		internal void Grid_OnColumnResize(object sender, TEventColumnResizeArgs e)
		{
			TConditionalAction ma = sender as TConditionalAction;
			if (ma != null) MaxMinOnMakedActions(ma);
			else
			{
				foreach (TConditionalAction MA in OICellPool.MakedAction)
					if ((e.Col == -1) || (!((e.Col < MA.Rect.Left) && (e.Col > MA.Rect.Right))))
						if (MA.Rect.Width != 0 && MA.Rect.Height != 0) MaxMinOnMakedActions(MA);
			}
		}

		/// <summary>
		/// Recomputes bar bounds from an export cell map rather than the grid. Real rows and
		/// columns map to inner indexes, and those that map to -1 are left out of the largest and
		/// smallest sizes.
		/// </summary>
		internal void MaxMinFromExport(TCells2Dim Cells2Dim)
		{
			foreach (TConditionalAction MA in _OICellPool.MakedAction)
			{
				TActionMakerStats ams = MA.ActionMaker as TActionMakerStats;
				// Only actions whose maker produces bar actions and that hold at least one action
				// are updated.
				if (ams.ActionType == typeof(TOIActionBar) && MA.Actions.Count != 0)
				{
					// The maximum starts at zero and the minimum at the largest int, so the first
					// counted width and height replace them.
					Size m = new Size(0, 0);
					Size mi = new Size(int.MaxValue, int.MaxValue);
					for (int i = MA.Rect.Left; i < MA.Rect.Right; i++)
					{
						int InnerCol = Cells2Dim.RealColToInner(i);

						if (InnerCol != -1)
						{
							m.Width = Math.Max(m.Width, Cells2Dim.ColWidths[InnerCol]);
							mi.Width = Math.Min(mi.Width, Cells2Dim.ColWidths[InnerCol]);
						};
					}
					for (int j = MA.Rect.Top; j < MA.Rect.Bottom; j++)
					{
						int InnerRow = Cells2Dim.RealRowToInner(j);

						if (InnerRow != -1)
						{
							m.Height = Math.Max(m.Height, Cells2Dim.RowHeights[InnerRow]);
							mi.Height = Math.Min(mi.Height, Cells2Dim.RowHeights[InnerRow]);
						}
					}
					// If no column or row mapped, the minimum would still be int.MaxValue;
					// clamping it to the maximum gives 0. Example: widths 40 and 60 give a maximum
					// of 60 and a minimum of 40, while no mapped columns give 0 and 0.
					mi = new Size(Math.Min(mi.Width, m.Width), Math.Min(mi.Height, m.Height));

					foreach (TOIActionEmpty QIAction in MA.Actions)
					{
						TOIActionBar TmpAction = QIAction as TOIActionBar;
						// Marks the bar as sized from the export map; MaxMinFroGridReset sets it
						// back to true.
						TmpAction.UseinOLAPGrid = false;
						TmpAction.MaxCell = m;
						TmpAction.MinCell = mi;
					}
				}
			}
		}

		/// <summary>
		/// Undoes MaxMinFromExport by marking every bar action in the made actions as using grid
		/// sizes again; the stored sizes stay as they are.
		/// </summary>
		internal void MaxMinFroGridReset()
		{
			foreach (TConditionalAction MA in _OICellPool.MakedAction)
			{
				TActionMakerStats ams = MA.ActionMaker as TActionMakerStats;
				if (ams.ActionType == typeof(TOIActionBar) && MA.Actions.Count != 0)
				{
					foreach (TOIActionEmpty QIAction in MA.Actions)
					{
						TOIActionBar TmpAction = QIAction as TOIActionBar;
						if (TmpAction != null)
							TmpAction.UseinOLAPGrid = true;
					}
				}
			}
		}

		/// <summary>
		/// Finds the largest and smallest column width and row height over the action's rectangle
		/// in the grid and stores them on each bar action. The starting values come from the
		/// rectangle's first column and first row, so Left and Top must be valid indexes into
		/// ColWidths and RowHeights. Example: widths 50, 80 and 30 give 80 and 30.
		/// </summary>
		private void MaxMinOnMakedActions(TConditionalAction ma)
		{
			TActionMakerStats ams = ma.ActionMaker as TActionMakerStats;
			if (ams.ActionType != typeof(TOIActionBar)) return;
			if (ma.Actions.Count == 0) return;
			Size m = new Size(_Grid.ColWidths[ma.Rect.Left], _Grid.RowHeights[ma.Rect.Top]);
			Size mi = m;
			for (int i = ma.Rect.Left; i < ma.Rect.Right; i++)
			{
				m.Width = Math.Max(m.Width, _Grid.ColWidths[i]);
				mi.Width = Math.Min(mi.Width, _Grid.ColWidths[i]);
			};
			for (int j = ma.Rect.Top; j < ma.Rect.Bottom; j++)
			{
				m.Height = Math.Max(m.Height, _Grid.RowHeights[j]);
				mi.Height = Math.Min(mi.Height, _Grid.RowHeights[j]);
			}
			foreach (TOIActionEmpty oa in ma.Actions)
			{
				TOIActionBar TmpAction = oa as TOIActionBar;
				TmpAction.UseinOLAPGrid = true;
				TmpAction.MaxCell = m;
				TmpAction.MinCell = mi;
			}
		}

		/// <summary>
		/// Refreshes the menus and clears the strip. When selection info is allowed, it computes
		/// the statistics, refreshes their values, adds their labels and shows the control. In
		/// every case the 1100 ms timer starts, and its tick adds the drop-down button.
		/// </summary>
		public void Show()
		{
			GetItemMainMenu();
			tsMenu.Items.Clear();
			if (Grid.VisualSettings.AllowSelectionInfo)
			{
				SetSelectionInfo();
				UpdateLikeExcelList();
				FilltsMenu();
				base.Show();
			}
			_Timer.Interval = 1100;
			_Timer.Start();
		}

		/// <summary>
		/// Runs once per Show, because the timer stops at the end. The button goes in at index 0,
		/// and a separator follows it only when labels are already there; mi_Click relies on this
		/// layout.
		/// </summary>
		private void Timer_Show(object sender, EventArgs e)
		{
			base.Show();
			if (tsMenu.Items.Count > 0) tsMenu.Items.Insert(0, new ToolStripSeparator());
			tsMenu.Items.Insert(0, tsbtnOI);
			Size = new Size(Math.Max(tsbtnOI.Width + 5, Width), Height + tsbtnOI.Size.Height + tsMenu.Items.Count);
			Size = new Size(tsMenu.Size.Width, tsMenu.Size.Height + tsMenu.Items.Count + 4);
			_Timer.Stop();
		}

		/// <summary>
		/// Adds a label for each active statistic and grows the control to fit; with no active
		/// statistic the size becomes empty.
		/// </summary>
		private void FilltsMenu()
		{
			bool b = false;
			for (int i = 0; i < _LikeExcelCommands.Count; i++)
			{
				TLikeExcelCommand TmpCommand = _LikeExcelCommands[i];
				if (TmpCommand.Active)
				{
					ToolStripLabel lbl = GetLabel(TmpCommand);
					tsMenu.Items.Add(lbl);
					tsMenu.Items[tsMenu.Items.Count - 1].Tag = TmpCommand;
					Size = new Size(Math.Max(lbl.Width + 5, Width), Height + lbl.Size.Height + tsMenu.Items.Count);
					Size = new Size(tsMenu.Size.Width, tsMenu.Size.Height + 4);
					b = true;
				}
			}
			if (!b) Size = Size.Empty;
		}

		/// <summary>
		/// Builds the five statistics in the order Average, Count, Max, Min, Sum, each starting
		/// active according to its grid setting.
		/// </summary>
		private void FillLikeExcelList()
		{
			_LikeExcelCommands = new List<TLikeExcelCommand>();
			_LikeExcelCommands.Add(new TLikeExcelCommand("rsAverage", TCommandType.Average, Grid.VisualSettings.AllowSelectionInfoAverage, Grid.VisualSettings));
			_LikeExcelCommands.Add(new TLikeExcelCommand("rsCount", TCommandType.Count, Grid.VisualSettings.AllowSelectionInfoCount, Grid.VisualSettings));
			_LikeExcelCommands.Add(new TLikeExcelCommand("rsMax", TCommandType.Max, Grid.VisualSettings.AllowSelectionInfoMaximum, Grid.VisualSettings));
			_LikeExcelCommands.Add(new TLikeExcelCommand("rsMin", TCommandType.Min, Grid.VisualSettings.AllowSelectionInfoMinimum, Grid.VisualSettings));
			_LikeExcelCommands.Add(new TLikeExcelCommand("rsSumma", TCommandType.Sum, Grid.VisualSettings.AllowSelectionInfoSum, Grid.VisualSettings));
		}

		/// <summary>
		/// Copies the pool's current statistics into the five commands by position; it needs both
		/// this list and OICellPool.Statistics to exist.
		/// </summary>
		private void UpdateLikeExcelList()
		{
			_LikeExcelCommands[0].Value = OICellPool.Statistics.Aver;
			_LikeExcelCommands[1].Value = OICellPool.Statistics.Count;
			_LikeExcelCommands[2].Value = OICellPool.Statistics.Max;
			_LikeExcelCommands[3].Value = OICellPool.Statistics.Min;
			_LikeExcelCommands[4].Value = OICellPool.Statistics.Sum;
		}

		/// <summary>
		/// Clears the old statistics and, when selection info is allowed, builds one cell per row
		/// and column of the grid selection into a temporary action, then lets a statistics maker
		/// compute over it. Example: a selection at (2,3) that is 2 columns wide and 3 rows high
		/// yields 6 cells, added column by column.
		/// </summary>
		private void SetSelectionInfo()
		{
			OICellPool.Statistics = null;
			if (Grid.VisualSettings.AllowSelectionInfo)
			{
				Rectangle R = Grid.Selection;
				TConditionalAction ma = new TConditionalAction(R);
				for (int X = Grid.Selection.X; X < R.Right; X++)
				{
					for (int Y = Grid.Selection.Y; Y < R.Bottom; Y++)
					{
						TOICell TmpCell = new TOICell(X, Y, Grid.CellSet);
						ma.Add(TmpCell);
					}
				}
				TActionMakerStats am = new TActionMakerStats(null, TFormatType.BackColor, 0);
				am.MakeActionsFor(ma);
				OICellPool.Statistics = am;
			}
		}

		/// <summary>
		/// Hides the control and stops the timer, so a pending tick cannot show it again.
		/// </summary>
		internal void Reset()
		{
			Hide();
			_Timer.Stop();
		}

		/// <summary>
		/// Reads the grid's current settings on each access rather than the field copied in the
		/// constructor.
		/// </summary>
		public TConditionalFormat ColorerOptions { get { return _Grid.VisualSettings.ConditionalFormat; } }

		/// <summary>
		/// After a selection is applied, the control hides and the grid returns to its neutral
		/// state.
		/// </summary>
		private void _OICellPool_OnApplySelected(object sender, EventArgs e)
		{
			Hide();
			Grid.GridState = TrsGridState.gsNone;
		}

		/// <summary>
		/// The popup item is created once. Removing the handler before adding it keeps it
		/// subscribed only once. Each call empties its drop-down and adds the shared entries again;
		/// since a ToolStripItem has a single owner, this takes them from whichever menu held them
		/// before.
		/// </summary>
		internal ToolStripDropDownItem GetItemPopupMenu()
		{
			if (_ItemPopupMenu == null)
			{
				_ItemPopupMenu = Grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_MindFormat"),
					TCommonGrid.GetResBitmap("ConditionalFormat"), false);
				_ItemPopupMenu.MouseEnter -= tsbtnOI_Click;
				// Hovering loads the current grid selection into the cell pool, so commands in the
				// drop-down apply to it.
				_ItemPopupMenu.MouseEnter += tsbtnOI_Click;
			}

			_ItemPopupMenu.DropDownItems.Clear();
			foreach (ToolStripItem s in _Items) _ItemPopupMenu.DropDownItems.Add(s);
			return _ItemPopupMenu;
		}

		/// <summary>
		/// On the first call, sets up the strip's drop-down button as the main-menu item. Later
		/// calls only move the shared entries into it, as GetItemPopupMenu does.
		/// </summary>
		internal ToolStripDropDownItem GetItemMainMenu()
		{
			if (_ItemMainMenu == null)
			{
				_ItemMainMenu = tsbtnOI;
				_ItemMainMenu.MouseEnter += tsbtnOI_Click;
				_ItemMainMenu.Text = RadarUtils.GetResStr("MF_MindFormat");
				_ItemMainMenu.Image = TCommonGrid.GetResBitmap("ConditionalFormat");
				_ItemMainMenu.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			}

			_ItemMainMenu.DropDownItems.Clear();
			foreach (ToolStripItem s in _Items) _ItemMainMenu.DropDownItems.Add(s);
			_ItemMainMenu.ImageTransparentColor = Color.Magenta;
			_ItemMainMenu.Size = new Size(29, 20);
			return _ItemMainMenu;
		}

		internal void FillItems()
		{
			FillItemsLIST();
		}

		/// <summary>
		/// Rebuilds the recently-used submenu, which is visible only when last-use indexes exist.
		/// The stored indexes are read by rating, and any that fall outside ListOIColorerItems are
		/// skipped. Each remaining entry is shown as a new manager item copied from the stored
		/// info, followed by a separator and a clear command.
		/// </summary>
		internal void FillLastUsing()
		{
			_itemlastusing.Visible = ColorerOptions.LastUseIndexes.Count > 0;
			// When the recent list is not hidden and is empty, the old drop-down is left as it is.
			if (ColorerOptions.LastCommands != TShowMode.NonVisible && ColorerOptions.LastUseIndexes.Count == 0) return;
			_itemlastusing.DropDownItems.Clear();
			// Recording of last uses is switched off while the submenu is built and switched back
			// on at the end.
			ColorerOptions.LastUseIndexes.Enabled = false;
			List<TOIColorerInfo> ItemsActions = new List<TOIColorerInfo>();
			var l = ColorerOptions.LastUseIndexes.GetMaxRating();
			foreach (var I in l)
			{
				if (I < ListOIColorerItems.Count)
				{
					ItemsActions.Add(ListOIColorerItems[I]);
				};
			}
			foreach (var I in ItemsActions)
			{
				TOIColorerManager nq = new TOIColorerManager(I.Pool, I.Command);
				nq.Assign(I);
				_itemlastusing.DropDownItems.Add(nq);
            }

			var se = new ToolStripSeparator();
			_itemlastusing.DropDownItems.Add(se);
			var d = new ToolStripMenuItem(RadarUtils.GetResStr("MF_ClearList"));
			d.Image = TCommon.GetResBitmap("clear");
			d.Click += ClearLastUsing_Click;
			_itemlastusing.DropDownItems.Add(d);
			ColorerOptions.LastUseIndexes.Enabled = true;
		}

		/// <summary>
		/// Rebuilds the removal submenu: a remove-all item, enabled only when actions exist, a
		/// separator only in that case, and one remover per made action with the action in Tag for
		/// MIDeleteMakedAction_Click.
		/// </summary>
		internal void FillMaked()
		{
			_itemmaked.DropDownItems.Clear();
			var delall = new ToolStripMenuItem(RadarUtils.GetResStr("MF_AllAction"));
			delall.Image = TCommon.GetResBitmap("delgroup");
			delall.Click += ClearAllActions_Click;
			delall.Enabled = OICellPool.MakedAction.Count > 0;
			_itemmaked.DropDownItems.Add(delall);
			if (OICellPool.MakedAction.Count > 0)
				_itemmaked.DropDownItems.Add(new ToolStripSeparator());

			foreach (TConditionalAction o in OICellPool.MakedAction)
			{
				var mitemd = new TOIColorerRemover(OICellPool, o.Command);
				mitemd.Tag = o;
				mitemd.Click += MIDeleteMakedAction_Click;
				_itemmaked.DropDownItems.Add(mitemd);
			}
		}

		/// <summary>
		/// Rebuilds every formatting menu entry. Earlier commands and infos are disposed and the
		/// item counter reset, then groups are built for background gradients, chart bars and four
		/// percentage thresholds. The host OLAP control then gets the commands and groups through
		/// EventFillConditionalMenu, and may change them before they become menu items.
		/// </summary>
		public void FillItemsLIST()
		{
			_Items.Clear();
			foreach (var c in _Commands) c.Dispose();
			_Commands.Clear();
			ToolStripMenuItem miBackGround = null;
			ToolStripSeparator isep2 = null;
			// Restarts the shared counter before new colour items are created.
			TOIColorerItem<Color>.CountItems = 0;
			foreach (TOIColorerInfo oc in _ListOIColorerItems) oc.Dispose();
			_ListOIColorerItems.Clear();
			ColorerOptions.LastUseIndexes.Enabled = true;
			// FillLastUsing and ClearLastUsing_Click use this item, so this method must run before
			// them.
			_itemlastusing = Grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_LastCommand"), false);
			var sep1 = new ToolStripSeparator();
			// The separator after the recent list is shown and hidden together with it.
			_itemlastusing.VisibleChanged += (sender, args) => { sep1.Visible = _itemlastusing.Visible; };
			if (ColorerOptions.LastCommands != TShowMode.NonVisible)
			{
				_Items.Add(_itemlastusing);
				_Items.Add(sep1);
			}
			List<ToolStripMenuItem> ALs = new List<ToolStripMenuItem>();
			miBackGround = Grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_Background"), false);
			TConditionalCommand TmpCommand;
			for (int i = 0; i < ColorerOptions.Fill.Count; i++)
			{
				TmpCommand = TConditionalCommand.CreateStandardCommand(miBackGround, TFormatType.BackColor, TActivityType.Gradient, ColorerOptions.Fill[i], -1);
				TmpCommand.Text = ColorerOptions.Fill[i].ToString();
				_Commands.Add(TmpCommand);
			}
			ALs.Add(miBackGround);

			miBackGround = Grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_ChartBar"), false);
			for (int i = 0; i < ColorerOptions.Chart.Count; i++)
			{
				TmpCommand = TConditionalCommand.CreateStandardCommand(miBackGround, TFormatType.ChartBar, TActivityType.Gradient, ColorerOptions.Chart[i], -1);
				TmpCommand.Text = ColorerOptions.Chart[i].ToString();
				_Commands.Add(TmpCommand);
			}
			ALs.Add(miBackGround);

			miBackGround = Grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_BelowThan"), false);
			// Nine thresholds from 0.1 to 0.9; for example, i = 3 gives a parameter of 0.3 and the
			// label "30 %". The three groups that follow use the same steps.
			for (int i = 1; i <= 9; i++)
			{
				TmpCommand = TConditionalCommand.CreateStandardCommand(miBackGround, TFormatType.BackColor, TActivityType.BelowThan, ColorerOptions.Selector, i / 10.0f);
				TmpCommand.Text = string.Format("{0} %", i * 10);
				_Commands.Add(TmpCommand);
			}
			ALs.Add(miBackGround);

			miBackGround = Grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_MoreThan"), false);
			for (int i = 1; i <= 9; i++)
			{
				TmpCommand = TConditionalCommand.CreateStandardCommand(miBackGround, TFormatType.BackColor, TActivityType.MoreThan, ColorerOptions.Selector, i / 10.0f);
				TmpCommand.Text = string.Format("{0} %", i * 10);
				_Commands.Add(TmpCommand);
			}
			ALs.Add(miBackGround);

			miBackGround = Grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_NearAverage"), false);
			for (int i = 1; i <= 9; i++)
			{
				TmpCommand = TConditionalCommand.CreateStandardCommand(miBackGround, TFormatType.BackColor, TActivityType.NearAvarage, ColorerOptions.Selector, i / 10.0f);
				TmpCommand.Text = string.Format("{0} %", i * 10);
				_Commands.Add(TmpCommand);
			}
			ALs.Add(miBackGround);

			miBackGround = Grid.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("MF_FarAverage"), false);
			for (int i = 1; i <= 9; i++)
			{
				TmpCommand = TConditionalCommand.CreateStandardCommand(miBackGround, TFormatType.BackColor, TActivityType.FarAverage, ColorerOptions.Selector, i / 10.0f);
				TmpCommand.Text = string.Format("{0} %", i * 10);
				_Commands.Add(TmpCommand);
			}
			ALs.Add(miBackGround);

			TEventFillConditionalMenuArgs e = new TEventFillConditionalMenuArgs(_Commands, ALs);
			TConditionalCommand SelectedCommand = null;
			// Marks the command that equals the stored selected command, so the event handler can
			// see which one is current.
			foreach (TConditionalCommand c in e.Commands)
			{
				if (TConditionalCommand.EqualsStandard(c, Grid.VisualSettings.ConditionalFormat.SelectedCommand))
				{
					SelectedCommand = c;
					break;
				}
			}
			if (SelectedCommand != null) e.SelectCommand = SelectedCommand;

			Grid.ParentOLAP.EventFillConditionalMenu(e);

			// A command goes under the group menu it was created for, matched by reference, so
			// commands the handler added with another parent are not placed here. The command
			// equal to the event's selection is written back as the selected one, and groups left
			// empty are not added.
			foreach (ToolStripMenuItem m in ALs)
			{
				foreach (TConditionalCommand c in e.Commands)
				{
					if (object.ReferenceEquals(c.ParentMenu, m))
					{
						TOIColorerManager tc = new TOIColorerManager(OICellPool, c);
						m.DropDownItems.Add(tc);
						if (TConditionalCommand.EqualsStandard(e.SelectCommand, c))
							Grid.VisualSettings.ConditionalFormat.SelectedCommand = c;
					}
				}

				if (m.DropDownItems.Count > 0) _Items.Add(m);
			}

			if (ColorerOptions.ColorSchemesMenu != TShowMode.NonVisible)
			{
				ToolStripMenuItem miColorScheme;
				ToolStripSeparator isep1 = new ToolStripSeparator();
				_Items.Add(isep1);
				miColorScheme = new ToolStripMenuItem(RadarUtils.GetResStr("MF_ColorChemes"));
				_Items.Add(miColorScheme);
				TOIColorerChems miItemColor;
				// One checkable entry per known scheme; only the scheme now in the options is
				// checked.
				foreach (TColorSchemes set in TColorSchemes.Items)
				{
					miItemColor = new TOIColorerChems(this, set.ToString(), set);
					miItemColor.Tag = set;
					miItemColor.Click += MIchem_Click;
					miItemColor.Checked = ColorerOptions.ColorSchemes == set;
					miColorScheme.DropDownItems.Add(miItemColor);
				}
			}

			#region удалить созданные действия

			// The removal submenu is created, and _itemmaked set, only when removal commands are
			// not hidden.
			if (ColorerOptions.RemoveCommands != TShowMode.NonVisible)
			{
				isep2 = new ToolStripSeparator();
				_Items.Add(isep2);
				_itemmaked = new ToolStripMenuItem(RadarUtils.GetResStr("MF_Remove"));
				_itemmaked.Image = TCommon.GetResBitmap("delgroup");
				_Items.Add(_itemmaked);

				FillMaked();
			}
			#endregion		

			FillLastUsing();

			#region режимы выделения

			// Three selection-mode items, each with its mode in Tag; the parent is kept so
			// MImind_Click can update the check marks.
			if (ColorerOptions.SelectModeMenu != TShowMode.NonVisible)
			{
				_Items.Add(new ToolStripSeparator());
				ToolStripMenuItem miOR;
				ToolStripMenuItem miItemOR;
				miOR = new ToolStripMenuItem(RadarUtils.GetResStr("MF_SelectionMode"));
				miOR.Image = TCommonGrid.GetResBitmap("ConditionalSelectionNone");
				miItemOR = new ToolStripMenuItem(RadarUtils.GetResStr("MF_StandardMode"));
				miItemOR.Image = TCommonGrid.GetResBitmap("ConditionalSelectionNone");
				miItemOR.Tag = TConditionalSelectionMode.None;
				miItemOR.Click += MImind_Click;
				miItemOR.Checked = ColorerOptions.SelectionMode == TConditionalSelectionMode.None;
				miOR.DropDownItems.Add(miItemOR);
				miItemOR = new ToolStripMenuItem(RadarUtils.GetResStr("MF_UseLeftButton"));
				miItemOR.Image = TCommonGrid.GetResBitmap("ConditionalSelectionLeft");
				miItemOR.Tag = TConditionalSelectionMode.LeftButton;
				miItemOR.Click += MImind_Click;
				miItemOR.Checked = ColorerOptions.SelectionMode == TConditionalSelectionMode.LeftButton;
				miOR.DropDownItems.Add(miItemOR);
				miItemOR = new ToolStripMenuItem(RadarUtils.GetResStr("MF_UseRightButton"));
				miItemOR.Image = TCommonGrid.GetResBitmap("ConditionalSelectionRight");
				miItemOR.Tag = TConditionalSelectionMode.RightButton;
				miItemOR.Click += MImind_Click;
				miItemOR.Checked = ColorerOptions.SelectionMode == TConditionalSelectionMode.RightButton;
				miOR.DropDownItems.Add(miItemOR);
				_Items.Add(miOR);
				_menuMindSelection = miOR;
			}

			#endregion
		}

		/// <summary>
		/// Checks only the item whose mode matches the clicked one, stores the mode in the options
		/// and repaints the grid.
		/// </summary>
		private void MImind_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem TmpItem = sender as ToolStripMenuItem;

			TConditionalSelectionMode TmpValue = (TConditionalSelectionMode)TmpItem.Tag;

			foreach (ToolStripMenuItem m in _menuMindSelection.DropDownItems)
			{
				m.Checked = ((TConditionalSelectionMode)m.Tag == TmpValue);
			}

			ColorerOptions.SelectionMode = TmpValue;

			_Grid.Refresh();
		}

		/// <summary>
		/// FillLastUsing reads the last-use indexes as positions in ListOIColorerItems, so they are
		/// cleared before the colour scheme is replaced.
		/// </summary>
		private void MIchem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem TmpItem = sender as ToolStripMenuItem;
			TColorSchemes chem = TmpItem.Tag as TColorSchemes;
			ColorerOptions.LastUseIndexes.Clear();
			ColorerOptions.ColorSchemes = chem;
		}

		private void MIDeleteMakedAction_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem TmpItem = sender as ToolStripMenuItem;
			_OICellPool.DeleteMakedAction(TmpItem.Tag as TConditionalAction);
		}

		internal void LoadCurrentCells(Rectangle ARect, TCellSet ACellSet)
		{
			_OICellPool.LoadSelection(ARect, ACellSet);
		}

		private void tsbtnOI_Click(object sender, EventArgs e)
		{
			LoadCurrentCells(_Grid.Selection, _Grid.CellSet);
		}

		/// <summary>
		/// Copies another colorer's options and grid references and lets the pool copy its state;
		/// any other argument type raises ArgumentException. Event subscriptions are not copied.
		/// </summary>
		internal void Assign(object o)
		{
			TOIColorer oic = o as TOIColorer;
			if (oic == null) throw new ArgumentException("Only based TOIColorer enabled");
			_ColorerOptions = oic._ColorerOptions;
			_Grid = oic._Grid;
			_OICellPool.Assign(oic._OICellPool);
		}

		/// <summary>
		/// Returns the first command built by FillItemsLIST that equals the given one and is marked
		/// standard, or null when none does.
		/// </summary>
		internal TConditionalCommand FindCommandAs(TConditionalCommand command)
		{
			foreach (TConditionalCommand tmp in _Commands)
				if (command.EqualsStandard(tmp) && tmp.ItsStandard) return tmp;
			return null;
		}

        private void InvalidateGrid(object sender, EventArgs e)
        {
            Grid.Invalidate();
        }

		/// <summary>
		/// Clears the recorded uses, rebuilds the submenu and then hides it.
		/// </summary>
		private void ClearLastUsing_Click(object sender, EventArgs e)
		{
			ColorerOptions.LastUseIndexes.Clear();
			FillLastUsing();
			_itemlastusing.Visible = false;
		}

		private void ClearAllActions_Click(object sender, EventArgs e)
		{
			_OICellPool.ClearAll();
		}
	}
}
