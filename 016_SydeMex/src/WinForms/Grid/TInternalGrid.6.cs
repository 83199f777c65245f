/*
 * Keeps the grid's layout and scroll state and saves and restores the selection around a refresh.
 * RecalcCumulative turns ColWidths and RowHeights into running pixel totals (WidthCumularr,
 * HeightCumularr). FixedWidth, FixedHeight, the LeftColPix/TopRowPix scroll offsets and LeftCol
 * all read those totals. DefineWidthOfCol sets a column's width from a remembered width, the
 * auto-size rules or measured text. SelectionToMem saves the selection, fixed-area cursor and
 * top-left cell in MemPosition, mostly as cube addresses. After a refresh, ReStoreSelection maps
 * those addresses back to cells, clamps them, recomputes the scroll pixels and re-saves state by
 * setting LastOperation. SetRectCell places span cells on screen by subtracting the scroll offset
 * their region needs.
 */
namespace SydeMex.WinForms.Grid {
    internal partial class TInternalGrid : TInternalGridGeneral, IAPDrag, IAPContainer, System.IDisposable, IAPDragContainer, IPTPlacementGetSet, SydeMex.Common.IMinSizeable, IAPDragItem, SydeMex.Common.IDescriptionable, IOLAPGridParent {
        /// <summary>
        /// Total pixel width of the fixed columns, read from the running totals. WidthCumularr[i]
        /// is the summed width of columns 0..i-1. For example, widths 80, 50, 60 with one fixed
        /// column give [0, 80, 130, 190], so this returns 80. The list must hold at least FixedCols
        /// + 1 entries, as it does after RecalcCumulative(true, ...).
        /// </summary>
        public override int FixedWidth {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return WidthCumularr[FixedCols];
            }
        }

        /// <summary>
        /// Same as FixedWidth for rows: HeightCumularr[FixedRows] is the summed height of all fixed
        /// rows, so it needs a prior RecalcCumulative for rows.
        /// </summary>
        public override int FixedHeight {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return HeightCumularr[FixedRows];
            }
        }

        internal TgGridDrawInfo GridDrawInfo {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return RmAEBacvhfw;
            }
        }

        /// <summary>
        /// Horizontal scroll position in pixels, counted from the right edge of the fixed columns.
        /// ReStoreSelection derives it as a running total minus FixedWidth.
        /// </summary>
        internal int LeftColPix {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return e1TEBfbHjTK.X;
            }
            // Does nothing when the value is unchanged. The stored offset is always updated, but
            // ScrollBarH is moved only when it differs and TCommon.InLine accepts the value
            // against 0 and ScrollBarH.Maximum. So the stored offset and the scrollbar can
            // disagree for values outside that range.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if (e1TEBfbHjTK.X == value)
                    return;
                e1TEBfbHjTK.X = value;
                if (ScrollBarH.Value != value && SydeMex.Common.TCommon.InLine(value, 0, ScrollBarH.Maximum))
                    ScrollBarH.Value = value;
            }
        }

        /// <summary>
        /// Vertical counterpart of LeftColPix: pixels scrolled below the fixed rows.
        /// </summary>
        internal int TopRowPix {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return e1TEBfbHjTK.Y;
            }
            // Same rules as the LeftColPix setter, applied to ScrollBarV.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if (e1TEBfbHjTK.Y == value)
                    return;
                e1TEBfbHjTK.Y = value;
                if (ScrollBarV.Value != value && SydeMex.Common.TCommon.InLine(value, 0, ScrollBarV.Maximum))
                    ScrollBarV.Value = value;
            }
        }

        private bool InternalFlag {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return QuGEBZeQAiJ;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                QuGEBZeQAiJ = value;
            }
        }

        internal bool EnabledRePaint {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return iGoEBCGaQ07;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                iGoEBCGaQ07 = value;
            }
        }

        /// <summary>
        /// Zeroes the boundary, last visible cell, fixed count, first cell and count of one axis.
        /// The ref parameter makes the reset act on the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetAll(ref TgGridAxisDrawInfo AxisInfo) {
            AxisInfo.FixedBoundary = 0;
            AxisInfo.LastVisibleCell = 0;
            AxisInfo.FixedCount = 0;
            AxisInfo.FirstGridCell = 0;
            AxisInfo.Count = 0;
        }

        /// <summary>
        /// Empties every per-cell structure this class keeps: the two span lists, both
        /// running-total lists, ColWidths and RowHeights. Until RecalcCumulative runs again,
        /// FixedWidth, FixedHeight and LeftCol have no entries to index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void UpdateDataToNull() {
            if (KIqEBX3wmvE() != null)
                KIqEBX3wmvE().Clear();
            if (UBYEBUwuFic() != null)
                UBYEBUwuFic().Clear();
            if (WidthCumularr != null)
                WidthCumularr.Clear();
            if (HeightCumularr != null)
                HeightCumularr.Clear();
            if (BH6EBkdcAIq != null)
                BH6EBkdcAIq.Clear();
            if (xHYEB1b1h37 != null)
                xHYEB1b1h37.Clear();
            // Walks Controls from the end because disposing a WinForms child control removes it
            // from its parent's Controls collection. A forward loop would skip the control that
            // slides into the freed index.
            for (int i = Controls.Count - 1; i >= 0; i--) {
                TgFilterGridButton button = Controls[i] as TgFilterGridButton;
                if (button != null)
                    button.Dispose();
            }
            // A fresh draw-info object resets the fixed counts and axis counts that FixedCols,
            // FixedRows, ColCount and RowCount read.
            RmAEBacvhfw = new TgGridDrawInfo();
        }

        public System.Collections.Hashtable CellDataPool {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return qBFEzQ6JGbR;
            }
        }

        /// <summary>
        /// Point has value equality, so any key with the same X and Y matches, not just the same
        /// instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CellDataPoolContains(System.Drawing.Point APoint) {
            return qBFEzQ6JGbR.ContainsKey(APoint);
        }

        internal event System.EventHandler OnUpDatingSpanData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add {
                afOEzdQIxhH += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove {
                afOEzdQIxhH -= value;
            }
        }

        /// <summary>
        /// Copies the delegate into a local before the null test, so a handler removed between the
        /// test and the call cannot cause a call through null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void UpDatingSpanData(System.EventArgs e) {
            System.EventHandler handler = afOEzdQIxhH;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Adds DrillButtonSize.Width + 2 for each of the four drill flags set on the member. For
        /// example, with a width of 12 and esNextLevel plus esCollapsed set, the result is 2 × 14 =
        /// 28. With none of the four set, the result is 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int CalcBtnsWidths(TSpanMember ACell) {
            SydeMex.Common.TPossibleDrillActions actions = ACell.PossibleDrillActions;
            int buttonWidth = VisualSettings.DrillButtonSize.Width + 2;
            int width = 0;
            if ((actions & SydeMex.Common.TPossibleDrillActions.esNextLevel) != 0)
                width += buttonWidth;
            if ((actions & SydeMex.Common.TPossibleDrillActions.esNextHierarchy) != 0)
                width += buttonWidth;
            if ((actions & SydeMex.Common.TPossibleDrillActions.esParentChild) != 0)
                width += buttonWidth;
            if ((actions & SydeMex.Common.TPossibleDrillActions.esCollapsed) != 0)
                width += buttonWidth;
            return width;
        }

        /// <summary>
        /// Sets ColWidths[ACol] and the member list's OptimW and minWidthColumn. A remembered width
        /// takes priority; otherwise auto mode computes a width from content, and plain mode uses
        /// the default. Formatted text of non-fixed columns can then widen the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void DefineWidthOfCol(int ACol) {
            TSpansMemberList members = KIqEBX3wmvE()[ACol];
            // Uses the last fixed row as the header row, capped at the cell set's last row. Its
            // member address, if any, is the key for looking up a remembered width.
            int headerRow = System.Math.Min(FixedRows - 1, CellSet.RowCount - 1);
            ICell headerCell = CellSet.Cells(ACol, headerRow);
            ICubeAddress address = null;
            // Only a member header cell supplies an address. For any other cell type,
            // RememberWidthWithA is called with null.
            if (headerCell.CellType == SydeMex.Common.TCellType.ctMember)
                address = ((IMemberCell)headerCell).Address;
            members.minWidthColumn = VisualSettings.DefaultColumnWidth;
            // Clearing CalcedSizesText makes each member's text size count as not yet computed.
            for (int i = 0; i < members.Count; i++)
                members[i].CalcedSizesText = false;

            // A result of -1 or less means no stored width for this column and address.
            int remembered = n2nEzx3VxN0.RememberWidthWithA(ACol, address);
            if (remembered > -1) {
                // Written first so MYSE8Px7BDD and BFkE8idHDD9 see the remembered width.
                // BFkE8idHDD9 may change remembered through the ref before it becomes OptimW.
                ColWidths[ACol] = remembered;
                if (AutoWidthsMode) {
                    MYSE8Px7BDD(ACol);
                    BFkE8idHDD9(members, ACol, ref remembered);
                }
                members.OptimW = remembered;
            } else if (AutoWidthsMode) {
                HTbE8U3rBLG(members, ACol, VisualSettings.DefaultColumnWidth);
                members.OptimW = System.Math.Max(members.OptimW + 4, VisualSettings.DefaultColumnWidth);
            } else {
                members.OptimW = VisualSettings.DefaultColumnWidth;
            }

            int width = members.OptimW;
            // In both modes, a non-fixed column is widened to fit its formatted value plus 4
            // pixels. Only plain mode also raises minWidthColumn to that width.
            if (AutoWidthsMode) {
                if (ACol >= GridDrawInfo.Horz.FixedCount) {
                    string text = GetFormattedValue(ParentOLAP, ACol);
                    width = System.Math.Max(width, ksEE8DrF97I(text, VisualSettings.CellData.Font) + 4);
                }
            } else if (ACol >= GridDrawInfo.Horz.FixedCount) {
                string text = GetFormattedValue(ParentOLAP, ACol);
                width = System.Math.Max(width, ksEE8DrF97I(text, VisualSettings.CellData.Font) + 4);
                members.minWidthColumn = System.Math.Max(members.minWidthColumn, width);
            }
            // In plain mode a fixed column gets the default width added on top. For example,
            // OptimW 64 with default 64 gives 128.
            if (!AutoWidthsMode && ACol < GridDrawInfo.Horz.FixedCount)
                width += VisualSettings.DefaultColumnWidth;
            // This assignment replaces the remembered width written above, so the final width is
            // the one computed here.
            ColWidths[ACol] = width;
        }

        /// <summary>
        /// Turns a saved cube address back into (column, row) through ParentOLAP.GetCellByAddress.
        /// The out parameters arrive as row then column, while the Point is built as (col, row). A
        /// null address yields (0, 0). Either way, TCommon.RestrictPoint then limits the point
        /// against InRect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Remember(ref System.Drawing.Point res, ICubeAddress A, System.Drawing.Rectangle InRect) {
            int col = 0;
            int row = 0;
            if (A != null) {
                ParentOLAP.GetCellByAddress(A, out row, out col);
                res = new System.Drawing.Point(col, row);
            } else {
                res = new System.Drawing.Point(0, 0);
            }
            SydeMex.Common.TCommon.RestrictPoint(ref res, InRect);
        }

        /// <summary>
        /// Like Remember but without the address lookup. It limits an already stored cell point
        /// against InRect, as a fallback when the address-based result is not used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Point RememberM(System.Drawing.Point APoint, System.Drawing.Rectangle InRect) {
            System.Drawing.Point result = APoint;
            SydeMex.Common.TCommon.RestrictPoint(ref result, InRect);
            return result;
        }

        /// <summary>
        /// Acts only for geRefresh and not in gmQueryResult mode. If the cell set is invalid, it
        /// drops all layout data instead of restoring anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ReStoreSelection(SydeMex.Common.TGridEventType AGridEventType) {
            if (AGridEventType != SydeMex.Common.TGridEventType.geRefresh)
                return;
            if (ParentOLAP.Mode == SydeMex.Common.OLAPGridMode.gmQueryResult)
                return;
            System.Drawing.Point topLeft = new System.Drawing.Point(FixedCols, FixedRows);
            if (CellSetInvalid) {
                UpdateDataToNull();
                return;
            }

            // The anchor field is a TPointClass. It is converted to a Point for the ref parameter
            // and converted back afterwards.
            System.Drawing.Point anchor = (System.Drawing.Point)OeCEBoTTFrI;
            Remember(ref anchor, MemPosition.Anchor, DataRectColRow);
            OeCEBoTTFrI = (TPointClass)anchor;
            Remember(ref YjuEBY7iGBF, MemPosition.Current, DataRectColRow);
            if (OeCEBoTTFrI.X == ColCount - 1 || OeCEBoTTFrI.X == RowCount - 1)
                OeCEBoTTFrI = (TPointClass)RememberM(MemPosition.AnchorPoint, DataRectColRow);
            if (YjuEBY7iGBF.X == ColCount - 1 || YjuEBY7iGBF.X == RowCount - 1)
                YjuEBY7iGBF = RememberM(MemPosition.CurrentPoint, DataRectColRow);

            System.Drawing.Rectangle fixRect;
            // Picks the rectangle of the fixed area that SelectionToMem recorded, so the
            // fixed-area cursor is limited to the same region it came from. Any other region falls
            // back to the data area.
            switch (MemPosition.FixRegion) {
                case TrsTypeRegion.trCaptionFixed:
                    fixRect = pHyE9HGBcLq();
                    break;
                case TrsTypeRegion.trColFixed:
                    fixRect = JBQE92h3qYn();
                    break;
                case TrsTypeRegion.trRowFixed:
                    fixRect = mYgE9Vicm3I();
                    break;
                default:
                    fixRect = DataRectColRow;
                    break;
            }
            Remember(ref eo5EBdv0Ho1, MemPosition.AnchorFix, fixRect);
            Remember(ref tXaEBQWk2PK, MemPosition.CurrentFix, fixRect);

            // Any value set earlier is replaced here by the saved top-left cell, limited to the
            // data area.
            topLeft = MemPosition.TopLeftCell.AsPoint;
            SydeMex.Common.TCommon.RestrictPoint(ref topLeft, DataRectColRow);
            // After a recorded drill other than collapse or none, top-left is pulled up for a
            // drill in the column headers or left for one in the row headers. It then lies no
            // further than the saved drill point.
            if (MemPosition.Possible != SydeMex.Common.TPossibleDrillActions.esCollapsed &&
                MemPosition.Possible != SydeMex.Common.TPossibleDrillActions.esNone) {
                switch (MemPosition.DrillArea) {
                    case TrsTypeRegion.trColFixed:
                        topLeft.Y = System.Math.Min(topLeft.Y, MemPosition.DrillRect.Y);
                        break;
                    case TrsTypeRegion.trRowFixed:
                        topLeft.X = System.Math.Min(topLeft.X, MemPosition.DrillRect.X);
                        break;
                }
            }

            n2nEzx3VxN0.LeaveOnlyExist();
            // Converts the top-left cell index into a scroll offset. The index is capped at the
            // last running-total entry, raised to at least the fixed count, and has FixedWidth
            // subtracted. For example, with totals [0, 80, 130, 190] and one fixed column, X = 2
            // gives 130 - 80 = 50, and X = 0 gives 80 - 80 = 0.
            int index = System.Math.Min(topLeft.X, WidthCumularr.Count - 1);
            LeftColPix = WidthCumularr[System.Math.Max(GridDrawInfo.Horz.FixedCount, index)] - FixedWidth;
            index = System.Math.Min(topLeft.Y, HeightCumularr.Count - 1);
            TopRowPix = HeightCumularr[System.Math.Max(GridDrawInfo.Vert.FixedCount, index)] - FixedHeight;
            // Setting LastOperation also runs SelectionToMem, so the memory is captured again only
            // after everything restored from it.
            LastOperation = SydeMex.Common.TGridEventType.geDrillAction;

            // Read after the LastOperation assignment, so it holds geDrillAction unless
            // SelectionToMem replaced MemPosition with a new TgMemPosition.
            SydeMex.Common.TGridEventType eventType = MemPosition.GridEventType;
            if (eventType == SydeMex.Common.TGridEventType.geRefresh || eventType == SydeMex.Common.TGridEventType.geDrillAction)
                uaXEM6FtWMn(System.Drawing.Rectangle.Empty, SelectionInternal);
        }

        /// <summary>
        /// Write-only. It records the event type first, then saves the selection with no drill
        /// action and a (0, 0) drill point, so the event type belongs to the same snapshot.
        /// </summary>
        internal SydeMex.Common.TGridEventType LastOperation {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                MemPosition.GridEventType = value;
                SelectionToMem(SydeMex.Common.TPossibleDrillActions.esNone, new System.Drawing.Point());
            }
        }

        /// <summary>
        /// Saves the selection as raw points and as cube addresses, the fixed-area cursor, the
        /// top-left cell and the drill data into MemPosition. ReStoreSelection uses these after the
        /// cell set is rebuilt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SelectionToMem(SydeMex.Common.TPossibleDrillActions APossible, System.Drawing.Point DrillPlace) {
            // Without a cell set, nothing can be resolved, so MemPosition starts over empty.
            if (CellSet == null) {
                MemPosition = new TgMemPosition();
                return;
            }
            MemPosition.Selection = SelectionInternal;
            MemPosition.AnchorPoint = (System.Drawing.Point)OeCEBoTTFrI;
            MemPosition.CurrentPoint = YjuEBY7iGBF;

            System.Drawing.Rectangle rect = SelectionInternal;
            // Min before Max keeps the selection corner non-negative even when a count is 0. The
            // empty check that follows then discards the snapshot.
            rect.X = System.Math.Min(rect.Left, CellSet.ColumnCount - 1);
            rect.Y = System.Math.Min(rect.Top, CellSet.RowCount - 1);
            rect.X = System.Math.Max(rect.Left, 0);
            rect.Y = System.Math.Max(rect.Top, 0);
            if (CellSet.ColumnCount == 0 || CellSet.RowCount == 0) {
                MemPosition = new TgMemPosition();
                return;
            }

            ICell cell = CellSet.Cells(rect.Left, rect.Top);
            // Both Anchor and Current take the address of the selection's top-left cell. When that
            // cell is not a data cell, both become null, and Remember then resolves them to (0,
            // 0).
            if (cell.CellType == SydeMex.Common.TCellType.ctData) {
                IDataCell dataCell = (IDataCell)cell;
                MemPosition.Anchor = dataCell.Address;
                MemPosition.Current = dataCell.Address;
            } else {
                MemPosition.Anchor = null;
                MemPosition.Current = null;
            }
            MemPosition.TopLeftCell.SetX(LeftCol);
            MemPosition.TopLeftCell.SetY(Gx5EB7TCaXP());

            // Limits the fixed-area selection rectangle to the draw-info axis counts. When it is
            // not degenerate, a member cell supplies the fixed addresses; otherwise AnchorFix and
            // CurrentFix keep their previous values.
            rect = EdPE9fBET6O();
            rect.X = System.Math.Min(rect.Left, GridDrawInfo.Horz.Count - 1);
            rect.Y = System.Math.Min(rect.Top, GridDrawInfo.Vert.Count - 1);
            rect.X = System.Math.Max(rect.Left, 0);
            rect.Y = System.Math.Max(rect.Top, 0);
            if (SydeMex.Common.TCommon.RectNotDegenerat(rect)) {
                IMemberCell memberCell = CellSet.Cells(rect.Left, rect.Top) as IMemberCell;
                if (memberCell != null) {
                    MemPosition.AnchorFix = memberCell.Address;
                    MemPosition.CurrentFix = memberCell.Address;
                }
                // The checks run in order: column headers, row headers, caption, and the first
                // match wins. If none contains the corner, FixRegion keeps its previous value.
                if (SydeMex.Common.TCommon.PointInRectReal(rect.Location, JBQE92h3qYn()))
                    MemPosition.FixRegion = TrsTypeRegion.trColFixed;
                else if (SydeMex.Common.TCommon.PointInRectReal(rect.Location, mYgE9Vicm3I()))
                    MemPosition.FixRegion = TrsTypeRegion.trRowFixed;
                else if (SydeMex.Common.TCommon.PointInRectReal(rect.Location, pHyE9HGBcLq()))
                    MemPosition.FixRegion = TrsTypeRegion.trCaptionFixed;
            } else {
                MemPosition.AnchorFix = null;
                MemPosition.CurrentFix = null;
            }

            // The visible top-left cell is stored as limited to the data area. It is then limited
            // again to the cell set's bounds only to look up its address. TopLeftPos changes only
            // when that cell is a data cell.
            System.Drawing.Point topLeft = new System.Drawing.Point(LeftCol, Gx5EB7TCaXP());
            SydeMex.Common.TCommon.RestrictPoint(ref topLeft, DataRectColRow);
            MemPosition.TopLeftCell = new TPoint(topLeft.X, topLeft.Y);
            topLeft.X = System.Math.Max(topLeft.X, 0);
            topLeft.Y = System.Math.Max(topLeft.Y, 0);
            topLeft.X = System.Math.Min(topLeft.X, CellSet.ColumnCount - 1);
            topLeft.Y = System.Math.Min(topLeft.Y, CellSet.RowCount - 1);
            IDataCell topLeftData = CellSet.Cells(topLeft.X, topLeft.Y) as IDataCell;
            if (topLeftData != null)
                MemPosition.TopLeftPos = topLeftData.Address;

            MemPosition.Possible = APossible;
            // The row-header test runs second, so a point in both rectangles ends as trRowFixed. A
            // point in neither leaves DrillArea unchanged.
            if (SydeMex.Common.TCommon.PointInRectReal(DrillPlace, JBQE92h3qYn()))
                MemPosition.DrillArea = TrsTypeRegion.trColFixed;
            if (SydeMex.Common.TCommon.PointInRectReal(DrillPlace, mYgE9Vicm3I()))
                MemPosition.DrillArea = TrsTypeRegion.trRowFixed;
            MemPosition.DrillRect.SetX(DrillPlace.X);
            MemPosition.DrillRect.SetY(DrillPlace.Y);
        }

        /// <summary>
        /// Rebuilds running totals in xqWEBsyNBpY for the indexes AFrom..ATo from each previous
        /// entry plus RowHeights. Entry 0 is the base and is never written. The loop must go upward
        /// because each entry needs the one before it. For example, heights 20 and 25 with entry 0
        /// = 0 give entries 20 and 45. An out-of-range request changes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RecalcRowCumulative(int AFrom, int ATo) {
            if (AFrom < 0 || ATo > xqWEBsyNBpY.Count - 1)
                return;
            if (AFrom == 0)
                AFrom = 1;
            for (int i = AFrom; i <= ATo; i++)
                xqWEBsyNBpY[i] = xqWEBsyNBpY[i - 1] + RowHeights[i - 1];
        }

        /// <summary>
        /// Builds prefix sums with one more entry than there are widths or heights. Entry i is the
        /// sum of items 0..i-1, and the last entry is the grand total. For example, widths 80, 50,
        /// 60 give [0, 80, 130, 190]. Setting Capacity first sizes the list once for all the Add
        /// calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RecalcCumulative(bool ACols, bool ARows) {
            if (ACols) {
                WidthCumularr.Clear();
                RmAEBacvhfw.Horz.Count = ColCount;
                WidthCumularr.Capacity = ColWidths.Count + 1;
                int sum = 0;
                for (int i = 0; i < ColWidths.Count; i++) {
                    WidthCumularr.Add(sum);
                    sum += ColWidths[i];
                }
                WidthCumularr.Add(sum);
            }
            if (ARows) {
                HeightCumularr.Clear();
                RmAEBacvhfw.Vert.Count = RowCount;
                HeightCumularr.Capacity = RowHeights.Count + 1;
                int sum = 0;
                for (int i = 0; i < RowHeights.Count; i++) {
                    HeightCumularr.Add(sum);
                    sum += RowHeights[i];
                }
                HeightCumularr.Add(sum);
            }
        }

        /// <summary>
        /// Passes every member of every column's span list to aPJE80rXCHk with the member's current
        /// rectangle origin. It returns at once when the span lists are absent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void UpdateRectsBtnsAllCell() {
            if (KIqEBX3wmvE() == null)
                return;
            for (int col = 0; col < KIqEBX3wmvE().Count; col++) {
                for (int i = 0; i < KIqEBX3wmvE()[col].Count; i++) {
                    TSpanMember member = KIqEBX3wmvE()[col][i];
                    aPJE80rXCHk(member, member.Rect.Location);
                }
            }
        }

        /// <summary>
        /// Returns null both when there is no old span data and when no span exists at that column
        /// and row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ICell AttemptGetICellFromOldData(int ACol, int ARow) {
            if (UBYEBUwuFic() == null)
                return null;
            TSpanData spanData = UBYEBUwuFic().GetItemByColRow(ACol, ARow);
            return spanData != null ? spanData.Cell : null;
        }

        /// <summary>
        /// Returns the whole span record rather than only its Cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TSpanData AttemptGetSpanData(int ACol, int ARow) {
            return UBYEBUwuFic().GetItemByColRow(ACol, ARow);
        }

        /// <summary>
        /// Converts a span's layout rectangle to on-screen coordinates by subtracting the scroll
        /// offset its region needs. In tree-like hierarchy mode, an indented member moves its left
        /// edge right while the right edge stays put. For example, Indents 2 with DefaultIndent 10
        /// turns x = 100, width 80 into x = 120, width 60.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetRectCell(TCustomSpan ACell) {
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(ACell.Left, ACell.Top, ACell.Width, ACell.Height);
            System.Drawing.Point offset = GetScrollOffset(ACell);
            rect.Offset(-offset.X, -offset.Y);
            TSpanMember member = ACell as TSpanMember;
            if (member != null && this.Grid.HierarchiesDisplayMode == SydeMex.Common.HierarchiesDisplayMode.TreeLike && member.Indents > 0) {
                int indent = member.Indents * VisualSettings.DefaultIndent;
                rect = new System.Drawing.Rectangle(rect.Left + indent, rect.Top, rect.Width - indent, rect.Height);
            }
            ACell.Rect = rect;
        }

        /// <summary>
        /// Data spans scroll on both axes. A header span at or left of the fixed column count, at
        /// or below the fixed row count, scrolls only vertically. One at or right of the fixed
        /// columns, at or above the fixed rows, scrolls only horizontally. Because the tests use
        /// &lt;= and &gt;=, a span exactly at (FixedCount, FixedCount) gets both offsets. A span
        /// above and left of both counts gets none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Drawing.Point GetScrollOffset(TCustomSpan ASpan) {
            if (ASpan == null)
                return new System.Drawing.Point(0, 0);
            if (TCommonGrid.PresentDataBIT(ASpan.SpanType))
                return new System.Drawing.Point(LeftColPix, TopRowPix);
            System.Drawing.Point offset = new System.Drawing.Point(0, 0);
            if (ASpan.Col <= GridDrawInfo.Horz.FixedCount && ASpan.Row >= GridDrawInfo.Vert.FixedCount)
                offset.Y = TopRowPix;
            if (ASpan.Col >= GridDrawInfo.Horz.FixedCount && ASpan.Row <= GridDrawInfo.Vert.FixedCount)
                offset.X = LeftColPix;
            return offset;
        }

        /// <summary>
        /// Maps the cell to its span type, then looks up the matching settings in the parent
        /// control's general grid settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal SydeMex.Common.TSettings SettingsBySpanType(ICell ACell) {
            return SettingsBySpanType(TCommonWF.ToSpanType(ACell));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal SydeMex.Common.TSettings SettingsBySpanType(TSpanType ASpanType) {
            return TCommonWF.SettingsBySpanType(ParentOLAP.OLAPGridSettingsGeneral.Properties, ASpanType);
        }

        /// <summary>
        /// Same lookup as the instance overloads, but against a settings object supplied by the
        /// caller instead of ParentOLAP's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static SydeMex.Common.TSettings SettingsBySpanType(TOLAPGridSettings AGS, ICell ACell) {
            return TCommonWF.SettingsBySpanType(AGS.Properties, TCommonWF.ToSpanType(ACell));
        }

        /// <summary>
        /// Resolves settings from whichever parent kind is present, checking TOLAPGrid before
        /// OLAPAnalysis. With neither, it returns null.
        /// </summary>
        internal IOLAPGridSettings VisualSettings {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if (TOLAPGrid != null)
                    return TOLAPGrid.OLAPGridSettings;
                if (OLAPAnalysis != null)
                    return OLAPAnalysis.IOLAPGridSettings;
                return null;
            }
        }

        internal TCellSet CellSet {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ParentOLAP.CellSet;
            }
        }

        internal TOLAPControlGeneral ParentOLAP {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return CZhEzfjCEWb;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set {
                CZhEzfjCEWb = value;
            }
        }

        /// <summary>
        /// Null when ParentOLAP is not a TOLAPGridObsolete. VisualSettings relies on this to choose
        /// its source.
        /// </summary>
        internal TOLAPGridObsolete TOLAPGrid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ParentOLAP as TOLAPGridObsolete;
            }
        }

        internal SydeMex.WinForms.Analysis.TOLAPAnalysis OLAPAnalysis {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ParentOLAP as SydeMex.WinForms.Analysis.TOLAPAnalysis;
            }
        }

        internal IOLAPGrid OLAPGrid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ParentOLAP as IOLAPGrid;
            }
        }

        /// <summary>
        /// Auto sizing applies only when the settings allow it and the cell set has fewer cells
        /// than AutoSizesCellCount. For example, 100 × 50 = 5000 cells is auto with a limit of
        /// 10000, but not with a limit of exactly 5000, since the comparison is strict.
        /// </summary>
        internal bool AutoWidthsMode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if (!VisualSettings.AllowAutoSizeCell)
                    return false;
                return CellSet != null && VisualSettings != null &&
                       CellSet.ColumnCount * CellSet.RowCount < VisualSettings.AutoSizesCellCount;
            }
        }

        private TCellSet OwnerCellSet {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ParentOLAP.CellSet;
            }
        }

        private TgHintInternal HintInternal {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return NuFEzPvCsEe;
            }
        }

        private TgHintNearCursor HintNearCursor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return kVXEz7wb0UW;
            }
        }

        public int FixedCols {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return RmAEBacvhfw.Horz.FixedCount;
            }
        }

        public int FixedRows {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return RmAEBacvhfw.Vert.FixedCount;
            }
        }

        /// <summary>
        /// The current cell's column. A change goes through yhqEMZHBUvu with the current Row, and
        /// setting the same value does nothing.
        /// </summary>
        public int Col {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return YjuEBY7iGBF.X;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if (Col != value)
                    yhqEMZHBUvu(value, Row, true);
            }
        }

        public int ColCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return RmAEBacvhfw.Horz.Count;
            }
        }

        /// <summary>
        /// ColWidths and Widths return the same object, so edits through either one are seen by
        /// both. The running totals change only when RecalcCumulative runs.
        /// </summary>
        internal TLimitedArray ColWidths {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return BH6EBkdcAIq;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                BH6EBkdcAIq = value;
            }
        }

        public SydeMex.Common.TIntArray Widths {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return BH6EBkdcAIq;
            }
        }

        /// <summary>
        /// The current cell's row. A change goes through yhqEMZHBUvu with the current Col, and
        /// setting the same value does nothing.
        /// </summary>
        public int Row {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return YjuEBY7iGBF.Y;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if (Row != value)
                    yhqEMZHBUvu(Col, value, true);
            }
        }

        public int RowCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return RmAEBacvhfw.Vert.Count;
            }
        }

        internal TLimitedArray RowHeights {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return xHYEB1b1h37;
            }
        }

        /// <summary>
        /// Computed on every read. It turns the absolute pixel position LeftColPix + FixedBoundary
        /// into a column index with WidthCumularr.FindNearest and caches it in GxwEBNqpTDI.X.
        /// </summary>
        private int LeftCol {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                int col;
                WidthCumularr.FindNearest(out col, LeftColPix + GridDrawInfo.Horz.FixedBoundary);
                GxwEBNqpTDI.X = col;
                return GxwEBNqpTDI.X;
            }
            // Stores only into the cache, so the next read of LeftCol recomputes the column from
            // LeftColPix and overwrites it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                GxwEBNqpTDI.X = value;
            }
        }
    }
}
