using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    internal partial class TInternalGrid : TInternalGridGeneral, IAPContainer, IPTPlacementGetSet, IDisposable, 
                                    IAPDragContainer, IDescriptionable, IAPDragItem, IAPDrag, IOLAPGridParent, IMinSizeable
    {
        internal override TDrawDataPool DrawDataPool { [MethodImpl(MethodImplOptions.NoInlining)]get { return _DrawDataPool; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetBoundsTextRect(TCustomSpan ACell, bool AFirstStart)
        {
            IDrawData DrawData = ACell.DrawData;
#if NET40
            if (ACell is TSpanMember)
            {
#else
            if (ACell is TSpanMember cmem)
            {
#endif

                 if (((TSpanMember)ACell).FilterButton != null)
                {
                    ACell.MarginRight = VisualSettings.FilteredWidth((TSpanMember)ACell);
                    if (((TSpanMember)ACell).FHierCloseButton != null)
                        ACell.MarginRight += VisualSettings.FilteredWidth();
                }
                else
                    if (((TSpanMember)ACell).FHierCloseButton != null)
                    ACell.MarginRight = VisualSettings.FilteredWidth();
            }

            Boolean refDrawByStringOnceCALLED = false;

            if (AFirstStart && !refDrawByStringOnceCALLED)
                ACell.RefreshStringOnce();

            Size siz = ACell.MinSize;

            if (ACell.RowSpan == 1)
                FMINHeights[ACell.Row] = Math.Max(FMINHeights[ACell.Row], siz.Height);
            if (ACell.ColSpan == 1)
                FMINWidths[ACell.Col] = Math.Max(FMINWidths[ACell.Col], siz.Width);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        TCustomSpan CursorXYToCustomCell(Int32 x, Int32 y)
        {
            Int32 i;
            Int32 j;
            Int32 firstIndex;
            Int32 kk;
            Int32 jj;

            TCustomSpan ACell = null;

            Int32 RRR = 0;
            Int32 CCC = 0;

            Point pnt = new Point(x, y);

            Rectangle R = new Rectangle(0, 0, Width, Height);

            if (R.Contains(pnt))
            {
                R = TCommon.RectangleLTRB(
                    GridDrawInfo.Horz.FixedBoundary,
                    GridDrawInfo.Vert.FixedBoundary,
                    Width,
                    Height);

                if (R.Contains(pnt) && CellDataALL != null)
                {
                    CCC = CellDataALL.Count;
                    for (i = 0; i < CCC; i++)
                    {
                        RRR = CellDataALL.RowCount;

                        for (j = 0; j < RRR; j++)
                        {
                            ACell = CellDataALL[i][j];

                            if (ACell != null)
                            {
                                Rectangle tsTR = ACell.Rect;
                                if (tsTR.Contains(pnt))
                                {
                                    return ACell;
                                }
                            }
                        }
                    }
                }
                else
                    if (CellMemALL != null)
                {
                    jj = Math.Min(GridDrawInfo.Horz.LastVisibleCell, CellMemALL.Count - 1);

                    for (i = 0; i <= jj; i++)
                    {
                        firstIndex = 0;
                        kk = CellMemALL[i].Count - 1;

                        for (j = firstIndex; j <= kk; j++)
                        {
                            ACell = CellMemALL[i][j];

                            if (ACell != null)
                            {
                                if (ACell.Rect.Contains(pnt))
                                {
                                    return ACell;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        TPossibleDrillActions CursorAndCellToBtn(Int32 x, Int32 y, TSpanMember ACell)
        {
            TPossibleDrillActions result = 0;

            int refYPos = y;
            int refXPos = x;

            if (ACell == null)
                return result;

            if (TCommonGrid.PresentDataBIT(CellUnderMouse.SpanType))
                return result;

            if (ACell.Col >= FixedCols && ACell.Row < FixedRows && FixedWidth > ACell.Rect.X)
                refXPos -= FixedWidth - ACell.Rect.X;

            if (ACell.Row >= FixedRows && ACell.Col < FixedCols && FixedHeight > ACell.Rect.Y)
                refYPos -= FixedHeight - ACell.Rect.Y;

            if (VisibleBtn(TPossibleDrillActions.esCollapsed, ACell) && TCommon.PointInRect(refXPos, refYPos, ACell.RectCollapse))
                result = TPossibleDrillActions.esCollapsed;
            else
                if (VisibleBtn(TPossibleDrillActions.esNextHierarchy, ACell) && TCommon.PointInRect(refXPos, refYPos, ACell.RectCollapse))
                result = TPossibleDrillActions.esNextHierarchy;
            else
                    if (VisibleBtn(TPossibleDrillActions.esParentChild, ACell) && TCommon.PointInRect(refXPos, refYPos, ACell.RectParendCh))
                result = TPossibleDrillActions.esParentChild;
            else
                        if (VisibleBtn(TPossibleDrillActions.esNextLevel, ACell) && TCommon.PointInRect(refXPos, refYPos, ACell.RectNextLevl))
                result = TPossibleDrillActions.esNextLevel;

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Boolean VisibleBtn(TPossibleDrillActions Kind, TSpanMember ACell)
        {
            bool Result;

            if ((Kind & ACell.PossibleDrillActions) != 0)
            {
                if ((Kind & TPossibleDrillActions.esCollapsed) != 0)
                    Result = !TCommon.IsRectEmpty(ACell.RectCollapse);
                else
                    if ((Kind & TPossibleDrillActions.esParentChild) != 0)
                    Result = !TCommon.IsRectEmpty(ACell.RectParendCh);
                else
                        if ((Kind & TPossibleDrillActions.esNextLevel) != 0)
                    Result = !TCommon.IsRectEmpty(ACell.RectNextLevl);
                else
                            if ((Kind & TPossibleDrillActions.esNextHierarchy) != 0)
                    Result = !TCommon.IsRectEmpty(ACell.RectCollapse);
                else
                    Result = false;
            }
            else
                Result = false;

            return Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Int32 CalcRectBtnOnCell(TSpanMember cm, Point Corner)
        {
            Int32 Result;
            Int32 Rsx;
            Int32 Rsy;

            IDrawData dd = cm.DrawData;
            Padding DecrB = cm.ConstrainsBUF;

            cm.NillAllBtn();

            Rsx = Corner.X + dd.Decreases.Left;
            Rsy = Corner.Y + DecrB.Top;
            Result = Rsx;

            Size siz = VisualSettings.DrillButtonSize;


            if ((Int32)TPossibleDrillActions.esCollapsed == ((Int32)cm.PossibleDrillActions & (Int32)TPossibleDrillActions.esCollapsed))
            {
                cm.RectCollapse = new Rectangle(Rsx + 2 + 1, Rsy + 1, siz.Width, siz.Height);

                Rectangle mr = cm.RectCollapse;
                Rsx = mr.Right;
            }
            else
                if ((Int32)TPossibleDrillActions.esNextHierarchy == ((Int32)cm.PossibleDrillActions & (Int32)TPossibleDrillActions.esNextHierarchy))
            {
                cm.RectCollapse = new Rectangle(Rsx + 2 + 1, Rsy + 1, siz.Width, siz.Height);

                Rectangle mr = cm.RectCollapse;
                Rsx = mr.Right;
            }

            if ((Int32)TPossibleDrillActions.esParentChild == ((Int32)cm.PossibleDrillActions & (Int32)TPossibleDrillActions.esParentChild))
            {
                cm.RectParendCh = new Rectangle(Rsx + 2 + 1, Rsy + 1, siz.Width, siz.Height);

                Rectangle mr = cm.RectParendCh;
                Rsx = mr.Right;
            }

            if ((Int32)TPossibleDrillActions.esNextLevel == ((Int32)cm.PossibleDrillActions & (Int32)TPossibleDrillActions.esNextLevel))
            {
                cm.RectNextLevl = new Rectangle(Rsx + 2 + 1, Rsy + 1, siz.Width, siz.Height);
                Rsx = cm.RectNextLevl.Right;
            }

            return Rsx - Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void MoveAnchor(Point NewAnchor)
        {
            if ((Int32)TrsGridOptions.goRangeSelect == ((Int32)Options & (Int32)TrsGridOptions.goRangeSelect))
            {
                Rectangle rr = SelectionInternal;

                if (TCommon.PointInRect(NewAnchor.X, NewAnchor.Y, DataRectColRow))
                {
                    FAnchor = (TPointClass)NewAnchor;
                    if (NewAnchor.X < FixedCols)
                        FAnchorFix.X = NewAnchor.X;
                    if (NewAnchor.Y < FixedRows)
                        FAnchorFix.Y = NewAnchor.Y;
                }
                else
                {
                    FAnchorFix = NewAnchor;
                    FAnchor = (TPointClass)NewAnchor;
                    if (TCommon.PointInRect(NewAnchor.X, NewAnchor.Y, CaptionRectColRow))
                    {
                        FAnchor.X = FixedCols;
                        FAnchor.Y = FixedRows;
                    }
                    if (TCommon.PointInRect(NewAnchor.X, NewAnchor.Y, FixColRectColRow))
                    {
                        FAnchor.X = FixedCols;
                    }
                    if (TCommon.PointInRect(NewAnchor.X, NewAnchor.Y, FixRowRectColRow))
                    {
                        FAnchor.Y = FixedRows;
                    }
                }

                DrawCellFromRect(SelectionInternal);
                DrawCellFromRect(rr);
                SelectRectangleChanged(rr, SelectionInternal);
            }
            else
                MoveCurrent(NewAnchor.X, NewAnchor.Y, true, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateEditor(Char? AStartChar)
        {
            Rectangle editableRect = DataRectColRow;
            editableRect.Width++;
            editableRect.Height++;
            if (!editableRect.Contains(new Point(Col, Row)))
                return;

            FInplaceCol = Col;
            FInplaceRow = Row;
            FInplaceEditor.Col = Col;
            FInplaceEditor.Row = Row;
            FInplaceEditor.UpdateContents(AStartChar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateEdit(Char? AStartChar)
        {
            if (CanEditShow())
            {
                InplaceEditor.Font = VisualSettings.CellData.Font;
                UpdateEditor(AStartChar);
            }
        }

        /// <summary>The span whose comment the in-place editor is editing, if any.</summary>
        TCustomSpan FCommentSpan;

        /// <summary>
        /// Opens the in-place editor over the span with its comment; accepting the edit stores
        /// the text as the span's comment instead of writing it back to the cube.
        /// </summary>
        void EditComment(TCustomSpan ASpan)
        {
            FocusCell(ASpan.StartColumn, ASpan.StartRow, true);
            ShowEditor(default(Nullable<char>));
            if (!InplaceEditor.Visible)
                return;
            FCommentSpan = ASpan;
            InplaceEditor.Text = ASpan.Comment ?? String.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateText()
        {
            if (FCommentSpan != null)
            {
                FCommentSpan.Comment = FInplaceEditor.Text;
                return;
            }
            if (FInplaceCol != -1 && FInplaceRow != -1)
            {
                SetEditText(FInplaceCol, FInplaceRow, FInplaceEditor.Text);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool CanEditShow()
        {
            return (TrsGridOptions.goEditing & Options) != 0 && FEditorMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetEditText(Int32 ACol, Int32 ARow, String Value)
        {
            if (OLAPGrid != null && OLAPGrid.PresentSetEditText)
            {
                TEventSetEditTextArgs Args = new TEventSetEditTextArgs(Grid, FInplaceEditor.Col,
                    FInplaceEditor.Row, FInplaceEditor.StartText, Value);
                OLAPGrid.SetEditText(Args);

                if (Args.AllowWriteBack)
                    ((IDataCell)Cells(ACol, ARow)).Writeback(Args.NewValue, Args.WriteBackMethod);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal String GetEditText(int ACol, int ARow)
        {
            IDataCell mem = CellSetInternal.Cells(ACol, ARow) as IDataCell;

            if (mem == null)
                return String.Empty;

            String Result;

            if (mem.Data == null)
                Result = String.Empty;
            else
                Result = mem.Data.ToString();

            FInplaceEditor.StartText = Result;

            if (OLAPGrid != null && OLAPGrid.PresentGetEditText)
            {
                TEventGetEditTextArgs Args = new TEventGetEditTextArgs(ParentOLAP,
                    ACol, ARow, Result, VisualSettings.AllowEditing);
                OLAPGrid.GetEditText(Args);

                if (!Args.AllowEditing)
                    HideEditor(false);
                else
                    Result = Args.Text;
            }

            return Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void HideEdit(bool Quiet)
        {
            if (FInplaceEditor != null)
            {
                try
                {
                    if (!Quiet)
                        UpdateText();
                }
                finally
                {
                    FCommentSpan = null;
                    FInplaceCol = -1;
                    FInplaceRow = -1;
                    FInplaceEditor.Hide();
                    FInplaceEditor.Col = -1;
                    FInplaceEditor.Row = -1;

                    Boolean refConditionVALUE = FHeightCumul.Count > 0 && FWidthCumul.Count > 0 && !CellSetInvalid && !ParentOLAP.IsUpdating;
                    if (refConditionVALUE)
                        InvalidateCell(Col, Row);
                    else
                        Invalidate();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void HideEditor(bool Quiet)
        {
            EditorMode = false;

            switch (VisualSettings.EditorMode)
            {
                case TEditMode.InputEdit:
                    if (!InplaceEditor.Focused)
                        HideEdit(Quiet);
                    break;
                default:
                    HideEdit(Quiet);
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void EditCell(Int32 ACol, Int32 ARow)
        {
            TCustomSpan mem = GetCellFabrica(ACol, ARow);

            if (mem == null) return;

            if (mem.Cell == null) return;

            if (mem.Cell.CellType != TCellType.ctData)
                throw new ArgumentException("Invalide CellType to edit !!!");

            Col = ACol;
            Row = ARow;
            ShowEditor(default(Nullable<char>));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowEditor(Char? AStartChar)
        {
            if (VisualSettings.AllowEditing)
            {
                if (CellSetInternal.ColumnCount == 1 && CellSetInternal.RowCount == 1)
                    return;

                EditorMode = true;

                UpdateEdit(AStartChar);
                SetInplaceEditorRGN();

                TSpanData sd = (CellByColRow(InplaceEditor.Col, InplaceEditor.Row) as TSpanData);
                if (sd != null)
                {
                    TSettings ss = sd.SpanType == TSpanType.rsData ? VisualSettings.CellData : VisualSettings.CellDataTotal;
                    InplaceEditor.BackColor = TCommon.ColorBrightDown(ss.Background, 150);
                    InplaceEditor.ForeColor = ss.ForeColor;
                }

                InplaceEditor.Show();
                InplaceEditor.Invalidate();

                InplaceEditor.BringToFront();
                InplaceEditor.Focus();
                InplaceEditor.Refresh();

                if (AStartChar != null)
                {
                    InplaceEditor.DeselectAll();
                    InplaceEditor.SelectionStart = 1;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ChangeInPlaceEditorText(ref String Value)
        {
            if (OLAPGrid != null && OLAPGrid.PresentChangeEditText)
            {
                TEventChangeEditTextArgs Args = new TEventChangeEditTextArgs(Grid, FInplaceEditor.Col,
                    FInplaceEditor.Row, Value);
                OLAPGrid.ChangeEditText(Args);

                Value = Args.NewValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetInplaceEditorRGN()
        {
            if (FInplaceEditor != null)
            {
                Int32 _wScrV = 0;
                Int32 _hScrH = 0;

                if (ScrollBarV_Visible) _wScrV = ScrollBarV.Width + 1;
                if (ScrollBarH_Visible) _hScrH = ScrollBarH.Height + 1;

                if (!ParentOLAP.Active)
                {
                    HideEditor(false);
                    return;
                }

                Rectangle rr = new Rectangle(FixedWidth, FixedHeight,
                    Width - _wScrV - FixedWidth, Height - _hScrH - FixedHeight);

                FInplaceEditor.RectData = rr;
                InplaceEditor.SetPosition();

                InplaceEditor.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Point ColRowUnderMouse(Int32 X, Int32 Y)
        {
            Int32 inset = 0;
            Point Pnt;
            Rectangle Re;

            Int32 LocX = 0;
            Int32 Found = 0;

            const Int32 tsDelta = 2;

            Point Result = new Point(-1, -1);

            LocX = LeftColPix;

            if (CellSetInvalid)
                return Result;

            if (X < GridDrawInfo.Horz.FixedBoundary + 1)
                LocX = 0;

            WidthCumularr.FindNearest(out Found, X + LocX + tsDelta);

            Pnt = new Point();
            Pnt.X = Found;
            Pnt.Y = 0;

            if (Math.Abs(WidthCumularr[Pnt.X] - LocX - X) < 2 && X > 2)
                Result.X = Pnt.X;

            Found = 0;

            HeightCumularr.FindNearest(out Found, Y + TopRowPix + tsDelta);

            Pnt = new Point();
            Pnt.X = 0;
            Pnt.Y = Found;

            if (Math.Abs(HeightCumularr[Pnt.Y] - TopRowPix - Y) < 2 && Y > 2)
                Result.Y = Pnt.Y;

            if (CellUnderMouse != null)
            {
                inset = 2;
                Re = new Rectangle(CellUnderMouse.Left - LocX, CellUnderMouse.Top - TopRowPix,
                    CellUnderMouse.Width, CellUnderMouse.Height);

                Re = TCommon.RectAdd(Re, inset, inset, -inset, -inset);

                if (X > Re.Left && X < Re.Right)
                    Result.X = -1;

                if (Y > Re.Top && Y < Re.Bottom)
                    Result.Y = -1;
            }

            return Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateDesigner(Int32 ACol, Boolean AFullReCalc = false)
        {
            if (CellSetInvalid)
            {
                UpdateDataToNull();
                return;
            }

            if (CellSet.ColumnCount == 1 && CellSet.RowCount == 1)
                return;

            SelectionToMem(TPossibleDrillActions.esNone, new Point(-1, -1));

            TopRowPix = Math.Max(TopRowPix, 0);
            LeftColPix = Math.Max(LeftColPix, 0);
            EnabledRePaint = false;
            CalcDrawInfo(false);
            RefreshCUMULVisible();
            ReCalcHeightByWidth(ACol);
            UpdateRectsBtnsAllCell();
            ChangeBtnModeShow();
            CalcDrawInfo(false);

            if (AutoWidthsMode)
            {
                RefreshINFOVisible();
                RefreshCUMULVisible();
            }
            else
            {
                RefreshINFOVisible();
                RefreshCUMULVisible();
            }

            ReStoreSelection(TGridEventType.geEndUpdate);
            if (AFullReCalc)
                CellMemALL.ResetCalc();
            UpDateDataRegion(AFullReCalc);

            if (!AutoWidthsMode)
            {
                ReCalcHeightByWidth(-1);
                RefreshCUMULVisible();
            }

            UpdateScrollRegionPlacement();
            EnabledRePaint = true;

            InvalideTopRegion();
            InvalideRightRegion();
            InvalideLeftRegion();
            InvalideDataRegion();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DoChangesForCell(TCustomSpan ACell, TIntArray Aia, Boolean AOneColumn)
        {
            TSpanMember cm = null;
            Int32 ddTsDelta = 0;

            if (ACell == null)
                return;

            if (ACell.IsDisposed)
                return;

            if (!ACell.IsValidChangableData)
                return;

            SetRectCell(ACell);

            CheckChangeDrawProperty(ACell);

            if (ACell.LastWidth == ColWidths[ACell.Col])
                return;

            if (!TCommonGrid.PresentDataBIT(ACell.SpanType))
                cm = ACell as TSpanMember;

            SetPaintTextRect(ACell, 0);

            if (cm != null)
                ddTsDelta = VisualSettings.FilteredWidth(cm);

            Int32 i = 0;
            Size siz = ACell.MinSize;

            if (!Aia.FindNearest(out i, ACell.Row))
            {
                if (!TCommonGrid.PresentDataBIT(ACell.SpanType))
                {
                    if (AOneColumn)
                    {
                        if (cm.RowSpan == 1)
                            RowHeights[cm.Row] = siz.Height;
                    }
                    else
                        if (cm.RowSpan == 1)
                        RowHeights[cm.Row] = siz.Height;
                    else
                            if (cm.Row >= GridDrawInfo.Vert.FixedCount)
                        RowHeights[cm.Row] = Math.Min(VisualSettings.DefaultRowHeight, siz.Height);
                    else
                        RowHeights[cm.Row] = Math.Max(FMINHeights[cm.Row], siz.Height);
                }
                else
                    RowHeights[ACell.Row] = siz.Height;

                Aia.Add(ACell.Row);
            }

            if (ACell.RowSpan == 1)
            {
                Size sizF = ACell.MinSizeFULL;

                if (AutoWidthsMode)
                    RowHeights[ACell.Row] = Math.Max(RowHeights[ACell.Row], sizF.Height);
            }

            RowHeights[ACell.Row] = Math.Max(RowHeights[ACell.Row], ddTsDelta);

            ACell.LastWidth = ColWidths[ACell.Col];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DoWithRowFromTo(Int32 AACol, Int32 AFrom, Int32 ATo, TIntArray AIA, Boolean AOneColumn)
        {
            for (int i = AFrom; i <= ATo; i++)
            {
                TCustomSpan mem1 = GetCellFabrica(AACol, i, false);

                if (mem1 != null)
                    DoChangesForCell(mem1, AIA, AOneColumn);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReCalcHeightByWidthForCol(Int32 ACol, TIntArray AWasChanged, Boolean AOneColumn)
        {
            if (VisualSettings.AutoSizeCellsMode == TAutoSizeCellsMode.asNone)
                return;

            Int32 FromI = GridDrawInfo.Vert.FixedCount - 1;
            Int32 FromI2 = Math.Max(FromI + 1, GridDrawInfo.Vert.FirstGridCell - 1);
            Int32 ToI = 0;

            if (VisualSettings.AutoSizeCellsMode != TAutoSizeCellsMode.asAllCellsExceptColumnHeader)
                DoWithRowFromTo(ACol, 0, FromI, AWasChanged, AOneColumn);

            if (AutoWidthsMode)
                ToI = GridDrawInfo.Vert.Count;
            else
                ToI = GridDrawInfo.Vert.LastVisibleCell;

            DoWithRowFromTo(ACol, FromI2, ToI, AWasChanged, AOneColumn);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReCalcHeightByWidth(Int32 ACol)
        {
            if (!AutoWidthsMode)
            {
                TIntArray fTIA = new TIntArray(0);
                fTIA.Sort();

                if (ACol != -1)
                {
                    DoWithRowFromTo(ACol, 0, FGridDrawInfo.Vert.FixedCount, fTIA, false);
                }
                else
                {
                    for (int i = 0; i < FGridDrawInfo.Horz.FixedCount; i++)
                        DoWithRowFromTo(i, 0, FGridDrawInfo.Vert.FixedCount, fTIA, false);
                }

                ColumnResize(ACol);
                return;
            }

            if (VisualSettings.AutoSizeCellsMode != TAutoSizeCellsMode.asNone)
            {
                RefreshCUMULVisible();
                TIntArray fTIA = new TIntArray(0);
                fTIA.Sort();

                if (ACol != -1)
                {
                    ReCalcHeightByWidthForCol(ACol, fTIA, true);
                }
                else
                {
                    int i = GridDrawInfo.Horz.FixedCount - 1;

                    while (i >= 0)
                        ReCalcHeightByWidthForCol(i--, fTIA, false);

                    i = GridDrawInfo.Horz.LastVisibleCell;

                    while (i >= GridDrawInfo.Horz.FirstGridCell)
                        ReCalcHeightByWidthForCol(i--, fTIA, false);
                }
            }
            ColumnResize(ACol);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RefreshCumulHeight()
        {
            RefreshINFOVisible();
            UpDateCumulPartArrayH(Math.Max(GridDrawInfo.Vert.FirstGridCell - 1, 0),
                Math.Min(GridDrawInfo.Vert.LastVisibleCell + 1, FHeightCumul.Count));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Boolean CheckChangeDrawPropertyEVENT(TCustomSpan ACell)
        {
            Boolean Result = false;
            TEventDrawCellArgs mr = null;

            IDataCell dataCell = ACell.Cell as IDataCell;
            if (dataCell != null)
            {
                Boolean hasFontFamily = !String.IsNullOrEmpty(dataCell.FontFamily);
                Boolean hasFontSize = dataCell.FontSize != null;
                Boolean hasFontStyle = dataCell.FontStyle != null;

                if (hasFontFamily || hasFontSize || hasFontStyle)
                {
                    mr = new TEventDrawCellArgs(ParentOLAP, ACell);
                    mr.Font = new Font(hasFontFamily ? dataCell.FontFamily : mr.Font.FontFamily.Name,
                                        hasFontSize ? (float)dataCell.FontSize : mr.Font.Size,
                                        hasFontStyle ? (FontStyle)dataCell.FontStyle : mr.Font.Style);
                }

                if (dataCell.ForeColor != Color.Empty)
                {
                    mr = mr ?? new TEventDrawCellArgs(ParentOLAP, ACell);

                    mr.ForeColor = dataCell.ForeColor;
                }

                if (dataCell.BackColor != Color.Empty)
                {
                    mr = mr ?? new TEventDrawCellArgs(ParentOLAP, ACell);

                    mr.BackColor = dataCell.BackColor;
                }

                if (mr != null)
                    Result |= mr.Modify;
            }

            if (ParentOLAP.PresentDrawCell)
                Result |= DoDrawCell(ACell, Result, mr);

            return Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Boolean DoDrawCell(TCustomSpan ACell, Boolean Result, TEventDrawCellArgs Arg)
        {
            TEventDrawCellArgs args = Arg ?? new TEventDrawCellArgs(ParentOLAP, ACell);

            try
            {
                ParentOLAP.DrawCell(args);

                Result = args.Modify;
                ACell.CalcedSizesText = Result && ACell.CalcedSizesText;
            }
            finally
            {
                args.Dispose();
            }

            return Result;
        }
    }
}
