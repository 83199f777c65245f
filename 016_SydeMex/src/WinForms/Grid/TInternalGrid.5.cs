/*
 * Works out, while something is dragged over the pivot grid, which drop is allowed and which move
 * action a drop would run, and keeps the hint and highlighted spans up to date. It also maps
 * column/row positions to span objects, building missing ones from the cell set, and tracks the
 * span under the mouse and the current span. OnDragOver reads the member under the mouse before
 * SetSpanUnderMouse records the new position, so the source member comes from the span found on
 * the previous event. SetSpanUnderMouse also assigns Current, which moves the pivot manager's
 * focus and repaints the old and new spans. Most remaining members are plain accessors over fields
 * shared with the other partial files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.Common;
using System.Windows.Forms;
using System.Drawing;


namespace SydeMex.WinForms.Grid
{
    internal partial class TInternalGrid : TInternalGridGeneral, IAPDrag, IAPContainer, IDisposable, IAPDragContainer, IPTPlacementGetSet, IMinSizeable, IAPDragItem, IDescriptionable, IOLAPGridParent
    {

        protected override void OnDragOver(DragEventArgs e)
        {
            // Start from no effect so that every early return below refuses the drop.
            e.Effect = DragDropEffects.None;
            // A drag whose grid property, as read by TPivotManager, is not this grid's OLAP parent
            // is refused at once.
            if (this.ParentOLAP != TPivotManager.GetGridProperty(e))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // If the base class already chose an effect, that decision stands and the member-move
            // logic is skipped.
            base.OnDragOver(e);
            if (e.Effect != DragDropEffects.None)
            {
                return;
            }
            TTreeCubeViewGrid dragView = e.Data.GetData(typeof(TTreeCubeViewGrid)) as TTreeCubeViewGrid;
            TListDragable dragMeasure = e.Data.GetData(typeof(TListDragable)) as TListDragable;
            TSpanMember dragSpan = e.Data.GetData(typeof(TSpanMember)) as TSpanMember;
            // Only tree-view, measure-list and member-span payloads are handled here; anything
            // else leaves the effect at None.
            if (dragView == null && dragMeasure == null && dragSpan == null)
            {
                return;
            }
            // Reset per event so a drop type left over from an earlier position cannot leak into
            // this one.
            SetDropMemberType(TMemberType.mtUnknown);
            // Read before SetSpanUnderMouse runs below, so this is the member under the span
            // recorded on the previous drag event.
            TMember memberSource = GetMemberUnderMouse();
            fDragAction = null;
            TMemberType sourceMemberType = TMemberType.mtUnknown;
            TMemberType destinationMemberType = TMemberType.mtUnknown;
            // The hint sits one cursor width to the right of the pointer and half a cursor width
            // below it.
            Point p = PointToClient(new Point(e.X, e.Y));
            fDragHint.Left = p.X + Cursor.Size.Width;
            // Kept so the area around the hint can be invalidated after the redraw at the end.
            Rectangle rectHintPrevious = new Rectangle(fDragHint.Left, fDragHint.Top, fDragHint.Width, fDragHint.Height);
            fDragHint.Top = p.Y + Cursor.Size.Width / 2;
            // The drop target is dropped and repainted once the mouse leaves the span it was on.
            if (this.GetDropTargetSpan() != GetSpanUnderMouse() && this.GetDropTargetSpan() != null)
            {
                SetDropTargetSpan(null);
                InvalidateSpan(GetPreviousSpanUnderMouse());
            }
            MouseLastMove = new Point(p.X, p.Y);
            // Besides recording the span, this assigns Current, which moves the pivot manager's
            // focused container and repaints.
            SetSpanUnderMouse(GetSpanByPoint(p.X, p.Y));
            if (memberSource != null)
            {
                sourceMemberType = memberSource.MemberType;
            }
            if (fDestinationMember != null)
            {
                destinationMemberType = fDestinationMember.MemberType;
            }
            bool verticalHeader = false;
            if (GetSpanUnderMouse() != null)
            {
                // A span in the fixed columns is a row header where members stack vertically, so
                // later position tests measure along Y instead of X.
                verticalHeader = GetSpanUnderMouse().Col < GridDrawInfo.Horz.FixedCount;
            }
            // Dragging from the tree view only offers Copy for a measure, member pointer or
            // hierarchy node, and clearing memberSource skips the member-move rules below.
            if (dragView != null && dragView.SelectedNode != null)
            {
                fDragHint.Text = "";
                if (TDragDroper.ItsMeasureOrMemberPointer(dragView.SelectedNode.Tag))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                if (TDragDroper.ItsHierarhy(dragView.SelectedNode.Tag))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                memberSource = null;
            }
            // Measure-list drags are also kept out of the member-move rules.
            if (dragMeasure != null)
            {
                memberSource = null;
            }
            // A member move needs a source member that has a level, a destination member and two
            // different members.
            if (memberSource != null && memberSource.Level != null && fDestinationMember != null && memberSource != fDestinationMember)
            {
                // Same siblings list: the members share one header axis, and their parents decide
                // whether the drop reorders or pulls the member out of a group.
                if (memberSource.SiblingsList == fDestinationMember.SiblingsList)
                {
                    SetDropMemberType(sourceMemberType);
                    SetDropTargetSpan(GetSpanUnderMouse());
                    if (sourceMemberType == TMemberType.mtCommon)
                    {
                        // Same parent: a plain reorder, marked as a replace cell.
                        if (fDestinationMember.Parent == memberSource.Parent)
                        {
                            fDragAction = new TDragAction(MoveMemberInternal, TDragCellType.dcReplace);
                            e.Effect |= DragDropEffects.Move;
                        }
                        else if (fDestinationMember.Parent != null && fDestinationMember.Parent.MemberType == TMemberType.mtGroup && fDestinationMember.Parent != memberSource.Parent)
                        {
                            fDragAction = new TDragAction(MoveFromGroupInternal, TDragCellType.dcFromGroup);
                            SetDropTargetSpan(GetSpanUnderMouse());
                            SetDropMemberType(destinationMemberType);
                            e.Effect |= DragDropEffects.Move;
                        }
                    }
                    // A group source dropped in the leading 2/5 of the span is a reorder, and
                    // anywhere else it absorbs the destination. For example, Rect.Left 200, width
                    // 100 and mouse X 230 give delta 30 < 40, so reorder; X 250 gives 50, so
                    // to-group. A delta of exactly 0 falls into the to-group branch.
                    if (sourceMemberType == TMemberType.mtGroup)
                    {
                        int delta = verticalHeader ? p.Y - GetSpanUnderMouse().Rect.Top : p.X - GetSpanUnderMouse().Rect.Left;
                        if (delta > 0 && delta < 2 * (verticalHeader ? GetSpanUnderMouse().Height : GetSpanUnderMouse().Width) / 5)
                        {
                            fDragAction = new TDragAction(MoveMemberInternal, TDragCellType.dcReplace);
                            e.Effect |= DragDropEffects.Move;
                            SetDropMemberType(TMemberType.mtMeasure);
                        }
                        else
                        {
                            // A group cannot be merged into another group, so no action is
                            // offered.
                            if (fDestinationMember.MemberType == TMemberType.mtGroup)
                            {
                                fDragAction = null;
                                SetDropMemberType(TMemberType.mtUnknown);
                            }
                            else
                            {
                                fDragAction = new TDragAction(MoveToGroupInternal, TDragCellType.dcToGroup);
                                e.Effect |= DragDropEffects.Move;
                                SetDropMemberType(TMemberType.mtGroup);
                            }
                        }
                    }
                }
                else
                {
                    // Different siblings lists: when the destination sits in a group whose parent
                    // is also the source's parent, the source is moved in from beside that group.
                    TMember parN = fDestinationMember.Parent;
                    if (parN != null && parN.MemberType == TMemberType.mtGroup && parN.Parent == memberSource.Parent && fDestinationMember.Parent != memberSource)
                    {
                        SetDropTargetSpan(GetSpanUnderMouse());
                        e.Effect |= DragDropEffects.Move;
                        SetDropMemberType(TMemberType.mtMeasure);
                        fDragAction = new TDragAction(MoveFromGroupInternal, TDragCellType.dcFromGroup);
                    }
                    else
                    {
                        // Otherwise only the same leading 2/5 zone of the span offers a from-group
                        // move; elsewhere no drop target is set.
                        int delta = verticalHeader ? p.Y - GetSpanUnderMouse().Rect.Top : p.X - GetSpanUnderMouse().Rect.Left;
                        if (delta > 0 && delta < 2 * (verticalHeader ? GetSpanUnderMouse().Height : GetSpanUnderMouse().Width) / 5)
                        {
                            SetDropTargetSpan(GetSpanUnderMouse());
                            e.Effect |= DragDropEffects.Move;
                            SetDropMemberType(TMemberType.mtMeasure);
                            fDragAction = new TDragAction(MoveFromGroupInternal, TDragCellType.dcFromGroup);
                        }
                        else
                        {
                            SetDropTargetSpan(null);
                        }
                    }

                }
            }
            // Both the newly entered span and the one just left are repainted so the highlight
            // follows the mouse.
            if (GetSpanUnderMouse() != GetPreviousSpanUnderMouse())
            {
                InvalidateSpan(GetSpanUnderMouse());
                InvalidateSpan(GetPreviousSpanUnderMouse());
            }
            // While a column is sorted by value, drops onto row headers are refused.
            if (GetSortState().ValueSortedColumn != -1)
            {
                if (verticalHeader)
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            // A hierarchy that does not allow swapping members blocks any drop onto its members.
            if (fDestinationMember != null && fDestinationMember.Level.Hierarchy != null)
            {
                if (!fDestinationMember.Level.Hierarchy.AllowSwapMembers)
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            // A move from the column-header area to the row-header area, or the other way round,
            // is refused.
            if (this.GetDropTargetSpan() != null && this.GetDragSourceSpan() != null)
            {
                if ((this.GetDropTargetSpan().Col < FixedCols && this.GetDragSourceSpan().Row < FixedRows) || (this.GetDragSourceSpan().Col < FixedCols && this.GetDropTargetSpan().Row < FixedRows))
                {
                    e.Effect = DragDropEffects.None;
                }
            }

            // Masking with AllowedEffect keeps only effects that the drag source permits.
            e.Effect &= e.AllowedEffect;
            // Outside group merges, a drop onto the span right after the source (next row in row
            // headers, next column otherwise) is refused.
            if (GetDropMemberType() != TMemberType.mtGroup && this.GetDropTargetSpan() != null && this.GetDragSourceSpan() != null)
            {
                if ((verticalHeader && this.GetDropTargetSpan().Row == this.GetDragSourceSpan().Row + 1) || (!verticalHeader && this.GetDropTargetSpan().Col == this.GetDragSourceSpan().Col + 1))
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            // A refused drop clears the target and its type so no drop marker is painted.
            if (e.Effect == DragDropEffects.None)
            {
                this.SetDropTargetSpan(null);
                this.SetDropMemberType(TMemberType.mtUnknown);
            }
            // The hint is shown only when a drop is allowed and there is text to show. The grid is
            // refreshed and the earlier hint area invalidated so no trace of the old hint is left.
            if (e.Effect != DragDropEffects.None && fDragHint.Text.Length != 0)
            {
                fDragHint.Visible = true;
                fDragHint.Refresh();
                Refresh();
                this.Invalidate(rectHintPrevious);
            }
            else
            {
                fDragHint.Visible = false;
            }
        }

        /// <summary>
        /// Gives the (column, row) of the span at pixel (X, Y), or (-1, -1) when no span is there.
        /// </summary>
        internal Point MouseCoordInternal(int X, int Y)
        {
            Point p = new Point(-1, -1);
            TCustomSpan span = this.GetSpanByPoint(X, Y);
            if (span != null)
                return new Point(span.Col, span.Row);
            return p;
        }

        /// <summary>
        /// X is the column and Y the row. The lookup runs without a hint and finds only spans that
        /// already exist.
        /// </summary>
        internal TCustomSpan CellByColRow(int X, int Y)
        {
            return this.FindSpanByColRow(X, Y, null);
        }
        /// <summary>
        /// Same as the three-argument overload with creation enabled.
        /// </summary>
        internal TCustomSpan GetCellFabrica(int ACol, int ARow)
        {
            return this.GetCellFabrica(ACol, ARow, true);
        }


        /// <summary>
        /// Returns the existing span at the cell, or builds one from the cell set. It gives null
        /// when there is no cell set, when the position is outside 0..Count-1 on either axis, or
        /// when the cell is not a data, member or level cell.
        /// </summary>
        internal TCustomSpan GetCellFabrica(int ACol, int ARow, bool ACreateIfNeed)
        {
            TCustomSpan span = this.CellByColRow(ACol, ARow);
            // Non-short-circuit &, but both operands are plain bools, so the result is the same as
            // &&.
            if ((span == null) & ACreateIfNeed)
            {
                ICellSet cellset = this.ParentOLAP.CellSetInterface;
                if (cellset == null)
                {
                    return null;
                }
                if (!SydeMex.Common.TCommon.InLine(ACol, 0, cellset.ColumnCount - 1))
                {
                    return null;
                }
                if (!SydeMex.Common.TCommon.InLine(ARow, 0, cellset.RowCount - 1))
                {
                    return null;
                }
                ICell cell = cellset.Cells(ACol, ARow);
                switch (cell.CellType)
                {
                    case TCellType.ctData:
                        span = new TSpanData((IDataCell)cell, this.SettingsBySpanType(cell), TSpanType.rsData, this);
                        return span;

                    case TCellType.ctMember:
                        span = new TSpanMember(ACol, ARow, cell, this.SettingsBySpanType(cell), TSpanType.rsMember, this, null);
                        return span;

                    // Level cells are built as member spans but typed as captions.
                    case TCellType.ctLevel:
                        span = new TSpanMember(ACol, ARow, cell, this.SettingsBySpanType(cell), TSpanType.rsCaption, this, null);
                        return span;
                }
                span = null;
            }
            return span;
        }
        /// <summary>
        /// Looks up an existing span. In the data area, a span is searched for only when the cell
        /// lies within the visible range, so scrolled-off data cells give null. Header cells come
        /// from the member lists, indexed by column and then by real row. A hint of the wrong span
        /// type becomes null through the as-cast.
        /// </summary>
        private TCustomSpan FindSpanByColRow(int col, int row, TCustomSpan hint)
        {
            TCustomSpan span = null;
            if ((col < 0) || (row < 0))
            {
                return null;
            }
            if ((col >= GridDrawInfo.Horz.FixedCount) && (row >= GridDrawInfo.Vert.FixedCount))
            {
                if ((col >= GridDrawInfo.Horz.FirstGridCell) && (col <= GridDrawInfo.Horz.LastVisibleCell) && ((row >= GridDrawInfo.Vert.FirstGridCell) && ((row <= GridDrawInfo.Vert.LastVisibleCell) && (GetSpansDataLists() != null))))
                {
                    span = GetSpansDataLists().GetItemByColRow(col, row, hint as TSpanData);
                }
                return span;
            }
            if ((GetSpansMemberLists() != null) && ((col < GetSpansMemberLists().Count) && (col >= 0)))
            {
                span = GetSpansMemberLists()[col].GetItemByRealRow(row, hint as TSpanMember);
            }
            return span;
        }
        /// <summary>
        /// True only in PivotTable mode for a span that is not a pager, whose bottom edge reaches
        /// the fixed-row count and that lies past the fixed columns. For example, with 3 fixed
        /// rows, a span at Row 1 with RowSpan 2 ends at 3 and counts.
        /// </summary>
        private bool IsBottomColumnMemberSpan(TSpanMember span)
        {
            if (ParentOLAP.Mode != TOLAPMode.PivotTable)
            {
                return false;
            }
            if (span == null)
            {
                return false;
            }
            IMemberCell ie = span.Cell as IMemberCell;
            if (ie != null && ie.IsPager)
            {
                return false;
            }
            if ((span.Row + span.RowSpan) == GridDrawInfo.Vert.FixedCount && (span.Col > (GridDrawInfo.Horz.FixedCount - 1)))
                return true;
            return false;
        }

        /// <summary>
        /// Only plain member cells in PivotTable mode qualify; totals, pagers, groups, non-member
        /// cells and spans without a member cell are rejected.
        /// </summary>
        private bool IsDraggableMemberSpan(TSpanMember span)
        {
            if (ParentOLAP.Mode != TOLAPMode.PivotTable)
            {
                return false;
            }
            if (span == null)
            {
                return false;
            }
            IMemberCell ie = span.Cell as IMemberCell;
            if ((ie == null) || ie.IsTotal || ie.IsPager)
            {
                return false;
            }
            if (ie.IsGroup)
            {
                return false;
            }
            if (ie.CellType != TCellType.ctMember)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// fCurrentSpans[0] holds the current span and [1] the one before it.
        /// </summary>
        public TCustomSpan Current
        {
            get
            {
                if (fCurrentSpans[0] == null)
                {
                    return null;
                }
                return fCurrentSpans[0];
            }
            set
            {
                // Assigning the same span does nothing, so no repaint or change notification
                // happens.
                if (fCurrentSpans[0] != value)
                {
                    // A disposed previous span is not kept, so [1] never refers to a dead span.
                    if ((fCurrentSpans[0] != null) && !fCurrentSpans[0].IsDisposed)
                    {
                        fCurrentSpans[1] = fCurrentSpans[0];
                    }
                    else
                    {
                        fCurrentSpans[1] = null;
                    }
                    fCurrentSpans[0] = value;
                    // The focused container in the pivot manager follows Current on every change.
                    this.ParentOLAP.PivotManager.FocusedContainer = value;
                    if ((fCurrentSpans[0] != null) && !fCurrentSpans[0].IsDisposed)
                    {
                        // Each rectangle is grown by 10 pixels on all sides before invalidating,
                        // so the area around the span is repainted too.
                        Rectangle rect = fCurrentSpans[0].Rect;
                        rect.Inflate(10, 10);
                        this.Invalidate(rect);
                    }
                    if ((fCurrentSpans[1] != null) && !fCurrentSpans[1].IsDisposed)
                    {
                        Rectangle rectangle2 = fCurrentSpans[1].Rect;
                        rectangle2.Inflate(10, 10);
                        this.Invalidate(rectangle2);
                    }
                    this.OnPropertyNameChanged("Current");
                }
            }
        }
        /// <summary>
        /// Always returns eight entries clockwise from the top-left: (c-1,r-1), (c,r-1), (c+1,r-1),
        /// (c+1,r), (c+1,r+1), (c,r+1), (c-1,r+1), (c-1,r). Positions outside the cell set give
        /// null entries, and missing spans are created.
        /// </summary>
        private List<TCustomSpan> GetNeighbourSpans(TCustomSpan span)
        {
            List<TCustomSpan> spanList = new List<TCustomSpan>();
            int spanCol = span.Col;
            int spanRow = span.Row;
            spanList.Add(this.GetCellFabrica(spanCol = spanCol - 1, spanRow = spanRow - 1));
            spanList.Add(this.GetCellFabrica(spanCol += 1, spanRow));
            spanList.Add(this.GetCellFabrica(spanCol += 1, spanRow));
            spanList.Add(this.GetCellFabrica(spanCol, spanRow += 1));
            spanList.Add(this.GetCellFabrica(spanCol, spanRow += 1));
            spanList.Add(this.GetCellFabrica(spanCol -= 1, spanRow));
            spanList.Add(this.GetCellFabrica(spanCol -= 1, spanRow));
            spanList.Add(this.GetCellFabrica(spanCol, spanRow -= 1));
            return spanList;
        }

        /// <summary>
        /// A disposed span is reported as null, so callers never act on a dead span.
        /// </summary>
        private TCustomSpan GetSpanUnderMouse()
        {
            if (fSpanUnderMouse != null && fSpanUnderMouse.IsDisposed)

            {
                return null;
            }
            return fSpanUnderMouse;
        }

        /// <summary>
        /// The old span becomes the previous one only if it is still alive. A null or disposed
        /// value clears both the span under the mouse and Current.
        /// </summary>
        private void SetSpanUnderMouse(TCustomSpan value)
        {
            if (fSpanUnderMouse != null && !fSpanUnderMouse.IsDisposed)
            {
                fPreviousSpanUnderMouse = fSpanUnderMouse;
            }
            else
            {
                fPreviousSpanUnderMouse = null;
            }
            if (value != null && !value.IsDisposed)
            {
                fSpanUnderMouse = value;
                this.Current = value;
            }
            else
            {
                fSpanUnderMouse = null;
                this.Current = null;
            }
        }

        private TCustomSpan GetPreviousSpanUnderMouse()
        {
            return fPreviousSpanUnderMouse;
        }

        private TCustomSpan GetDropTargetSpan()
        {
            return fDropTargetSpan;
        }

        private void SetDropTargetSpan(TCustomSpan value)
        {
            fDropTargetSpan = value;
        }

        private TCustomSpan GetDragSourceSpan()
        {
            return fDragSourceSpan;
        }

        private void SetDragSourceSpan(TCustomSpan value)
        {
            fDragSourceSpan = value;
        }

        private TMemberType GetDropMemberType()
        {
            return fDropMemberType;
        }

        private void SetDropMemberType(TMemberType value)
        {
            fDropMemberType = value;
        }

        /// <summary>
        /// Data spans never yield a member. A header span yields the member of its cell only when
        /// that cell is a member cell.
        /// </summary>
        private TMember GetMemberUnderMouse()
        {
            TMember member = null;
            if (GetSpanUnderMouse() != null && !TCommonGrid.PresentDataBIT(GetSpanUnderMouse().SpanType) && CellSet != null)
            {
                ICell cell = GetSpanUnderMouse().Cell;
                CellSet.Cells(GetSpanUnderMouse().Col, GetSpanUnderMouse().Row);
                if (cell.CellType == TCellType.ctMember)
                {
                    member = ((IMemberCell)cell).Member;
                }
            }
            return member;
        }

        private rsHintDrag GetDragHint()
        {
            return fDragHint;
        }

        private TMember GetDestinationMember()
        {
            return fDestinationMember;
        }

        private void SetDestinationMember(TMember value)
        {
            fDestinationMember = value;
        }

        /// <summary>
        /// Created on first use, hidden and parented to the grid, so every later call returns the
        /// same editor.
        /// </summary>
        private TgInplaceEdit GetInplaceEdit()
        {
            if (fInplaceEdit == null)
            {
                fInplaceEdit = new TgInplaceEdit(this);
                fInplaceEdit.Visible = false;
                fInplaceEdit.Parent = this;
            }
            return fInplaceEdit;
        }
        internal Point MouseLastMove
        {
            get
            {
                return fMouseLastMove;
            }
            set
            {
                fMouseLastMove = value;
            }
        }

        internal Point MouseLastDown
        {
            get
            {
                return fMouseLastDown;
            }
            set
            {
                fMouseLastDown = value;
            }
        }

        /// <summary>
        /// The getter builds the rectangle from the selection start and end points and maps an
        /// empty one to Rectangle.Empty.
        /// </summary>
        internal Rectangle SelectionInternal
        {
            get
            {
                Rectangle rect = TCommon.GridRect(fSelectionStart, fSelectionEnd);
                if (rect.IsEmpty)
                {
                    return Rectangle.Empty;
                }
                return rect;
            }
            set
            {
                // The setter selects the top-left cell, then extends to the last cell inside the
                // rectangle. For example, X=2, Y=3, Width=4, Height=2 selects (2,3) and extends to
                // (5,4).
                this.SelectCellInternal(value.X, value.Y, false, true);
                this.ExtendSelectionTo(new Point(value.Right - 1, value.Bottom - 1));
            }
        }

        private Rectangle GetSavedSelectionRect()
        {
            return TCommon.GridRect(fSavedSelectionStart, fSavedSelectionEnd);
        }

        private Rectangle GetAllCellsRect()
        {
            return TCommon.RectangleLTRB(0, 0, ColCount - 1, RowCount - 1);
        }

        /// <summary>
        /// Covers the non-fixed cells, from the first data column and row to the last column and
        /// row.
        /// </summary>
        internal Rectangle DataRectColRow
        {
            get
            {
                return TCommon.RectangleLTRB(FixedCols, FixedRows, ColCount - 1, RowCount - 1);
            }
        }

        private Rectangle GetFixedCornerRect()
        {
            return TCommon.RectangleLTRB(0, 0, FixedCols, FixedRows);
        }

        private Rectangle GetRowHeadersRect()
        {
            return TCommon.RectangleLTRB(0, FixedRows, FixedCols, RowCount - 1);
        }

        private Rectangle GetColumnHeadersRect()
        {
            return TCommon.RectangleLTRB(FixedCols, 0, ColCount - 1, FixedRows);
        }

        internal TgMemPosition MemPosition
        {
            get
            {
                return fMemPosition;
            }
            set
            {
                fMemPosition = value;
            }
        }

        private Point GetLastCellPoint()
        {
            return fLastCellPoint;
        }

        private void SetLastCellPoint(Point value)
        {
            fLastCellPoint = value;
        }

        private TPossibleDrillActions GetDrillActions()
        {
            return fDrillActions;
        }

        /// <summary>
        /// The previous value is replaced only when the value actually changes, so it holds the
        /// last distinct actions and not a repeat of the current ones.
        /// </summary>
        private void SetDrillActions(TPossibleDrillActions value)
        {
            if (fDrillActions != value)
            {
                fPreviousDrillActions = fDrillActions;
                fDrillActions = value;
            }
        }

        private TPossibleDrillActions GetPreviousDrillActions()
        {
            return fPreviousDrillActions;
        }

        private Keys GetPressedKeys()
        {
            return fPressedKeys;
        }

        private void SetPressedKeys(Keys value)
        {
            fPressedKeys = value;
        }



        /// <summary>
        /// Returns the last element of WidthCumularr, or 0 when it is empty.
        /// </summary>
        internal int WidthAllCellSet
        {
            get
            {
                if (WidthCumularr.Count > 0)
                    return WidthCumularr[WidthCumularr.Count - 1];
                return 0;
            }
        }

        /// <summary>
        /// Returns the last element of HeightCumularr, or 0 when it is empty.
        /// </summary>
        internal int HeightAllCellSet
        {
            get
            {
                if (HeightCumularr.Count > 0)
                    return HeightCumularr[HeightCumularr.Count - 1];
                return 0;
            }
        }


        internal TIntArray WidthCumularr
        {
            get
            {
                return fWidthCumularr;
            }
            set
            {
                fWidthCumularr = value;
            }
        }

        internal TIntArray HeightCumularr
        {
            get
            {
                return fHeightCumularr;
            }
            set
            {
                fHeightCumularr = value;
            }
        }

        internal TgMemUserSizing SizingWidths
        {
            get
            {
                return fSizingWidths;
            }
            set
            {
                fSizingWidths = value;
            }
        }
        internal TgScrollBarV ScrollBarV { get { return fScrollBarV; } }
        internal TgScrollBarH ScrollBarH { get { return fScrollBarH; } }
        internal TrsGridState GridState
        {
            get
            {
                return fGridState;
            }
            set
            {
                fGridState = value;
            }
        }
        /// <summary>
        /// Member spans grouped by column. FindSpanByColRow indexes into these by column.
        /// </summary>
        private TSpansMemberLists GetSpansMemberLists()
        {
            return fSpansMemberLists;
        }

        /// <summary>
        /// Data-cell spans. FindSpanByColRow searches these only for visible data cells.
        /// </summary>
        private TSpansDataLists GetSpansDataLists()
        {
            return FSpansDataLists;
        }


    }

}
