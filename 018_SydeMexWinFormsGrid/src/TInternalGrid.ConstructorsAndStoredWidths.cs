/*
 * Builds the grid's internal drawing and input control and keeps a table of column widths that can
 * outlast a rebuild of the cell set. The parameterless constructor creates empty size arrays,
 * scroll bars, hint windows, a timer and the cell enter/leave handlers. The constructor that takes
 * the outer control runs it first, then initializes against that control, attaches the context
 * menu and the colorer, and re-enables repainting. Stored widths live in a lazily created
 * dictionary keyed by a string built from each column's header cells. AddStoredColumnWidth records
 * one column, UpdateStoredColumnWidths reconciles the dictionary with the current columns in
 * either direction, and the Set/Get methods load and export it as parallel arrays.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.Common;
using SydeMex.WinForms.Docking;

namespace SydeMex.WinForms.Grid {
    /// <summary>
    /// Class TInternalGrid implements core functionality of grid control.
    /// </summary>
    /// <exclude/>
    internal partial class TInternalGrid : TInternalGridGeneral, IAPContainer, IPTPlacementGetSet, IDisposable, IAPDragContainer, IDescriptionable, IAPDragItem, IAPDrag, IOLAPGridParent, IMinSizeable {
        internal TInternalGrid()
            : base() {
            // Repainting stays off while the control and its children are being built; the
            // constructor taking the outer control sets it back to true near its end.
            FEnabledRePaint = false;
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes the control
            // paint itself in a single buffered pass, and ResizeRedraw repaints it on every size
            // change.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.StandardClick | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            FWidthCumul = new TIntArray(0);
            FHeightCumul = new TIntArray(0);
            FMINHeights = new TIntArray(0);
            FMINWidths = new TIntArray(0);
            // The row-height and column-width arrays are built over the minimum arrays created
            // just above, so those must exist first; every array starts with zero entries.
            FRowHeights = new TLimitedArray(0, FMINHeights);
            FColWidths = new TLimitedArray(0, FMINWidths);
            FScrollBars = TScrollStyle.ssBoth;
            FScrollBarV = new TgScrollBarV(this);
            // Both Scroll and ValueChanged are handled, so the grid reacts to scrolling by the
            // user and also to any change of the bar's value.
            ScrollBarV.Scroll += new ScrollEventHandler(this.OnScrollBarV);
            ScrollBarV.ValueChanged += new EventHandler(this.OnScrollBarVValueChanged);
            ScrollBarV.Visible = false;
            ScrollBarV.Parent = this;
            FScrollBarH = new TgScrollBarH(this);
            ScrollBarH.Scroll += new ScrollEventHandler(this.OnScrollBarH);
            ScrollBarH.ValueChanged += new EventHandler(this.OnScrollBarHValueChanged);
            ScrollBarH.Parent = this;
            ScrollBarH.Visible = false;
            FOptions = TrsGridOptions.goRangeSelect | TrsGridOptions.goEditing;
            FBtnUnderMouseLast = TPossibleDrillActions.esNone;
            FBtnUnderMouse = TPossibleDrillActions.esNone;
            CellEnter += new EventHandlerCellPaint(OnCellEnter);
            CellLeave += new EventHandlerCellPaint(OnCellLeave);
            CellDBtnEnter += new EventHandlerCellPaint(OnCellDBtnEnter);
            CellDBtnLeave += new EventHandlerCellPaint(OnCellDBtnLeave);
            this.GotFocus += new EventHandler(TInternalGrid_GotFocus);
            // LostFocus is hooked on the in-place editor, not on the grid, so it fires when the
            // editor loses focus.
            this.InplaceEditor.LostFocus += new EventHandler(TInternalGrid_LostFocus);
            FMemPosition = new TgMemPosition();
            FScrollDelay = -1;
            FHintInternal = new TgHintInternal();
            FHintInternal.ParentInternal = this;
            FHintInternal.Width = 200;
            FHintInternal.Height = 100;
            FHintInternal.FormBorderStyle = FormBorderStyle.None;
            FHintNearCursor = new TgHintNearCursor();
            FHintNearCursor.ParentInternal = this;
            FHintNearCursor.Width = 200;
            FHintNearCursor.Height = 100;
            FHintNearCursor.FormBorderStyle = FormBorderStyle.None;
            FHint = new rsHintDrag();
            FHint.Directable = false;
            FHint.Parent = this;
            FTimer = new Timer();
            // The timer gets a 500 ms interval but is left disabled, and no Tick handler is
            // attached here.
            FTimer.Interval = 500;
            FTimer.Enabled = false;
            FSizingWidths = new TgMemUserSizing(this);
            FRowHeightsStart = new TIntArray(0);
            FCountClippingCanvas = 0;
            // Places the bars against the right and bottom edges using the size at construction
            // time; the anchors then keep them on those edges as the control is resized.
            ScrollBarV.Left = Width - ScrollBarV.Width;
            ScrollBarH.Top = Height - ScrollBarH.Height;
            ScrollBarV.Anchor = AnchorStyles.Right;
            ScrollBarH.Anchor = AnchorStyles.Bottom;
        }

        /// <summary>
        /// Hides the in-place editor when it loses focus, but only when the editor mode is
        /// InputEdit; in any other mode the editor stays as it is.
        /// </summary>
        private void TInternalGrid_LostFocus(object sender, EventArgs e) {
            TEditMode mode = this.VisualSettings.EditorMode;
            if (mode != TEditMode.InputEdit) return;
            HideEditor(false);
        }

        private void TInternalGrid_GotFocus(object sender, EventArgs e) {
            TEditMode mode = this.VisualSettings.EditorMode;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the arrays, scroll bars and hints already
        /// exist when Init and the colorer setup below run.
        /// </summary>
        public TInternalGrid(TOLAPControlGeneral AGrid)
            : this() {
            this.Init(AGrid);

            // The context menu comes from the outer control's factory; the Opening handler
            // receives a CancelEventArgs and so can stop the menu from showing.
            FPopupMenu = this.Grid.InstanceFabrica.GetContextMenu();
            this.ContextMenuStrip = FPopupMenu;
            FPopupMenu.Opening += new CancelEventHandler(this.PopupCancelEventHandler);
            // Layout stays suspended while the colorer is created and parented; both ResumeLayout
            // calls pass false, so no layout pass is forced at the end.
            this.SuspendLayout();
            FParentOLAP = AGrid;
            new Bitmap(1, 1);
            _DrawDataPool = new TDrawDataPool(AGrid);
            _OIColorer = new TOIColorer(this);
            _OIColorer.SuspendLayout();
            _OIColorer.Visible = false;
            _OIColorer.Parent = this;
            // Subscribes to the colorer cell pool's add, remove, action-change and apply-selected
            // notifications so the grid can react to changes in that pool.
            _OIColorer.OICellPool.OnAddOICell += new TEventOICell(OICellPool_OnAddOICell);
            _OIColorer.OICellPool.OnRemoveOICell += new TEventOICell(OICellPool_OnRemoveOICell);
            _OIColorer.OICellPool.OnChangeActions += new TEventOIActionMake(OICellPool_OnChangeActions);
            _OIColorer.OICellPool.OnApplySelected += new EventHandler(OICellPool_OnApplySelected);
            // Repainting is switched on again only after every child and handler is in place, and
            // just before layout resumes.
            FEnabledRePaint = true;
            _OIColorer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal TDesignMessageHelp DesignMessageHelp {  get {  return _DesignMessageHelp; } }

        /// <summary>
        /// Carries the span involved in a cell enter or leave notification; it is the only argument
        /// of the EventHandlerCellPaint delegate.
        /// </summary>
        private class EventCellPaintArgs : EventArgs {
            /// <exclude />
            private TCustomSpan FCell;

            public EventCellPaintArgs(TCustomSpan ACell) {
                FCell = ACell;
            }

            public TCustomSpan Cell {
                get {
                    return FCell;
                }
            }
        }

        private delegate void EventHandlerCellPaint(EventCellPaintArgs e);

        private void CopyMenuItem_Click(object sender, EventArgs e) {
            CopyDataToClipBoard();
        }

        /// <summary>
        /// Static, so a single value is shared by every grid instance, and it is not readonly, so
        /// it can be changed at run time.
        /// </summary>
        internal static int __MaxColWidth = 512;

        private delegate void TDragOperation(TMember M1, TMember M2);

        private TPointClass FAnchor = new TPointClass();

        /// <summary>
        /// The constructor body later overwrites this field with only goRangeSelect and goEditing,
        /// because field initializers run before the constructor body, so goColSizing is not set
        /// after construction.
        /// </summary>
        private TrsGridOptions FOptions = TrsGridOptions.goRangeSelect | TrsGridOptions.goEditing | TrsGridOptions.goColSizing;

        private TgGridDrawInfo FGridDrawInfo = new TgGridDrawInfo();

        private TCustomSpan[] _Current = new TCustomSpan[2];

        private readonly int DefaultColWidthMin = 50;

        private Hashtable _CellDataPool = new Hashtable();

        /// <summary>
        /// Clone gives this grid its own copy of the resource bitmap.
        /// </summary>
        private Image _CommentImage = (Image)TCommonWF.GetResBitmap("Comment").Clone();

        /// <summary>
        /// Reads the cumulative width entry at index ColCount, the entry that follows the last
        /// column; it returns 0 when there is no cell set or no columns, so that index is never
        /// read on an empty grid.
        /// </summary>
        internal override int WidthSlice {
            get {
                if (CellSet == null || ColCount == 0) 
                    return 0;
                return WidthCumularr[ColCount];
            }
        }

        /// <summary>
        /// Works like WidthSlice on the cumulative heights: it reads the entry at index RowCount
        /// and returns 0 when there is no cell set or no rows.
        /// </summary>
        internal override int HeightSlice {
            get {
                if (CellSet == null || RowCount == 0) 
                    return 0;
                return HeightCumularr[RowCount];
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        [DebuggerDisplay("w = {width} m = {mark} r = {ratio} r={MarkGoodRect} ww={MarkNowWraps} gr={MarkSanction}  os={MarkOnceString}")]
        private struct TSearchHelp {
            public int width;
            public double mark;
            public double ratio;

            public double MarkGoodRect;
            public double MarkNowWraps;
            public double MarkSanction;
            public double MarkOnceString;
        }

        /// <summary>
        /// Pairs a drag operation that takes two members with the cell type it applies to; both
        /// values are fixed at construction.
        /// </summary>
        private class TDragOverData {
            private TDragOperation _DragOperation;
            private TDragCellType _DragCellType;
            public TDragOverData(TDragOperation ADragOperation, TDragCellType ADragCellType) {
                _DragOperation = ADragOperation;
                _DragCellType = ADragCellType;
            }

            public TDragOperation DragOperation {
                get {
                    return _DragOperation;
                }
            }

            public TDragCellType DragCellType {
                get {
                    return _DragCellType;
                }
            }
        }

        /// <summary>
        /// Creates the dictionary on first use; CompareExchange installs the new instance only if
        /// the field is still null, so callers racing on first use all end up with one shared
        /// dictionary.
        /// </summary>
        internal Dictionary<String, int> StoredWidths {
            get {
                if (storedWidths == null) System.Threading.Interlocked.CompareExchange(ref storedWidths, new Dictionary<String, int>(), null);
                return storedWidths;
            }
        }

        #region Method AddStoredColumnWidth
        /// <summary>
        /// Records the column's current width under its key and overwrites any earlier entry.
        /// Columns whose key is empty, including out-of-range ones, are skipped before ColWidths is
        /// indexed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddStoredColumnWidth(int column) {
            if (storedWidths == null) System.Threading.Interlocked.CompareExchange(ref storedWidths, new Dictionary<String, int>(), null);

            string key = this.GetStoredColumnKey(column);

            if (!String.IsNullOrEmpty(key)) {
                if (storedWidths.ContainsKey(key)) {
                    storedWidths[key] = this.ColWidths[column];
                }
                else {
                    storedWidths.Add(key, this.ColWidths[column]);
                }
            }
        }
        #endregion

        #region Method UpdateStoredColumnWidths
        /// <summary>
        /// With setcols true it pushes stored widths onto the matching columns; with setcols false
        /// it copies the current widths into the dictionary. Either way, keys that match no current
        /// column are removed at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateStoredColumnWidths(bool setcols) {
            // An empty table has nothing to reconcile, and with no columns every stored entry is
            // dropped.
            if (storedWidths == null || storedWidths.Count <= 0) return;

            if (ColCount <= 0) {
                storedWidths.Clear();
                return;
            }

            // Snapshot of the widths before the loop; when setcols is true it lets columns without
            // a stored entry be given back their own earlier width.
            int[] cw = this.ColWidths.ToArray();
            // The keys are copied into a list so entries can be crossed off during the loop
            // without changing the dictionary; whatever remains afterwards matches no current
            // column.
            List<string> keys = new List<string>(storedWidths.Keys);

            for (int i = 0; i < this.ColCount; i++) {
                string key = this.GetStoredColumnKey(i);

                if (!String.IsNullOrEmpty(key)) {
                    keys.Remove(key);

                    if (storedWidths.ContainsKey(key)) {
                        if (setcols)
                            this.ColWidths[i] = storedWidths[key];
                        else
                            storedWidths[key] = this.ColWidths[i];
                    }
                    else {
                        if (setcols)
                            this.ColWidths[i] = cw[i];
                    }

                    // UpdateDesigner runs for every column that has a non-empty key, whether or
                    // not that key was stored.
                    UpdateDesigner(i, false);
                }
            }

            // Removes the stale keys, so afterwards the dictionary holds only keys of current
            // columns.
            foreach (string key in keys) {
                storedWidths.Remove(key);
            }
        }
        #endregion

        #region Method GetStoredColumnKey
        /// <summary>
        /// Возвращает идентификацию столбца для его сопоставления хранимой ширине
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetStoredColumnKey(int column) {
            // CellByColRow is called and its result ignored before CellMemALL is read. Missing
            // data, an out-of-range column or an empty span list all yield an empty key, which
            // callers treat as "do not store".
            this.CellByColRow(column, 0);
            if (this.CellMemALL == null) return String.Empty;
            if (column < 0 || column >= this.CellMemALL.Count) return String.Empty;
            TSpansMemberList sList = this.CellMemALL[column];
            if (sList == null || sList.Count <= 0) return String.Empty;

            StringBuilder k = new StringBuilder();

            T_MemberCell hierMem = null;
            bool levels = false;

            // For a member cell the key gets its text, ":", the address fields joined by "|"
            // (line, hierarchy, measure name, mode, tag) when an address exists, ":", each Value
            // up the Parent chain followed by "|", then one more "|". A level cell appends its
            // row, ":", its text and "||". A member cell that comes after a level cell ends the
            // loop.
            for (int i = 0; i < sList.Count; i++) {
                TSpanMember cs = sList[i];

                if (cs.Cell.CellType == TCellType.ctMember && cs.Cell is T_MemberCell) {
                    if (levels) break;

                    T_MemberCell mc = cs.Cell as T_MemberCell;

                    hierMem = mc;

                    k.Append(cs.Text); // значение измерения
                    k.Append(":");

                    if (mc.Address != null) {
                        string sMeasureDisplayName = String.Empty;

                        if (mc.Address.Measure != null) {
                            sMeasureDisplayName = mc.Address.Measure.DisplayName;
                        }

                        string sAddress = String.Format("{0}|{1}|{2}|{3}|{4}", mc.Address.FLineID, mc.Address.FHierID, sMeasureDisplayName, mc.Address.FModeID, mc.Address.FTag);
                        k.Append(sAddress); // адрес переменной в кубе (линия|иерархия|показатель|режим|tag)
                    }

                    k.Append(":");

                    for (IMemberCell cell = mc; cell != null; cell = cell.Parent) {
                        k.Append(cell.Value + "|"); // полный путь к значению измерения
                    }

                    k.Append("|");
                }
                else if (cs.Cell.CellType == TCellType.ctLevel && cs.Cell is T_LevelCell) {
                    k.Append(cs.Row + "");
                    k.Append(":");
                    k.Append(cs.Text); // имя уровня в иерархии
                    k.Append("|");

                    levels = true;
                    k.Append("|");
                }
            }

            // Without any level cell, the whole key is replaced by the Parent path of the last
            // member cell seen. For example, member Q1 whose parent is 2020 gives "Q1|2020|", so
            // two columns with the same member path share one stored width.
            if (!levels && hierMem != null) {
                k = new StringBuilder();

                for (IMemberCell cell = hierMem; cell != null; cell = cell.Parent) {
                    k.Append(cell.Value + "|"); // полный путь к значению измерения
                }
            }

            return k.ToString();
        }
        #endregion

        #region Method SetStoredColumnWidths
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetStoredColumnWidths(String[] keys, int[] values) {
            // When both arrays are null or empty, the table is cleared and no reconciliation runs.
            if ((keys == null || keys.Length <= 0) && 
                (values == null || values.Length <= 0)) {
                if (storedWidths != null) storedWidths.Clear();
                return;
            }

            // A null array alongside a non-empty one, or arrays of different lengths, throw
            // InvalidOperationException.
            if (keys == null || values == null || keys.Length != values.Length) throw new InvalidOperationException();

            if (keys.Length > 0) {
                if (storedWidths == null) System.Threading.Interlocked.CompareExchange(ref storedWidths, new Dictionary<String, int>(), null);

                storedWidths.Clear();

                for (int i = 0; i < keys.Length; i++) {
                    // Dictionary.Add throws if a key is repeated or null, which can leave the
                    // table partly filled.
                    storedWidths.Add(keys[i], values[i]);
                }
            }
            else {
                if (storedWidths != null) storedWidths.Clear();
                return;
            }

            // Applies the loaded widths to the current columns and drops keys that match none of
            // them.
            this.UpdateStoredColumnWidths(true);
        }
        #endregion

        #region Method GetStoredColumnWidthKeys
        /// <summary>
        /// Returns null, not an empty array, when nothing is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal String[] GetStoredColumnWidthKeys() {
            if (storedWidths != null && storedWidths.Count > 0) {
                return new List<string>(storedWidths.Keys).ToArray();
            }
            else {
                return null;
            }
        }
        #endregion

        #region Method GetStoredColumnWidthValues
        /// <summary>
        /// Values are gathered by walking the same Keys enumeration, so as long as the dictionary
        /// is not changed in between, index i here pairs with index i from
        /// GetStoredColumnWidthKeys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int[] GetStoredColumnWidthValues() {
            if (storedWidths != null && storedWidths.Count > 0) {
                string[] keys = new List<string>(storedWidths.Keys).ToArray();
                List<int> list = new List<int>(keys.Length);

                for (int i = 0; i < keys.Length; i++) {
                    list.Insert(i, storedWidths[keys[i]]);
                }

                return list.ToArray();
            }
            else {
                return null;
            }
        }
        #endregion

        #region Property AutoWidthsMode
        /// <summary>
        /// True only when the cell set's column count times row count is below the configured
        /// threshold; for example, 20 columns by 30 rows gives 600 cells, which is under a
        /// threshold of 1000, so the result is true.
        /// </summary>
        internal bool AutoWidthsMode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return CellSet != null && VisualSettings != null &&
                       CellSet.ColumnCount * CellSet.RowCount < VisualSettings.AutoSizesCellCount;
            }
        }
        #endregion

        #region Property CellSetInternal
        private TCellSet CellSetInternal {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ParentOLAP.CellSet; }
        }
        #endregion

        #region Property HintInternal
        private TgHintInternal HintInternal {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FHintInternal; }
        }
        #endregion

        #region Property HintNearCursor
        private TgHintNearCursor HintNearCursor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FHintNearCursor; }
        }
        #endregion

        #region Property FixedCols
        /// <summary>
        /// The number of fixed columns is read from the horizontal axis of the draw info.
        /// </summary>
        public int FixedCols {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FGridDrawInfo.Horz.FixedCount; }
        }
        #endregion

        #region Property FixedRows
        /// <summary>
        /// The number of fixed rows is read from the vertical axis of the draw info.
        /// </summary>
        public int FixedRows {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FGridDrawInfo.Vert.FixedCount; }
        }
        #endregion

        #region Property Col
        /// <summary>
        /// Number of current column, it will be changed also by keyboard using cursor left and right,
        /// pg up and pg down, tab and by clicking inside grid
        /// </summary>
        /// <exclude/>
        public int Col {
            // The setter calls FocusCell with the current row only when the column actually
            // changes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FCurrent.X; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Col != value) FocusCell(value, Row, true);
            }
        }
        #endregion

        #region Property ColCount
        /// <summary>
        /// Number of columns in grid, it will be also changed by changing visibility of
        /// columns
        /// </summary>
        public int ColCount {
            // The column count comes from the draw info's horizontal axis, not from the width
            // arrays.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FGridDrawInfo.Horz.Count; }
        }
        #endregion

        #region Property ColWidths
        internal TLimitedArray ColWidths {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FColWidths; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FColWidths = value; }
        }
        #endregion

        #region Property Widths
        /// <exclude/>
        public TIntArray Widths {
            // Exposes the same width array object as ColWidths under its base type.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FColWidths; }
        }
        #endregion

        #region Property Row
        /// <summary>
        /// Number of current row, it will be changed also by keyboard using cursor up and down,
        /// pg up and pg down, also it will be changed by clicking inside grid
        /// </summary>
        /// <exclude/>
        public int Row {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FCurrent.Y; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The setter calls FocusCell with the current column only when the row actually
                // changes.
                if (Row != value) FocusCell(Col, value, true);
            }
        }
        #endregion

        #region Property RowCount
        /// <summary>
        /// Number of rows in grid.
        /// </summary>
        public int RowCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FGridDrawInfo.Vert.Count; }
        }
        #endregion

        #region Property RowHeights
        internal TLimitedArray RowHeights {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FRowHeights; }
        }
        #endregion

        #region Property LeftCol
        private int LeftCol
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int tmpResult = 0;
                // Looks up the column nearest to the pixel offset LeftColPix plus the fixed-area
                // boundary in the cumulative widths and caches it in FTopLeftCell.X, so reading
                // this property also updates that field.
                WidthCumularr.FindNearest(out tmpResult, LeftColPix + GridDrawInfo.Horz.FixedBoundary);
                FTopLeftCell.X = tmpResult;
                return FTopLeftCell.X;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writes the cached value directly; the next read recomputes it from LeftColPix
                // and overwrites it.
                FTopLeftCell.X = value;
            }
        }
        #endregion

        #region Property TopRow
        private int TopRow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int tmpResult = 0;
                // Finds the row nearest to TopRowPix plus the fixed-area boundary in the
                // cumulative heights and caches it in FTopLeftCell.Y.
                HeightCumularr.FindNearest(out tmpResult, TopRowPix + GridDrawInfo.Vert.FixedBoundary);
                FTopLeftCell.Y = tmpResult;
                return FTopLeftCell.Y;
            }
        }
        #endregion

        #region Property TopLeftCell
        private Point TopLeftCell {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FTopLeftCell; }
        }
        #endregion

        #region Property ScrollDelay
        internal int ScrollDelay {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FScrollDelay; }
        }
        #endregion

        #region Property Selection
        /// <summary>
        /// Selection indicates selecred rectangle. It may be changed in code.
        /// </summary>
        public Rectangle Selection {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _SelectionInternal; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The getter returns the backing field, while the setter goes through
                // SelectionInternal.
                SelectionInternal = value;
            }
        }
        #endregion

        #region Property Options
        /// <summary>
        /// Property Options indicate possible options of grid.
        /// </summary>
        internal TrsGridOptions Options {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FOptions; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                FOptions = value;
            }
        }
        #endregion

        #region Property Cells
        /// <exclude/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICell Cells(int ACol, int ARow) {
            // Returns null instead of throwing when there is no cell set or the coordinates fall
            // outside AllRectColRow.
            if (CellSet != null && TCommon.PointInRect(ACol, ARow, AllRectColRow)) {
                return CellSet.Cells(ACol, ARow);
            }
            else {
                return null;
            }
        }
        #endregion

        #region Property ScrollCalcSize
        internal TgScrollCalculatedSize FScrollCalcSize = new TgScrollCalculatedSize();
        #endregion

        #region Property ScrollBars
        /// <summary>
        /// Property ScrollBars indicate possible scroll bars of grid.
        /// </summary>
        public TScrollStyle ScrollBars {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FScrollBars; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FScrollBars = value; }
        }
        #endregion

        /// <summary>
        /// The explicit interface implementation forwards both get and set to the control's own
        /// Visible property.
        /// </summary>
        bool IAPContainer.Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Visible = value;
            }
        }
    }
}
