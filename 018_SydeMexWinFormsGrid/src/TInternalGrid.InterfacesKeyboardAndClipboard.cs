/*
 * Supplies the internal grid's container, drag-source and tooltip plumbing, its keyboard
 * navigation and its clipboard copy. Key presses move a target focus cell and a target top-left
 * cell, clamp both to the grid, scroll through the scroll-bar handlers so the target stays
 * visible, and then move focus. Ctrl+C exports the current Selection through a temporary export
 * object that copies the parent OLAP control's export settings, and puts text and bitmap forms on
 * the clipboard. Cell enter and leave handlers repaint the affected cell and build the hover
 * tooltip. Tooltip text comes from the cell description, member info attributes or the cell value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Data.SqlClient;
using SydeMex.Common;
using System.IO.Compression;
using System.Globalization;
namespace SydeMex.WinForms.Grid
{
    internal partial class TInternalGrid : TInternalGridGeneral,IAPContainer, IPTPlacementGetSet, IDisposable, IAPDragContainer, IDescriptionable, IAPDragItem, IAPDrag, IOLAPGridParent, IMinSizeable
    {
        /// <summary>
        /// Built on first read from the container's Settings and cached in _DrawData, so later
        /// reads return the same instance.
        /// </summary>
        TDrawDataAdvanced IAPContainer.DrawData
        {
            get
            {
                if (_DrawData == null)
                {
                    _DrawData = new TDrawDataAdvanced(((IAPContainer)this).Settings);
                }
                return _DrawData;
            }
        }
        void IAPContainer.Refresh()
        {
            Refresh();
        }
        void IAPContainer.Invalidate()
        {
            base.Invalidate();
        }
        void IAPContainer.Invalidate(Rectangle ARect)
        {
            base.Invalidate(ARect);
        }
        void IAPContainer.APMouseMove(MouseEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IAPContainer.APMouseDown(MouseEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IAPContainer.APMouseUp(MouseEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IAPContainer.APMouseLeave(EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IAPContainer.APMouseWheel(MouseEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IAPContainer.Draw(PaintEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        event EventHandler IAPContainer.Resize
        {
            add { throw new Exception("The method or operation is not implemented."); }
            remove { throw new Exception("The method or operation is not implemented."); }
        }
        event PaintEventHandler IAPContainer.Paint
        {
            add { throw new Exception("The method or operation is not implemented."); }
            remove { throw new Exception("The method or operation is not implemented."); }
        }
        int IPTPlacementGetSet.Top
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        int IPTPlacementGetSet.Left
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        int IPTPlacementGetSet.Width
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {              throw new Exception("The method or operation is not implemented.");
            }
        }

        int IPTPlacementGetSet.Height
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        string IDescriptionable.DisplayName
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        string IDescriptionable.Description
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        string IDescriptionable.UniqueName
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
        /// <summary>
        /// Backing delegates for the four cell events below, so the grid can invoke the stored
        /// handlers directly.
        /// </summary>
        EventHandlerCellPaint Save_EventCellEnter, Save_EventCellLeave, Save_EventCellDBtnEnter, Save_EventCellDBtnLeave;
        event EventHandlerCellPaint CellEnter
        {
            add { Save_EventCellEnter += value; }
            remove { Save_EventCellEnter -= value; }
        }
        event EventHandlerCellPaint CellLeave
        {
            add { Save_EventCellLeave += value; }
            remove { Save_EventCellLeave -= value; }
        }
        event EventHandlerCellPaint CellDBtnEnter
        {
            add { Save_EventCellDBtnEnter += value; }
            remove { Save_EventCellDBtnEnter -= value; }
        }
        event EventHandlerCellPaint CellDBtnLeave
        {
            add { Save_EventCellDBtnLeave += value; }
            remove { Save_EventCellDBtnLeave -= value; }
        }
        bool IAPDragItem.DragAvaliable
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Hit-tests the current screen mouse position, converted to client coordinates, and stores
        /// the result in CellUnderMouse as a side effect. Returns the underlying cell, or null when
        /// the pointer is not over a cell.
        /// </summary>
        object IAPDragItem.Data
        {
            get
            {
                Point P = Control.MousePosition;
                P = this.PointToClient(P);
                this.CellUnderMouse = CursorXYToCustomCell(P.X, P.Y);
                if (CellUnderMouse != null)
                {
                    return CellUnderMouse.Cell;
                }
                return null;
            }
        }
        /// <summary>
        /// Performs no drag itself and reports every allowed effect back to the caller.
        /// </summary>
        DragDropEffects IAPDragItem.DoDragDrop(object data, DragDropEffects allowedEffects)
        {
            return allowedEffects;
        }

        void IAPContainer.BeginLayout()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IAPContainer.EndLayout()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ClearEvents()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Casts the source to TCustomSpan so the typed overload is chosen. A source of any other
        /// type throws InvalidCastException.
        /// </summary>
        internal override bool CheckChangeDrawPropertyEVENT(object ASource)
        {
            return CheckChangeDrawPropertyEVENT((TCustomSpan)ASource);
        }

        /// <summary>
        /// Runs only while the cell set is valid. It recalculates draw info first, because the
        /// scroll region placement and the data region update that follow depend on it. Repainting
        /// is re-enabled last.
        /// </summary>
        internal void PerfomLayoutInternal()
        {
            if (!CellSetInvalid)
            {
                CalcDrawInfo(true);
                UpdateScrollRegionPlacement();
                UpDateDataRegion(false);
                EnabledRePaint = true;
            }
        }
        /// <summary>
        /// While Grid.noInternalGridResize is above zero, layout is skipped and the flag is not
        /// set. The flag tells ResizeAfter that a resize pass actually ran.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Grid != null && Grid.noInternalGridResize > 0) return;
            PerfomLayoutInternal();
            _InheritanceResizeWasCall = true;
        }
        /// <summary>
        /// Call before an operation that may resize the grid, paired with ResizeAfter.
        /// </summary>
        internal void ResizeBefor()
        {
            _InheritanceResizeWasCall = false;
        }
        /// <summary>
        /// If no OnResize completed since ResizeBefor, one is forced and draw info is recalculated.
        /// This still happens when the resize counter suppressed the earlier pass.
        /// </summary>
        internal void ResizeAfter()
        {
            if (!_InheritanceResizeWasCall)
            {
                OnResize(EventArgs.Empty);
                CalcDrawInfo(true);
            }
        }
        /// <summary>
        /// Page sizes count cells from the first scrollable cell to the last visible one, floored
        /// at 1. For example, first 3 and last 12 give a page of 9. Pixel sizes are the control
        /// size minus the fixed header area and any visible scroll bar.
        /// </summary>
        internal void CalcPageExtents(ref int PageWidth, ref int PageHeight, ref int WidthPix, ref int HeightPix)
        {
            PageWidth = FGridDrawInfo.Horz.LastVisibleCell - GridDrawInfo.Horz.FirstGridCell;
            if (PageWidth < 1)
                PageWidth = 1;
            PageHeight = FGridDrawInfo.Vert.LastVisibleCell - GridDrawInfo.Vert.FirstGridCell;
            if (PageHeight < 1)
                PageHeight = 1;
            WidthPix = Width - FGridDrawInfo.Horz.FixedBoundary;
            HeightPix = Height - FGridDrawInfo.Vert.FixedBoundary;
            if (ScrollBarV.Visible)
                WidthPix = WidthPix - ScrollBarV.Width;
            if (ScrollBarH.Visible)
                HeightPix = HeightPix - ScrollBarH.Height;
        }
        /// <summary>
        /// Arrow keys, Page Down (Next) and Page Up (Prior) are reported as input keys, so WinForms
        /// delivers them to OnKeyDown instead of using them to move focus to another control.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (Common.TCommon.PresentParam(keyData, Keys.Left) ||
                Common.TCommon.PresentParam(keyData, Keys.Up) ||
                Common.TCommon.PresentParam(keyData, Keys.Right) ||
                Common.TCommon.PresentParam(keyData, Keys.Down) ||
                Common.TCommon.PresentParam(keyData, Keys.Next) ||
                Common.TCommon.PresentParam(keyData, Keys.Prior))
                return true;
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// OldFocus holds the target focus cell and AnchoredTopLeft the target top-left cell. The
        /// key switches adjust them, both are clamped, and then either a page scroll or a
        /// scroll-into-view plus focus move is applied. The key is finally forwarded to the parent
        /// OLAP control.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            OIColorer.Hide();
            ShiftLast = e.KeyData;
            // Recording ShiftLast and hiding the colorer happen even when the cell set is invalid
            // and nothing else is done.
            if (CellSetInvalid) return;
            Point OldFocus = FCurrent;
            Point AnchoredTopLeft = new Point(LeftCol, TopRow);
            int PageWidth = 0;
            int PageHeight = 0;
            int WidthPix = 0;
            int HeightPix = 0;
            // Page sizes are needed for Page Up/Down. The pixel sizes define the visible data
            // rectangle used later.
            CalcPageExtents(ref PageWidth, ref PageHeight, ref WidthPix, ref HeightPix);
            Rectangle CurRect = new Rectangle();
            TSpanDirect ChangeDirect = TSpanDirect.rsLeft;
            // Replaces the LeftCol/TopRow value above, so the grid's TopLeftCell is the starting
            // point.
            AnchoredTopLeft = this.TopLeftCell;
            bool ChangeFocus = false, ChangeAnchoring = true;
            // Pressing a drilling hotkey switches drill buttons into the pseudo always-show mode
            // once. The hovered button is cleared and member cells are redrawn in that mode.
            if (TCommon.PresentParam(e.KeyData, VisualSettings.DrillingHotKeys))
                if (VisualSettings.DrillButtonsShowMode != TrsModeShowMembers.rsAlwaysAllBtnsPSEUDO)
                {
                    VisualSettings.DrillButtonsShowMode = TrsModeShowMembers.rsAlwaysAllBtnsPSEUDO;
                    BtnUnderMouse = TPossibleDrillActions.esNone;
                    ChangeBtnModeShow();
                    DrawVisibleMemberCell(VisualSettings.DrillButtonsShowMode);
                }
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.B:
                        break;
                    case Keys.C:
                        CopyDataToClipBoard();
                        break;
                    // Anchors at the bottom-right cell and focuses the first non-fixed cell.
                    // OldFocus is set to that cell so the common step below keeps it.
                    case Keys.A:
                        MoveAnchor(new Point(ColCount - 1, RowCount - 1));
                        OldFocus = new Point(FixedCols, FixedRows);
                        this.FocusCell(OldFocus.X, OldFocus.Y, false);
                        break;
                    // Ctrl+Home targets the first non-fixed cell, and Ctrl+End targets the last
                    // cell of the grid.
                    case Keys.Home:
                        OldFocus.Y = FixedRows;
                        OldFocus.X = FixedCols;
                        break;
                    case Keys.End:
                        OldFocus.Y = RowCount - 1;
                        OldFocus.X = ColCount - 1;
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    // In InputEdit mode Enter opens the editor. Otherwise it moves down one row,
                    // like Down.
                    case Keys.Return:
                        {
                            if (VisualSettings.EditorMode == TEditMode.InputEdit)
                                ShowEditor(null);
                            else
                                OldFocus.Y++;
                        }
                        break;
                    case Keys.Up:
                        OldFocus.Y--;
                        break;
                    case Keys.Down:
                        OldFocus.Y++;
                        break;
                    case Keys.Left:
                        OldFocus.X--;
                        break;
                    case Keys.Right:
                        OldFocus.X++;
                        break;
                    // Page Down shifts both the focus and the top-left row by one page.
                    // ChangeFocus requests the page-scroll branch below.
                    case Keys.Next:
                        OldFocus.Y += PageHeight;
                        AnchoredTopLeft.Y += PageHeight;
                        ChangeDirect = TSpanDirect.rsBottom;
                        ChangeFocus = true;
                        break;
                    // Page Up uses TSpanDirect.rsTop only as a marker here; below it means
                    // "focus the first visible row", while Rows means "focus the last visible
                    // row".
                    case Keys.Prior:
                        OldFocus.Y -= PageHeight;
                        AnchoredTopLeft.Y -= PageHeight;
                        ChangeDirect = TSpanDirect.rsTop;
                        ChangeFocus = true;
                        break;
                    case Keys.Home:
                        OldFocus.X = FixedCols;
                        break;
                    case Keys.End:
                        OldFocus.X = ColCount - 1;
                        break;
                    case Keys.F2:
                        ShowEditor(null);
                        break;
                    // Keys not handled here skip the scroll-and-focus step, though the clamping
                    // below still runs.
                    default:
                        ChangeAnchoring = false;
                        break;
                }
            }
            // The top-left is clamped between the fixed counts and one past CalcMaxTopLeft. The
            // focus is clamped between the fixed counts and the last column and row. For example,
            // with 50 rows, focus row 45 and a page of 10, Page Down asks for row 55 and is
            // clamped to 49.
            Point MaxTopLeft = CalcMaxTopLeft();
            SydeMex.Common.TCommon.Restrict(ref AnchoredTopLeft, GridDrawInfo.Horz.FixedCount,
              GridDrawInfo.Vert.FixedCount, MaxTopLeft.X + 1,
              MaxTopLeft.Y + 1);
            SydeMex.Common.TCommon.Restrict(ref OldFocus, GridDrawInfo.Horz.FixedCount,
              GridDrawInfo.Vert.FixedCount, ColCount - 1, RowCount - 1);
            // The page-scroll branch runs only when the clamped top-left actually moved. At the
            // end of the grid, where it cannot move, Page Up/Down fall through to the ordinary
            // path and only the clamped focus changes.
            if ((AnchoredTopLeft.X != this.TopLeftCell.X) || (AnchoredTopLeft.Y != this.TopLeftCell.Y))
                if (ChangeFocus)
                {
                    // The new vertical scroll offset is the top pixel of the new top row minus the
                    // fixed header height, floored at 0. It is applied directly and through the
                    // vertical scroll handler.
                    int TMin = Math.Max(HeightCumularr[AnchoredTopLeft.Y] - GridDrawInfo.Vert.FixedBoundary, 0);
                    TopRowPix = TMin;
                    OnScrollBarV(this, new ScrollEventArgs(ScrollEventType.EndScroll, TMin));
                    // After the scroll, focus goes to the first or last visible row, taken from
                    // the draw info. The third argument is false while Shift is held.
                    switch (ChangeDirect)
                    {
                        case TSpanDirect.rsTop:
                            FocusCell(OldFocus.X, FGridDrawInfo.Vert.FirstGridCell, !e.Shift);
                            break;
                        case TSpanDirect.rsBottom:
                            FocusCell(OldFocus.X, FGridDrawInfo.Vert.LastVisibleCell, !e.Shift);
                            break;
                    }
                    ChangeAnchoring = false;
                }
            // The focused cell's pixel rectangle is compared with the visible data rectangle,
            // which is offset by the current scroll pixels. If their union is larger than the
            // view, the cell is partly hidden and the view is scrolled to it.
            if (ChangeAnchoring)
            {
                CurRect = new Rectangle(this.WidthCumularr[OldFocus.X], this.HeightCumularr[OldFocus.Y],
                  ColWidths[OldFocus.X], RowHeights[OldFocus.Y]);
                Rectangle DataRect = new Rectangle(GridDrawInfo.Horz.FixedBoundary + LeftColPix,
                  GridDrawInfo.Vert.FixedBoundary + TopRowPix, WidthPix, HeightPix);
                if (!Rectangle.Union(CurRect, DataRect).Equals(DataRect))
                    this.MoveTopLeftToRectPix(CurRect, DataRect);
                // Focus moves only when the target differs from the current Col/Row. The third
                // argument is false while Shift is held.
                if ((OldFocus.X != Col) || (OldFocus.Y != Row))
                    FocusCell(OldFocus.X, OldFocus.Y, !e.Shift);
            }
            base.OnKeyDown(e);
            // The key is forwarded with the current cell. The argument object is disposed after
            // the parent OLAP control's handler returns.
            using (TEventKeyDownArgs Args = new TEventKeyDownArgs(Cells(Col, Row), e))
                ParentOLAP.KeyDownM(Args);
        }
        /// <summary>
        /// Returns false and does nothing when the point lies outside DataRectColRow. Otherwise it
        /// scrolls the cell into view with the same test as OnKeyDown and focuses it.
        /// </summary>
        private bool MoveAnchorTo(Point NewCurrent)
        {
            Rectangle DataRect = DataRectColRow;
            if (!DataRect.Contains(NewCurrent)) return false;
            int PageWidth = 0;
            int PageHeight = 0;
            int WidthPix = 0;
            int HeightPix = 0;
            CalcPageExtents(ref PageWidth, ref PageHeight, ref WidthPix, ref HeightPix);
            Rectangle CurRect = new Rectangle(WidthCumularr[NewCurrent.X], HeightCumularr[NewCurrent.Y],
              ColWidths[NewCurrent.X], RowHeights[NewCurrent.Y]);
            Rectangle DataRect2 = new Rectangle(GridDrawInfo.Horz.FixedBoundary + LeftColPix,
              GridDrawInfo.Vert.FixedBoundary + TopRowPix, WidthPix, HeightPix);
            // FCurrent is saved before scrolling and restored after it. Whatever the scroll
            // handlers do to it is undone before the focus comparison.
            Point oldFocus = FCurrent;
            if (!Rectangle.Union(CurRect, DataRect2).Equals(DataRect2))
                MoveTopLeftToRectPix(CurRect, DataRect2);
            FCurrent = oldFocus;
            if ((NewCurrent.X != Col) || (NewCurrent.Y != Row))
                FocusCell(NewCurrent.X, NewCurrent.Y, false);
            return true;
        }

        internal void CopyDataToClipBoard()
        {
            TOLAPExportBase oe = null;
            DataObject Data = null;
            MemoryStream Stream = null;
            try
            {
                // A temporary exporter copies every option set, the culture, the encoding and the
                // skin from the parent's exporter, so a copy is formatted like a regular export.
                oe = new TOLAPExportBase(this.ParentOLAP);
                oe.Options.Assign(this.ParentOLAP.OLAPExport.Options);
                oe.ConvertType = this.ParentOLAP.OLAPExport.ConvertType;
                oe.OptionsHTML.Assign(this.ParentOLAP.OLAPExport.OptionsHTML);
                oe.OptionsCSV.Assign(this.ParentOLAP.OLAPExport.OptionsCSV);
                oe.OptionsImage.Assign(this.ParentOLAP.OLAPExport.OptionsImage);
                oe.OptionsPDF.Assign(this.ParentOLAP.OLAPExport.OptionsPDF);
                oe.CultureInfo = this.ParentOLAP.OLAPExport.CultureInfo;
                oe.Encoding = this.ParentOLAP.OLAPExport.Encoding;
                oe.Skin = this.ParentOLAP.OLAPExport.Skin;
                Data = new DataObject();
                Stream = null;
                Exception First = null, Second = null;
                // The first export writes the selection as TXT and stores it as UnicodeText.
                try
                {
                    Stream = new MemoryStream();
                    oe.ExportTo(Stream, TConvertType.ctTXT, Selection);
                    StreamReader SR = new StreamReader(Stream);
                    SR.BaseStream.Position = 0;
                    string str = SR.ReadToEnd();
                    Data.SetData(DataFormats.UnicodeText, str);
                }
                catch (Exception ex)
                {
                    First = ex;
                }
                // The second TXT export runs with the cell handler attached and is stored as Text.
                // A failure here replaces any exception kept from the first export.
                try
                {
                    Stream = new MemoryStream();
                    oe.OnEventExportCell += new TEventExportCell(oe_OnEventExportCell);
                    oe.ExportTo(Stream, TConvertType.ctTXT, Selection);
                    StreamReader SR = new StreamReader(Stream);
                    SR.BaseStream.Position = 0;
                    string str = SR.ReadToEnd();
                    Data.SetData(DataFormats.Text, str);
                }
                catch (Exception ex)
                {
                    First = ex;
                }
                finally
                {
                    // Detaching with a new delegate works because delegates compare equal by
                    // target and method.
                    if (oe != null)
                        oe.OnEventExportCell -= new TEventExportCell(oe_OnEventExportCell);
                }
                // A third export renders the selection as BMP and stores it as a Bitmap.
                try
                {
                    Stream = new MemoryStream();
                    oe.ExportTo(Stream, TConvertType.ctBMP, Selection);

                    Image image = new Bitmap(Stream);

                    Data.SetData(DataFormats.Bitmap, image);
                    image = null;
                }
                catch (Exception ex)
                {
                    Second = ex;
                }
                // The copy is aborted only when a text export and the bitmap export both failed. A
                // single failure is shown in a message box, and the formats that succeeded are
                // still placed on the clipboard.
                if ((First != null) && (Second != null))
                    throw First;
                if (First != null)
                    MessageBox.Show(First.Message);

                if (Second != null)
                    MessageBox.Show(Second.Message);
                Clipboard.Clear();
                // Passing true asks the clipboard to keep the data after the application exits.
                Clipboard.SetDataObject(Data, true);

            }
            finally
            {
                // Only the stream created last is closed here, and the exporter is always
                // disposed.
                if (Stream != null)
                {
                    Stream.Close();
                    Stream = null;
                }
                if (oe != null)
                {
                    oe.Dispose();
                    oe = null;
                }
                Data = null;
            }
        }

        /// <summary>
        /// For data cells, the exported text is replaced with the cell's Value. Other cell types
        /// keep the text the exporter produced.
        /// </summary>
        void oe_OnEventExportCell(object sender, TEventExportCellArgs e)
        {
            if (e.Cell != null)
            {
                if (e.Cell.CellType == SydeMex.Common.TCellType.ctData)
                {
                    e.Text = e.Cell.Value;
                }
            }
        }
        private void InsertDataToClipBoard(TOLAPExportBase oe, DataObject AData, TConvertType ACT, string ADF)
        {
            MemoryStream Stream = new MemoryStream();
            oe.ExportTo(Stream, ACT, Selection);
            Stream.Close();
            AData.SetData(ADF, Stream);
        }

        /// <summary>
        /// Makes the view's pixel rectangle the smallest shift of ToRect that contains ARect. For
        /// example, with fixed width 40 and view x 100..400, a cell at 450..530 gives a union of
        /// 100..530. Its right edge is the cell's, so X = 530 - 300 = 230 and the new horizontal
        /// offset is 230 - 40 = 190. A cell at 70 sets the left edge to 70 instead.
        /// </summary>
        private void MoveTopLeftToRectPix(Rectangle ARect, Rectangle ToRect)
        {
            Rectangle newTopLeft;
            int DataWidth = (ToRect.Right - ToRect.Left);
            int DataHeight = (ToRect.Bottom - ToRect.Top);
            newTopLeft = Rectangle.Union(ToRect, ARect);
            if (newTopLeft.Left == ARect.Left)
                newTopLeft.Width = DataWidth;
            if (newTopLeft.Right == ARect.Right)
                newTopLeft.X = (newTopLeft.Right - DataWidth);
            if (newTopLeft.Top == ARect.Top)
                newTopLeft.Height = DataHeight;
            if (newTopLeft.Bottom == ARect.Bottom)
                newTopLeft.Y = newTopLeft.Bottom - DataHeight;
            int NewPix;
            Point OldPix = FTopLeftPix;
            // Each axis is scrolled through its scroll-bar handler only when its offset changes.
            // Offsets are floored at 0.
            NewPix = Math.Max(newTopLeft.Left - GridDrawInfo.Horz.FixedBoundary, 0);
            if (OldPix.X != NewPix)
                OnScrollBarH(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, OldPix.X, NewPix));

            NewPix = Math.Max((newTopLeft.Top - GridDrawInfo.Vert.FixedBoundary), 0);
            if (OldPix.Y != NewPix)
                OnScrollBarV(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, OldPix.Y, NewPix));
        }
        /// <summary>
        /// Only member cells get a hint. Other types, and a null cell, yield an empty string. The
        /// hint is the member description, followed, when a cube member exists, by the separator
        /// and one "name: value" line for each info attribute of the level marked to show as a
        /// tooltip.
        /// </summary>
        private string ShowHintInternal(ICell ACell)
        {
            if (ACell == null) return string.Empty;
            string htmlDescription = string.Empty;
            switch (ACell.CellType)
            {
                case TCellType.ctMember:
                    IMemberCell mc = (IMemberCell)ACell;
                    if (mc != null)
                        if (mc.Member != null)
                        {                           
                            TCubeLevel cubeLevel = mc.Member.Level.CubeLevel;                            
                            htmlDescription = mc.Member.Description;
                            StringBuilder tooltip = new StringBuilder();
                            tooltip.Append(htmlDescription);
                            if (mc.Member.CubeMember != null)
                            {
                                List<TInfoAttribute> attributes = new List<TInfoAttribute>();
                                foreach (TInfoAttribute item in
                                    cubeLevel.InfoAttributes)
                                    if (item.IsDisplayModeAsTooltip)
                                        attributes.Add(item);
                                if (attributes.Count > 0)
                                    tooltip.Append(VisualSettings.TextSeparator);
                                foreach (TInfoAttribute attribute in attributes)
                                    tooltip.AppendLine(attribute.DisplayName + ": " + ParentOLAP.Cube.RetrieveInfoAttribute(mc.Member.CubeMember, attribute.DisplayName));
                            }
                            htmlDescription = tooltip.ToString();
                            // AppendLine ends the text with a line break. Remove drops the last
                            // two characters, the CR/LF pair written on Windows.
                            if (htmlDescription.Length > 1)
                                if (htmlDescription[htmlDescription.Length - 1] == '\n')
                                    htmlDescription = htmlDescription.Remove(htmlDescription.Length - 2);                              
                        }
                    break;
            }
            return htmlDescription;
        }
        /// <summary>
        /// Repaints the entered cell unless its span type carries the data bit, then rebuilds the
        /// tooltip. An explicit description wins, giving "value" newline "description". Otherwise
        /// the member hint is used, and failing that the cell value when the cell allows hints.
        /// </summary>
        private void OnCellEnter(EventCellPaintArgs e)
        {
            if (e.Cell != null)
            {
                if (!TCommonGrid.PresentDataBIT(e.Cell.SpanType))
                    DrawThisCustomCellinv(e.Cell);
                // Existing tooltips are cleared first, so a cell with nothing to show leaves no
                // stale hint.
                ToolTipHint.RemoveAll();
                if (!string.IsNullOrEmpty(e.Cell.Cell.Description))
                {
                    ToolTipHint.SetToolTip(this, string.Format("{0}\n{1}", e.Cell.Cell.Value, e.Cell.Cell.Description));                    
                }
                else
                {                
                    string tooltip = ShowHintInternal(e.Cell.Cell);
                    if (string.IsNullOrEmpty(tooltip))
                    {
                        if (e.Cell.AllowHint)
                            ToolTipHint.SetToolTip(this, e.Cell.Cell.Value);
                    }
                    else
                        ToolTipHint.SetToolTip(this, tooltip);                                          
                }
            }
        }

        /// <summary>
        /// Mirrors OnCellEnter's repaint rule and leaves the tooltip alone.
        /// </summary>
        private void OnCellLeave(EventCellPaintArgs e)
        {
            if ((e.Cell != null) && (!TCommonGrid.PresentDataBIT(e.Cell.SpanType)))
                DrawThisCustomCellinv(e.Cell);
        }

        /// <summary>
        /// Drill-button enter and leave always repaint the cell, whatever its span type.
        /// </summary>
        private void OnCellDBtnEnter(EventCellPaintArgs e)
        {
            if (e.Cell != null)
                DrawThisCustomCellinv(e.Cell);
        }

        private void OnCellDBtnLeave(EventCellPaintArgs e)
        {
            if (e.Cell != null)
                DrawThisCustomCellinv(e.Cell);
        }

        /// <summary>
        /// Created on first use and cached in _ToolTip, so every hint set by the cell handlers
        /// shares one ToolTip.
        /// </summary>
        public ToolTip ToolTipHint
        {
            get
            {
                if (_ToolTip == null)
                    _ToolTip = new ToolTip();
                return _ToolTip;
            }
        }
    }
}
