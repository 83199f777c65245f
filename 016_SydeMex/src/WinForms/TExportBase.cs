using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Base of the exporters: lays the control's cells out into a grid of export cells
    /// (Cells2Dim), composes it into pages and hands pages, rows and cells to the format writer.
    /// </summary>
    internal class TExportBase : Control, IDisposable
    {
        TCustomOLAPControl _Grid;
        ICellSet _CellSet;
        TCells2Dim _Cells2Dim;
        private TOLAPExportBase _OLAPExport;
        Graphics _Graphics;
        Bitmap _GraphicsBitmap;

        protected Stream _stream;

        private TComposition _composition;
        private bool _ItsMultiPageExport;
        protected List<Stream> _ListStreams;

        #region Miscellaneous

        /// <summary>
        /// Only level and member cells are indented. An arg of 0 means the PDF indent option is
        /// used. For example, an indent level of 2 times 10 gives 20.
        /// </summary>
        protected virtual int GetIndentFor(TCell ACell, int arg = 0)
        {
            if (ACell.Cell != null && (ACell.Cell.CellType == TCellType.ctLevel || ACell.Cell.CellType == TCellType.ctMember))
            {
                if (arg == 0)
                    arg = OLAPExport.OptionsPDF.Indent;
                int Ind = IndentOfCell(ACell.Cell) * arg;
                Ind = Convert.ToInt32(TExportCommon.UnitsToDot(Ind, TMeasureUnits.muDot));
                return Ind;
            }
            return 0;
        }

        /// <summary>
        /// The nesting level of a member cell; other cells are not indented.
        /// </summary>
        internal static int IndentOfCell(ICell ACell)
        {
            IMemberCell mc = ACell as IMemberCell;
            return mc == null ? 0 : mc.Indent;
        }
        #endregion

        /// <summary>
        /// Rows and columns that the control hides (such as empty ones) are left out of the
        /// export.
        /// </summary>
        internal bool IsRowVisible(int ARow)
        {
            return Grid.CellSet.IsRowVisible(ARow);
        }

        internal bool IsColumnVisible(int AColumn)
        {
            return Grid.CellSet.IsColumnVisible(AColumn);
        }

        #region Properties
        public TMeasureUnits Units = TMeasureUnits.muDot;
        internal GraphicsUnit _GraphicsUnit = GraphicsUnit.Display;

        internal TCustomOLAPControl Grid
        {
            get { return _Grid; }
        }

        internal TOLAPControlGeneral OLAPGrid
        {
            get { return _Grid as TOLAPControlGeneral; }
        }

        /// <summary>
        /// The cells exported: the control's own cells unless another cell set (a legend or a
        /// table) is put in their place.
        /// </summary>
        internal ICellSet CellSet
        {
            get { return _CellSet; }
            set { _CellSet = value; }
        }

        internal TCells2Dim Cells2Dim
        {
            get { return _Cells2Dim; }
        }

        public Encoding Encoding
        {
            get
            {
                if (_OLAPExport != null)
                    return _OLAPExport.Encoding;
                // Without an export object, UTF-8 is used.
                return System.Text.Encoding.UTF8;
            }
        }

        internal TExportOptions Options
        {
            get { return _OLAPExport.Options; }
        }

        public TOLAPExportBase OLAPExport
        {
            get { return _OLAPExport; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Init creates a placeholder composition. ExportBegin replaces it for each export.
        /// </summary>
        private TExportBase()
            : base()
        {
            Init();
        }

        public TExportBase(TCustomOLAPControl AGrid, TOLAPExportBase AOLAPExport)
            : this()
        {
            _Grid = AGrid;
            _CellSet = AGrid.CellSetInterface;
            _OLAPExport = AOLAPExport;
        }
        #endregion

        internal void Init()
        {
            _composition = new TComposition(this);
        }

        #region MeasureString

        internal virtual Size MeasureString(TCell ACell, int AWidth)
        {
            return MeasureString(ACell.Text, ACell.View.Font, AWidth);
        }

        internal virtual Size MeasureString(string AText, Font AFont, int AWidth)
        {
            // A single Graphics is created lazily and reused. PageUnit is reapplied on every call
            // because _GraphicsUnit can change between calls.
            if (_Graphics == null)
            {
                _GraphicsBitmap = new Bitmap(1, 1);
                _Graphics = Graphics.FromImage(_GraphicsBitmap);
            }
            _Graphics.PageUnit = _GraphicsUnit;
            // ToSize truncates, so a width of 10.7 counts as 10.
            return _Graphics.MeasureString(AText, AFont, AWidth).ToSize();
        }

        internal virtual Size MeasureString(TCell tCell)
        {
            return this.MeasureString(tCell, Int32.MaxValue);
        }
        #endregion

        #region ExportTo

        public virtual void ExportTo(string AFileName)
        {
            FileStream S = null;
            try
            {
                S = new FileStream(AFileName, FileMode.Create);
                ExportTo(S);
            }
            finally
            {
                if (S != null)
                    S.Close();
            }
        }

        public virtual void ExportTo(Stream AStream)
        {
            this._stream = AStream;
            this.Export();
        }
        #endregion

        internal TComposition Composition
        {
            get { return _composition; }
            set { _composition = value; }
        }

        #region Export Progress

        internal virtual void ExportBegin()
        {
            _Cells2Dim = InitMiniGrid(Options, Options.Selection, Point.Empty);
            _composition = new TComposition(this);
            Composition.OnChanged += new TEventGlyphChanged(composition_OnChanged);
            // Updates stay open until ExportEnd, which exports the composition before calling
            // EndUpdate.
            Composition.BeginUpdate();
            // Only PDF (and printing, which lays out PDF pages) honours the page break mode. Every
            // other format is composed as a single page.
            if (this is TExportToPDF)
            {
                switch (Options.PageBreakeMode)
                {
                    case TPageBreakMode.pbColumns:
                        Composition.Compositor = new TCompPagesInLine(Composition);
                        break;
                    case TPageBreakMode.pbRows:
                        Composition.Compositor = new TCompPagesInCols(Composition);
                        break;
                    default:
                        Composition.Compositor = new TCompOncePage(Composition);
                        break;
                }
            }
            else
                Composition.Compositor = new TCompOncePage(Composition);
            Composition.Compose();
        }

        internal void ExportEnd()
        {
            Export(Composition);
            Composition.EndUpdate();
        }

        internal virtual void ExportProcessing()
        { }
        #endregion

        #region Export

        /// <summary>
        /// Paging is switched off only when the export asks to ignore it and the grid actually
        /// pages, and the flag makes sure only that case is switched back on.
        /// </summary>
        internal virtual void Export()
        {
            bool IsWasPaging = false;
            if (OLAPExport.IgnoreGridPaging && Grid.AllowPaging)
            {
                Grid.AllowPaging = false;
                Grid.CellSet.Rebuild();
                IsWasPaging = true;
            }
            // The order matters: ExportBegin builds Cells2Dim and the composition that the
            // prefix, processing and end steps all read.
            ExportBegin();
            ExportPrefix();
            ExportProcessing();
            ExportEnd();
            ExportSuffix();
            if (IsWasPaging)
            {
                Grid.AllowPaging = true;
                Grid.CellSet.Rebuild();
            }
        }

        public bool ItsMultiPageExport
        {
            get { return _ItsMultiPageExport; }
            protected set { _ItsMultiPageExport = value; }
        }

        public virtual List<Stream> ExportTo(TCells2Dim ACells2Dim, TComposition AComposition)
        {
            // Each call starts a new list, and the export steps add their output streams to it.
            _ListStreams = new List<Stream>();
            ExportOnReadyData(ACells2Dim, AComposition);
            return _ListStreams;
        }

        /// <summary>
        /// This skips ExportBegin and uses the given cells and composition as they are. It also
        /// marks the export as multi-page.
        /// </summary>
        protected void ExportOnReadyData(TCells2Dim ACells2Dim, TComposition AComposition)
        {
            _ItsMultiPageExport = true;
            _Cells2Dim = ACells2Dim;
            _composition = AComposition;
            ExportPrefix();
            ExportProcessing();
            ExportEnd();
            ExportSuffix();
        }

        internal virtual void ExportPrefix()
        { }

        internal virtual void ExportSuffix()
        { }

        internal virtual void Export(TComposition AComposition)
        { }

        internal virtual void ExportPage(TPage APage)
        { }

        internal virtual void ExportRow(TRow ARow)
        { }

        internal virtual void ExportCell(TCell ACell)
        { }
        #endregion

        #region Cells2Dim

        /// <summary>
        /// Export cells are made by the control's instance factory, so each control gets its own
        /// kind of cell; a control without one gets plain cells.
        /// </summary>
        TCell NewCell(TCells2Dim ACells2Dim, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
        {
            if (OLAPGrid != null)
                return OLAPGrid.InstanceFabrica.GetCell(ACells2Dim, this, ACell, ACol, ARow, ADeltaX, ADeltaY);
            return new TCell(ACells2Dim, this, ACell, ACol, ARow, ADeltaX, ADeltaY);
        }

        TCell NewCell(TCells2Dim ACells2Dim, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect)
        {
            if (OLAPGrid != null)
                return OLAPGrid.InstanceFabrica.GetCell(ACells2Dim, this, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect);
            return new TCell(ACells2Dim, this, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect);
        }

        /// <summary>
        /// At least one location must be passed, because ALocation[0] is read unconditionally. A
        /// second location, if given, sets MainFixed.
        /// </summary>
        internal TCells2Dim InitMiniGrid(TExportOptions eo, Rectangle ARect, params Point[] ALocation)
        {
            TCells2Dim result = new TCells2Dim();
            OLAPExport.ICells.setCellSet(CellSet);
            result.LocationMain = ALocation[0];
            if (ALocation.Length > 1)
                result.MainFixed = ALocation[1];
            Rectangle rect;
            int Cols = CellSet.ColumnCount,
                Rows = CellSet.RowCount;
            if (ARect != Rectangle.Empty)
            {
                // The selection is clamped into the scrollable area.
                rect = ARect;
                int iValue;
                iValue = rect.X;
                TCommon.RestrictInteger(ref iValue, CellSet.FixedColumns, CellSet.ColumnCount);
                rect.X = iValue;
                iValue = rect.Y;
                TCommon.RestrictInteger(ref iValue, CellSet.FixedRows, CellSet.RowCount);
                rect.Y = iValue;
                iValue = rect.Width;
                TCommon.RestrictInteger(ref iValue, 0, CellSet.ColumnCount - CellSet.FixedColumns);
                rect.Width = iValue;
                iValue = rect.Height;
                TCommon.RestrictInteger(ref iValue, 0, CellSet.RowCount - CellSet.FixedRows);
                rect.Height = iValue;
                Cols = rect.Width + CellSet.FixedColumns;
                Rows = rect.Height + CellSet.FixedRows;
            }
            else
            {
                rect = new Rectangle(CellSet.FixedColumns, CellSet.FixedRows,
                    CellSet.ColumnCount, CellSet.RowCount);
                rect.Width = rect.Width - CellSet.FixedColumns;
                rect.Height = rect.Height - CellSet.FixedRows;
            }

            // When captions are not printed, the fixed columns and rows are dropped from the size
            // arrays and from the cell offset below.
            if (eo.PrintRowCaptions == false)
            {
                Cols -= CellSet.FixedColumns;
            }
            if (eo.PrintColCaptions == false)
            {
                Rows -= CellSet.FixedRows;
            }
            result.ColWidths = new TIntArray(Cols);
            result.RowHeights = new TIntArray(Rows);

            // These starting sizes are minimums. InitCellsSize only ever raises them.
            for (int i = 0; i < Cols; i++)
            {
                result.ColWidths.Add(eo.DefaultCellWidth > 0 ? eo.DefaultCellWidth : TExportOptions.DefaultWidth);
            }

            for (int i = 0; i < Rows; i++)
            {
                result.RowHeights.Add(eo.DefaultCellHeight > 0 ? eo.DefaultCellHeight : TExportOptions.DefaultHeigth);
            }

            TCells1Dim cells;
            Point cp = new Point(rect.X - CellSet.FixedColumns, rect.Y - CellSet.FixedRows);
            if (!eo.PrintRowCaptions)
            {
                cp.X += CellSet.FixedColumns;
            }

            if (!eo.PrintColCaptions)
            {
                cp.Y += CellSet.FixedRows;
            }

            Rectangle r;
            // Caption columns are added before the data columns, so result column indexes run
            // fixed-first in the same order as ColWidths.
            if (eo.PrintRowCaptions)
            {
                r = new Rectangle(0, rect.Top, CellSet.FixedColumns, rect.Height);
                for (Int32 iCol = 0; iCol < CellSet.FixedColumns; iCol++)
                {
                    cells = new TCells1Dim();
                    if (eo.PrintColCaptions)
                    {
                        for (Int32 iRow = 0; iRow < CellSet.FixedRows; iRow++)
                        {
                            cells.Add(NewCell(result, CellSet.Cells(iCol, iRow), iCol, iRow, 0, 0));
                        }
                    }
                    for (Int32 iRow = rect.Top; iRow < rect.Bottom; iRow++)
                    {
                        cells.Add(NewCell(result, CellSet.Cells(iCol, iRow), iCol, iRow, 0, cp.Y, r));
                    }
                    result.Add(cells);
                }
            }

            Rectangle restrict = new Rectangle(rect.Left, 0, rect.Width, CellSet.FixedRows);
            for (Int32 iCol = rect.Left; iCol < rect.Right; iCol++)
            {
                cells = new TCells1Dim();
                if (eo.PrintColCaptions)
                {
                    for (Int32 iRow = 0; iRow < CellSet.FixedRows; iRow++)
                    {
                        cells.Add(NewCell(result, CellSet.Cells(iCol, iRow), iCol, iRow, cp.X, 0, restrict));
                    }
                }
                for (Int32 iRow = rect.Top; iRow < rect.Bottom; iRow++)
                {
                    cells.Add(NewCell(result, CellSet.Cells(iCol, iRow), iCol, iRow, cp.X, cp.Y));
                }
                result.Add(cells);
            }

            InitCellsSize(result);
            MaximazeCellsSize(ALocation[0], result, false);
            InitCumulData(result);
            return result;
        }

        /// <summary>
        /// This does nothing when ACells is the main grid or no main grid exists. With BigToSmall,
        /// ACells takes the larger sizes from the main grid. Otherwise the main grid grows to fit
        /// ACells. Indexes past MainFixed are shifted by ALoc, while fixed indexes map directly.
        /// </summary>
        internal void MaximazeCellsSize(Point ALoc, TCells2Dim ACells, bool BigToSmall)
        {
            if (!object.ReferenceEquals(ACells, Cells2Dim) && Cells2Dim != null)
            {
                int iIndex;
                for (Int32 iCol = 0; iCol < ACells.ColCount; iCol++)
                    for (Int32 iRow = 0; iRow < ACells.RowCount; iRow++)
                        if (BigToSmall)
                        {
                            iIndex = iCol > ACells.MainFixed.X ? ALoc.X : 0;
                            ACells.ColWidths[iCol] = Math.Max(ACells.ColWidths[iCol], Cells2Dim.ColWidths[iCol + iIndex]);
                            iIndex = iRow > ACells.MainFixed.Y ? ALoc.Y : 0;
                            ACells.RowHeights[iRow] = Math.Max(ACells.RowHeights[iRow], Cells2Dim.RowHeights[iRow + iIndex]);
                            TCell tCell = ACells.Cell(iCol, iRow);
                            tCell.Height = tCell.Height;
                        }
                        else
                        {
                            ACells.LocationMain = ALoc;
                            if (iCol > ACells.MainFixed.X)
                                Cells2Dim.ColWidths[iCol + ALoc.X] = Math.Max(Cells2Dim.ColWidths[iCol + ALoc.X], ACells.ColWidths[iCol]);
                            else
                                Cells2Dim.ColWidths[iCol] = Math.Max(Cells2Dim.ColWidths[iCol], ACells.ColWidths[iCol]);
                            if (iRow > ACells.MainFixed.Y)
                                Cells2Dim.RowHeights[iRow + ALoc.Y] = Math.Max(Cells2Dim.RowHeights[iRow + ALoc.Y], ACells.RowHeights[iRow]);
                            else
                                Cells2Dim.RowHeights[iRow] = Math.Max(Cells2Dim.RowHeights[iRow], ACells.RowHeights[iRow]);
                        }
            }
        }

        void InitCellsSize(TCells2Dim ACells2Dim)
        {
            // This reads the image indent option, whatever the target format.
            int Ind = OLAPExport.OptionsImage.Indent;
            for (int iCol = 0; iCol < ACells2Dim.ColCount; iCol++)
            {
                Int32 iMaxWidth = 0;
                for (Int32 iRow = 0; iRow < ACells2Dim.RowCount; iRow++)
                {
                    TCell cell = ACells2Dim.Cell(iCol, iRow);

                    if (cell.ColSpan == 1)
                    {
                        // The width is the text width plus the indent plus 6 of padding.
                        ACells2Dim.ColWidths[iCol] = Math.Max(ACells2Dim.ColWidths[iCol], cell.BestWidthText + cell.IndentVal * Ind + 6);
                    }
                    if (cell.ColSpan == 1)
                        iMaxWidth = Math.Max(iMaxWidth, cell.IndentVal * Ind + cell.BestWidthText + 6);
                }
                ACells2Dim.ColWidths[iCol] = Math.Max(ACells2Dim.ColWidths[iCol], iMaxWidth);
            }

            for (int iCol = 0; iCol < ACells2Dim.ColCount; iCol++)
                for (int iRow = 0; iRow < ACells2Dim.RowCount; iRow++)
                {
                    TCell cell = ACells2Dim.Cell(iCol, iRow);
                    if (!cell.Empty)
                    {
                        // The measuring width leaves 4 for padding and the indent, and is never
                        // below 8, so very narrow columns still wrap sensibly.
                        int AWidth = cell.Width;
                        AWidth -= 4;
                        AWidth -= cell.IndentVal * Ind;
                        AWidth = Math.Max(AWidth, 8);
                        Size size = MeasureString(cell, AWidth);
                        if (cell.Image != null)
                            size.Height = Math.Max(size.Height, cell.Image.Height);
                        if (cell.RowSpan == 1)
                        {
                            ACells2Dim.RowHeights[iRow] = Math.Max(ACells2Dim.RowHeights[iRow], size.Height + 6);
                        }
                        else
                        {
                            // A spanned cell's height is split evenly, with 3 of padding per row.
                            int height = size.Height / cell.RowSpan;
                            for (int i = iRow; i < iRow + cell.RowSpan; i++)
                            {
                                ACells2Dim.RowHeights[i] = Math.Max(ACells2Dim.RowHeights[i], height + 3);
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Each cumulative array holds the start offset of every column or row plus a trailing
        /// total, so it has Count + 1 entries. For example, widths 32 and 40 give 0, 32, 72.
        /// </summary>
        internal void InitCumulData(TCells2Dim ACells2Dim)
        {
            ACells2Dim.ColCumul = new TIntArray(ACells2Dim.ColWidths.Count + 1);
            ACells2Dim.RowCumul = new TIntArray(ACells2Dim.RowHeights.Count + 1);

            int i = 0;
            for (int iCol = 0; iCol < ACells2Dim.ColWidths.Count; iCol++)
            {
                ACells2Dim.ColCumul.Add(i);
                i += ACells2Dim.ColWidths[iCol];
            }
            ACells2Dim.ColCumul.Add(i);

            i = 0;
            for (int iRow = 0; iRow < ACells2Dim.RowHeights.Count; iRow++)
            {
                ACells2Dim.RowCumul.Add(i);
                i += ACells2Dim.RowHeights[iRow];
            }
            ACells2Dim.RowCumul.Add(i);
        }
        #endregion

        protected virtual void composition_OnChanged(object sender, TEventGlyphChangedArgs e)
        {
        }

        /// <summary>
        /// This hides Control.Dispose rather than overriding it, so it runs only when called
        /// through this type.
        /// </summary>
        public new void Dispose()
        {
            _Grid = null;
            _CellSet = null;
            if (_Graphics != null)
            {
                _Graphics.Dispose();
                _GraphicsBitmap.Dispose();
                _Graphics = null;
            }
            base.Dispose();
        }

        internal int MeasureReqWidth(TCell ACell, bool AWordWrap)
        {
            String s = ACell.Text;

            SizeF sizef = MeasureString(ACell);

            if (!AWordWrap)
            {
                return (int)sizef.Width;
            }

            float sz = 5;

            // Words are split on single spaces only. A text with no spaces counts as one word and
            // is never narrowed.
            String[] scan = s.Split(' ');

            int MaxWidth = 0;
            if (scan.Length == 1)
            {
                MaxWidth = Math.Max(MaxWidth, (int)sizef.Width);
            }
            else
            {
                for (int i = 0; i < scan.Length; i++)
                {
                    var size = MeasureString(scan[i], ACell.View.Font, int.MaxValue);
                    MaxWidth = Math.Max(MaxWidth, size.Width);
                }
            }

            // Word wrap aims at a box about five times wider than tall, then is kept no narrower
            // than the widest word.
            var ratio = (sizef.Width / sizef.Height);

            int w = MaxWidth;
            if ((ratio > sz) && (scan.Length > 1))
            {
                w = Convert.ToInt32(Math.Sqrt(sz * sizef.Width * sizef.Height));
            }
            w = Math.Max(MaxWidth, w);
            return w;
        }

        /// <summary>
        /// A text such as "2 of 3": the page number format gets the page number as {0} and the
        /// page count as {1}.
        /// </summary>
        protected string TextPageNumber(TPage APage)
        {
            return String.Format(OLAPExport.OptionsPDF.PageNumber.Text, Composition.IndexOf(APage) + 1, Composition.ItemsCount);
        }

        protected string TextPageTitle()
        {
            return OLAPExport.OptionsPDF.Header.Text;
        }
    }
}
