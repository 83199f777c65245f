/*
 * Exports to one image. ExportProcessing creates the bitmap and must run before Export, which
 * draws on it through Graphics.FromImage. Export fills the bitmap with the background colour and
 * walks pages, rows and cells. ExportCell places each cell by Cells2Dim's row and column offsets
 * and draws its background, indented text and image. ExportTo then saves the bitmap to the stream
 * in ImageFormat, which is BMP by default.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Draws the exported cells onto one bitmap and saves it in the chosen image format.
    /// </summary>
    internal class TExportToImageBase : TExportBase
    {
        protected Graphics graphics;
        internal Bitmap _bitmap;
        ImageFormat _ImageFormat;

        public TExportToImageBase(TCustomOLAPControl AGrid, TOLAPExportBase OE)
            : base(AGrid, OE)
        {
            _ImageFormat = ImageFormat.Bmp;
        }

        public ImageFormat ImageFormat
        {
            get { return _ImageFormat; }
            set { _ImageFormat = value; }
        }

        internal override void ExportProcessing()
        {
            // The extra pixel lets the border line at the far right and bottom edge fall inside
            // the bitmap; FullWidth 300 gives a bitmap 301 px wide.
            _bitmap = new Bitmap(Cells2Dim.FullWidth + 1, Cells2Dim.FullHeight + 1, OLAPExport.OptionsImage.PixelFormat);
        }

        public override void ExportTo(Stream AStream)
        {
            base.ExportTo(AStream);

            // With no bitmap, only what the base class writes reaches the stream.
            if (_bitmap != null)
                _bitmap.Save(AStream, _ImageFormat);
        }

        internal override void Export(TComposition AComposition)
        {
            base.Export(AComposition);
            // Kept in a field because ExportCell draws through it.
            graphics = Graphics.FromImage(_bitmap);
            graphics.FillRectangle(DrawCaches.GetBrush(Options.Background), new Rectangle(new Point(0, 0), _bitmap.Size));
            foreach (TPage APage in AComposition)
                ExportPage(APage);
        }

        internal override void ExportPage(TPage APage)
        {
            foreach (TRow ARow in APage)
                ExportRow(ARow);
        }

        internal override void ExportRow(TRow ARow)
        {
            foreach (TCell ACell in ARow)
                ExportCell(ACell);
        }

        internal override void ExportCell(TCell ACell)
        {
            TCellView AView = ACell.View;

            // Empty cells and cells without a view are skipped entirely, including the background.
            if (ACell.Empty || AView == null)
                return;

            ACell.Top = Cells2Dim.RowCumul[ACell.Row];
            ACell.Left = Cells2Dim.ColCumul[ACell.Col];

            Rectangle ARect = ACell.Bounds;
            // The text box is 1 px inside the cell on every side, clear of the border.
            ARect.Inflate(-1, -1);

            // Member cells move right by one indent step per level.
            int lIndent = IndentOfCell(ACell.Cell) * OLAPExport.OptionsImage.Indent;
            ARect.X += lIndent;
            ARect.Width -= lIndent;

            // The background and border use the full Bounds; only the text uses the inset,
            // indented rectangle.
            DrawBackGround(AView, graphics, ACell.Bounds);
            DrawText(graphics, ACell.Text, AView.Font, AView.ForeColor, ARect, AView.StringFormat.Model);
            if (ACell.Image != null)
                graphics.DrawImage(ACell.Image, ACell.Left + 1, ACell.Top + 1);
        }

        /// <summary>
        /// Fills the cell and draws its border in the export border colour; a view whose border
        /// is transparent or of no width gets none.
        /// </summary>
        internal void DrawBackGround(TCellView AView, Graphics g, Rectangle ARect)
        {
            g.FillRectangle(DrawCaches.GetBrush(AView.Background), ARect);
            if (AView.BorderWidth > 0 && AView.BorderColor.A != 0)
                g.DrawRectangle(DrawCaches.GetPen(Options.Border), ARect);
        }

        internal void DrawText(Graphics g, string AText, Font AFont, Color AFore, Rectangle ARect, StringFormat sf)
        {
            // Nothing is drawn without a font, without text or for an empty rectangle. ARect is a
            // struct copy, so the 2 px horizontal padding below does not change the caller's
            // rectangle.
            if (AFont == null || string.IsNullOrEmpty(AText) || ARect == Rectangle.Empty)
                return;

            ARect.Inflate(-2, 0);
            // Without a StringFormat the text is drawn with the default layout in the rectangle.
            if (sf == null)
                g.DrawString(AText, AFont, DrawCaches.GetBrush(AFore), ARect);
            else
                g.DrawString(AText, AFont, DrawCaches.GetBrush(AFore), ARect, sf);
        }
    }
}
