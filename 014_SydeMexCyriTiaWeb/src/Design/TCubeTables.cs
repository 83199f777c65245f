/*
 * Shows the editor's data-set tables as child table windows on a gray surface and draws relation
 * arrows between their columns. LoadOLAPCube rebuilds all of it from the editor's data set: one
 * window per table, arrows per relation, the fact-table flag from the cube, the recommended flags,
 * and then placement. SetOutSidersForFactTable flags as an outsider each table not reached from
 * the fact table through child-key-to-primary-key arrows. When the outermost BeginUpdate/EndUpdate
 * pair closes, hierarchies bound to items of outsider tables are removed through the editor's
 * manager. The focused list item is kept here, and its data is passed to the editor as the
 * selected object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using SydeMex.CyriTia;
using SydeMex.CyriTia.Web;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web.Design
{
	internal class TCubeTables : UserControl, IEnumerable<TCubeTable>
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCubeTables()
		{
			// ResizeRedraw repaints the whole surface on resize, so the gray fill and the arrows
			// drawn in the Paint handler match the new size; double buffering draws them
			// off-screen first.
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginUpdate()
		{
			// Calls may nest, and each one must be matched by an EndUpdate.
			UpdateCounter++;
		}
		public bool UpdateProcess
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return UpdateCounter != 0;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndUpdate()
		{
			// Example: two BeginUpdate calls raise the counter to 2; the first EndUpdate leaves 1
			// and does nothing, and the second reaches 0 and runs the outsider cleanup once.
			if (--UpdateCounter == 0)
			{
				RemoveAllFromOutSiders();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RemoveAllFromOutSiders()
		{
			foreach (TCubeTable Table in _CubeTables)
			{
				if (Table.ItsOutSider)
				{
					List<TCubeHierarchy> HierarchyList = new List<TCubeHierarchy>();
					List<TRadarListItem> ItemList = new List<TRadarListItem>();
					foreach (TRadarListItem TempItem in Table.RadarList)
					{
						if (TempItem.Hierarchy != null)
						{
							TCubeHierarchy TempHierarchy = TempItem.Hierarchy;
							// A user-defined date-time item is matched by data table, display
							// field and ID field against every hierarchy of every cube dimension,
							// so each cube hierarchy built on the same source is removed; other
							// items remove just their own hierarchy.
							if (TempItem.ItemsType == TItemsType.itUDDateTime)
							{
								foreach (TCubeDimension Dimension in _Cube.Dimensions)
								{
									foreach (TCubeHierarchy Hierarchy in Dimension.Hierarchies)
									{
										if (Hierarchy.FDataTable == TempHierarchy.FDataTable &&
											Hierarchy.FDisplayField == TempHierarchy.FDisplayField &&
											Hierarchy.FIDField == TempHierarchy.FIDField)
										{
											HierarchyList.Add(Hierarchy);
											// Keeps an item listed once when several hierarchies
											// match it, so it is invalidated once.
											if (!ItemList.Contains(TempItem))
												ItemList.Add(TempItem);
										}
									}
								}
							}
							else
							{
								HierarchyList.Add(TempItem.Hierarchy);
								if (!ItemList.Contains(TempItem))
									ItemList.Add(TempItem);
							}
						}
					}

					// Removal starts only after the item loop has ended, and the manager is called
					// with this control as sender.
					foreach (TCubeHierarchy Hierarchy in HierarchyList)
					{
						_rsCubeEditor.Manager.RemoveHierarchy(this, new TManagerArgs(Hierarchy));
					}
					foreach (TRadarListItem Item in ItemList)
					{
						Item.Invalidate();
					}
				}
			}
		}

		Panel pnTemp = new Panel();

		private TCubeEditor _rsCubeEditor;
		internal TCubeTable _FactTable;
		private Point _MouseDown = new Point();
		private TArrowCollection _Arrows = new TArrowCollection();
		private TTablesCollection _CubeTables = new TTablesCollection();
		private TRadarListItem _FocusedListItem;
		
		/// <summary>
		/// Raised before the focus changes, with the old and the new item.
		/// </summary>
		internal event TEventBeforFocusedItemChanged OnFocusedItemChanged;
		internal TRadarListItem FocusedListItem
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _FocusedListItem;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Handlers run while the field still holds the old item.
				if (OnFocusedItemChanged != null)
				{
					TEventBeforFocusedItemChangedArgs args = new TEventBeforFocusedItemChangedArgs(_FocusedListItem, value);
					OnFocusedItemChanged(this, args);
				}

				TRadarListItem oldFocused = _FocusedListItem;
				TRadarListItem newFocused = value;

				// Setting null leaves the editor's SelectedObject unchanged; the mouse-down
				// handler clears it separately.
				if (newFocused != null) 
				{
					_rsCubeEditor.SelectedObject = newFocused.Data;
				}
				_FocusedListItem = value;
				// Both items are invalidated so each repaints with its new focus state.
				if (oldFocused != null)
					oldFocused.Invalidate();
				if (value != null)
					value.Invalidate();
			}
		}
		
		internal TCubeTable FactTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _FactTable;
			}
		}
		
		internal TCubeEditor CubeEditor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _rsCubeEditor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_rsCubeEditor = value;
			}
		}
		//Implicit cube
		//Implict dataset
		GenericDataSet _DataSet;
		TOLAPCube _Cube;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; UpdateProcess reports whether it is nonzero.
		/// </summary>
		int UpdateCounter;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadOLAPCube(TOLAPCube ACube)
		{
			// The cube is stored before the null check, so with no data set the new cube is kept
			// while the old windows and arrows stay on screen.
			_Cube = ACube;
			_DataSet = _rsCubeEditor.DataSet;
			if (_DataSet == null)
				return;
			SuspendLayout();
			foreach (TCubeTable Table in CubeTables)
			{
				// Detaching each old window takes it out of Controls before the collection is
				// cleared.
				Table.Parent = null;
			}
			CubeTables.Clear();
			pnTemp.Parent = null;
			Arrows.Clear();
			foreach (GenericDataTable DataTable in _DataSet.Tables)
			{
				TCubeTable TableWin = new TCubeTable(_rsCubeEditor, this, DataTable);
				CubeTables.Add(TableWin);
				Controls.Add(TableWin);
			}
			// AutoPlaced later reads its HandPlaced flag from this same object.
			TCubeTablePositions Positions = _Cube.CubeTablePositions;
			
			//Arrows creating
			foreach (GenericDataRelation rel in _DataSet.Relations)
			{
				GenericDataTable child = rel.ChildTable;
				GenericDataTable perent = rel.ParentTable;
				GenericDataColumn[] childColumns = rel.ChildColumns;
				GenericDataColumn[] parentColumns = rel.ParentColumns;
                // A relation whose child or parent table has no window gets no arrows, and columns
                // that a window can't find are dropped from the lists.
                TCubeTable tableCild = CubeTables.FindByName(child.TableName);
				TCubeTable tableParent = CubeTables.FindByName(perent.TableName);
				if (tableCild != null && tableParent != null)
				{
					List<TRadarListItem> cild = new List<TRadarListItem>();
					List<TRadarListItem> parent = new List<TRadarListItem>();
					foreach (GenericDataColumn ccol in childColumns)
					{
						TRadarListItem tmp = tableCild.FindColumn(ccol.ColumnName);
						if (tmp != null)
							cild.Add( tmp);
					}
					foreach (GenericDataColumn pcol in parentColumns)
					{
					    TRadarListItem tmp =tableParent.FindColumn(pcol.ColumnName);
						if (tmp != null)
							parent.Add(tmp);
					}
					// One arrow joins the first child column (Anchor1) to the first parent column
					// (Anchor2), and further arrows chain consecutive columns on each side.
					// Example: child columns A, B and parent columns X, Y give three arrows: A to
					// X, A to B and X to Y.
					if (cild.Count != 0 && parent.Count != 0)
					{
						TArrow arrow = new TArrow(_rsCubeEditor);
						Arrows.AddLink(arrow);
						cild[0].AddAnchor(arrow.Anchor1);
						parent[0].AddAnchor(arrow.Anchor2);
						for (int i = 1; i < cild.Count; i++)
						{
							arrow = new TArrow(_rsCubeEditor);
							Arrows.AddLink(arrow);
							cild[i - 1].AddAnchor(arrow.Anchor1);
							cild[i].AddAnchor(arrow.Anchor2);
						}
						for (int i = 1; i < parent.Count; i++)
						{
							arrow = new TArrow(_rsCubeEditor);
							Arrows.AddLink(arrow);
							parent[i - 1].AddAnchor(arrow.Anchor1);
							parent[i].AddAnchor(arrow.Anchor2);
						}
					}
				}
			}

			// A null or empty name flags no table; otherwise only the first window whose name
			// matches exactly, case-sensitive, is flagged.
			if ((_Cube.FactTableName ?? "").Length != 0)
			{
				foreach (TCubeTable ctmp in CubeTables.List)
				{
					if (String.Equals(ctmp.TableName, _Cube.FactTableName))
					{
						ctmp.ItsFactTable = true;
						break;
					}
				}
			}

			SetTableRoles(CubeTables.List);

			ResumeLayout(false);
			PerformLayout();
			foreach (TCubeTable Table in CubeTables)
			{
				Table.AutoSizing(true);
				Table.AutoSizing(false);
			}

			AutoPlaced(Positions.HandPlaced);
			Invalidate();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetTableRoles(IList<TCubeTable> ACubeTables)
		{
			foreach (TCubeTable Table in ACubeTables)
			{
				Table.ItsRecommeded = false;
				if (ItsTableCanBeFact(Table))
				{
					Table.ItsRecommeded = true;
				}
			}
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetOutSidersForFactTable(TCubeTable ATable)
		{
			ATable.ItsOutSider = false;
			ATable.CubeTables.Enabled = false;
			foreach (TCubeTable ctmp in ATable.CubeTables)
			{
				if (!object.ReferenceEquals(ctmp, ATable))
					ctmp.ItsOutSider = true;
			}
			List<TCubeTable> tested = new List<TCubeTable>();
			try
			{
				AttemptToNextTable(ATable, tested);
			}
			catch (Exception)
			{
			}
			tested.Clear();
			ATable.CubeTables.Enabled = true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void AttemptToNextTable(TCubeTable ATable, List<TCubeTable> ATested)
		{
			foreach (TAnchor ancF in ATable.Anchors)
			{

				TAnchor ancC, ancP;
				ancP = ancF;
				ancC = null;

				TArrow arrow = ATable.CubeTables.Arrows.GetArrowByAnchor(ancF);
				if (arrow == null)
					throw new Exception("Expected link!");
				if (object.ReferenceEquals(arrow.Anchor1, ancP))
				{
					ancC = arrow.Anchor2;
				}
				else
				{
					ancP = arrow.Anchor2;
					ancC = arrow.Anchor1;
				}
				if (TCommon.PresentParam(TArrowClose.eaChildKey, ancP.ArrowClose) &&
					TCommon.PresentParam(TArrowClose.eaPrimaryKey, ancC.ArrowClose))
				{
					TCubeTable TempTable = ancC._ListItem.CubeTable;
					TempTable.ItsOutSider = false;
					if (!ATested.Contains(TempTable))
					{
						ATested.Add(TempTable);
						AttemptToNextTable(TempTable, ATested);
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ItsTableCanBeFact(TCubeTable ATable)
		{
			bool Result = true;
			if (ATable.Anchors.Count == 0)
			{
				Result = false;
			}
			bool ItPrimaryOK = true;
			for (int i = 0; i < ATable.RadarList.ItemsCount; i++)
			{
				TRadarListItem tmp = ATable.RadarList.Item(i);
				if (tmp.ArrowPresent &&
					tmp.ArrowClosePresent(TArrowClose.eaChildKey))
				{
					ItPrimaryOK = false;
					break;
				}
			}
			if (ItPrimaryOK && ATable.Anchors.Count > 0)
				Result = false;

			int NumCount = 0;
			foreach (GenericDataColumn tmp in ATable.DataTable.Columns)
			{
				if (Info.IsNumeric(tmp.DataType))
					NumCount++;
			}
			if (NumCount == 0)
			{
				Result = false;
			}


			return Result;

		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AutoPlaced(bool AutoPlace)
		{
			int MaxH = 26;
			int MaxB = 5;
			const int Indent = 10;
			SuspendLayout();
			TCubeTablePositions Positions = _Cube.CubeTablePositions;
			foreach (TCubeTable Table in _CubeTables)
			{
				Table.SuspendLayout();
			}


			if (Positions.HandPlaced)
			{
				foreach (TCubeTable Table in _CubeTables)
				{
					if (Positions.Contain(Table.TableName))
					{
						Table.Location = Positions.Location(Table.TableName);
					}
					else
					{
						Table.Location = new System.Drawing.Point(MaxH, 5);
						MaxH += Table.Width + 26;
					}
				}
			}
			else
			{
				foreach (TCubeTable Table in _CubeTables)
				{
					// Example with Height 300 and tables 120 high: the first goes to y = 15
					// (bottom 135) and the second to y = 145 (bottom 265). For the third, 275
					// exceeds 180, so MaxB resets and the new column's x is the current column's x
					// plus this table's own width plus 24.
					if (MaxB + Indent > Height - Table.Height)
					{
						MaxB = 5;
						Table.Left = MaxH;
						MaxH = Table.Right + 24;
					}
					Table.Left = MaxH;
					Table.Top = MaxB + Indent;
					MaxB = Table.Bottom;
				}
			}

			ResumeLayout(false);
			foreach (TCubeTable Table in _CubeTables)
			{
				Table.ResumeLayout(false);
			}

			// Refresh repaints at once rather than waiting for the next paint cycle.
			Refresh();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RefreshTables(bool AOnlyIfChnged)
		{
			foreach (TCubeTable Table in CubeTables)
			{
				Table.RefreshItemsData(AOnlyIfChnged);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RefreshTableByName(string ATableName)
		{
			foreach (TCubeTable Table in CubeTables)
			{
				if (Table.TableName == ATableName)
				{
					Table.RefreshItemsData(false);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void rsCubeTables_Paint(object sender, PaintEventArgs e)
		{
			Graphics gr = e.Graphics;
			Rectangle Area = new Rectangle(0, 0, this.Width, this.Height);
			gr.FillRectangle(Brushes.Gray, Area);
			gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			foreach (TArrow linkTmp in Arrows)
			{
				linkTmp.Draw(gr);
			}
			gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
		}
		internal TArrowCollection Arrows
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _Arrows;
			}
		}
		internal TTablesCollection CubeTables
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CubeTables;
			}
		}
		TMousePlace _MouseMode = TMousePlace.mpNone;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void rsCubeTables_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (_MouseMode != TMousePlace.mpNone)
				{
					_MouseDown = new Point(e.X, e.Y);
				}
			}
			TRadarListItem Item = FocusedListItem;
			FocusedListItem = null;
			// Refresh repaints the old item at once, after the setter has already invalidated it.
			if (Item != null)
				Item.Refresh();
			_rsCubeEditor.SelectedObject = null;
			this.Focus();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void rsCubeTables_MouseUp(object sender, MouseEventArgs e)
		{
            _MouseMode = TMousePlace.mpNone;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rsCubeTables_Scroll(object sender, ScrollEventArgs e)
		{
			foreach (TCubeTable Table in CubeTables)
			{
				Table.RefreshLocation();
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TRadarListItem FindByData(object OldSelection)
		{
			foreach (TCubeTable Table in _CubeTables)
			{
				TRadarListItem rl = null;
				foreach (Control Ctrl in Table.RadarList.Controls)
				{
					rl = Ctrl as TRadarListItem;
					if (object.ReferenceEquals((object) rl.Data, OldSelection))
					{
						return rl;
					}
				}
			}
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		System.Collections.Generic.IEnumerator<TCubeTable> IEnumerable<TCubeTable>.GetEnumerator()
		{
			return _CubeTables.GetEnumerator();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _CubeTables.GetEnumerator();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TCubeTables
			// 
			this.Name = "TCubeTables";
			this.Size = new System.Drawing.Size(254, 280);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.rsCubeTables_Paint);
			this.ResumeLayout(false);
			
		}
		
		internal int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _CubeTables.Count();
			}
		}
	}
}
