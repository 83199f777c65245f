/*
 * Writes an OLAP chart out as HTML or as a bitmap and places a legend beside it when the export
 * options ask for one. The HTML exporter wraps its output in a two-cell table only when a legend
 * with non-zero height exists. It saves that legend as a PNG in a folder named after the output
 * file and points an img tag at it. The image exporter widens the bitmap to fit the legend and
 * paints the legend to the right of the grid after the base export finishes. T_Legend presents a
 * legend as a fixed one-cell ICell carrying an image, and TPDFLegent takes its size from such an
 * image.
 */
namespace SydeMex.WinForms.GridChart
{
	using System;
	using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    internal class TExportToHTMLChart : TExportToHTMLBase
    {
        /// <summary>
        /// Legend built on the first read of IsNeedLegend and reused afterwards, so WriteLegend
        /// saves the same image whose height decided the table layout.
        /// </summary>
        private TExportLegend el;

        /// <summary>
        /// True only when ShowLegend is on and the legend has a non-zero height. The first read
        /// with the option on builds the legend from the chart's internal grid, so Grid must be a
        /// TOLAPChart or the cast throws InvalidCastException.
        /// </summary>
        private bool IsNeedLegend
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (!(OLAPExport.Options.ShowLegend))
                {
                    return false;
                }

                if (el == null)
                {
                    this.el = new TExportLegend(((TOLAPChart)this.Grid).ChartsInternalGrid, OLAPExport.Options);
                }
                
                return el.Height != 0;
                
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TExportToHTMLChart(TCustomOLAPControl AGrid, TOLAPExportBase OE) : base(AGrid, OE)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportPrefix()
        {
            base.ExportPrefix();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportSuffix()
        {
            base.ExportSuffix();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportPage(TPage APage)
        {
            base.ExportPage(APage);
        }

        // Таблица содержащая легенду и картинку
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WriteContainTableStart()
        {
            // Start, center and end are all gated on the same IsNeedLegend result, so either the
            // whole wrapper table is written or none of it is.
            if (IsNeedLegend)
            {
                this.WriteTextLine("<table border=\"0\" CELLSPACING=\"1\"  CELLPADDING=\"1\" >");
                this.WriteTextLine("<tr><td valign=\"top\">");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WriteContainTableCenter()
        {
            // Opens a second top-aligned cell beside the first and fills it with the legend image;
            // WriteContainTableEnd then closes the row and the outer table.
            if (IsNeedLegend)
            {
                this.WriteCloseTag("table");
                this.WriteTextLine("</td><td valign=\"top\">");
                this.WriteLegend();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WriteContainTableEnd()
        {
            if (IsNeedLegend)
            {
                this.WriteTextLine("</td></tr></table>");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void WriteLegend()
        {
            // Once IsNeedLegend returns true the cached legend is guaranteed to exist, which the
            // dereference of its Image below relies on.
            if (!(OLAPExport.Options.ShowLegend)) { return; }

            if (!IsNeedLegend) { return; }
            
            string LegendRelation = string.Empty;
            if (this.el.Image != null)
            {
                // The support folder is named after the output file without its extension: for
                // report.html in folder out, the name part is report and the folder is
                // out/report.files.
                FileInfo fe = new FileInfo(_FileName);

                int len = fe.Name.IndexOf(fe.Extension);
                string dn = string.Format("{0}.files", fe.Name.Remove(len));

                // Проверка на существование каталога, содержащего поддерживающие файлы
                if (!Directory.Exists(fe.DirectoryName + "/" + dn))
                {
                    Directory.CreateDirectory(fe.DirectoryName + "/" + dn);
                }

                // The src stays relative to the HTML file, so the picture resolves as long as the
                // page and its folder sit side by side.
                LegendRelation = string.Format("{0}/legend.png", dn);

                // FileMode.Create overwrites an earlier legend.png, and the finally block closes
                // the stream even when Save throws, releasing the file handle.
                FileStream fsLegend = null;

                try
                {
                    fsLegend = new FileStream(fe.DirectoryName + "/" + LegendRelation, FileMode.Create);
                    this.el.Image.Save(fsLegend, ImageFormat.Png);
                }
                finally
                {
                    if (fsLegend != null)
                    {
                        fsLegend.Close();
                    }
                }
            }
            this.WriteTag("img", " ", string.Format("src=\"{0}\" ", LegendRelation));
        }
    }

    /// <summary>
    /// A cell whose width and height are read from the wrapped cell's image rather than from
    /// layout, for example a T_Legend. The base receives no grid, row and column -1 and zero sizes;
    /// the cell and a fresh TCellView are then assigned directly.
    /// </summary>
    internal class TPDFLegent: TCell<TOLAPChart>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPDFLegent(TOLAPChart AGrid, TExportBase AExportBase, ICell ACell) : base(null, AExportBase, ACell, -1, -1, 0, 0) {
            _Cell = ACell; View = new TCellView();
        }				
								
        /// <summary>
        /// Image width, or 0 when the image is null. The wrapped cell must implement IImagable or
        /// the cast throws InvalidCastException. The setter discards assignments, so layout code
        /// cannot resize this cell.
        /// </summary>
        public override int Width {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (((SydeMex.Common.IImagable)_Cell).Image == null)
                {
                    return 0;
                }

                return ((SydeMex.Common.IImagable)_Cell).Image.Width;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Mirrors Width: image height or 0, with assignments ignored.
        /// </summary>
        public override int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (((SydeMex.Common.IImagable)_Cell).Image == null)
                {
                    return 0;
                }

                return ((SydeMex.Common.IImagable)_Cell).Image.Height;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
    }

    /// <summary>
    /// Класс необходим для создания легенды.
    /// </summary>
    internal class T_Legend : SydeMex.Common.IImagable, ICell
    {
        #region Fields (1) 

        /// <summary>
        /// Legend built once in the constructor from the chart's internal grid and the given export
        /// options.
        /// </summary>
        private TExportLegend _Legend;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Конструктор.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T_Legend(TOLAPChart AGrid, TExportOptions AExportOptions) 
        {
            _Legend = new TExportLegend(AGrid.ChartsInternalGrid, AExportOptions);
        }

        #endregion Constructors 

        /// <summary>
        /// Implemented explicitly, so the image is reachable only through an IImagable reference,
        /// which is how TPDFLegent reads it.
        /// </summary>
        Image SydeMex.Common.IImagable.Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Legend.Image;
            }
        }

        /// <summary>
        /// Fixed placement: the legend occupies a single cell at row 0, column 0 with a span of 1
        /// by 1.
        /// </summary>
        public int StartRow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }

        public int StartColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }

        public int RowSpan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 1;
            }
        }

        public int ColSpan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Empty text and description, the DataCell type and null CellSet and CubeActions leave the
        /// wrapper carrying nothing but its image; callers reading CellSet or CubeActions must
        /// handle null.
        /// </summary>
        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return string.Empty;
            }
        }

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return string.Empty;
            }
        }

        public ContentAlignment Alignment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ContentAlignment.TopLeft;
            }
        }

        public SydeMex.Common.TCellType CellType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SydeMex.Common.TCellType.DataCell;
            }
        }

        public TCellSet CellSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public List<TCubeAction> CubeActions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
    }

    internal class TExportToImageChart : TExportToImageBase
    {        
        /// <summary>
        /// Bitmap width taken by the grid alone (FullWidth + 1). ExportProcessing records it before
        /// the legend widens the bitmap, and DrawLegend places the legend 2 px to the right of it.
        /// </summary>
        private int gridonlywidth;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TExportToImageChart(TCustomOLAPControl AGrid, TOLAPExportBase OE)
            : base(AGrid, OE)
        {
            // The legend is created only when ShowLegend is on; a null legend is what DrawLegend
            // and ExportProcessing test for.
            if (OE.Options.ShowLegend)
            {
                _Legend = new TExportLegend(GetGrid.ChartsInternalGrid, OE.Options);
            }
        }
		
        private TOLAPChart GetGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((TOLAPChart)OLAPGrid);
            }
        }

        private TExportLegend _Legend;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLegend(Graphics g)
        {
            // Null when the option was off or when ExportProcessing dropped a legend of zero
            // height.
            if (_Legend == null) { return; }
            
            Point pt = Point.Empty;
            pt.X = this.gridonlywidth + 2;
            pt.Y = 2;
            
            g.DrawImage(_Legend.Image, pt);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportProcessing()
        {
            int nWidth = this.Cells2Dim.FullWidth + 1; // output bitmap width
            int nHeight = this.Cells2Dim.FullHeight + 1; // output bitmap Height

            // Example: FullWidth 399, FullHeight 199 and a legend of 120 by 300 give a grid-only
            // width of 400, a bitmap width of 400 + 124 = 524 and a height of max(200, 304) = 304.
            // The extra 4 leaves a 2 px margin on each side of the legend.
            gridonlywidth = nWidth;

            // A zero-height legend is discarded here, so neither the size below nor DrawLegend
            // accounts for it.
            if (_Legend != null && _Legend.Height == 0)
            {
                _Legend = null;
            }

            if (_Legend != null)
            {
                nWidth += (_Legend.Width + 4);
                nHeight = System.Math.Max(nHeight, _Legend.Height + 4);
            }
            
            // The bitmap and graphics created here are the surface that cell drawing and
            // DrawLegend paint on, using the pixel format from the image options.
            _bitmap = new Bitmap(nWidth, nHeight, OLAPExport.OptionsImage.PixelFormat);
            graphics = Graphics.FromImage(_bitmap);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportPrefix()
        {
            base.ExportPrefix();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportSuffix()
        {
            base.ExportSuffix();
            
            // Drawn after base.ExportSuffix, on top of whatever it painted, at the grid width
            // ExportProcessing stored.
            DrawLegend(graphics);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportCell(TCell ACell)
        {
            
            TCellView CVCell = ACell.View;
            // Empty cells and cells without a view draw nothing, not even a background.
            if (!ACell.Empty)
            {
                if (CVCell == null)
                {
                    return;
                }

                // Position comes from cumulative row and column offsets indexed by the cell's row
                // and column. They overwrite Top and Left before Bounds is read.
                ACell.Top = Cells2Dim.RowCumul[ACell.Row];
                ACell.Left = Cells2Dim.ColCumul[ACell.Col];
                Rectangle rect = ACell.Bounds;

                // The text rectangle sits 1 px inside the bounds on every side, while the
                // background still fills the full Bounds.
                rect.Inflate(-1, -1);

                var cell = ACell.Cell;
                
                if (cell != null && cell.CellType == SydeMex.Common.TCellType.MemberCell)
                {
                    // Member cells shift by the Indent option times their indent level. For
                    // example, Indent 12 and level 3 move the text 36 px right and narrow it by 36
                    // px.
                    int newWidth = 0;
                    // сдвиг на отступ
                    int width = OLAPExport.OptionsImage.Indent;
                    
                    for (int i = 0; i < ((IMemberCell)cell).Indent; i++)
                    {
                        newWidth += width;
                    }
                    
                    rect.X += newWidth;
                    rect.Width -= newWidth;
                }

                // An image cell gets its picture at natural size, 1 px in from the top-left
                // corner, neither scaled nor clipped to the cell, and no text. Other cells get
                // text.
                SydeMex.Common.IImagable cellImage = ACell.Cell as SydeMex.Common.IImagable;
                if (cellImage != null && cellImage.Image != null)
                {
                    Rectangle picrect = ACell.Bounds;
                    picrect.X += 1;
                    picrect.Y += 1;
                    picrect.Width = cellImage.Image.Width;
                    picrect.Height = cellImage.Image.Height;

                    DrawBackGround(CVCell, graphics, ACell.Bounds);
                    graphics.DrawImage(cellImage.Image, picrect);
                }
                else
                {
                    DrawBackGround(CVCell, graphics, ACell.Bounds);
                    DrawText(graphics, ACell.Text, CVCell.Font, CVCell.ForeColor, rect, CVCell.StringFormat);
                }
            }
        }
    }
}
