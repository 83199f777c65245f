/*
 * Drives the grid's mouse-driven decorations: tooltips, the brush selector, pager cells, the
 * context menu, edge scrolling, member reordering and drag-and-drop. SetDecorationOf and
 * SetDecorationLeave run as a pair when the pointer enters and leaves a span, and they share the
 * lazily created ToolTipHint, ToolTipDrawData and BrushSelector objects. Tooltip content is always
 * routed through the ToolTipObject setter, which fills ToolTipDrawData; the owner-drawn ToolTip
 * then sizes and paints itself from that data in its Popup and Draw handlers. The move and drop
 * methods change member order or grouping and then rebuild the grid's cell set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SydeMex.Common;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;

namespace SydeMex.WinForms.Grid
{
    internal partial class TInternalGrid : TInternalGridGeneral, IAPDrag
    {
        #region Hint
        /// <summary>
        /// Works out the tooltip for the span under the pointer in priority order, where each later
        /// match overrides the earlier one. First comes the value plus description of a non-member
        /// cell, or else the cell's hint text or value. Next comes a list drawing of a member's
        /// descriptions or values, then the comment when the pointer is over the comment marker. It
        /// also shows the brush selector and the pager cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDecorationOf(H3dn5hZImM5lmBAxjN0 p)
        {
            if (p.zy7X3lc4e6T() != null)
            {
                if (!TCommonGrid.PresentDataBIT(p.zy7X3lc4e6T().SpanType))
                {
                    // Spans whose type fails the PresentDataBIT check are passed to lOBEMd0iWWG
                    // here; data spans are not.
                    lOBEMd0iWWG(p.zy7X3lc4e6T());
                }
                // Clears any earlier tooltip first, so a span that yields no content leaves no
                // stale hint behind.
                ToolTipObject = null;
                if (p.zy7X3lc4e6T().Cell.CellType != TCellType.ctMember && !String.IsNullOrEmpty(p.zy7X3lc4e6T().Cell.Description))
                {
                    // A non-member cell with a description gets two lines, e.g. value "120" and
                    // description "Units" give "120\nUnits".
                    ToolTipObject = String.Format("{0}\n{1}", p.zy7X3lc4e6T().Cell.Value, p.zy7X3lc4e6T().Cell.Description);
                }
                else
                {
                    String s = nSvE8fIAPQk(p.zy7X3lc4e6T().Cell);
                    if (String.IsNullOrEmpty(s))
                    {
                        // With no hint text available, the raw value is shown only when the span
                        // allows hints.
                        if (p.zy7X3lc4e6T().AllowHint)
                            ToolTipObject = p.zy7X3lc4e6T().Cell.Value;
                    }
                    else
                        ToolTipObject = s;

                    // Stays null for cells that are not T_MemberCell, so the drawing below is
                    // built from a null list.
                    IEnumerable<ICellValue> descriptions = null;
                    T_MemberCell memberCell = p.zy7X3lc4e6T().Cell as T_MemberCell;
                    if (memberCell != null)
                    {
                        // If the member has no descriptions, its values are drawn instead.
                        descriptions = memberCell.Descriptions;
                        //  проверяем, есть ли кроме основного значения еще какие то значения
                        if (descriptions == null || !descriptions.Any())
                            descriptions = memberCell.Values;
                    }

                    TListDrawBase drawing = new TListDrawBase(null, descriptions, new TSettings());
                    drawing.Init();

                    if (!drawing.IsEmpty)
                    {
                        // Pure text lists become a plain string tooltip; anything else is rendered
                        // into a bitmap sized to the drawing.
                        if (drawing.IsStringsOnly())
                        {
                            ToolTipObject = drawing.GetValuesAsString();
                        }
                        else
                        {
                            Bitmap s1 = new Bitmap(drawing.Width, drawing.Height);
                            Graphics g = Graphics.FromImage(s1);
                            g.InterpolationMode = InterpolationMode.Default;
                            g.TextRenderingHint = TextRenderingHint.AntiAlias;
                            drawing.Draw(g);
                            ToolTipObject = s1;
                        }
                    }
                }
                if (p.zy7X3lc4e6T().Comment.IsFill())
                {
                    // The comment marker is a BdlEBhROEcT-sized rectangle in the span's top-right
                    // corner; only a pointer inside it switches the tooltip to the comment.
                    Rectangle comment = new Rectangle(p.zy7X3lc4e6T().Rect.Right - BdlEBhROEcT.Width, p.zy7X3lc4e6T().Rect.Top, BdlEBhROEcT.Width, BdlEBhROEcT.Height);
                    if (TCommon.PointInRectReal(MouseLastMove, comment))
                    {
                        ToolTipObject = p.zy7X3lc4e6T().Comment;
                    }
                }

                // The brush selector appears only when highlight buttons are enabled, the span
                // passes JLXE89VEZrm, and the last mouse position lies inside that span's
                // rectangle.
                if (VisualSettings.AllowHighlightButton && JLXE89VEZrm(i1gE9lkEZhI() as TSpanMember))
                {
                    if (i1gE9lkEZhI().Rect.Contains(MouseLastMove))
                    {
                        Point pp = MouseLastMove;
                        BrushSelector.ShowSelector(pp, i1gE9lkEZhI() as TSpanMember);
                    }
                }

                IMemberCell memberTag = p.zy7X3lc4e6T().Cell as IMemberCell;
                if (memberTag != null && memberTag.IsPager)
                {
                    // A pager member's PageCell is attached to this grid and shown while hovered;
                    // SetDecorationLeave detaches and hides it again.
                    PageCell pc = PageCells[memberTag];
                    pc.Parent = this;
                    pc.Visible = true;
                }
            }
        }

        /// <summary>
        /// Undoes SetDecorationOf when the pointer leaves a span: it handles the span the same way,
        /// disposes the brush selector and detaches the pager cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDecorationLeave(H3dn5hZImM5lmBAxjN0 p)
        {
            if (p.zy7X3lc4e6T() != null)
            {
                if (!TCommonGrid.PresentDataBIT(p.zy7X3lc4e6T().SpanType))
                {
                    lOBEMd0iWWG(p.zy7X3lc4e6T());
                }
                DestroyBrushSelector();
                IMemberCell memberTag = p.zy7X3lc4e6T().Cell as IMemberCell;
                if (memberTag != null && memberTag.IsPager)
                {
                    PageCell pc = PageCells[memberTag];
                    pc.Parent = null;
                    pc.Visible = false;
                }
            }
        }

        // метод скрывает BrushSelector
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DestroyBrushSelector()
        {
            // Setting the field to null makes the next BrushSelector access create a fresh, hidden
            // selector.
            if (AhxEzvlkM7B != null)
            {
                AhxEzvlkM7B.Dispose();
                AhxEzvlkM7B = null;
            }
        }

        /// <summary>
        /// Passes the span to lOBEMd0iWWG whenever one is present, regardless of its span type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InvalidateBlockSpan(H3dn5hZImM5lmBAxjN0 p)
        {
            if (p.zy7X3lc4e6T() != null)
            {
                lOBEMd0iWWG(p.zy7X3lc4e6T());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InvalidateBlockSpanAlt(H3dn5hZImM5lmBAxjN0 p)
        {
            if (p.zy7X3lc4e6T() != null)
            {
                lOBEMd0iWWG(p.zy7X3lc4e6T());
            }
        }

        /// <summary>
        /// Property type is object, so the setter accepts a string, an Image or null. The getter
        /// reads back the ToolTip's text, which is " " while an image is shown.
        /// </summary>
        internal object ToolTipObject
        {
            /// <summary>
            /// Get or set current tootip. Simple string
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ToolTipHint.GetToolTip(this); }
            /// <summary>
            /// Get or set current tootip. String or Image
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // This is an object comparison, so it is a reference check and not a string
                // content check.
                if (ToolTipObject == value)
                    return;
                //ToolTip is string
                if (value is string)
                {
                    ToolTipHint.SetToolTip(this, (string)value);
                    ToolTipDrawData.TextSTART = (string)value;
                    // The image is cleared only for non-empty text; setting empty text keeps
                    // whatever image was set before.
                    if (((string)value).IsFill())
                        ToolTipDrawData.Image = null;
                }
                //ToolTip is Image
                if (value is Image)
                {
                    // The ToolTip needs some text before it will pop up, so a single space is
                    // registered while the image itself is drawn from ToolTipDrawData.
                    ToolTipHint.SetToolTip(this, " ");
                    ToolTipDrawData.Image = (Image)value;
                    ToolTipDrawData.TextSTART = null;
                }
                //ToolTip is null
                if (value == null)
                {
                    // Null removes every tooltip from the ToolTip component, but ToolTipDrawData
                    // keeps its last text and image.
                    ToolTipHint.RemoveAll();
                }
            }
        }

        public ToolTip ToolTipHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (wKXEzcx3bBn == null)
                {
                    // Created on first use. OwnerDraw must be true for the Draw handler to run,
                    // and Popup supplies the size, so both handlers depend on ToolTipDrawData
                    // being filled first.
                    wKXEzcx3bBn = new ToolTip();
                    wKXEzcx3bBn.Popup += ReloadContentTooltip;
                    wKXEzcx3bBn.Draw += DrawTextImageTooltip;
                    wKXEzcx3bBn.OwnerDraw = true;
                }
                return wKXEzcx3bBn;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReloadContentTooltip(object sender, PopupEventArgs e)
        {
            // An empty size suppresses the popup when there is neither text nor image; otherwise
            // the popup takes the full minimum size computed by the draw data.
            if (ToolTipDrawData.TextSTART.IsNullOrEmpty() && ToolTipDrawData.Image == null)
            {
                e.ToolTipSize = Size.Empty;
                return;
            }
            e.ToolTipSize = ToolTipDrawData.MinSizeFULL;
        }

        public TDrawData ToolTipDrawData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (GCoEzhQ6meP == null)
                {
                    // Created once with text wrapping off and system control colors, so tooltips
                    // match the standard look.
                    GCoEzhQ6meP = new TDrawData(new TSettings()) { AllowWrappingText = false, Background = SystemColors.Control, ForeColor = SystemColors.ControlText };
                }
                return GCoEzhQ6meP;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawTextImageTooltip(object sender, DrawToolTipEventArgs e)
        {
            // Background and border are painted first so the text or image drawn afterwards sits
            // on top.
            e.DrawBackground();
            e.DrawBorder();
            TDrawRouting.DrawTextImage(e.Graphics, ToolTipDrawData);
        }

        #endregion

        #region Selector Properties
        internal TBrushSelector BrushSelector
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Created hidden and parented to the grid; SetDecorationOf makes it appear through
                // ShowSelector.
                if (AhxEzvlkM7B == null)
                {
                    AhxEzvlkM7B = new TBrushSelector(this);
                    AhxEzvlkM7B.Parent = this;
                    AhxEzvlkM7B.Visible = false;
                }

                return AhxEzvlkM7B;
            }
        }
        #endregion

        #region Sort Decoration

        /// <summary>
        /// Clears the sort on the selector that raised the click, unless AlreadySortPresent is set,
        /// in which case nothing changes. The two handlers below follow the same rule for
        /// descending and ascending order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SortClear_Click(Object sender, MouseEventArgs e)
        {
            TSortingSelector searcher = sender as TSortingSelector;

            if (searcher.AlreadySortPresent) return;

            searcher.ApplySorting(TSortingDirection.sdNone);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SortDescending_Click(Object sender, MouseEventArgs e)
        {
            TSortingSelector searcher = sender as TSortingSelector;
            if (searcher.AlreadySortPresent) return;
            searcher.ApplySorting(TSortingDirection.sdDescending);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SortAscending_Click(Object sender, MouseEventArgs e)
        {
            TSortingSelector searcher = sender as TSortingSelector;
            if (searcher.AlreadySortPresent) return;
            searcher.ApplySorting(TSortingDirection.sdAscending);
        }
        #endregion // Sort Decoration

        #region POPUP

        /// <summary>
        /// Rebuilds the context menu from scratch every time it opens. First come cell-specific
        /// items, then Copy, then Copy cell text, conditional formatting, dock layout and comment
        /// items, and finally the ParentOLAP GetPopupMenu hook. The menu is cancelled only when the
        /// pointer is outside the cells or the list ends up empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ContextMenu_Opening(Object sender, CancelEventArgs e)
        {
            mYREzSPD0Vt.Items.Clear();

            Point pointMouse = MouseCoordInternal(MouseLastMove.X, MouseLastMove.Y);

            // MouseCoordInternal reports -1 for a coordinate that falls outside the cell area.
            if (pointMouse.X == -1 || pointMouse.Y == -1)
            {
                e.Cancel = true;
            }
            else
            {
                if (i1gE9lkEZhI() != null)
                {
                    JEfE903gDQf().MenuCell = i1gE9lkEZhI().Cell;
                }

                FillPopupMenu(pointMouse);

                // Cancel is cleared explicitly because the menu was emptied above; later steps
                // such as conditional formatting check this flag.
                if (mYREzSPD0Vt.Items.Count > 0)
                    e.Cancel = false;
            }

            // The separator and Copy item are added even when the pointer is outside the cells.
            TPivotManager.AddSeparator(mYREzSPD0Vt.Items);

            ToolStripMenuItem T = this.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsCopy"), TCommon.GetResBitmap("Copy"), false);
            T.Click += tgnE9J2uGC2;
            mYREzSPD0Vt.Items.Add(T);

            if (pointMouse.X != -1 && pointMouse.Y != -1 && i1gE9lkEZhI() != null)
            {
                string cellText = i1gE9lkEZhI().Text;
                // Falls back to the cell value when the span shows no text.
                if (String.IsNullOrEmpty(cellText)) { if (i1gE9lkEZhI().Cell != null) cellText = i1gE9lkEZhI().Cell.Value; }
                if (!string.IsNullOrEmpty(cellText))
                {
                    String limitedText = cellText.Trim();
                    if (!string.IsNullOrEmpty(limitedText))
                        limitedText = limitedText.Length > 12 ? " - \"" + limitedText.Substring(0, 10) + "...\"" : " - \"" + limitedText + "\"";

                    ToolStripMenuItem selectItem = this.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsCopyCellText") + limitedText, TCommon.GetResBitmap("Copy"), false);
                    selectItem.Click += delegate
                    {
                        // Clipboard failures are swallowed so the menu click never raises an
                        // exception.
                        try { Clipboard.SetText(cellText); }
                        catch { }
                    };
                    mYREzSPD0Vt.Items.Add(selectItem);
                }
            }

            // Добавляем пункт меню - Меняем форматирование ячейки
            if (VisualSettings.ConditionalFormatEnabled && !e.Cancel)
            {
                TPivotManager.AddSeparator(mYREzSPD0Vt.Items);
                ToolStripItem formatItem = OIColorer.GetItemPopupMenu();
                formatItem.Text = RadarUtils.GetResStr("MF_MindFormating");
                mYREzSPD0Vt.Items.Add(formatItem);
                OIColorer.OICellPool.LoadSelectionStandard(Selection, CellSet);
            }

            // Добавляем пункт меню - Move table to
            if (VisualSettings.SelectLayout)
            {
                TPivotManager.AddSeparator(mYREzSPD0Vt.Items);
                ToolStripMenuItem parent = this.Grid.InstanceFabrica.GetToolStripMenuItem();
                FillDockMenu(parent, ParentOLAP);
                mYREzSPD0Vt.Items.Add(parent);

                // The dock submenu and the comment item force the menu open even if it was
                // cancelled before.
                e.Cancel = false;
            }

            if (i1gE9lkEZhI() != null && i1gE9lkEZhI().IsCommentable)
            {
                TPivotManager.AddSeparator(mYREzSPD0Vt.Items);
                ITextSpan sp = i1gE9lkEZhI();
                ToolStripMenuItem commentAdd = this.Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsCommentCell"), TCommonWF.GetResBitmap("EditComment"), false);
                // Captures the span at build time, so the comment edits the cell the menu was
                // opened on.
                commentAdd.Click += delegate { XAkTQW1vTk0(sp); };
                mYREzSPD0Vt.Items.Add(commentAdd);

                e.Cancel = false;
            }

            if (ParentOLAP.PresentGetPopupMenu)
            {
                TEventPopupMenuArgs ee = new TEventPopupMenuArgs(ParentOLAP, mYREzSPD0Vt, pointMouse.X, pointMouse.Y);
                ParentOLAP.GetPopupMenu(ee);
            }
            // With |= this can only cancel and never reopen. Since the Copy item was added above,
            // it cancels only if the hook left the menu empty.
            e.Cancel |= mYREzSPD0Vt.Items.Count < 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillPopupMenu(Point pointMouse)
        {
            // Clears the menu itself, so any items added before this call are lost. Cell-specific
            // entries exist only in server mode; in other modes the menu stays empty here.
            mYREzSPD0Vt.Items.Clear();
            if (ParentOLAP != null && (int)ParentOLAP.Mode == (int)TMode.Server)
            {
                OLAPToVM_AxisConverter.GetPivotManager(ParentOLAP).FillPopupMenu(CellSet.Cells(pointMouse.X, pointMouse.Y), mYREzSPD0Vt);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override ContextMenuStrip GetContextMenu(ICell ACell)
        {
            mYREzSPD0Vt.Items.Clear();
            // Returns null for a null cell after the menu has already been cleared.
            if (ACell == null) return null;

            JEfE903gDQf().MenuCell = ACell;
            // The cell's top-left column and row serve as the grid point, matching what
            // FillPopupMenu expects from ContextMenu_Opening.
            Point point = new Point(ACell.StartColumn, ACell.StartRow);
            FillPopupMenu(point);

            return mYREzSPD0Vt;
        }
        #endregion


        #region Move Span

        private bool VertScrollVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ScrollBarV.Visible)
                    return true;
                // The scrollbar counts as visible when its control is visible or when
                // ScrollBar_Visible holds a boxed true; a null or non-bool value counts as hidden.
                return ScrollBarV.ScrollBar_Visible is bool && (bool)ScrollBarV.ScrollBar_Visible;
            }
        }

        private bool HorzScrollVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ScrollBarH.Visible)
                    return true;
                return ScrollBarH.ScrollBar_Visible is bool && (bool)ScrollBarH.ScrollBar_Visible;
            }
        }

        /// <summary>
        /// Steps the scroll offset by about one row or column in the given direction, keeping the
        /// fixed header area out of the calculation. Vertical moves go through yQ6E8tMiQa3 only,
        /// while horizontal moves go through TZtE8hKroJA and then ScrollRefreshData. Other
        /// directions do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScrollToDirection(TSpanDirect direct)
        {
            int i = 0;
            Point point;
            // Pixel sizes of the fixed header area, subtracted so that offsets refer to the
            // scrollable part only.
            point = new Point(GridDrawInfo.Horz.FixedBoundary, GridDrawInfo.Vert.FixedBoundary);

            switch (direct)
            {
                default:
                    return;
                case TSpanDirect.rsTop:
                    if (VertScrollVisible)
                    {
                        HeightCumularr.FindNearestOLD_DO_NOT_USE(out i, TopRowPix + point.Y);
                        // Goes back one entry and never past the current TopRowPix. For example,
                        // with point.Y 20, TopRowPix 100 and HeightCumularr[i-1] 110, the result
                        // is min(89, 100) = 89.
                        i = Math.Min(HeightCumularr[Math.Max(i - 1, 0)] - point.Y - 1, TopRowPix);
                        i = Math.Max(i, 0);
                        yQ6E8tMiQa3(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, i));
                    }
                    break;
                case TSpanDirect.rsBottom:
                    if (VertScrollVisible)
                    {
                        HeightCumularr.FindNearestOLD_DO_NOT_USE(out i, TopRowPix + point.Y);
                        i = Math.Max(HeightCumularr[Math.Min(i + 1, HeightCumularr.Count - 1)] - point.Y, TopRowPix);
                        i = Math.Max(i, 0);
                        int offset = ScrollBarH.Visible ? ScrollBarH.Height : 0;
                        // Caps the offset so the last rows are not scrolled past. For example,
                        // with HeightAllCellSet 500, Height 200 and a 17 px horizontal bar, the
                        // top is limited to 317.
                        i = Math.Min(i, Math.Max(HeightAllCellSet - (Height - offset), 0));
                        yQ6E8tMiQa3(this, new ScrollEventArgs(ScrollEventType.SmallIncrement, i));
                    }
                    break;
                case TSpanDirect.rsLeft:
                    if (HorzScrollVisible)
                    {
                        WidthCumularr.FindNearestOLD_DO_NOT_USE(out i, LeftColPix + point.X);
                        // rsLeft moves the horizontal offset forward by one column, capped so the
                        // grid never scrolls beyond WidthAllCellSet minus the visible width.
                        i = Math.Max(WidthCumularr[Math.Min(i + 1, WidthCumularr.Count - 1)] - point.X, LeftColPix);
                        i = Math.Max(i, 0);
                        int offset = ScrollBarV.Visible ? ScrollBarV.Width : 0;
                        i = Math.Min(i, Math.Max(WidthAllCellSet - (Width - offset), 0));
                        TZtE8hKroJA(this, new System.Windows.Forms.ScrollEventArgs(System.Windows.Forms.ScrollEventType.SmallIncrement, i));
                        ScrollRefreshData(true, VisualSettings.SmoothScroll, false);
                    }
                    break;
                case TSpanDirect.rsRight:
                    if (HorzScrollVisible)
                    {
                        WidthCumularr.FindNearestOLD_DO_NOT_USE(out i, LeftColPix + point.X);
                        // rsRight moves the offset back. When the last column is already visible,
                        // it steps back two entries instead of one.
                        i = GridDrawInfo.Horz.LastVisibleCell == GridDrawInfo.Horz.Count - 1 ? Math.Min(WidthCumularr[Math.Max(i - 2, 0)] - point.X, LeftColPix) : Math.Min(WidthCumularr[Math.Max(i - 1, 0)] - point.X, LeftColPix);
                        i = Math.Max(i, 0);
                        TZtE8hKroJA(this, new System.Windows.Forms.ScrollEventArgs(System.Windows.Forms.ScrollEventType.SmallIncrement, i));
                        ScrollRefreshData(true, VisualSettings.SmoothScroll, false);
                    }
                    break;
            }
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfMember(TMember AMember)
        {
            // Position of the member among its siblings, as used by MoveMemberInternal to decide
            // the move direction.
            return AMember.SiblingsList.IndexOf(AMember);
        }




        #region Move Member

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void MoveMemberInternal(TMember M1, TMember M2)
        {
            // Does nothing without a target member. SelectionToMem is called before the sibling
            // order changes.
            if (M2 == null) return;
            SelectionToMem(TPossibleDrillActions.esNone, new Point(-1, -1));

            int index1 = IndexOfMember(M1);
            int index2 = IndexOfMember(M2);

            // Moving forward targets index2 - 1, so M1 lands just ahead of M2 if MoveMember
            // removes M1 before inserting. For example, M1 at 1 and M2 at 4 targets 3; moving
            // backward uses index2 directly.
            if (index1 < index2)
                M1.SiblingsList.MoveMember(M1, Math.Max(index2 - 1, 0));
            else
                M1.SiblingsList.MoveMember(M1, index2);
            // The cell set is rebuilt so the grid reflects the new sibling order.
            ParentOLAP.CellSet.Rebuild();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void MoveToGroupInternal(TMember M1, TMember M2)
        {
            // Only a group member can receive another member; any other target is ignored. The
            // change is bracketed by BeginUpdate and EndUpdate.
            if (M2 is TGroupMember)
            {
                ParentOLAP.BeginUpdate();
                SelectionToMem(TPossibleDrillActions.esNone, new Point(-1, -1));
                M2.Level.Hierarchy.MoveToGroup((TGroupMember)M2, new TMember[] { M1 });
                ParentOLAP.EndUpdate();
            }
        }

        /// <summary>
        /// Takes M1 out of its group inside a BeginUpdate and EndUpdate pair; the second parameter
        /// is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void MoveFromGroupInternal(TMember M1, TMember M2_DONT_USE)
        {
            ParentOLAP.BeginUpdate();
            SelectionToMem(TPossibleDrillActions.esNone, new Point(-1, -1));
            M1.Level.Hierarchy.MoveFromGroup(new TMember[] { M1 });
            ParentOLAP.EndUpdate();
        }

        #endregion

        #region Drag and Drop

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            // The drop is handled only for one of four payload kinds: a cube tree item, a
            // draggable list item, a member span, or a custom span stored under the first reported
            // format.
            string[] formats = e.Data.GetFormats();
            TTreeCubeViewGrid treeItem = e.Data.GetData(typeof(TTreeCubeViewGrid)) as TTreeCubeViewGrid;
            TListDragable listItem = e.Data.GetData(typeof(TListDragable)) as TListDragable;
            TSpanMember spanMember = e.Data.GetData(typeof(TSpanMember)) as TSpanMember;
            TCustomSpan customSpan = e.Data.GetData(formats[0]) as TCustomSpan;
            if (treeItem == null && listItem == null && spanMember == null && customSpan == null)
                return;

            Point screenPoint = new Point(e.X, e.Y);
            // Drop coordinates arrive in screen space and must be converted before they can be
            // used as the last mouse position.
            Point clientPoint = PointToClient(screenPoint);
            MouseLastMove = clientPoint;
            RHNE9IvykUi(wl1E8uSJBta(clientPoint.X, clientPoint.Y));
            lOBEMd0iWWG(i1gE9lkEZhI());
            lOBEMd0iWWG(Xa6E9T2Oj8M());
            LQHE94TF4Tw(null);
            oXFEBA2T7Gr().DeActivateHint();
            TMember targetMember = CFQE9hMDlQU();
            // The stored delegate runs only when the drag was not rejected (Effect other than
            // None), and it receives the member found at the drop point.
            if (UDpEzq0QOk9 != null && e.Effect != DragDropEffects.None)
            {
                UDpEzq0QOk9.WkFX3TS363e().Invoke(q2lE9qX9WsB(), targetMember);
            }
            // The grid returns to its normal state after every handled drop, whether or not the
            // delegate ran.
            GridState = TrsGridState.gsNormal;
            if (ParentOLAP.PresentDragCell)
                Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShowHint(Point XY)
        {
            // Shows the hint only if it is not already visible. It is offset by the cursor size
            // plus 3 px so it does not sit under the pointer. Its width is the smaller of the text
            // width and the content width, plus 2; for example, text 150 wide in a 120-wide
            // content area gives 122.
            if (!w4XEB0YNtkq().Visible)
            {
                Size textSize = i1gE9lkEZhI().DBU.StringOnce;
                w4XEB0YNtkq().ActivateHint(
                    new Point(XY.X + Cursor.Size.Width + 3, XY.Y + Cursor.Size.Height + 3),
                    new Point(Math.Min(textSize.Width, i1gE9lkEZhI().ContentRectangle.Right - i1gE9lkEZhI().ContentRectangle.X) + 2, textSize.Height),
                    i1gE9lkEZhI().Text,
                    i1gE9lkEZhI().SpanType);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            base.OnGiveFeedback(e);
            // Keeps the standard drag cursors during drag operations over the grid.
            e.UseDefaultCursors = true;
        }

        #endregion
    }
}
