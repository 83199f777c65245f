using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A grid cell placed on an export page. It holds span, text and cut state when a merged cell
    /// crosses a page edge.
    /// </summary>
    internal class TCell : TGlyph
    {
        protected ICell _Cell;
        private int _Row;
        private int _Col;
        private int _RowSpan;
        private int _ColSpan;
        private TCells2Dim _Cells2Dim;

        internal int BestWidthText;
        internal int IndentVal;

        public ICell Cell { get { return _Cell; } }
        public int Col { get { return _Col; } }
        public int Row { get { return _Row; } }
        public int RowSpan { get { return _RowSpan; } }
        public int ColSpan { get { return _ColSpan; } }

        private TCellView _CellView;
        public string Text { get { return _Cell == null ? "Empty" : (_CellView == null ? string.Empty : View.Text); } }
        public TCellView View { get { return _CellView; } set { _CellView = value; } }
        public bool Empty { get { return _Cell == null || _CellView == null; } }

        /// <summary>
        /// A picture drawn in the cell, such as a legend image or a colour sample.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Lets a grid-specific cell adjust the view of a cell once its text is known.
        /// </summary>
        internal virtual void ChangeCell(TCell ACell)
        {
        }

        private void Init(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
        {
            _Cell = null;
            _Col = ACol - ADeltaX;
            _Row = ARow - ADeltaY;
            _ColSpan = 1;
            _RowSpan = 1;

            if (ACell == null)
                return;
            // Only the cell at its span origin takes the ICell, so a merged cell is emitted once.
            // Covered positions stay empty.
            if (RectCut.X != ACol || RectCut.Y != ARow)
                return;
            _Cell = ACell;

            // Markers show that the cell continues on a previous or following page.
            string textbefore = PortionUP ? "<" : "";
            string textafter = PortionDOWN ? ">" : "";

            // For a cut cell, position and span come from the visible intersection, not from the
            // whole merged cell.
            if (Portion)
            {
                _ColSpan = RectCut.Width;
                _RowSpan = RectCut.Height;
                _Col = RectCut.X - ADeltaX;
                _Row = RectCut.Y - ADeltaY;
            }
            else
            {
                _ColSpan = ACell.ColSpan;
                _RowSpan = ACell.RowSpan;
            }
            View = GetStandard(ACell, A.Options);
            IImagable img = ACell as IImagable;
            if (img != null)
                Image = img.Image;

            View.Text = GetText(_Cell);
            if (A.OLAPExport.PresentEventExportCell)
            {
                var OldFont = View.Font;
                A.OLAPExport.ExportCell(this, View);
                // A font changed by the user export handler must be registered with the PDF
                // document before it is drawn.
                if (OldFont != View.Font)
                {
                    TExportToPDF PDF = A as TExportToPDF;
                    if (PDF != null)
                        PDF.AddFontToPDFdoc(View.Font);
                }
            }
            // Text here is the handler-adjusted View text, so the markers wrap the final value.
            View.Text = textbefore + Text + textafter;

            BestWidthText = A.MeasureReqWidth(this, !(_Cell.CellType == TCellType.ctData));
            // A picture (a chart, its axis) is drawn at its own size: the cell is at least as wide.
            if (Image != null)
                BestWidthText = System.Math.Max(BestWidthText, Image.Width);
            IndentVal = TExportBase.IndentOfCell(ACell);
            ChangeCell(this);
            A.OLAPExport.ChangeCellWidth(this);
        }

        /// <summary>
        /// The view of the cell's kind, wrapping its text as the export's WordHyphenation says.
        /// </summary>
        internal static TCellView GetStandard(ICell ACell, TExportOptions AOptions)
        {
            TCellView view = GetStandardOfKind(ACell, AOptions);
            view.AllowHyphernation = AOptions.WordHyphenation;
            return view;
        }

        static TCellView GetStandardOfKind(ICell ACell, TExportOptions AOptions)
        {
            switch (ACell.CellType)
            {
                case TCellType.ctMember:
                    {
                        IMemberCell C = ACell as IMemberCell;
                        if (C != null && C.IsGroup)
                            return AOptions.CellGroupView.Clone();
                        if (C != null && C.IsTotal)
                            return AOptions.CellMemberTotalView.Clone();
                        return AOptions.CellMemberView.Clone();
                    }
                case TCellType.ctData:
                    {
                        IDataCell C = ACell as IDataCell;
                        if (C != null && C.IsTotal)
                            return AOptions.CellDataTotalView.Clone();
                        return AOptions.CellDataView.Clone();
                    }
                case TCellType.ctLevel:
                    return AOptions.CellCaptionView.Clone();
                default:
                    return AOptions.CellMemberView.Clone();
            }
        }

        internal static string GetText(ICell ACell)
        {
            return ACell.Value;
        }

        public TCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
            : base(A)
        {
            _Cells2Dim = ACells2Dim == null ? A.Cells2Dim : ACells2Dim;
            Portion = false;
            // The whole merged span. It stays uncut in this constructor, since Portion is false.
            if (ACell != null)
                RectCut = new Rectangle(ACell.StartColumn, ACell.StartRow, ACell.ColSpan, ACell.RowSpan);
            Init(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY);
        }

        public TCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect)
            : base(A)
        {
            _Cells2Dim = ACells2Dim == null ? A.Cells2Dim : ACells2Dim;
            _PortionDOWN = false;
            _PortionUP = false;
            if (ACell != null)
            {
                RectCut = new Rectangle(ACell.StartColumn, ACell.StartRow, ACell.ColSpan, ACell.RowSpan);
                if (ACell.CellType != TCellType.ctLevel)
                {
                    _Col = ACol - ADeltaX;
                    _Row = ARow - ADeltaY;
                    Rectangle intersect = Rectangle.Intersect(ARect, RectCut);
                    // A cell counts as a portion only if it overlaps the page without lying wholly
                    // inside it.
                    Portion = !intersect.IsEmpty;
                    Portion = Portion && (intersect != RectCut);
                    // Fixed row-header cells are cut vertically, so rows are tested. Other cells
                    // are cut horizontally, so columns are tested.
                    if (ACell.StartColumn < A.CellSet.FixedColumns)
                    {
                        PortionUP = ACell.StartRow < ARect.Top;
                        PortionDOWN = ((ACell.StartRow + (ACell.RowSpan - 1)) >= ARect.Bottom);
                    }
                    else
                    {
                        PortionUP = ACell.StartColumn < ARect.Left;
                        PortionDOWN = ((ACell.StartColumn + (ACell.ColSpan - 1)) >= ARect.Right);
                    }
                    if (Portion)
                    {
                        RectCut = intersect;
                    }
                    // The flag is kept only when the cut is at a tested edge.
                    Portion = Portion && (PortionUP || PortionDOWN);
                }
                else
                {
                    Portion = false;
                }
            }
            Init(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY);
        }

        public bool Portion
        {
            get { return _Portion; }
            set { _Portion = value; }
        }

        public bool PortionUP
        {
            get { return _PortionUP; }
            set { _PortionUP = value; }
        }

        public bool PortionDOWN
        {
            get { return _PortionDOWN; }
            set { _PortionDOWN = value; }
        }

        private bool _PortionUP;
        private bool _PortionDOWN;
        private bool _Portion;

        private Rectangle RectCut;

        /// <summary>
        /// The width is recomputed on every read from the current column widths plus the spanned
        /// columns. For example, span 3 at col 2 gives ColWidths[2]+[3]+[4].
        /// </summary>
        public override int Width
        {
            get
            {
                if (_Cells2Dim == null || _Col < 0 || _Col >= _Cells2Dim.ColWidths.Count)
                    return base.Width;
                base.Width = _Cells2Dim.ColWidths[this.Col];
                int col = this.ColSpan;
                while (col > 1)
                {
                    int pos = this.Col + col - 1;
                    col--;
                    // Spanned indexes are clamped to the last column, so a span past the page edge
                    // repeats the last width instead of throwing.
                    TCommon.RestrictInteger(ref pos, 0, _Cells2Dim.ColWidths.Count - 1);
                    base.Width += _Cells2Dim.ColWidths[pos];
                }
                return base.Width;
            }
            set { base.Width = value; }
        }

        public override int Height
        {
            get
            {
                if (_Cells2Dim == null || _Row < 0 || _Row >= _Cells2Dim.RowHeights.Count)
                    return base.Height;
                base.Height = _Cells2Dim.RowHeights[this.Row];
                int row = this.RowSpan;
                while (row > 1)
                {
                    int pos = this.Row + row - 1;
                    row--;
                    TCommon.RestrictInteger(ref pos, 0, _Cells2Dim.RowHeights.Count - 1);
                    base.Height += _Cells2Dim.RowHeights[pos];
                }
                return base.Height;
            }
            set { base.Height = value; }
        }
    }
}
