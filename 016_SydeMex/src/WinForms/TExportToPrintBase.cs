using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using SydeMex.Common;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Printing and print preview: the slice is laid out on PDF pages as for the PDF export, and
    /// each printed page draws the elements of one of those pages, scaled to the paper.
    /// </summary>
    internal class TExportToPrintBase : TExportToPDF
    {
        /// <summary>
        /// Paper units per PDF point; -1 until the first page is printed.
        /// </summary>
        protected float _Magnification = -1f;
        protected int _PageCount;
        protected int _PageCurrent;
        protected int printwidth;
        protected int printheight;

        public TExportToPrintBase(TCustomOLAPControl AGrid, TOLAPExportBase AOLAPExport)
            : base(AGrid, AOLAPExport)
        {
        }

        /// <summary>
        /// The number of pages laid out by the last Export.
        /// </summary>
        internal int CountPage
        {
            get { return Composition.ItemsCount; }
        }

        /// <summary>
        /// Lays the pages out without writing a file.
        /// </summary>
        internal override void Export()
        {
            InitPDF();
            base.Export();
        }

        internal override void ExportBegin()
        {
            if (PDFdoc == null)
                InitPDF();
            base.ExportBegin();
        }

        TConditionalFormat ConditionalFormatOfGrid
        {
            get { return OLAPToVM_AxisConverter.GetConditionalFormat(Grid); }
        }

        /// <summary>
        /// Conditional formats of printed cells take their ranges from the exported cells, as in
        /// the export itself.
        /// </summary>
        internal void OnExportPrefixHandler()
        {
            TConditionalFormat cf = ConditionalFormatOfGrid;
            TInternalGrid ig = OLAPToVM_AxisConverter.GetSliceGrid(Grid);
            if (cf != null && cf.ShowExport && ig != null)
                ig.OIColorer.MaxMinFromExport(Cells2Dim);
        }

        /// <summary>
        /// After the last page the grid's own conditional-format ranges come back.
        /// </summary>
        internal void OnPrintPageEvent(TPrintDocumentOnly ADoc, PrintPageEventArgs Appea)
        {
            if (Appea.HasMorePages)
                return;
            TConditionalFormat cf = ConditionalFormatOfGrid;
            TInternalGrid ig = OLAPToVM_AxisConverter.GetSliceGrid(Grid);
            if (cf != null && cf.ShowExport && ig != null)
                ig.OIColorer.MaxMinFroGridReset();
        }

        /// <summary>
        /// The paper rectangle of a text line.
        /// </summary>
        internal Rectangle TE2GDI(TPDFText AText)
        {
            Rectangle r = AText.RectangleGDI;
            return new Rectangle((int)(r.X * _Magnification), (int)(r.Y * _Magnification), (int)(r.Width * _Magnification) + 1, (int)(r.Height * _Magnification) + 1);
        }

        /// <summary>
        /// The font of a text format at paper scale.
        /// </summary>
        internal Font TE2GDI(ISettingsText ASettings)
        {
            Font f = ASettings.Font;
            return new Font(f.FontFamily, f.SizeInPoints * _Magnification, f.Style, GraphicsUnit.World);
        }

        /// <summary>
        /// The paper rectangle of a PDF element, whose coordinates count from the bottom.
        /// </summary>
        internal Rectangle RE2GDI(pdfElement AElement)
        {
            return new Rectangle((int)(AElement.coordX * _Magnification),
                (int)((PDFPageHeight - AElement.coordY - AElement.height) * _Magnification),
                (int)(AElement.width * _Magnification), (int)(AElement.height * _Magnification));
        }

        internal bool PrintImage(imageElement AImage, Graphics g)
        {
            if (AImage.image == null)
                return false;
            g.DrawImage(AImage.image, RE2GDI(AImage));
            return true;
        }

        internal void DrawBackGround(TCellView AView, Graphics g, Rectangle ARect)
        {
            g.FillRectangle(DrawCaches.GetBrush(AView.Background), ARect);
            if (AView.BorderWidth > 0 && AView.BorderColor.A != 0)
                g.DrawRectangle(DrawCaches.GetPen(Options.Border), ARect);
        }

        internal void DrawText(Graphics g, string AText, Font AFont, Color AFore, Rectangle ARect, StringFormat sf)
        {
            if (AFont == null || string.IsNullOrEmpty(AText) || ARect == Rectangle.Empty)
                return;
            if (sf == null)
            {
                sf = (StringFormat)StringFormat.GenericTypographic.Clone();
                sf.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            }
            g.DrawString(AText, AFont, DrawCaches.GetBrush(AFore), ARect, sf);
        }

        /// <summary>
        /// Draws the page the document is printing: cell backgrounds first, then texts, pictures
        /// last.
        /// </summary>
        internal virtual void PrintPage(TPrintDocumentOnly ADoc, PrintPageEventArgs Appea)
        {
            if (_Magnification == -1f)
            {
                _PageCount = Composition.ItemsCount;
                _PageCurrent = 0;
                _Magnification = 1f * Appea.PageBounds.Width / PDFPageWidth;
                printwidth = Appea.PageBounds.Width;
                printheight = Appea.PageBounds.Height;
            }
            if (Composition.ItemsCount == 0 || ADoc.PrintedPage >= PDFdoc.pageCount)
            {
                Appea.Cancel = true;
                return;
            }
            Graphics g = Appea.Graphics;
            pdfPage page = PDFdoc[ADoc.PrintedPage];
            g.FillRectangle(DrawCaches.GetBrush(Options.Background), Appea.PageBounds);
            OnExportPrefixHandler();
            foreach (pdfElement el in page.elements.OrderBy(x => x is imageElement ? 1 : 0).ToList())
            {
                rectangleElement rect = el as rectangleElement;
                TCell cell = rect == null ? null : rect.Tag as TCell;
                if (cell != null && cell.View != null)
                    DrawBackGround(cell.View, g, RE2GDI(rect));
                TPDFText text = el as TPDFText;
                if (text != null)
                {
                    ISettingsText set = text.Tag as ISettingsText;
                    if (set != null)
                        DrawText(g, text.content, TE2GDI(set), text.strokeColor.Color, TE2GDI(text), null);
                }
                imageElement img = el as imageElement;
                if (img != null)
                    PrintImage(img, g);
            }
            OnPrintPageEvent(ADoc, Appea);
            _PageCurrent++;
        }
    }
}
