using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Lays the exported cells out on PDF pages (with the page header and page numbers) and
    /// writes the PDF document. The fonts of the cell views are embedded.
    /// </summary>
    internal class TExportToPDF : TExportBase
    {
        private bool _PreviewMode;

        private List<pdfPage> _ListPAGES;

        [DllImport("gdi32.dll", EntryPoint = "SelectObject")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

        [DllImport("gdi32.dll", EntryPoint = "GetFontData")]
        public static extern uint GetFontData(IntPtr hdc, int dwTable, int dwOffset, [In] [MarshalAs(UnmanagedType.LPArray)] byte[] data, int cbData);

        [DllImport("gdi32.dll", EntryPoint = "GetFontData")]
        public static extern uint GetFontDataSize(IntPtr hdc, int dwTable, int dwOffset, IntPtr data, int cbData);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr obj);

        /// <summary>
        /// Raised after the layout is composed, before the pages are written; handlers may add
        /// pages (legends) to the composition.
        /// </summary>
        internal event EventHandler OnExportPrefix;
        /// <summary>
        /// Raised after the pages are written.
        /// </summary>
        internal event EventHandler OnExportSuffix;
        /// <summary>
        /// Raised when the document has been saved.
        /// </summary>
        internal event EventHandler OnExportTo;

        internal void ClearEvents()
        {
            OnExportPrefix = null;
            OnExportSuffix = null;
            OnExportTo = null;
        }

        public bool PreviewMode
        {
            get { return _PreviewMode; }
            set { _PreviewMode = value; }
        }

        internal List<pdfPage> PAGES
        {
            get { return _ListPAGES; }
            set { _ListPAGES = value; }
        }

        public TExportToPDF(TCustomOLAPControl AGrid, TOLAPExportBase OE)
            : base(AGrid, OE)
        {
            // Coordinates and Dimensions of Printer Objects
            this.Units = TMeasureUnits.muDot;
            this._GraphicsUnit = GraphicsUnit.Point;
            // The control's instance factory hooks its legend and conditional-format handlers.
            if (OLAPGrid != null)
                OLAPGrid.InstanceFabrica.PrepareExportToPDF(this);
        }

        public override List<Stream> ExportTo(TCells2Dim ACells2Dim, TComposition AComposition)
        {
            _ListStreams = new List<Stream>();

            // Fonts must be registered before exporting, because measuring and drawing look them
            // up by name.
            InitPDF();

            ExportOnReadyData(ACells2Dim, AComposition);

            _stream = new MemoryStream();
            _doc.createPDF(_stream);
            _ListStreams.Add(_stream);

            return _ListStreams;
        }

        public override void ExportTo(Stream AStream)
        {
            // Fonts are registered before base.ExportTo, which runs the page layout that measures
            // text with these fonts.
            InitPDF();
            base.ExportTo(AStream);
            _doc.createPDF(AStream);
            if (OnExportTo != null)
                OnExportTo(this, EventArgs.Empty);
        }

        protected void InitPDF()
        {
            _doc = new pdfDocument(OLAPExport.Options.Title, OLAPExport.Options.Author);

            TExportOptions opt = Options;

            // Create fonts and store their references on the document
            AddFontToPDF(_doc, opt.CellCaptionView.Font);
            AddFontToPDF(_doc, opt.CellDataTotalView.Font);
            AddFontToPDF(_doc, opt.CellDataView.Font);
            AddFontToPDF(_doc, opt.CellGroupView.Font);
            AddFontToPDF(_doc, opt.CellMemberTotalView.Font);
            AddFontToPDF(_doc, opt.CellMemberView.Font);
            // The page header and the page number have their own styles.
            AddFontToPDF(_doc, OLAPExport.OptionsPDF.Header.Font);
            AddFontToPDF(_doc, OLAPExport.OptionsPDF.PageNumber.Font);
        }

        private int FPDFPageWidth;

        private int FPDFPageHeight;

        private Padding FPDFPadding;

        public int PDFPageWidth
        {
            get { return FPDFPageWidth; }
        }

        public int PDFPageHeight
        {
            get { return FPDFPageHeight; }
        }

        private pdfDocument _doc;

        internal pdfDocument PDFdoc
        {
            get { return _doc; }
        }

        internal override void ExportPrefix()
        {
            base.ExportPrefix();
            // One dot is subtracted so the page size stays within the last addressable dot.
            FPDFPageWidth = Convert.ToInt32(TExportCommon.UnitsToDot(Options.SizePageInPixels.Width, TMeasureUnits.muDot) - 1);
            FPDFPageHeight = Convert.ToInt32(TExportCommon.UnitsToDot(Options.SizePageInPixels.Height, TMeasureUnits.muDot) - 1);
            FPDFPadding = TExportCommon.PaddingTo(Options.PagePadding, Options.Unit, TMeasureUnits.muDot);
            if (OnExportPrefix != null)
                OnExportPrefix(this, EventArgs.Empty);
        }

        internal override void ExportSuffix()
        {
            base.ExportSuffix();
            if (OnExportSuffix != null)
                OnExportSuffix(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creates a resource reference on the passed document for the specified Font
        /// </summary>
        private void AddFontToPDF(pdfDocument ADoc, Font AFont)
        {
            byte[] bytes = GetFontFileData(AFont);
            MemoryStream strm = new MemoryStream(bytes);
            // Fonts are keyed by name and style, so bold and regular text of one family each get
            // their own font file.
            ADoc.addTrueTypeFont1(strm, FontKey(AFont));
        }

        static string FontKey(Font AFont)
        {
            return AFont.Name + (AFont.Bold ? " Bold" : "") + (AFont.Italic ? " Italic" : "");
        }

        internal void AddFontToPDFdoc(Font AFont)
        {
            AddFontToPDF(_doc, AFont);
        }

        internal override void Export(TComposition AComposition)
        {
            base.Export(AComposition);
            _ListPAGES = new List<pdfPage>();
            pdfPage pdfpage;
            foreach (TPage page in AComposition)
            {
                // The page size reported by the created PDF page replaces the values computed in
                // ExportPrefix. ExportCell relies on FPDFPageHeight for flipping coordinates.
                pdfpage = _doc.addPage(OLAPExport.Options.PageSize, OLAPExport.Options.PageOrientation);
                _ListPAGES.Add(pdfpage);
                FPDFPageWidth = pdfpage.width;
                FPDFPageHeight = pdfpage.height;
                // Tags pass the PDF page down to rows and cells, and ExportCell skips any cell
                // whose tag is not a pdfPage.
                page.Tag = pdfpage;
                ExportPage(page);
            }
        }

        internal void TextToLines(string AText, Font AFont, Rectangle ARect, out List<string> listDraw, out int MaxWidth)
        {
            listDraw = new List<string>();
            List<string> words = new List<string>(AText.Split(' '));

            MaxWidth = 0;
            while (words.Count > 0)
            {
                string word = words[0];

                words.RemoveAt(0);
                List<string> lineWords = new List<string>();

                lineWords.Add(word);
                Size size = SizeOfLine(AFont, ARect, lineWords);

                bool sizeRevert = false;
                // Words are added until the line reaches the rectangle width. The first word is
                // always kept, even if it is wider than the rectangle, so every pass removes at
                // least one word and the loop ends.
                while (size.Width < ARect.Width && words.Count > 0)
                {
                    word = words[0];
                    words.RemoveAt(0);

                    lineWords.Add(word);
                    size = SizeOfLine(AFont, ARect, lineWords);
                    sizeRevert = size.Width > ARect.Width;
                }

                // The pushed-back word starts the next line.
                if (sizeRevert)
                {
                    lineWords.RemoveAt(lineWords.Count - 1);
                    words.Insert(0, word);
                }

                size = SizeOfLine(AFont, ARect, lineWords);

                string lineDraw = this.ListToStr(lineWords);

                MaxWidth = Math.Max(MaxWidth, size.Width);
                listDraw.Add(lineDraw);
            }
        }

        internal string ListToStr(List<string> AList)
        {
            return String.Join(" ", AList.ToArray());
        }

        internal Size SizeOfLine(Font AFont, Rectangle ARect, List<string> Alist)
        {
            return MeasureString(ListToStr(Alist), AFont, int.MaxValue);
        }

        private static void AlignRect(TTextFormat ATF, Rectangle ABaseRect, int ADec, Size ATextSize, ref Rectangle AResRect)
        {
            switch (ATF.AlignText)
            {
                case StringAlignment.Center:
                    AResRect.X = ABaseRect.X + (ABaseRect.Width - ATextSize.Width) / 2;
                    break;
                case StringAlignment.Far:
                    AResRect.X = ABaseRect.Right - ATextSize.Width;
                    break;
                default:
                    AResRect.X = ABaseRect.X;
                    break;
            }

            // In these bottom-up coordinates, Near places the text block at the top of the base
            // rectangle, and Far at the bottom. ADec shifts the vertical position by the
            // descender.
            switch (ATF.AlignLine)
            {
                case StringAlignment.Center:
                    AResRect.Y = ABaseRect.Y + (ABaseRect.Height - ATextSize.Height + ADec) / 2;
                    break;
                case StringAlignment.Near:
                    AResRect.Y = ABaseRect.Y + ABaseRect.Height - ATextSize.Height + ADec;
                    break;
                default:
                    AResRect.Y = ABaseRect.Y;
                    break;
            }
        }

        private void DrawTextOnPDF(pdfPage Apage, string AText, TTextFormat ATF, Rectangle ARect, Color AForeColor)
        {
            if (string.IsNullOrEmpty(AText))
                return;
            // For Verdana only, one specific character is replaced with 'e' before the text is
            // drawn.
            if (ATF.Font.Name == "Verdana")
            {
                char ch1 = '\u0435';
                char ch2 = 'e';
                AText = AText.Replace(ch1, ch2);
            }

            pdfAbstractFont f = _doc.getFontReference(FontKey(ATF.Font));

            Size s = MeasureString(AText, ATF.Font, int.MaxValue);

            // The font's descender and ascender are in thousandths of the size and are scaled by
            // line height over cap height.
            int descender = Convert.ToInt32(f.fontDefinition.descender * (1f * s.Height / f.fontDefinition.capHeight));
            int ascender = Convert.ToInt32(f.fontDefinition.ascender * (1f * s.Height / f.fontDefinition.capHeight));
            List<string> widthList;
            int width;

            TextToLines(AText, ATF.Font, ARect, out widthList, out width);
            Size textSize = new Size(width, widthList.Count * s.Height);
            Rectangle RectBase = new Rectangle(ARect.Location, textSize);

            AlignRect(ATF, ARect, descender, textSize, ref RectBase);

            for (int index = 0; index < widthList.Count; index++)
            {
                Rectangle ResultRect = new Rectangle();

                string lineWords = widthList[index];

                ResultRect.Size = MeasureString(lineWords, ATF.Font, int.MaxValue);

                Size lineSize = ResultRect.Size;
                AlignRect(ATF, RectBase, descender, lineSize, ref ResultRect);

                // Lines are stacked upward: line 0 gets the highest Y and the last line sits at
                // RectBase.Y, so the text reads top to bottom on the page.
                ResultRect.Y = RectBase.Y + (widthList.Count - index - 1) * s.Height;
                // The line box in top-down page coordinates, as printing draws it.
                Rectangle ResultRectDraw = new Rectangle(ResultRect.X, FPDFPageHeight - ResultRect.Y - lineSize.Height, lineSize.Width, lineSize.Height);

                // The baseline is shifted by the scaled descender so descending glyphs stay inside
                // the line box.
                ResultRect.Y -= descender;

                TPDFText txt = new TPDFText(
                    lineWords, ResultRect.Height, f,
                    ResultRect.X,
                    ResultRect.Y,
                    new pdfColor(AForeColor),
                    new ISettingsText[] { ATF });
                txt.RectangleGDI = ResultRectDraw;
                txt.dec = descender;
                txt.asc = ascender;
                txt.height = s.Height;
                Apage.addText(txt);
            }
        }

        internal override void ExportPage(TPage APage)
        {
            pdfPage doc = APage.Tag as pdfPage;
            TFormatOptionsPDF FormatPDF = OLAPExport.OptionsPDF;

            Size pageSize = OLAPExport.Options.SizePageInPixels;

            // The header occupies the top padding band. Its bottom is at page height minus top
            // padding, because Y counts from the bottom.
            Rectangle HeaderRect = new Rectangle(FPDFPadding.Left, pageSize.Height - FPDFPadding.Top, pageSize.Width - FPDFPadding.Horizontal, FPDFPadding.Top);
            HeaderRect = Rectangle.Inflate(HeaderRect, -3, -3);
            DrawTextOnPDF(doc, FormatPDF.Header.Header, FormatPDF.Header, HeaderRect, FormatPDF.Header.ForeColor);

            // The format text receives the 1-based page number as {0} and the total page count as
            // {1}.
            string pagenumber = String.Format(FormatPDF.PageNumber.Text, Composition.IndexOf(APage) + 1, Composition.ItemsCount);
            // The footer occupies the bottom padding band, starting at Y=0.
            Rectangle FooterRect = new Rectangle(FPDFPadding.Left, 0, pageSize.Width - FPDFPadding.Horizontal, FPDFPadding.Bottom);
            FooterRect = Rectangle.Inflate(FooterRect, -3, -3);
            DrawTextOnPDF(doc, pagenumber, FormatPDF.PageNumber, FooterRect, FormatPDF.PageNumber.ForeColor);

            foreach (TRow row in APage)
            {
                row.Tag = APage.Tag;
                ExportRow(row);
            }
        }

        internal override void ExportRow(TRow ARow)
        {
            foreach (TCell cell in ARow)
            {
                cell.Tag = ARow.Tag;
                ExportCell(cell);
            }
        }

        internal override Size MeasureString(TCell ACell, int AWidth)
        {
            return MeasureString(ACell.Text, ACell.View.Font, AWidth);
        }

        internal override Size MeasureString(string Atext, Font AFont, int AWidth)
        {
            // Empty or null text measures as zero, before any font lookup is made.
            if (String.IsNullOrEmpty(Atext))
            {
                return Size.Empty;
            }

            Size size = base.MeasureString(Atext, AFont, AWidth);

            Size size1 = base.MeasureString(Atext, AFont, int.MaxValue);

            // The font must already be registered by InitPDF, because the lookup is by font name
            // and style.
            pdfAbstractFont F = _doc.getFontReference(FontKey(AFont));

            int Width = F.getWordWidth(Atext, size1.Height);

            // This is the ratio of the PDF font's width for the text to the GDI width, and it
            // rescales the measured width to match the embedded font.
            float KoeffH = size1.Width == 0 ? 1f : ((float)Width) / size1.Width;
            size.Width = Convert.ToInt32(size.Width * KoeffH);
            size.Width += DeltaX(AFont, ref size);

            // Only a bounded width wraps text. The height then becomes one unwrapped line height
            // times the number of wrapped lines, and the width is capped at AWidth.
            if (AWidth < int.MaxValue)
            {
                List<string> widthList;
                int width;
                TextToLines(Atext, AFont, new Rectangle(0, 0, AWidth, 0), out widthList, out width);

                size.Width = Math.Min(size.Width, AWidth);

                size.Height = size1.Height * widthList.Count;
            }

            return size;
        }

        internal override void ExportCell(TCell ACell)
        {
            if (ACell == null || ACell.View == null)
            {
                return;
            }

            pdfPage page = ACell.Tag as pdfPage;
            if (page == null)
            {
                return;
            }

            TCellView view = ACell.View;
            ICell cell = ACell.Cell;

            // Calculate the printable area rectangle
            Rectangle R = ACell.Bounds;
            // Set the printable area rectangle on the table
            R.Offset(FPDFPadding.Left, FPDFPadding.Top);

            // PDF coordinates run upward from the bottom edge, so the cell's top-down Y is
            // flipped. For example, with page height 841, a cell at Y=100 with height 20 gets
            // bottom 721 and top 741.
            pdfColor border = view.BorderWidth > 0 && view.BorderColor.A != 0 ? new pdfColor(OLAPExport.Options.Border) : new pdfColor(Color.Transparent);
            rectangleElement rect = new rectangleElement(R.X, FPDFPageHeight - R.Y - R.Height, R.Right, FPDFPageHeight - R.Y, border, new pdfColor(view.Background));
            rect.Tag = ACell;

            page.addElement(rect);
            if (OLAPGrid != null)
                OLAPGrid.InstanceFabrica.ChangeCell(this, ACell, page, rect);

            if (ACell.Image != null)
            {
                imageElement img = new imageElement(ACell.Image, R.X + 1, FPDFPageHeight - R.Y - 1 - ACell.Image.Height, ACell.Image.Width, ACell.Image.Height);
                img.Tag = ACell;
                page.addElement(img);
            }

            // Draw a group indent
            int Indent = 0;
            if (cell != null && cell.CellType == TCellType.ctMember)
            {
                // The indent is the member's nesting level times the per-level indent from the PDF
                // options.
                Indent = IndentOfCell(cell) * OLAPExport.OptionsPDF.Indent;
                Indent = Convert.ToInt32(TExportCommon.UnitsToDot(Indent, TMeasureUnits.muDot));
            }

            // Only the left edge moves, so the indent narrows the text area rather than shifting
            // it.
            R.X += Indent;
            R.Width -= Indent;

            // This repeats the same bottom-up flip for the text area, after the indent is applied.
            // It is done before the 3-point inset so the inset shrinks the box evenly on all
            // sides.
            R.Y = FPDFPageHeight - R.Y - R.Height;
            R = Rectangle.Inflate(R, -3, -3);

            DrawTextOnPDF(page, ACell.Text, ACell.View, R, ACell.View.ForeColor);
        }

        private static int DeltaX(Font Font, ref Size size)
        {
            // This adds width in proportion to font size times line height over 200. For example,
            // size 10 and height 20 give 1.
            return Convert.ToInt32(Font.Size * size.Height * 1f / 200);
        }

        private byte[] GetFontFileData(Font AFont)
        {
            byte[] data = null;

            // If the caller has not attached a hook to return fonts for storage
            // then load the raw system font data
            if (OLAPExport.PresentEventGetFontFile == false)
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                    return File.ReadAllBytes(TCommon.SystemFontFile(AFont));
                try
                {
                    // Load the system file data for the font into a Byte Array.
                    // This only works for system fonts; other fonts must be supplied
                    // through the GetFontFile event.
                    IntPtr hfont = AFont.ToHfont();

                    try
                    {
                    using (Graphics gr = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        IntPtr hdc = gr.GetHdc();
                        // The font has to be selected into the device context, because GetFontData
                        // reads whichever font is currently selected.
                        IntPtr oldFont = SelectObject(hdc, hfont);

                        // With table 0, offset 0 and a null buffer, the call returns the byte size
                        // of the whole font file. That size is used to allocate the buffer.
                        long Size = GetFontDataSize(hdc, 0, 0, IntPtr.Zero, 0);

                        data = new byte[Size];
                        GetFontData(hdc, 0, 0, data, (int)Size);
                        SelectObject(hdc, oldFont);
                        gr.ReleaseHdc(hdc);
                    }
                    }
                    finally
                    {
                        DeleteObject(hfont);
                    }
                }
                catch (SecurityException ex)
                {
                    throw new System.Security.SecurityException("The GetFontData() function failed as the Font being requested was not a SYSTEM Font." +
                        "  If you want the PDF Library to include a non-system font file, then use the GetFontFileData_Event override", ex);
                }
            }
            else
            {
                // The handler returns a file path, and the whole file is read as the font data.
                data = File.ReadAllBytes(OLAPExport.GetFontFile(new TEventGetFontFileArgs(AFont)));
            }

            return data;
        }
    }
}
