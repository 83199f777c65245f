/*
 * Wraps one grid cell for export: it places the cell in a page's cell grid with its coordinates
 * shifted by a delta, picks a view style from the export options, and measures its text. The first
 * constructor takes the whole cell. The second clips the cell to a page rectangle and marks it as
 * a portion cut at its start or end. Both constructors then call Init. Width and Height are not
 * stored; each read adds up the column widths or row heights of the shared TCells2Dim over the
 * cell's span.
 */
using System.Windows.Forms;
using System.Drawing;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    internal class TCell : TGlyph
    {
        private ICell _Cell;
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
        /// Fills _Cell only at the origin of RectCut, which is the clipped origin for a portion. A
        /// position covered by a merged cell stays empty with span 1. For example, a cell starting
        /// at column 3, visited at column 4, stays empty.
        /// </summary>
        private void Init(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
        {
            _Cell = null;
			_Col = ACol - ADeltaX;
			_Row = ARow - ADeltaY;
			_ColSpan = 1;
			_RowSpan = 1;

			if (ACell == null)
                return;
			if (RectCut.X != ACol || RectCut.Y != ARow)
				return;
			_Cell = ACell;

			// The markers show that the cell continues before or after this page.
			string textbefore = PortionUP ? "<" : "";
			string textafter = PortionDOWN ? ">" : "";
			
			if ( Portion ) {
				_ColSpan = RectCut.Width;
				_RowSpan = RectCut.Height;
				_Col = RectCut.X - ADeltaX;
				_Row = RectCut.Y - ADeltaY;
			}
			else {
				_ColSpan = ACell.ColSpan;
				_RowSpan = ACell.RowSpan;
			}
            View = GetStandard(ACell, A.Options);

			// When TCommon.InLine places both the start column and the start row between the fixed
			// count and three past it, the text is blanked to a single space.
			if ( TCommon.InLine( ACell.StartColumn, _Cell.CellSet.FixedColumns, _Cell.CellSet.FixedColumns+3) &&
				TCommon.InLine(ACell.StartRow, _Cell.CellSet.FixedRows, _Cell.CellSet.FixedRows+3) )
			{
				View.Text = @" ";
			}
			else {
				View.Text = GetText(_Cell, A.OLAPGrid);
				// The export handler may change View. If it changes the font and the export is to
				// PDF, the new font is registered with the document.
				if ( A.OLAPExport.PresentEventExportCell ) {
					var OldFont = View.Font;
					A.OLAPExport.ExportCell( this, View );
					if ( OldFont != View.Font )
					{
                        if (ExportMain is TExportToPDF PDF)
                            PDF.AddFontToPDFdoc(View.Font);
                    }
				}
				// Text reads View.Text, so any text set by the handler is kept inside the markers.
				View.Text = textbefore + Text + textafter;
			}

			// The second argument is true for every cell type except data cells.
			BestWidthText = A.MeasureReqWidth( this, !(_Cell.CellType == TCellType.ctData) );
			IndentVal = 0;
            if (ACell.CellType == TCellType.ctMember)
                IndentVal = ((IMemberCell)ACell).Indent;
			A.OLAPExport.ChangeCellWidth(this);
        }

        /// <summary>
        /// Group is tested before total, so a member cell that is both gets the group view. Unknown
        /// cell types fall back to the member view.
        /// </summary>
        internal static TCellView GetStandard(ICell ACell, TExportOptions AOptions)
        {
            switch (ACell.CellType)
            {
                case TCellType.ctMember: {
                    IMemberCell C = ACell as IMemberCell;
                    if ( C.IsGroup ) {
                        return AOptions.CellGroupView.Clone();
                    }
                    else if ( C.IsTotal ) {
                        return AOptions.CellMemberTotalView.Clone();
                    }
                    return AOptions.CellMemberView.Clone();
                }
                case TCellType.ctData: {
                    IDataCell C = ACell as IDataCell;
                    if ( C.IsTotal ) {
                        return AOptions.CellDataTotalView.Clone();
                    }
                    return AOptions.CellDataView.Clone();
                }
                case TCellType.ctLevel: {
                    return AOptions.CellCaptionView.Clone();
                }
				default: return AOptions.CellMemberView.Clone();
            }
        }

        internal static string GetText(ICell ACell, TOLAPGridGeneric AGrid)
        {
            return ACell.Value;
		}
		
        /// <summary>
        /// The whole-cell form: Portion is false and RectCut covers the cell's full paged span.
        /// </summary>
        public TCell( TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY ) : base( A )
		{
			_Cells2Dim = ACells2Dim == null ? A.Cells2Dim : ACells2Dim;
			Portion   = false;
			RectCut = new Rectangle(ACell.PagedStartColumn, ACell.PagedStartRow,ACell.ColSpan, ACell.RowSpan );
            Init(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY);
		}

		/// <summary>
		/// Example: ARect covers columns 5 to 9, and a data cell starts at column 3 with span 4.
		/// The intersect starts at column 5 and is 2 wide, so Portion is set. PortionUP is true
		/// because 3 &lt; 5. PortionDOWN is false because 3 + 3 = 6 &lt; 10.
		/// </summary>
		public TCell( TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect) : base(A)
		{
			_Cells2Dim = ACells2Dim == null ? A.Cells2Dim : ACells2Dim;
			_PortionDOWN = false;
			_PortionUP = false;
			RectCut = new Rectangle(ACell.PagedStartColumn, ACell.PagedStartRow, ACell.ColSpan, ACell.RowSpan);
			if ( ACell.CellType != TCellType.ctLevel ) {
				_Col = ACol - ADeltaX;
				_Row = ARow - ADeltaY;
				Rectangle intersect = Rectangle.Intersect(ARect, RectCut);
				Portion = !intersect.IsEmpty;
				Portion = Portion && (intersect != RectCut);
				// A cell left of the fixed columns is a row header, so its cut is measured against
				// rows. Every other cell is measured against columns.
				if ( ACell.PagedStartColumn < ACell.CellSet.FixedColumns ) {
					PortionUP = ACell.PagedStartRow < ARect.Top;
					PortionDOWN = ((ACell.PagedStartRow + (ACell.RowSpan - 1)) >= ARect.Bottom);
				}
				else {
					PortionUP = ACell.PagedStartColumn < ARect.Left;
					PortionDOWN = ((ACell.PagedStartColumn + (ACell.ColSpan - 1)) >= ARect.Right);
				}
				if ( Portion ) {
					RectCut = intersect;
				}
				// A clipped cell counts as a portion only if it is cut at its start or its end.
				Portion = Portion && (PortionUP || PortionDOWN);
			}
			else {
				Portion = false;
			}
			Init(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY);
		}


		public bool Portion
		{
			get
			{
				return _Portion;
			}
			set
			{
				_Portion = value;
			}
		}

		public bool PortionUP
		{
			get
			{
				return _PortionUP;
			}
			set
			{
				_PortionUP = value;
			}
		}
		public bool PortionDOWN
		{
			get
			{
				return _PortionDOWN;
			}
			set
			{
				_PortionDOWN = value;
			}
		}

		private bool _PortionUP;
		private bool _PortionDOWN;
		private bool _Portion;

		/// <summary>
		/// Holds grid column and row indexes, not pixels.
		/// </summary>
		private Rectangle RectCut;

        /// <summary>
        /// Writes the first column's width, then adds each further spanned column, with its index
        /// clamped to the last column. Example: Col 2 with ColSpan 3 gives widths[2] + widths[4] +
        /// widths[3].
        /// </summary>
        public new int Width {
            get
            {
                this.Width = _Cells2Dim.ColWidths[this.Col];
                int col = this.ColSpan;
                while ( col > 1 )
                {
                    int pos = this.Col + col - 1;
                    col--;
                    TCommon.RestrictInteger( ref pos, 0, _Cells2Dim.ColWidths.Count - 1 );
                    base.Width += _Cells2Dim.ColWidths[pos];
                }
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        /// <summary>
        /// Works like Width, using row heights over RowSpan with indexes clamped to the last row.
        /// </summary>
        public new int Height {
            get
            {
                this.Height = _Cells2Dim.RowHeights[this.Row];
                int row = this.RowSpan;
                while ( row > 1 )
                {
                    int pos = this.Row + row - 1;
                    row--;
                    TCommon.RestrictInteger( ref pos, 0, _Cells2Dim.RowHeights.Count - 1 );
                    base.Height += _Cells2Dim.RowHeights[pos];
                }
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }
    }
}
