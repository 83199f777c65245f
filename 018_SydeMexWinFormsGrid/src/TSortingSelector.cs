/*
 * A small popup placed over a grid cell that lets the user pick the value-sorting direction for
 * that cell's column. The constructor reads the current sort column and direction from the grid's
 * CellSet into _Sort and _SortMEM. It then picks the two other directions for the upper and lower
 * halves (_SortUP, _SortDN). Mouse movement highlights the half under the pointer by changing
 * _Sort and repainting. A mouse press raises OnAscSort, OnNoSort or OnDecSort for that half and
 * then hides and disposes the control, which leaving it with the mouse also does. ShowSorter
 * positions and shows it, ApplySorting writes a direction into the CellSet, and Dispose detaches
 * from the settings OnChanged event and calls the registered remover callback.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Позволяет сортировать колонку в режиме отображения данных OLAP
    /// </summary>
    internal class TSortingSelector: UserControl, IDisposable, IEventCleaner
    {
        private TInternalGrid _Grid;
        private TSpanMember _Cell;
        private TSettings _CCS;
        private TDrawData _DrawData;

        /// <summary>
        /// Base unit in pixels for the whole layout: the control is 3*size tall and 2*size wide (48
        /// x 32), and painting insets by size/2 (8 px).
        /// </summary>
        private int size = 16;

        /// <summary>
        /// _Sort is the highlighted direction, _SortMEM the direction in force when the selector
        /// was built, and _SortLAST the highlight at the previous mouse move, kept so repaints
        /// happen only on change.
        /// </summary>
        private TSortingDirection _Sort;
        private TSortingDirection _SortMEM;
        private TSortingDirection _SortLAST;

        /// <summary>
        /// The two directions offered in the top and bottom halves; the constructor always chooses
        /// the two that differ from the current direction.
        /// </summary>
        private TSortingDirection _SortUP; 
        private TSortingDirection _SortDN; 

        internal TSpanMember Cell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Cell; }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSortingSelector(TInternalGrid AGrid, TSpanMember ACell)
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            
            _Grid = AGrid;
            _Cell = ACell;
            // _CCS must be assigned before ChangeSettings runs, because ChangeSettings reads its
            // colors and font.
            _CCS = _Grid.ParentOLAP.OLAPGridSettingsGeneral.CellMember;
            _Grid.ParentOLAP.OLAPGridSettingsGeneral.OnChanged += ChangeSettings;
            // Applied once right away so the colors and font are set before the first paint, not
            // only after the next settings change.
            ChangeSettings(this, EventArgs.Empty);
            _DrawData = new TDrawData(_CCS, true);
            
            AutoSize = false;

            // A sorted column of -1 means no value sort; a sort on another column also counts as
            // no sort for this cell.
            if ((AGrid.CellSet.ValueSortedColumn == -1) ||
                (AGrid.CellSet.ValueSortedColumn !=  ACell.Col))
            {
                _Sort = TSortingDirection.sdNone;
            }
            else if (AGrid.CellSet.ValueSortingDirection == TValueSortingDirection.sdAscending)
            {
                _Sort = TSortingDirection.sdAscending;
            }
            else
            {
                _Sort = TSortingDirection.sdDescending;
            }
            // Keeps the starting direction, because hovering overwrites _Sort while the
            // half-to-direction mapping must stay fixed.
            _SortMEM = _Sort;

            // Example: when the current sort is ascending, the top half offers no sort and the
            // bottom half offers descending.
            switch (Sort)
            {
                case TSortingDirection.sdAscending:
                    _SortUP = TSortingDirection.sdNone;
                    _SortDN = TSortingDirection.sdDescending;
                    break;
                case TSortingDirection.sdNone:
                    _SortUP = TSortingDirection.sdAscending;
                    _SortDN = TSortingDirection.sdDescending;
                    break;
                case TSortingDirection.sdDescending:
                    _SortUP = TSortingDirection.sdAscending;
                    _SortDN = TSortingDirection.sdNone;
                    break;
            }
            // Leaving the control with the mouse closes it: the handler hides and disposes it.
            MouseLeave += TSortingSelector_MouseLeave;
            VisibleChanged += TSortingSelector_VisibleChanged;

            Height = 3 * size;
            Width = 2 * size;

            // Runs after ChangeSettings, so the background starts fully transparent with the
            // settings color's RGB; a later settings change makes it opaque again at alpha 255.
            BackColor = Color.FromArgb(0, BackColor);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TSortingSelector_VisibleChanged(object sender, EventArgs e)
        {
            // Repaints the parent area under the selector when it appears or disappears, so the
            // grid behind it is redrawn.
            if (Parent != null)
            {
                Parent.Invalidate(Bounds);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeSettings(object sender, EventArgs e)
        {
            // Returns early once disposed, so a settings notification arriving late does not set
            // properties on a dead control.
            if (IsDisposed == true)
            {
                return;
            }
            // For a gradient fill, a single color is taken as the average of the two gradient
            // ends.
            if (_CCS.FillType == TFillType.gtUsual)
            {
                BackColor = _CCS.Background;
            }
            else
            {
                BackColor = TCommon.ColorAverage(_CCS.Gradient.From, _CCS.Gradient.To);
            }
            BackColor = Color.FromArgb(255, BackColor);
            ForeColor = _CCS.ForeColor;
            Font = _CCS.Font;
        }

		public TSortingDirection Sort
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Sort; }
		}
		/// <summary>
		/// True only until the first mouse move, because OnMouseMove always sets one of the two
		/// alternatives, and both differ from _SortMEM.
		/// </summary>
		public bool AlreadySortPresent
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _SortMEM == _Sort; }
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Y above Height/2 (24 px) selects the top half, otherwise the bottom half; the
            // mapping mirrors the constructor's _SortUP/_SortDN table. Example: with no sort at
            // start and Y = 30, the highlight becomes descending.
            switch (_SortMEM)
            {
                case TSortingDirection.sdAscending:
                    if (e.Y < this.Height/2)
                    {
                        _Sort = TSortingDirection.sdNone;
                    }
                    else
                    {
                        _Sort = TSortingDirection.sdDescending;
                    }
                    break;
                case TSortingDirection.sdNone:
                    if (e.Y < this.Height / 2)
                    {
                        _Sort = TSortingDirection.sdAscending;
                    }
                    else
                    {
                        _Sort = TSortingDirection.sdDescending;
                    }
                    break;
                case TSortingDirection.sdDescending:
                    if (e.Y < this.Height / 2)
                    {
                        _Sort = TSortingDirection.sdAscending;
                    }
                    else
                    {
                        _Sort = TSortingDirection.sdNone;
                    }
                    break;
            }
            // Invalidates only when the highlighted half actually changed between moves.
            if (_SortLAST != _Sort)
            {
                Invalidate();
            }
            _SortLAST = _Sort;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Acts on the press itself, not a full click, using the same half split; each branch
            // fires its event and then closes the selector.
            switch (_SortMEM)
            {
                case TSortingDirection.sdAscending:
                    if (e.Y < this.Height / 2)
                    {
                        _Nosort_MouseClick(this, e);
                    }
                    else
                    {
                        _Decsort_MouseClick(this, e);
                    }
                    break;
                case TSortingDirection.sdNone:
                    if (e.Y < this.Height / 2)
                    {
                        _ACSsort_MouseClick(this, e);
                    }
                    else
                    {
                        _Decsort_MouseClick(this, e);
                    }
                    break;
                case TSortingDirection.sdDescending:
                    if (e.Y < this.Height / 2)
                    {
                        _ACSsort_MouseClick(this, e);
                    }
                    else
                    {
                        _Nosort_MouseClick(this, e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Raised on mouse down before the selector hides and disposes itself, so handlers still
        /// see a live control and its Cell.
        /// </summary>
        public event MouseEventHandler OnAscSort;
        public event MouseEventHandler OnNoSort;
        public event MouseEventHandler OnDecSort;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            g.ResetClip();
            // The caller's smoothing mode is saved here and restored at the end of the paint.
            var SmoothingMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.HighQuality;
            Rectangle R, R1, R2;
            Rectangle RClip;

            R = new Rectangle(0, 0, Width, Height);

            RClip = R;
            // With a 32 x 48 control, the clip becomes the 16 x 32 area starting at (8, 8).
            RClip.Inflate(-size / 2, -size / 2);

            g.Clip = new Region(RClip);
            R.Inflate(-size / 2, -size / 2);
            // Shrinks by one pixel so right and bottom edges drawn with a 1 px pen stay inside the
            // clip.
            R.Width -= 1;
            R.Height -= 1;
            R1 = R;
            R2 = R;
            // Splits the area into two 16 px bands. R1 = (8,8,15,16) and R2 = (8,24,15,16) become
            // (11,11,9,10) and (11,27,9,10) after the 3 px inset below.
            R1.Height = size; R2.Height = size;
            R2.Y += size;
            // Black draws the normal symbol and blue draws the highlighted one.
            Pen Pa = new Pen (DrawCaches.GetBrush(Color.Black), 1);
            Pen Pb = new Pen (DrawCaches.GetBrush(Color.Blue), 1);
            R1.Inflate(-3, -3);
            R2.Inflate(-3, -3);

            _DrawData.ResetChanges();
            _DrawData.Rect = R;
            var Lines3D = _DrawData.CCS.Lines3D;
            var Rad = _DrawData.CCS.Radiuses;
            var Bnd = _DrawData.CCS.Decreases;
            // Through the IDrawData interface, the radii, decreases and 3D lines are zeroed so the
            // background fills a plain rectangle; these overrides sit between the two ResetChanges
            // calls.
            IDrawData DrawData = _DrawData;
            DrawData.Radiuses = new TRadiuses(0);
            DrawData.Decreases = new Padding(0);
            DrawData.Lines3D = new TLines3D();
            DrawData.ClipInPaint = true;
            TDrawRouting.DrawBackground(g, _DrawData);

            // The half whose direction equals _Sort is drawn in blue.
            if (_Sort == _SortUP)
            {
                TDrawRouting.DrawSortedSymbol(g, Pb, R1, _SortUP, _DrawData);
            }
            else
            {
                TDrawRouting.DrawSortedSymbol(g, Pa, R1, _SortUP, _DrawData);
            }
            if (_Sort == _SortDN)
            {
                TDrawRouting.DrawSortedSymbol(g, Pb, R2, _SortDN, _DrawData);
            }
            else
            {
                TDrawRouting.DrawSortedSymbol(g, Pa, R2, _SortDN, _DrawData);
            }
            g.ResetClip();
            _DrawData.ResetChanges();
            g.SmoothingMode = SmoothingMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TSortingSelector_MouseLeave(object sender, EventArgs e)
        {
            // The selector is single-use: once hidden it is disposed rather than reused.
            this.Hide();
            this.Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _Decsort_MouseClick(object sender, MouseEventArgs e)
        {
            if (OnDecSort != null)
            {
                OnDecSort(this, e);
            }
            TSortingSelector_MouseLeave(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _Nosort_MouseClick(object sender, MouseEventArgs e)
        {
            if (OnNoSort != null)
            {
                OnNoSort(this, e);
            }
            TSortingSelector_MouseLeave(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _ACSsort_MouseClick(object sender, MouseEventArgs e)
        {
            if (OnAscSort != null)
            {
                OnAscSort(this, e);
            }
            TSortingSelector_MouseLeave(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShowSorter(Point AMousePosition)
        {
            // Kept hidden while it is reparented and moved. Example: for a cell whose bottom is
            // 100, Top = 100 - 48 + 16 = 68, so the selector reaches 16 px below the cell and
            // starts 8 px left of it.
            this.Visible = false;
            this.Parent = _Cell.Grid;
            this.Left = _Cell.Rect.Left - size/2;
            this.Top = _Cell.Rect.Bottom - Height + size;
            this.Show();
            this.Focus();
            Rectangle R = new Rectangle(Left, Top, Width, Height);
            _Cell.Grid.Current = null;
            _Cell.Grid.Current = null;
            // Repaints the grid region now covered by the selector.
            _Cell.Grid.Invalidate(R);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ApplySorting(TSortingDirection arg)
        {
            TInternalGrid grid = _Grid;
            // Called with the cell's column and row before the CellSet sort properties are
            // changed.
            _Grid.SelectionToMem(TPossibleDrillActions.esNone, new Point(_Cell.Col, _Cell.Row));
            {
                switch (arg)
                {
                    case TSortingDirection.sdAscending:
                        grid.CellSet.ValueSortedColumn = Cell.Col;
                        grid.CellSet.ValueSortingDirection = TValueSortingDirection.sdAscending;
                        break;
                    case TSortingDirection.sdDescending:
                        grid.CellSet.ValueSortedColumn = Cell.Col;
                        grid.CellSet.ValueSortingDirection = TValueSortingDirection.sdDescending;
                        break;
                    // Clearing uses column -1, the same value the constructor reads as no sort;
                    // the direction property is left as it was.
                    case TSortingDirection.sdNone:
                        grid.CellSet.ValueSortedColumn = -1;
                        break;
                }
            }
            grid = null;
        }

        #region IDisposable Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The null checks matter because Dispose can run more than once, and the fields are
            // set to null below after the first pass.
            if ((_Grid != null) && (_Grid.ParentOLAP != null) && (_Grid.ParentOLAP.OLAPGridSettingsGeneral != null))
            {
                _Grid.ParentOLAP.OLAPGridSettingsGeneral.OnChanged -= ChangeSettings;
            }
            MouseLeave -= TSortingSelector_MouseLeave;
            VisibleChanged -= TSortingSelector_VisibleChanged;
            _Grid = null;
            _Cell = null;
            _CCS = null;
            _DrawData = null;
            // Callback installed through IEventCleaner, invoked with this control on disposal so
            // outside code can detach its own handlers.
            if (_EventHandlerRemover != null)
            {
                _EventHandlerRemover(this);
            }

            base.Dispose(disposing);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IDisposable.Dispose()
        {
            // Explicit IDisposable calls are routed to the overridden Dispose(true).
            this.Dispose(true);
        }

        #endregion

        #region IEventCleaner Members

        Action<object> _EventHandlerRemover = null;
        Action<object> IEventCleaner.EventHandlerRemover 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _EventHandlerRemover; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _EventHandlerRemover = value; }
        }
        #endregion
    }
}
