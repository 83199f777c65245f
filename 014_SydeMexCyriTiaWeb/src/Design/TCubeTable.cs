/*
 * A WinForms control that shows one data table of a cube editor as a movable box: a caption bar, a
 * list of items for the table's columns, row-calculated measures and row-calculated hierarchies,
 * and a status strip with a drop-down for adding calculations. The three-argument constructor
 * links it to the editor, the shared table collection and a GenericDataTable, then FillItems
 * builds the items and RefreshItemsData binds each column item to a matching cube hierarchy or
 * measure. Which table is the fact table is held in the shared collection's _FactTable, and
 * ItsFactTable keeps that slot, the cube's FactTableName and the caption colours in step. Dragging
 * the caption moves the control, and each move re-places item anchors and records the position in
 * the cube's CubeTablePositions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Web;
using SydeMex.CyriTia.Web.Design;

namespace SydeMex.CyriTia.Web.Design
{
	/// <summary>
	/// Enumerating a table yields the items of its inner list, so PresentAnyMeasure and outside
	/// callers see the same items the list displays.
	/// </summary>
	internal class TCubeTable : UserControl, IEnumerable<TRadarListItem>, IEnumerable
	{
		private GenericDataTable FDataTable;

		internal bool ItsRecommeded;

		private Size MinSize = new Size(50, 10);

		private TAnchorCollectionBase _Anchors = new TAnchorCollectionBase();

		private bool _ItsOutSider;

		/// <summary>
		/// When true, RefreshItemsData prunes even if called with AifNeed true; it is reset to
		/// false after each pruning pass.
		/// </summary>
		private bool _WasChanged;

		private bool _LearningMode;

		/// <summary>
		/// Taken from the editor only by the three-argument constructor; dimensions, measures and
		/// stored positions are all read through it.
		/// </summary>
		private TOLAPCube _Cube;

		internal bool ItsOutSider
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _ItsOutSider;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Greying the list and disabling the strip blocks interaction with an outsider;
				// the fact table keeps a black caption either way so it stays readable on its
				// yellow bar.
				_ItsOutSider = value;
				if (value)
				{
					RadarList.BackColor = Color.LightGray;
					RadarList.Enabled = false;
					if (ItsFactTable)
					{
						lbCaption.ForeColor = Color.Black;
					}
					else
					{
						lbCaption.ForeColor = Color.LightGray;
					}
					ssHelp.Enabled = false;
					return;
				}
				RadarList.BackColor = Color.White;
				if (ItsFactTable)
				{
					lbCaption.ForeColor = Color.Black;
				}
				else
				{
					lbCaption.ForeColor = Color.White;
				}
				RadarList.Enabled = true;
				ssHelp.Enabled = true;
			}
		}

		public GenericDataTable DataTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FDataTable;
			}
		}

		internal TAnchorCollectionBase Anchors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _Anchors;
			}
		}

		private TCubeEditor _CubeEditor;

		private TCubeTables _CubeTables;

		public string TableName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return lbCaption.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				lbCaption.Text = value;
			}
		}

		public bool ItsFactTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// False whenever there is no shared collection, which is the state during the
				// parameterless constructor.
				return _CubeTables != null && object.ReferenceEquals(_CubeTables.FactTable, this);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value)
				{
					// The previous fact table is demoted first; its own setter clears the slot and
					// resets the outsider flag of every table before this one claims the slot.
					if (_CubeTables._FactTable != null && !object.ReferenceEquals(_CubeTables._FactTable, this))
					{
						_CubeTables._FactTable.ItsFactTable = false;
						_CubeTables.CubeEditor.Cube.FactTableName = string.Empty;
					}
					_CubeTables.CubeEditor.Cube.FactTableName = TableName;
					_CubeTables._FactTable = this;
					pnCaption.BackColor = Color.Yellow;
					lbCaption.ForeColor = Color.Black;
					TCubeTables.SetOutSidersForFactTable(this);
					// While the shared collection is in an update pass the outsider marks just set
					// are kept and the manager is not notified.
					if (!_CubeTables.UpdateProcess)
					{
						_CubeTables.RemoveAllFromOutSiders();
						_CubeEditor.Manager.AfterManaring(this, new TEventAfterManageringArgs());
					}
				}
				else
				{
					// The slot is released only if it still points here, so demoting a table that
					// is not the fact table leaves the real one in place.
					if (object.ReferenceEquals(_CubeTables._FactTable, this))
					{
						_CubeTables._FactTable = null;
					}
					pnCaption.BackColor = Color.Blue;
					if (ItsOutSider)
					{
						lbCaption.ForeColor = Color.White;
					}
					else
					{
						lbCaption.ForeColor = Color.LightGray;
					}
					// Every table in the shared collection, this one included, leaves outsider
					// state once no fact table is set.
					foreach (TCubeTable item in CubeTables)
					{
						item.ItsOutSider = false;
					}
				}
			}
		}

		internal TRadarList RadarList
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tRadarList1;
			}
		}

		public bool WasChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _WasChanged;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_WasChanged = value;
			}
		}

		public bool LearningMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _LearningMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_LearningMode = value;
			}
		}

		public StatusStrip StatusStrip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ssHelp;
			}
		}

		public TCubeTables CubeTables
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CubeTables;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCubeTable()
		{
			// Paint styles are set before InitializeComponent; the ItsOutSider call below runs
			// while _CubeTables is still null, so the caption turns white and the list stays
			// enabled.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
			InitializeComponent();
			ItsOutSider = false;
			ItsRecommeded = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCubeTable(TCubeEditor ce, TCubeTables cts, GenericDataTable ADataTable)
			: this()
		{
			_WasChanged = false;
			// These fields must be set before FillItems, which reads _Cube, _CubeEditor and
			// FDataTable.
			_CubeEditor = ce;
			_CubeTables = cts;
			FDataTable = ADataTable;
			_Cube = _CubeEditor.Cube;
			Paint += rsCubeTable_Paint;
			pnCaption.Paint += rsCubeTable_Paint;
			// One handler serves the control, the caption panel and the list, so the fact-table
			// border is drawn on whichever of them repaints.
			tRadarList1.Paint += rsCubeTable_Paint;
			lbCaption.Text = ADataTable.TableName;
			MinimumSize = new Size(lbCaption.Width, Height);
			// The minimum width becomes the wider of the caption label and the control, e.g. label
			// 60 and control 105 gives 105; the height is pinned to the current height.
			MinimumSize = new Size(Math.Max(lbCaption.Width, Width), Height);
			FillItems();
			LocationChanged += rsCubeTable_LocationChanged;
			ssHelp.MouseEnter += ssHelp_MouseEnter;
			miMeasure.Click += miMeasure_Click;
			miHierarchyDT.Text = RadarUtils.GetResStr("d_edNewCalculatedHierDateTime");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CMAddCalcHier(object sender, EventArgs e)
		{
			// The Tag is the target dimension, or null for the "create in new dimension" entry
			// added by FillCMenuCalcItems.
			TCubeDimension dim = (sender as ToolStripMenuItem).Tag as TCubeDimension;
			_CubeEditor.Manager.NewCalculatedHier(_CubeEditor, new TManagerArgs(this, dim));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CMAddCalcHierDateTime(object sender, EventArgs e)
		{
			TCubeDimension dim = (sender as ToolStripMenuItem).Tag as TCubeDimension;
			// The item is added before a dimension is known; if none is picked and the manager
			// creates none, it is removed again and nothing else changes.
			TRadarListItemDataTime itDT = new TRadarListItemDataTime(_CubeEditor, tRadarList1, this);
			tRadarList1.Add(itDT);
			itDT.BIMembersTypeSet = TDefMembers.GetDefaultSet();
			TCubeHierarchy it = null;
			if (dim == null)
			{
				dim = _CubeEditor.Manager.AddNewDimQuery(sender, new TManagerArgs(RadarUtils.GetResStr("d_edNewDimension")));
			}
			if (dim == null)
			{
				tRadarList1.Remove(itDT);
				return;
			}
			it = _CubeEditor.Manager.AddHierTIMEToOLDDim(_CubeEditor, new TManagerArgs(itDT, dim));
			itDT.Hierarchy = it;
			itDT.SetItemType();
			int count = 0;
			// Counting date-time emulator items names the new one: with count 1 it gets the bare
			// table name, with count 2 a table "Sales" gives "Sales 1".
			foreach (TRadarListItem item in (IEnumerable<TRadarListItem>)tRadarList1)
			{
				if (item.DateTimeEmulator)
				{
					count++;
				}
			}
			int? q = count - 1;
			if (q.GetValueOrDefault() > 0)
			{
				itDT.Text = string.Format("{0} {1}", TableName, count - 1);
			}
			else
			{
				itDT.Text = TableName;
			}
			_CubeEditor.CubeTables.FocusedListItem = itDT;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ssHelp_MouseEnter(object sender, EventArgs e)
		{
			// Both submenus are rebuilt on every hover so they list the cube's current dimensions;
			// the TContextMenu only serves as the helper for AddDrop.
			TContextMenu tContextMenu = new TContextMenu();
			FillCMenuCalcItems(tContextMenu, miHierarchy, CMAddCalcHier);
			FillCMenuCalcItems(tContextMenu, miHierarchyDT, CMAddCalcHierDateTime);
			// A measure can be added only from the fact table, or from any table while no fact
			// table exists.
			miMeasure.Enabled = object.ReferenceEquals(_CubeEditor.CubeTables.FactTable, this) || _CubeEditor.CubeTables.FactTable == null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillCMenuCalcItems(TContextMenu cm, ToolStripMenuItem RootItem, EventHandler AHandler)
		{
			// Each dimension becomes an entry with itself as Tag, a separator follows when there
			// is at least one, and a last entry with a null Tag stands for a new dimension; all
			// entries share AHandler.
			RootItem.DropDown.Items.Clear();
			foreach (TCubeDimension dim in _Cube.Dimensions)
			{
				cm.AddDrop(RootItem, dim.DisplayName, AHandler, dim, "FolderDimen", Color.White);
			}
			if (_Cube.Dimensions.Count > 0)
			{
				RootItem.DropDown.Items.Add(new ToolStripSeparator());
			}
			cm.AddDrop(RootItem, RadarUtils.GetResStr("d_edCreateInNewDim"), AHandler, null, "NewDocument", Color.White);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void miMeasure_Click(object sender, EventArgs e)
		{
			_CubeEditor.Manager.NewCalculatedMeas(_CubeEditor, new TManagerArgs(this));
			// Adding a measure while no fact table exists makes this table the fact table.
			if (_CubeEditor.CubeTables.FactTable == null)
			{
				ItsFactTable = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void rsCubeTable_Paint(object sender, PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Rectangle rectangle = new Rectangle(0, 0, Width - 1, Height - 1);
			rectangle = e.ClipRectangle;
			// Only the fact table gets a border; the clip rectangle is shrunk by one pixel so its
			// right and bottom edges fall inside the painted area.
			if (_CubeTables != null && object.ReferenceEquals(_CubeTables.FactTable, this))
			{
				rectangle.Height--;
				rectangle.Width--;
				Pen pen = DrawCaches.GetPen(Color.Blue);
				graphics.DrawRectangle(pen, rectangle);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AutoSizing(bool AEnabled)
		{
			// Every child of the list is expected to be a TRadarListItem, since the as casts are
			// used without a null check.
			if (AEnabled)
			{
				foreach (Control control in tRadarList1.Controls)
				{
					TRadarListItem tRadarListItem = control as TRadarListItem;
					tRadarListItem.AutoSize = true;
				}
				return;
			}
			// Each item is frozen at its current height and stretched to the list width, with
			// layout deferred and then run once for all items.
			tRadarList1.SuspendLayout();
			foreach (Control control2 in tRadarList1.Controls)
			{
				TRadarListItem tRadarListItem2 = control2 as TRadarListItem;
				Size size = tRadarListItem2.Size;
				tRadarListItem2.AutoSize = false;
				tRadarListItem2.Height = size.Height;
				tRadarListItem2.Width = tRadarList1.Width;
			}
			tRadarList1.ResumeLayout(performLayout: false);
			tRadarList1.PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RefreshLocation()
		{
			// Re-places anchors and re-records the position without moving the control.
			rsCubeTable_LocationChanged(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void rsCubeTable_LocationChanged(object sender, EventArgs e)
		{
			foreach (Control control in tRadarList1.Controls)
			{
				TRadarListItem tRadarListItem = control as TRadarListItem;
				// Items without anchors are skipped.
				if (tRadarListItem.Anchors.Count <= 0)
				{
					continue;
				}
				Rectangle rect = new Rectangle(0, 0, Width, Height);
				// The anchor line is a zero-height strip across the table at the item's offset in
				// the parent, e.g. table Top 100, caption-adjusted panel Top 24 and item Top 21
				// give Y 145.
				rect.Y += Top + tRadarListItem.Top + tRadarList1.Parent.Top;
				rect.X = Left;
				rect.Width = Width;
				rect.Height = 0;
				TRectUsial usial = new TRectUsial(rect);
				for (int i = 0; i < tRadarListItem.Anchors.Count; i++)
				{
					tRadarListItem.Anchors[i].SetPlace(usial);
				}
			}
			// Positions are stored by table name, and every location change, including
			// RefreshLocation, marks the layout as hand placed.
			_Cube.CubeTablePositions.UpdatePos(TableName, base.Location);
			TCubeTablePositions cubeTablePositions = _Cube.CubeTablePositions;
			bool handPlaced = cubeTablePositions.HandPlaced;
			cubeTablePositions.HandPlaced = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Size FillItems()
		{
			Size result = default(Size);
			// Items are added in a fixed order: one per data column, then row-calculated measures,
			// then row-calculated hierarchies; RefreshItemsData relies on the first items lining
			// up with the columns by index.
			tRadarList1.Clear();
			TRadarListItem tRadarListItem;
			foreach (GenericDataColumn column in FDataTable.Columns)
			{
				tRadarListItem = new TRadarListItem(_CubeEditor, tRadarList1, column, this);
				tRadarList1.Add(tRadarListItem);
			}
			TRadarListItem tRadarListItem2;
			foreach (TCubeMeasure measure in _Cube.Measures)
			{
				// Measures and hierarchies are matched to this table by table name.
				if (measure.CalculatedByRows && measure.FDataTable == FDataTable.TableName)
				{
					tRadarListItem2 = new TRadarListItem(_CubeEditor, tRadarList1, (GenericDataColumn)null, this);
					tRadarListItem2.Measure = measure;
					tRadarListItem2.Text = measure.DisplayName;
					tRadarList1.Add(tRadarListItem2);
				}
			}
			TRadarListItem tRadarListItem3;
			TRadarListItemDataTime itDateTime;
			foreach (TCubeDimension dimension in _Cube.Dimensions)
			{
				foreach (TCubeHierarchy hierarchy in dimension.Hierarchies)
				{
					if (!hierarchy.CalculatedByRows || !(hierarchy.FDataTable == FDataTable.TableName))
					{
						continue;
					}
					// Hierarchies with a BI members type become date-time items, skipped when the
					// list already holds their display field; others become plain items.
					if (!(hierarchy.BIMembersType == TDefHierarchy.None))
					{
						if (!tRadarList1.ContainsField(hierarchy.FDisplayField))
						{
							itDateTime = new TRadarListItemDataTime(_CubeEditor, tRadarList1, this);
							itDateTime.Hierarchy = hierarchy;
							// A missing display field gets a generated name that is written back
							// to the hierarchy.
							if (string.IsNullOrEmpty(hierarchy.FDisplayField))
							{
								hierarchy.FDisplayField = TCubeManager.GetNewFieldName(this);
							}
							itDateTime.Text = hierarchy.FDisplayField;
							itDateTime.SetItemType();
							tRadarList1.Add(itDateTime);
						}
					}
					else
					{
						tRadarListItem3 = new TRadarListItem(_CubeEditor, tRadarList1, (GenericDataColumn)null, this);
						tRadarListItem3.Hierarchy = hierarchy;
						if (string.IsNullOrEmpty(hierarchy.FDisplayField))
						{
							hierarchy.FDisplayField = TCubeManager.GetNewFieldName(this);
						}
						tRadarListItem3.Text = hierarchy.FDisplayField;
						tRadarList1.Add(tRadarListItem3);
					}
				}
			}
			// Passing true means pruning happens only when _WasChanged is set.
			RefreshItemsData(true);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RefreshItemsData(bool AifNeed)
		{
			int i = 0;
			TRadarListItem tRadarListItem;
			TCubeHierarchy hierarchy;
			foreach (GenericDataColumn column in FDataTable.Columns)
			{
				// Column k is paired with list item k, so i ends as the count of column items.
				tRadarListItem = tRadarList1.Item(i++);
				hierarchy = null;
				TCubeMeasure tCubeMeasure = _Cube.Dimensions.FindByMeasure(FDataTable.TableName, column.ColumnName);
				foreach (TCubeDimension dimension in _Cube.Dimensions)
				{
					foreach (TCubeHierarchy hierarchy2 in dimension.Hierarchies)
					{
						// The first hierarchy that is not a named set, belongs to this table and
						// either is a row-calculated BI hierarchy shown on this column or has this
						// column bound to this item wins; it outranks any measure found for the
						// column.
						if (hierarchy2.Origin != THierarchyOrigin.hoNamedSet && !(hierarchy2.FDataTable != FDataTable.TableName))
						{
							if (hierarchy2.CalculatedByRows)
							{
								if (hierarchy2.BIMembersType == TDefHierarchy.None || hierarchy2.DisplayField != column.ColumnName)
								{
									continue;
								}
								hierarchy = hierarchy2;
							}
							else if (tRadarListItem.DataColumn != null && tRadarListItem.DataColumn.ColumnName == column.ColumnName && hierarchy2.DisplayField == column.ColumnName)
							{
								hierarchy = hierarchy2;
							}
							if (hierarchy != null)
							{
								break;
							}
						}
					}
					if (hierarchy != null)
					{
						break;
					}
				}
				object data = null;
				if (tRadarListItem != null)
				{
					data = tRadarListItem.Data;
					if (hierarchy != null)
					{
						if (hierarchy.BIMembersType != TDefHierarchy.None)
						{
							// A date-time part whose parent is a plain hierarchy listing it as a
							// child binds the item to that parent instead, and the parent's
							// already-set field types become DateTime.
							TCubeHierarchy dateTimeHierarchyFor = TCubeManager.GetDateTimeHierarchyFor(hierarchy);
							if (dateTimeHierarchyFor != null && dateTimeHierarchyFor.BIMembersType == TDefHierarchy.None && dateTimeHierarchyFor.ChildrenList.Contains(hierarchy))
							{
								if (dateTimeHierarchyFor.IDFieldType != null)
								{
									dateTimeHierarchyFor.IDFieldType = typeof(DateTime);
								}
								if (dateTimeHierarchyFor.DisplayFieldType != null)
								{
									dateTimeHierarchyFor.DisplayFieldType = typeof(DateTime);
								}
								hierarchy = dateTimeHierarchyFor;
							}
						}
						tRadarListItem.Hierarchy = hierarchy;
					}
					else if (tCubeMeasure != null)
					{
						tRadarListItem.Measure = tCubeMeasure;
					}
					// A bool Tag marks the item for unbinding; the Tag is cleared here, so column
					// items are never pruned below.
					if (tRadarListItem.Tag is bool)
					{
						tRadarListItem.Hierarchy = null;
						tRadarListItem.Measure = null;
						tRadarListItem.Tag = null;
					}
					// Repainting happens only when the item's Data reference changed.
					if (!object.ReferenceEquals(tRadarListItem.Data, data))
					{
						tRadarListItem.Invalidate();
					}
				}
			}
			if (!AifNeed || _WasChanged)
			{
				bool removedAny = false;
				// Walking backwards from the end down to i removes only items past the columns,
				// and removals do not shift indices still to be visited.
				for (int itemIndex = tRadarList1.ItemsCount - 1; itemIndex >= i; itemIndex--)
				{
					tRadarListItem = tRadarList1.Item(itemIndex);
					removedAny |= tRadarListItem.Tag is bool;
					if (tRadarListItem.Tag is bool)
					{
						tRadarList1.RemoveItem(itemIndex);
					}
				}
				if (removedAny)
				{
					int height = base.Height;
					base.Height = height;
				}
				// Items first take their natural size, then are fixed at that height and the list
				// width.
				AutoSizing(AEnabled: true);
				AutoSizing(AEnabled: false);
				_WasChanged = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void MouseItemDown(object sender, TEventMouseItemDownArgs arg)
		{
			TRadarListItem tRadarListItem = sender as TRadarListItem;
			if (tRadarListItem != null)
			{
				// Clicking an item makes it the focused item for the whole editor.
				_CubeTables.FocusedListItem = tRadarListItem;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void panel1_MouseDown(object sender, MouseEventArgs e)
		{
			// The caption panel and label share this handler, so the grab point is in the
			// coordinates of whichever one was pressed.
			FMouseDown = e.Location;
			BringToFront();
		}

		private Point FMouseDown;

		private IContainer components = null;

		private Panel pnCaption;

		private Label lbCaption;

		private TRadarList tRadarList1;

		private TRadarListItem tRadarListItem1;

		private TRadarListItem tRadarListItem4;

		private StatusStrip ssHelp;

		private ToolStripDropDownButton tdbAddNew;

		private Panel pnBack;

		private ToolStripMenuItem miHierarchy;

		private ToolStripMenuItem miHierarchyDT;

		private ToolStripMenuItem miMeasure;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void panel1_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Point loc = e.Location;
				// The offset from the grab point moves the table, e.g. grabbed at (10,8) and now
				// at (14,5) moves it 4 right and 3 up; since the control moves with the pointer,
				// the grab point stays valid.
				loc -= new Size(FMouseDown);
				Rectangle rect = new Rectangle(Location, Size);
				Left += loc.X;
				Top += loc.Y;
				Parent.Invalidate();
				Parent.Invalidate(rect);
			}
			// Status help is refreshed on every mouse move over the caption, button held or not.
			_CubeEditor.RefreshStatusHelp(this, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetRectByItem(ref TRectUsial ARU)
		{
			ARU.Left = Left;
			ARU.Right = Right;
			// ARU.Top arrives as an offset inside the list and is shifted into parent coordinates
			// by adding the table, panel and list tops; the rectangle spans the table width and
			// Bottom follows from the new Top plus ARU.Height.
			ARU.Top = ARU.Top + (Top + tRadarList1.Parent.Top + tRadarList1.Top);
			ARU.Bottom = ARU.Top + ARU.Height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TRadarListItem Items(int index)
		{
			return tRadarList1.Item(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Add(TRadarListItem AItem)
		{
			tRadarList1.Add(AItem);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void listView1_MouseDown(object sender, MouseEventArgs e)
		{
			FMouseDown = e.Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void listView1_Move(object sender, EventArgs e)
		{
			Point mousePosition = Control.MousePosition;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TRadarListItem FindColumn(string p)
		{
			// Calculated items are found by the text FillItems gave them: a measure display name
			// or a hierarchy display field.
			return tRadarList1.FindItemWithText(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator<TRadarListItem> IEnumerable<TRadarListItem>.GetEnumerator()
		{
			return ((IEnumerable<TRadarListItem>)tRadarList1).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<TRadarListItem>)tRadarList1).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Remove(TRadarListItem AItem)
		{
			tRadarList1.Remove(AItem);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool PresentAnyMeasure()
		{
			// Returns true on the first item bound to a measure; an empty list gives false.
			foreach (TRadarListItem current in (IEnumerable<TRadarListItem>)this)
			{
				if (current.Measure != null)
				{
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Docking follows the add order: the caption, added last, docks first at the top, the
		/// status strip takes the bottom and the panel with the list fills the rest.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			new System.ComponentModel.ComponentResourceManager(typeof(global::SydeMex.CyriTia.Web.Design.TCubeTable));
			this.pnCaption = new System.Windows.Forms.Panel();
			this.lbCaption = new System.Windows.Forms.Label();
			this.ssHelp = new System.Windows.Forms.StatusStrip();
			this.tdbAddNew = new System.Windows.Forms.ToolStripDropDownButton();
			this.miHierarchy = new System.Windows.Forms.ToolStripMenuItem();
			this.miHierarchyDT = new System.Windows.Forms.ToolStripMenuItem();
			this.miMeasure = new System.Windows.Forms.ToolStripMenuItem();
			this.pnBack = new System.Windows.Forms.Panel();
			this.tRadarList1 = new global::SydeMex.CyriTia.Web.Design.TRadarList();
			this.tRadarListItem1 = new global::SydeMex.CyriTia.Web.Design.TRadarListItem();
			this.tRadarListItem4 = new global::SydeMex.CyriTia.Web.Design.TRadarListItem();
			this.pnCaption.SuspendLayout();
			this.ssHelp.SuspendLayout();
			this.pnBack.SuspendLayout();
			this.tRadarList1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnCaption
			// 
			this.pnCaption.AutoSize = true;
			this.pnCaption.BackColor = System.Drawing.Color.Blue;
			this.pnCaption.Controls.Add(this.lbCaption);
			this.pnCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnCaption.Location = new System.Drawing.Point(0, 0);
			this.pnCaption.Margin = new System.Windows.Forms.Padding(1);
			this.pnCaption.MinimumSize = new System.Drawing.Size(25, 10);
			this.pnCaption.Name = "pnCaption";
			this.pnCaption.Padding = new System.Windows.Forms.Padding(5);
			this.pnCaption.Size = new System.Drawing.Size(105, 24);
			this.pnCaption.TabIndex = 0;
			this.pnCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
			this.pnCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
			// 
			// lbCaption
			// 
			this.lbCaption.AutoSize = true;
			this.lbCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lbCaption.ForeColor = System.Drawing.SystemColors.Window;
			this.lbCaption.Location = new System.Drawing.Point(5, 5);
			this.lbCaption.Margin = new System.Windows.Forms.Padding(1);
			this.lbCaption.MinimumSize = new System.Drawing.Size(10, 10);
			this.lbCaption.Name = "lbCaption";
			this.lbCaption.Size = new System.Drawing.Size(60, 13);
			this.lbCaption.TabIndex = 0;
			this.lbCaption.Text = "lbCaption";
			this.lbCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
			this.lbCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
			// 
			// ssHelp
			// 
			this.ssHelp.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.ssHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tdbAddNew});
			this.ssHelp.Location = new System.Drawing.Point(0, 72);
			this.ssHelp.Name = "ssHelp";
			this.ssHelp.ShowItemToolTips = true;
			this.ssHelp.Size = new System.Drawing.Size(105, 22);
			this.ssHelp.TabIndex = 2;
			this.ssHelp.Text = "statusStrip1";
			// 
			// tdbAddNew
			// 
			this.tdbAddNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tdbAddNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHierarchy,
            this.miHierarchyDT,
            this.miMeasure});
			this.tdbAddNew.Image = global::SydeMex.CyriTia.Web.OLAPRes.Calculator;
			this.tdbAddNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tdbAddNew.Name = "tdbAddNew";
			this.tdbAddNew.Size = new System.Drawing.Size(29, 20);
			this.tdbAddNew.Text = "New Calc";
			// 
			// miHierarchy
			// 
			this.miHierarchy.Image = global::SydeMex.CyriTia.Web.OLAPRes.MeasureFile;
			this.miHierarchy.ImageTransparentColor = System.Drawing.Color.White;
			this.miHierarchy.Name = "miHierarchy";
			this.miHierarchy.Size = new System.Drawing.Size(152, 22);
			this.miHierarchy.Text = "Hierarchy";
			// 
			// miHierarchyDT
			// 
			this.miHierarchyDT.Image = global::SydeMex.CyriTia.Web.OLAPRes.MeasureFile;
			this.miHierarchyDT.ImageTransparentColor = System.Drawing.Color.White;
			this.miHierarchyDT.Name = "miHierarchyDT";
			this.miHierarchyDT.Size = new System.Drawing.Size(152, 22);
			this.miHierarchyDT.Text = "Hierarchy as DateTime";
			// 
			// miMeasure
			// 
			this.miMeasure.Image = global::SydeMex.CyriTia.Web.OLAPRes.OrgChart;
			this.miMeasure.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.miMeasure.Name = "miMeasure";
			this.miMeasure.Size = new System.Drawing.Size(152, 22);
			this.miMeasure.Text = "Measure";
			// 
			// pnBack
			// 
			this.pnBack.AutoSize = true;
			this.pnBack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnBack.Controls.Add(this.tRadarList1);
			this.pnBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnBack.Location = new System.Drawing.Point(0, 24);
			this.pnBack.Margin = new System.Windows.Forms.Padding(1);
			this.pnBack.Name = "pnBack";
			this.pnBack.Padding = new System.Windows.Forms.Padding(1);
			this.pnBack.Size = new System.Drawing.Size(105, 48);
			this.pnBack.TabIndex = 3;
			// 
			// tRadarList1
			// 
			this.tRadarList1.AutoSize = true;
			this.tRadarList1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tRadarList1.BackColor = System.Drawing.SystemColors.Window;
			this.tRadarList1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tRadarList1.Controls.Add(this.tRadarListItem1);
			this.tRadarList1.Controls.Add(this.tRadarListItem4);
			this.tRadarList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tRadarList1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.tRadarList1.Location = new System.Drawing.Point(1, 1);
			this.tRadarList1.MinimumSize = new System.Drawing.Size(30, 14);
			this.tRadarList1.Name = "tRadarList1";
			this.tRadarList1.Size = new System.Drawing.Size(103, 46);
			this.tRadarList1.TabIndex = 1;
			// 
			// tRadarListItem1
			// 
			this.tRadarListItem1.AllowDrop = true;
			this.tRadarListItem1.AutoSize = true;
			this.tRadarListItem1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tRadarListItem1.DateTimeButton = false;
			this.tRadarListItem1.Hierarchy = null;
			this.tRadarListItem1.ItemsType = global::SydeMex.CyriTia.Web.Design.TItemsType.itNone;
			this.tRadarListItem1.Location = new System.Drawing.Point(0, 0);
			this.tRadarListItem1.Margin = new System.Windows.Forms.Padding(0);
			this.tRadarListItem1.Measure = null;
			this.tRadarListItem1.Name = "tRadarListItem1";
			this.tRadarListItem1.Padding = new System.Windows.Forms.Padding(1, 1, 1, 4);
			this.tRadarListItem1.Size = new System.Drawing.Size(99, 21);
			this.tRadarListItem1.TabIndex = 0;
			this.tRadarListItem1.Text = "tRadarListItem1";
			// 
			// tRadarListItem4
			// 
			this.tRadarListItem4.AllowDrop = true;
			this.tRadarListItem4.AutoSize = true;
			this.tRadarListItem4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tRadarListItem4.DateTimeButton = false;
			this.tRadarListItem4.ItemsType = global::SydeMex.CyriTia.Web.Design.TItemsType.itNone;
			this.tRadarListItem4.Location = new System.Drawing.Point(0, 21);
			this.tRadarListItem4.Margin = new System.Windows.Forms.Padding(0);
			this.tRadarListItem4.Measure = null;
			this.tRadarListItem4.Name = "tRadarListItem4";
			this.tRadarListItem4.Padding = new System.Windows.Forms.Padding(1, 1, 1, 4);
			this.tRadarListItem4.Size = new System.Drawing.Size(99, 21);
			this.tRadarListItem4.TabIndex = 0;
			this.tRadarListItem4.Text = "tRadarListItem4";
			// 
			// TCubeTable
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.pnBack);
			this.Controls.Add(this.ssHelp);
			this.Controls.Add(this.pnCaption);
			this.DoubleBuffered = true;
			this.Name = "TCubeTable";
			this.Size = new System.Drawing.Size(105, 94);
			this.pnCaption.ResumeLayout(false);
			this.pnCaption.PerformLayout();
			this.ssHelp.ResumeLayout(false);
			this.ssHelp.PerformLayout();
			this.pnBack.ResumeLayout(false);
			this.pnBack.PerformLayout();
			this.tRadarList1.ResumeLayout(false);
			this.tRadarList1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
