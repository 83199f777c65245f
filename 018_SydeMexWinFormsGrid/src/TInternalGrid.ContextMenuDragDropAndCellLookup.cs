/*
 * Builds the grid's right-click menu, steps the view by one row or column, handles member drag and
 * drop, and finds on-screen span objects by column and row. The popup handler finds the cell under
 * the last mouse position and lets the pivot manager fill the menu. It then appends copy,
 * formatting, layout and comment items and lets the parent control extend the menu before deciding
 * whether to cancel it. During a drag, OnDragOver classifies the target and stores a move method
 * in _DragOverData, which OnDragDrop later calls with the dragged member and the member under the
 * mouse. Setting CellUnderMouse also sets Current, which keeps the previous span and repaints
 * both.
 */
using SydeMex.WinForms.Docking;
using SydeMex.WinForms.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SydeMex.Common;


namespace SydeMex.WinForms.Grid
{
	partial class TInternalGrid
	{

		/// <summary>
		/// Ignores the click when the selector already has a sort; otherwise clears its sorting.
		/// The two handlers below follow the same rule and differ only in the direction they apply.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ss_OnNoSort(object sender, MouseEventArgs e)
		{
			TSortingSelector ss = sender as TSortingSelector;
			if (ss.AlreadySortPresent)
				return;

			ss.ApplySorting(TSortingDirection.sdNone);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ss_OnDecSort(object sender, MouseEventArgs e)
		{
			TSortingSelector ss = sender as TSortingSelector;
			if (ss.AlreadySortPresent)
				return;

			ss.ApplySorting(TSortingDirection.sdDescending);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ss_OnAscSort(object sender, MouseEventArgs e)
		{
			TSortingSelector ss = sender as TSortingSelector;
			if (ss.AlreadySortPresent)
				return;

			ss.ApplySorting(TSortingDirection.sdAscending);
		}
		
		#region Popup Menu
		[MethodImpl(MethodImplOptions.NoInlining)]
		void PopupCancelEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// перво-наперво чистим меню, а то
			// там и старые менюшки лежат и попап лишним становится...
			FPopupMenu.Items.Clear();
			// MouseCoordInternal yields (-1,-1) when no span lies under the point, so a click
			// outside any cell cancels the menu here, though later items can still set Cancel back
			// to false.
			Point coord = MouseCoordInternal(MouseLastMove.X, MouseLastMove.Y);
			if ((coord.X == -1 || coord.Y == -1))
				e.Cancel = true;
			else
			{
				if (CellUnderMouse != null)
					Manager.MenuCell = CellUnderMouse.Cell;

				FillPopupMenu(coord);

				// Cancel is cleared only when the pivot manager added items; otherwise it keeps
				// the value it arrived with.
				if (FPopupMenu.Items.Count > 0)
					e.Cancel = false;
			}

			// The copy-table item is added even when the menu was cancelled above; whether the
			// menu shows is settled by the later items and the final check.
			TPivotManager.AddSeparator(FPopupMenu.Items);

			var miCopy = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsCopy"), TCommon.GetResBitmap("Copy"), false);
			miCopy.Click += new EventHandler(OnMenuCopyCompleteTableClick);
			FPopupMenu.Items.Add(miCopy);

			// 17.02.2011 Копировать ячейку в буфер
			string sLbl;
			if (coord.X != -1 && coord.Y != -1)
				if (CellUnderMouse != null)
				{
					// The span's displayed text is preferred, and the cell's Value is used only
					// when that text is empty.
					string cellText = CellUnderMouse.Text;
					if (string.IsNullOrEmpty(cellText))
						if (CellUnderMouse.Cell != null)
							cellText = CellUnderMouse.Cell.Value;

					if(!string.IsNullOrEmpty(cellText))
					{ 
						sLbl = cellText.Trim();
						if (!string.IsNullOrEmpty(sLbl))
							sLbl = sLbl.Length > 12 ? " - \"" + sLbl.Substring(0, 10) + "...\"" : " - \"" + sLbl + "\"";
						var miCopyCell = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsCopyCellText") + sLbl, TCommon.GetResBitmap("Copy"), false);
						// The handler captures the full untrimmed cellText, so the clipboard gets
						// the whole value, not the shortened label.
						miCopyCell.Click += (object sender2, EventArgs e2) =>
						{
							Clipboard.SetText(cellText);
						};
						FPopupMenu.Items.Add(miCopyCell);
					}
				}

			// The conditional-format submenu is added only when the menu is not cancelled, and the
			// current selection is loaded into the colorer's cell pool as it is added.
			if (VisualSettings.ConditionalFormatEnabled)
				if (!e.Cancel)
				{
					TPivotManager.AddSeparator(FPopupMenu.Items);
					var MI = OIColorer.GetItemPopupMenu();
					MI.Text = RadarUtils.GetResStr("MF_MindFormating");
					FPopupMenu.Items.Add(MI);

					OIColorer.OICellPool.LoadSelectionStandard(Selection,CellSet);
				}
			
			// The layout item always forces the menu to show, even over empty space.
			if (VisualSettings.SelectLayout)
			{
				TPivotManager.AddSeparator(FPopupMenu.Items);
				var item = Grid.InstanceFabrica.GetToolStripMenuItem();

				TInternalGridGeneral.FillDockMenu(item, ParentOLAP);
				FPopupMenu.Items.Add(item);

				e.Cancel = false;
			}

			if(CellUnderMouse != null && CellUnderMouse.IsCommentable)
			{
				TPivotManager.AddSeparator(FPopupMenu.Items);
				// The span is copied to a local so the click edits this cell, not whatever
				// CellUnderMouse holds when the item is clicked.
				var commentCell = CellUnderMouse;
				ToolStripMenuItem item = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsCommentCell"),TCommonWF.GetResBitmap("EditComment"),false);
				item.Click += delegate
				{
					EditComment(commentCell);
				};

				FPopupMenu.Items.Add(item);
				e.Cancel = false;
			}
			
			if (ParentOLAP.PresentGetPopupMenu)
			{
				// The parent's handler receives the menu and the column and row under the mouse,
				// and may add or remove items.
				ParentOLAP.GetPopupMenu(new TEventPopupMenuArgs(ParentOLAP, FPopupMenu, coord.X, coord.Y));
			}

			// The |= never un-cancels; it only adds the rule that an empty menu is never shown.
			e.Cancel |= FPopupMenu.Items.Count < 1;
		}

		private void OnMenuCopyCompleteTableClick(object sender, EventArgs e)
		{
			CopyDataToClipBoard();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void FillPopupMenu(Point NowColRow)
		{
			// Clearing here as well gives GetContextMenu a fresh menu; outside standard mode the
			// menu stays empty.
			FPopupMenu.Items.Clear();
			if (this.ParentOLAP.Mode == OLAPGridMode.gmStandard)
				this.ParentOLAP.PivotManager.FillPopupMenu(CellSet.Cells(NowColRow.X, NowColRow.Y), FPopupMenu);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override ContextMenuStrip GetContextMenu(ICell ACell)
		{
			// The menu is cleared before the null check, so a null cell returns null and leaves an
			// empty menu. For a merged cell the menu is built for its start column and row.
			FPopupMenu.Items.Clear();
			if (ACell == null)
				return null;

			Manager.MenuCell = ACell;

			Point NowColRow = new Point(ACell.StartColumn, ACell.StartRow);
			FillPopupMenu(NowColRow);
			return FPopupMenu;
		}


		#endregion

		/// <summary>
		/// Counts the bar as visible when it is shown, or when its Tag holds a boxed true while it
		/// is hidden. The horizontal property below follows the same rule.
		/// </summary>
		bool ScrollBarV_Visible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (ScrollBarV.Visible)
					return true;

				return ScrollBarV.Tag is bool && (bool) ScrollBarV.Tag;
			}
		}

		bool ScrollBarH_Visible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (ScrollBarH.Visible)
					return true;

				return ScrollBarH.Tag is bool && (bool) ScrollBarH.Tag;
			}
		}


		/// <summary>
		/// Moves the view by one row or column; p holds the pixel size of the fixed area, which is
		/// added to the scroll offset before lookup and subtracted again from the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ScrollToDirection(TSpanDirect dir)
		{
			Point p;
			int i = 0;
			p = new Point(GridDrawInfo.Horz.FixedBoundary, GridDrawInfo.Vert.FixedBoundary);
			switch (dir)
			{
				case TSpanDirect.rsTop:

					if (ScrollBarV_Visible)
					{
						HeightCumularr.FindNearestOLD_DO_NOT_USE(out i, TopRowPix + p.Y);
						// Targets the start of the preceding row, less one pixel, and never more
						// than the current offset, so this only scrolls up. With a fixed boundary
						// of 40, TopRowPix 100 and HeightCumularr[i-1] = 120, the offset becomes
						// min(79, 100) = 79.
						i = Math.Min(HeightCumularr[Math.Max(i - 1, 0)] - p.Y - 1, TopRowPix);
						i = Math.Max(i, 0);

						OnScrollBarV(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, i));
					}
					break;
				case TSpanDirect.rsBottom:
					if (ScrollBarV_Visible)
					{
						HeightCumularr.FindNearestOLD_DO_NOT_USE(out i, TopRowPix + p.Y);
						// Targets the start of the following row, never less than the current
						// offset, so this only scrolls down.
						i = Math.Max(HeightCumularr[Math.Min(i + 1, HeightCumularr.Count - 1)] - p.Y, TopRowPix);
						i = Math.Max(i, 0);

						int SBHwidth = ScrollBarH.Visible ? ScrollBarH.Height : 0;

						// Clamps so the last row stays at the bottom edge: with HeightAllCellSet
						// 1000, Height 400 and a 17-pixel horizontal bar, the offset is capped at
						// 617.
						i = Math.Min(i, Math.Max(HeightAllCellSet - (Height - SBHwidth), 0));

						OnScrollBarV(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, i));
					}
					break;
				case TSpanDirect.rsLeft:
					if (ScrollBarH_Visible)
					{
						WidthCumularr.FindNearestOLD_DO_NOT_USE(out i, LeftColPix + p.X);
						// rsLeft raises the horizontal offset to the following column's start,
						// clamped like the vertical case by the total width less the visible
						// width.
						i = Math.Max(WidthCumularr[Math.Min(i + 1, WidthCumularr.Count - 1)] - p.X, LeftColPix);
						i = Math.Max(i, 0);
						int SBVwidth = ScrollBarV.Visible ? ScrollBarV.Width : 0;

						i = Math.Min(i, Math.Max(WidthAllCellSet - (Width - SBVwidth), 0));

						OnScrollBarH(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, i));
						ScrollRefreshData(true, VisualSettings.SmoothScroll, false);
					}
					break;
				case TSpanDirect.rsRight:
					if (ScrollBarH_Visible)
					{
						WidthCumularr.FindNearestOLD_DO_NOT_USE(out i, LeftColPix + p.X);
						// rsRight lowers the offset to the preceding column's start, stepping back
						// two columns when the last visible column is the final one.
						i = GridDrawInfo.Horz.LastVisibleCell == GridDrawInfo.Horz.Count - 1 ?
							Math.Min(WidthCumularr[Math.Max(i - 2, 0)] - p.X, LeftColPix) : Math.Min(WidthCumularr[Math.Max(i - 1, 0)] - p.X, LeftColPix);
						i = Math.Max(i, 0);

						OnScrollBarH(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, i));
						ScrollRefreshData(true, VisualSettings.SmoothScroll, false);
					}
					break;
			}
			
		}


		#region Drag and Drop
		[MethodImpl(MethodImplOptions.NoInlining)]
		static internal int IndexOfMember(TMember AMember)
		{
			// Position of the member among its siblings, used by MoveMemberInternal to pick a
			// destination index.
			return AMember.SiblingsList.IndexOf(AMember);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void MoveMemberInternal(TMember M1, TMember M2)
		{
			if (M2 == null)
				return;
			// The selection is saved with no drill action before the members are reordered.
			SelectionToMem(TPossibleDrillActions.esNone, new Point(-1, -1));
			int i1 = IndexOfMember(M1);
			int i2 = IndexOfMember(M2);
			// When M1 comes before M2, the index passed is i2 - 1: i1 = 1 and i2 = 4 pass 3, while
			// i1 = 4 and i2 = 1 pass 1. The cell set is rebuilt afterwards so the new order is
			// drawn.
			if (i1 < i2)
				M1.SiblingsList.MoveMember(M1,Math.Max(i2 - 1, 0));
			else 
				M1.SiblingsList.MoveMember(M1,i2);
			ParentOLAP.CellSet.Rebuild();
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void MoveToGroupInternal(TMember M1, TMember M2)
		{
			// Drops onto anything other than a group member do nothing; BeginUpdate and EndUpdate
			// bracket the move.
			if (M2 is TGroupMember)
			{
				ParentOLAP.BeginUpdate();
				SelectionToMem(TPossibleDrillActions.esNone, new Point(-1, -1));
				M2.Level.Hierarchy.MoveToGroup((TGroupMember)M2, new TMember[] { M1 });
				ParentOLAP.EndUpdate();
			}
		}

		/// <summary>
		/// The second parameter is ignored; all three move methods share one signature, so any of
		/// them can be stored in TDragOverData.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void MoveFromGroupInternal(TMember M1, TMember M2_DONT_USE)
		{
			ParentOLAP.BeginUpdate();
			SelectionToMem(TPossibleDrillActions.esNone, new Point(-1, -1));
			M1.Level.Hierarchy.MoveFromGroup(new TMember[]{M1});
			ParentOLAP.EndUpdate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			string[] str = e.Data.GetFormats();
			TTreeCubeViewGrid tcvg = e.Data.GetData(typeof(TTreeCubeViewGrid)) as TTreeCubeViewGrid;
			TListDragable tp = e.Data.GetData(typeof(TListDragable)) as TListDragable;
			TSpanMember ci = e.Data.GetData(typeof(TSpanMember)) as TSpanMember;
			// A span dragged inside the grid is fetched by the first format the data reports, not
			// by type.
			TCustomSpan tci = e.Data.GetData(str[0]) as TCustomSpan;
			if (tcvg == null && tp == null && ci == null && tci == null)
				return;

			TMember NewTarget = null;
			System.Drawing.Point P = new Point(e.X, e.Y);
			System.Drawing.Point ClientP = base.PointToClient(P);
			MouseLastMove = ClientP;
			// Updates the hover state to the drop point and repaints the new and previous hover
			// cells so the drag highlight is cleared.
			CellUnderMouse = CursorXYToCustomCell(ClientP.X, ClientP.Y);
			DrawThisCustomCellinv(CellUnderMouse);
			DrawThisCustomCellinv(CellUnderMouseLast);
			CellTarget = null;
			HintInternal.DeActivateHint();
			NewTarget = MemberUnderMouse;
			// Runs the move chosen by the last OnDragOver, with the dragged member and the member
			// under the mouse, and only when that pass allowed an effect.
			if (_DragOverData != null && e.Effect != DragDropEffects.None)
				_DragOverData.DragOperation(MemberForDrag, NewTarget);
			GridState = TrsGridState.gsNormal;
			if (ParentOLAP.PresentDragCell)
				Refresh();

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ShowHint(Point XY)
		{
			// Shown only when the hint is hidden, offset 3 pixels past the cursor, its width
			// capped at the text rectangle's width plus 2. CellUnderMouse must be set.
			if (!HintNearCursor.Visible)
			{
				var sz = CellUnderMouse.DBU.StringOnce;
				HintNearCursor.ActivateHint(new Point(XY.X + 3 + Cursor.Size.Width, XY.Y + 3 + Cursor.Size.Height),
					new Point(Math.Min(sz.Width, CellUnderMouse.RectText.Right - CellUnderMouse.RectText.Left) + 2, sz.Height), 
					CellUnderMouse.Text, CellUnderMouse.SpanType);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
		{
			base.OnGiveFeedback(e);
			e.UseDefaultCursors = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDragOver(DragEventArgs e)
		{
			// Starts from no effect and rejects data from any other grid.
			e.Effect = System.Windows.Forms.DragDropEffects.None;
			if (ParentOLAP != TPivotManager.GetGridProperty(e))
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
				return;
			}
			base.OnDragOver(e);
			// If the base handler already set an effect, that result stands and the member logic
			// below is skipped.
			if (e.Effect != DragDropEffects.None)
				return;
			TTreeCubeViewGrid tcvg = e.Data.GetData(typeof(TTreeCubeViewGrid)) as TTreeCubeViewGrid;
			TListDragable tp = e.Data.GetData(typeof(TListDragable)) as TListDragable;
			TSpanMember ci = e.Data.GetData(typeof(TSpanMember)) as TSpanMember;
			
			if (tcvg == null && tp == null	&& ci == null)
				return;
						
			TargetType = TMemberType.mtUnknown;
			
			TMember MemberUnderCursor = MemberUnderMouse;

			// Cleared on each pass so a drop never runs a move chosen over a different cell.
			_DragOverData = null;
			
			TMemberType MUCType = TMemberType.mtUnknown;
			TMemberType DraggingType = TMemberType.mtUnknown;
			System.Drawing.Point ClientP = base.PointToClient(new Point(e.X, e.Y));
			Hint.Left = ClientP.X + Cursor.Size.Width;
			Rectangle RH = new Rectangle(Hint.Left, Hint.Top, Hint.Width, Hint.Height);
			Hint.Top = ClientP.Y + Cursor.Size.Width / 2;
			if (CellTarget != CellUnderMouse && CellTarget != null)
			{
				CellTarget = null;
				DrawThisCustomCellinv(CellUnderMouseLast);
			}
			MouseLastMove = new Point(ClientP.X,ClientP.Y);
			CellUnderMouse = CursorXYToCustomCell(ClientP.X,ClientP.Y);
			if (MemberUnderCursor != null)
			{
				MUCType = MemberUnderCursor.MemberType;
			}
			if (MemberForDrag != null)
			{
				DraggingType = MemberForDrag.MemberType;
			}

			bool IsRowDrag = false;
			if (CellUnderMouse != null)
			{
				// The cell lies within the fixed columns, so the pointer is over row headers and
				// moves are measured along the vertical axis.
				IsRowDrag = CellUnderMouse.Col < GridDrawInfo.Horz.FixedCount;
			}
			// Tree nodes holding a measure, member or hierarchy are copied in; clearing
			// MemberUnderCursor keeps them out of the member-move logic, as for list drags.
			if (tcvg != null && tcvg.SelectedNode != null)
			{
				Hint.Text = "";
				if(TDragDroper.ItsMeasureOrMemberPointer(tcvg.SelectedNode.Tag))
					e.Effect = DragDropEffects.Copy;
				if (TDragDroper.ItsHierarhy(tcvg.SelectedNode.Tag))
					e.Effect = DragDropEffects.Copy;
				MemberUnderCursor = null;
			}
			if (tp != null)
			{
				MemberUnderCursor = null;
			}
			if (MemberUnderCursor != null && MemberUnderCursor.Level != null 
				&& MemberForDrag != null && MemberUnderCursor != MemberForDrag)
			{
				
				if (MemberUnderCursor.SiblingsList == MemberForDrag.SiblingsList)
				{
					TargetType = MUCType;
					CellTarget = CellUnderMouse;
					switch (MUCType)
					{
						case TMemberType.mtGroup:
							int MoveY1;
							// Distance of the pointer from the cell's leading edge along the drag
							// axis. With a 20-pixel row, 2 * 20 / 5 = 8, so 1 to 7 pixels in
							// reorders and deeper drops go into the group; 0 also counts as into
							// the group.
							MoveY1 = IsRowDrag ? ClientP.Y - CellUnderMouse.Rect.Top : ClientP.X - CellUnderMouse.Rect.Left;
							if (MoveY1 > 0)
								if (MoveY1 < 2 * (IsRowDrag ? CellUnderMouse.Height : CellUnderMouse.Width) / 5)
								{
									_DragOverData = new TDragOverData(MoveMemberInternal, TDragCellType.dcReplace);
									e.Effect |= DragDropEffects.Move;
									TargetType = TMemberType.mtMeasure;
									break;
								}
							// A group cannot be dropped into another group, so no move is offered.
							if (MemberForDrag.MemberType == TMemberType.mtGroup)
							{
								_DragOverData = null;
								TargetType = TMemberType.mtUnknown;
							}
							else
							{
								_DragOverData = new TDragOverData(MoveToGroupInternal, TDragCellType.dcToGroup);
								e.Effect |= DragDropEffects.Move;
								TargetType = TMemberType.mtGroup;
							}
							break;


						case TMemberType.mtCommon:
							// Members with the same parent are reordered; a member inside a group
							// dropped beside one under a different parent is moved out of its
							// group.
							if (MemberForDrag.Parent == MemberUnderCursor.Parent)
							{
								_DragOverData = new TDragOverData(MoveMemberInternal, TDragCellType.dcReplace);
								e.Effect |= DragDropEffects.Move;
							}
							else
								if (MemberForDrag.Parent != null && MemberForDrag.Parent.MemberType == TMemberType.mtGroup &&
									MemberForDrag.Parent != MemberUnderCursor.Parent)
								{
									_DragOverData = new TDragOverData(MoveFromGroupInternal,TDragCellType.dcFromGroup);
									CellTarget = CellUnderMouse;
									TargetType = DraggingType;
									e.Effect |= DragDropEffects.Move;
								}
							break;
					}
				}
				else
				{
					// In different sibling lists: if the dragged member's group is a sibling of
					// the target, the member leaves the group; otherwise it leaves only when
					// dropped in the leading 2/5 of the cell.
					var parent = MemberForDrag.Parent;
					if (parent != null && parent.MemberType == TMemberType.mtGroup 
						&& parent.Parent == MemberUnderCursor.Parent && MemberForDrag.Parent != MemberUnderCursor)
					{
						CellTarget = CellUnderMouse;
						e.Effect |= DragDropEffects.Move;
						TargetType = TMemberType.mtMeasure;
						_DragOverData = new TDragOverData(MoveFromGroupInternal,TDragCellType.dcFromGroup);
					}
					else
					{
						int MoveY;
						MoveY = IsRowDrag ? ClientP.Y - CellUnderMouse.Rect.Top : ClientP.X - CellUnderMouse.Rect.Left;
						if (MoveY > 0 && MoveY < 2 * (IsRowDrag ? CellUnderMouse.Height : CellUnderMouse.Width) / 5)
						{
							CellTarget = CellUnderMouse;
							e.Effect |= DragDropEffects.Move;
							TargetType = TMemberType.mtMeasure;
							_DragOverData = new TDragOverData(MoveFromGroupInternal,TDragCellType.dcFromGroup);
						}
						else
							CellTarget = null;
							
					}
					
				}
			}
			if (CellUnderMouse != CellUnderMouseLast)
			{
				DrawThisCustomCellinv(CellUnderMouse);
				DrawThisCustomCellinv(CellUnderMouseLast);
			}
			// While a column is sorted by value, rows cannot be dragged.
			if (CellSetInternal.ValueSortedColumn != -1)
				if (IsRowDrag)
					e.Effect = DragDropEffects.None;

			if (MemberForDrag != null && !MemberForDrag.Level.Hierarchy.AllowSwapMembers)
				e.Effect = DragDropEffects.None;

			// Drops that cross between the row-header and column-header areas are refused.
			if (CellTarget != null && CellSource != null)
				if (CellTarget.Col < FixedCols && CellSource.Row < FixedRows || CellSource.Col < FixedCols && CellTarget.Row < FixedRows)
					e.Effect = DragDropEffects.None;

			// The effect is narrowed to what the drag source allows.
			e.Effect &= e.AllowedEffect;

			// Outside group moves, the cell just after the source is refused; when it holds the
			// next sibling, MoveMemberInternal would pass i2 - 1, the member's own index.
			if (TargetType != TMemberType.mtGroup && CellTarget != null && CellSource != null)
				if (IsRowDrag ? CellTarget.Row == CellSource.Row + 1 : CellTarget.Col == CellSource.Col + 1)
					e.Effect = DragDropEffects.None;
			// A refused drop also clears the target, so no highlight is drawn for it.
			if (e.Effect == DragDropEffects.None)
			{
				CellTarget = null;
				TargetType = TMemberType.mtUnknown;
			}
			if (e.Effect != DragDropEffects.None && Hint.Text.Length != 0)
			{
				Hint.Visible = true;
				Hint.Refresh();
				Refresh();
				Invalidate(RH);
			}
			else
				Hint.Visible = false;

		}
		#endregion
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Point MouseCoordInternal(int X, int Y)
		{
			TCustomSpan csp;
			// Returns the span's column and row, or (-1,-1) when no span lies under the point.
			Point res = new Point(-1, -1);
			csp = CursorXYToCustomCell(X, Y);
			if (csp != null)
				res = new Point(csp.Col, csp.Row);
			return res;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TCustomSpan CellByColRow(int X, int Y)
		{
			return CellByColRow(X, Y, null);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TCustomSpan GetCellFabrica(int ACol, int ARow)
		{
			return GetCellFabrica(ACol, ARow, true);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TCustomSpan GetCellFabrica(int ACol, int ARow, bool ACreateIfNeed)
		{
			// An existing span is reused; otherwise, when creation is allowed and the position is
			// inside the cell set, a new one is built.
			TCustomSpan sp = CellByColRow(ACol, ARow);

			if (sp == null )
			{
				if(ACreateIfNeed)
				{ 
					if(CellSet == null)
						return null;

					if (!TCommon.InLine(ACol, 0, CellSet.ColumnCount - 1))
						return null;
					if (!TCommon.InLine(ARow, 0, CellSet.RowCount - 1))
						return null;

					ICell cp = CellSet.Cells(ACol, ARow);
					// The region decides the span kind: with 2 fixed columns and 1 fixed row,
					// (1,0) is a caption, (3,2) is data and (0,5) is a member.
					if (ACol < CellSet.FixedColumns && ARow < CellSet.FixedRows)
						sp = new TSpanMember(ACol, ARow, cp, SettingsBySpanType(cp), TSpanType.rsCaption, this, null);
					else
						if (ACol >= CellSet.FixedColumns && ARow >= CellSet.FixedRows)
							sp = new TSpanData((IDataCell)cp, SettingsBySpanType(cp), TSpanType.rsData, this);
						else
							sp = new TSpanMember(ACol, ARow, cp, SettingsBySpanType(cp), TSpanType.rsMember, this, null);
				}
			}
			return sp;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		TCustomSpan CellByColRow(int ACol, int ARow, TCustomSpan ACellAfterThis)
		{
			TCustomSpan sp = null;
			if (ACol < 0 || ARow < 0)
				return null;

			// Data spans are searched only within the visible range, from FirstGridCell to
			// LastVisibleCell, so anywhere else this returns null. Header spans are searched per
			// column by real row.
			if (ACol >= GridDrawInfo.Horz.FixedCount && ARow >= GridDrawInfo.Vert.FixedCount)
			{
				if (ACol >= GridDrawInfo.Horz.FirstGridCell && ACol <= GridDrawInfo.Horz.LastVisibleCell
					&& ARow >= GridDrawInfo.Vert.FirstGridCell && ARow <= GridDrawInfo.Vert.LastVisibleCell
					&& CellDataALL != null)
					sp = CellDataALL.GetItemByColRow(ACol, ARow, ACellAfterThis as TSpanData);
			}
			else
				if (CellMemALL != null && ACol < CellMemALL.Count && ACol >= 0)
					sp = CellMemALL[ACol].GetItemByRealRow(ARow, ACellAfterThis as TSpanMember);

			return sp;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool ItsSortedCANCell(TSpanMember ACell)
		{
			if (ParentOLAP.Mode != OLAPGridMode.gmStandard)
				return false;

			if (ACell == null)
				return false;

			// True for member spans whose bottom edge meets the fixed-row boundary right of the
			// fixed columns: with 3 fixed rows, a span at row 2 with RowSpan 1 ends at 3 and
			// qualifies.
			if (ACell.Row + ACell.RowSpan == GridDrawInfo.Vert.FixedCount && ACell.Col > GridDrawInfo.Horz.FixedCount - 1)
				return true;

			return false;
		}

		/// <summary>
		/// _Current holds the current span in slot 0 and the previous one in slot 1, but keeps the
		/// previous one only while it is not disposed.
		/// </summary>
		public TCustomSpan Current
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _Current[0];
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Assigning the same span again changes nothing and raises no event.
				if (ReferenceEquals(_Current[0], value))
					return;

				if (_Current[0] != null && !_Current[0].IsDisposed)
					_Current[1] = _Current[0];
				else
					_Current[1] = null;

				_Current[0] = value;
				// The pivot manager's focused container follows the current span.
				ParentOLAP.PivotManager.FocusedContainer = value;

				if (_Current[0] != null && !_Current[0].IsDisposed)
				{
					Rectangle rNew = _Current[0].Rect;
					// Both the new and the old rectangles are repainted grown by 10 pixels on each
					// side.
					rNew.Inflate(10, 10);
					Invalidate(rNew);
				}

				if (_Current[1] != null && !_Current[1].IsDisposed)
				{
					Rectangle rOld = _Current[1].Rect;
					rOld.Inflate(10, 10);
					Invalidate(rOld);
				}
				OnPropertyNameChanged("Current");
			}
		}

		internal event System.ComponentModel.PropertyChangedEventHandler PropertyNameChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void OnPropertyNameChanged(string aPropertyName)
		{
			this.PropertyNameChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(aPropertyName));
		}

		/// <summary>
		/// The parent control's grid events (cell formatting and editing), when it is a grid.
		/// </summary>
		internal IOLAPGrid OLAPGrid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return ParentOLAP as IOLAPGrid; }
		}

		/// <summary>
		/// Collects the eight neighbours clockwise from the top-left. Entries are null outside the
		/// cell set, and the positions come from Col and Row without regard to spans.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		List<TCustomSpan> GetAroundCell(TCustomSpan ACell)
		{
			List<TCustomSpan> res = new List<TCustomSpan>();
			int col = ACell.Col;
			int row = ACell.Row;
			res.Add(GetCellFabrica(col - 1, row - 1));
			res.Add(GetCellFabrica(col, row - 1));
			res.Add(GetCellFabrica(col + 1, row - 1));
			res.Add(GetCellFabrica(col + 1, row));
			res.Add(GetCellFabrica(col + 1, row + 1));
			res.Add(GetCellFabrica(col, row + 1));
			res.Add(GetCellFabrica(col - 1, row + 1));
			res.Add(GetCellFabrica(col - 1, row));
			return res;
		}

		TCustomSpan CellUnderMouse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A disposed span reads as null, so callers never see a dead hover cell.
				if (FCellUnderMouse != null && FCellUnderMouse.IsDisposed)
					return null;

				return FCellUnderMouse;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The previous hover cell moves to the Last field only while it is still alive.
				if (FCellUnderMouse != null && !FCellUnderMouse.IsDisposed)
					FCellUnderMouseLast = FCellUnderMouse;
				else
					FCellUnderMouseLast = null;

				// A disposed value counts as null, and Current always follows, so the hover cell
				// also becomes the focused one.
				if (value != null && !value.IsDisposed)
				{
					FCellUnderMouse = value;
					Current = value;
				}
				else
				{
					FCellUnderMouse = null;
					Current = null;
				}
			}
		}

	}
}
