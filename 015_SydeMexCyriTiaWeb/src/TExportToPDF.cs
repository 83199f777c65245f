/*
 * Turns a paginated OLAP grid composition into a PDF document, drawing each cell as a filled,
 * bordered rectangle with wrapped and aligned text, plus a header and a page-number footer on
 * every page. InitPDF must run first: it creates the pdfDocument and embeds the font of every
 * view, because measuring and drawing look fonts up on that document by name. Export then adds one
 * pdfPage per TPage and stores it in the page's Tag. ExportPage and ExportRow pass that Tag down
 * so each cell can find its page. Y coordinates are flipped so that the origin sits at the bottom
 * of the page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SydeMex.CyriTia.Web.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Web;

namespace SydeMex.CyriTia.Web
{
    internal class TExportToPDF : TExportBase
    {
        /// <summary>
        /// Only stored and returned through PreviewMode; nothing else in this class reads it.
        /// </summary>
        private bool _PreviewMode;

        /// <summary>
        /// Filled by Export with one pdfPage per TPage, in composition order; rebuilt on each
        /// Export.
        /// </summary>
        private List<pdfPage> _ListPAGES;

        /// <summary>
        /// Created lazily and shared by the CellTextSize overloads, which set its PageUnit before
        /// each measurement.
        /// </summary>
        private Graphics _Graphics;

        [DllImport("gdi32.dll", EntryPoint = "SelectObject")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

        [DllImport("gdi32.dll", EntryPoint = "GetFontData")]
        public static extern uint GetFontData(IntPtr hdc, int dwTable, int dwOffset, [In] [MarshalAs(UnmanagedType.LPArray)] byte[] data, int cbData);

        /// <summary>
        /// Same native entry point as GetFontData, declared with an IntPtr buffer so that
        /// IntPtr.Zero with a size of 0 can be passed; GetFontData then returns the byte count the
        /// real call needs.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetFontData")]
        public static extern uint GetFontDataSize(IntPtr hdc, int dwTable, int dwOffset, IntPtr data, int cbData);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr obj);

        public bool PreviewMode
        {
            get
            {
                return _PreviewMode;
            }
            set
            {
                _PreviewMode = value;
            }
        }



        internal List<pdfPage> PAGES
        {
            get
            {
                return _ListPAGES;
            }
            set
            {
                _ListPAGES = value;
            }
        }

        /// <summary>
        /// Switches the export to dot units and point-based graphics measurement, the units used
        /// for the PDF coordinates below.
        /// </summary>
        public TExportToPDF(TCustomOLAPGrid AGrid, TOLAPExport OE)
            : base(AGrid, OE)
        {
            // Coordinates and Dimensions of Printer Objects
            this.Units = TMeasureUnits.muDot;
            this._GraphicsUnit = GraphicsUnit.Point;

        }
        public override List<Stream> ExportTo(TCells2Dim ACells2Dim, TComposition AComposition)
        {
            // A new list on each call, so streams from an earlier export are not returned again.
            _ListStreams = new List<Stream>();


            // Fonts must be registered before ExportOnReadyData, because MeasureString and
            // DrawTextOnPDF call getFontReference by font name.
            InitPDF();

            ExportOnReadyData(ACells2Dim, AComposition);

            _stream = new MemoryStream();
            // The whole document is written into one MemoryStream, so the returned list always
            // holds exactly one stream.
            _doc.createPDF(_stream);
            _ListStreams.Add(_stream);


            return _ListStreams;
        }
        public override void ExportTo(Stream AStream)
        {
            // Sets up the document and its fonts before the base export measures and lays out
            // pages; createPDF writes the finished pages afterwards.
            InitPDF();
            base.ExportTo(AStream);
            _doc.createPDF(AStream);
        }

        protected void InitPDF()
        {
            // Every call replaces _doc, so pages and fonts from an earlier export are discarded.
            _doc = new pdfDocument(OLAPExport.Options.Title, OLAPExport.Options.Author);

            // Font structures
            TExportOptions opt = Options;

            // Create fonts and store their references on the document
            AddFontToPDF(_doc, opt.CellCaptionView.Font);
            // A font used twice is passed to addTrueTypeFont1 again under the same name; how
            // duplicates are handled depends on pdfDocument.
            AddFontToPDF(_doc, opt.CellDataTotalView.Font);
            AddFontToPDF(_doc, opt.CellDataView.Font);
            AddFontToPDF(_doc, opt.CellGroupView.Font);
            AddFontToPDF(_doc, opt.CellMemberTotalView.Font);
            AddFontToPDF(_doc, opt.CellMemberView.Font);
            //  Дополнительно стили для шапки страницы и футера

            AddFontToPDF(_doc, OLAPExport.OptionsPDF.Header.Font);
            AddFontToPDF(_doc, OLAPExport.OptionsPDF.PageNumber.Font);
        }

        public override void ExportTo(string AFileName)
        {
            FileStream doc = null;
            try
            {
                // FileMode.Create overwrites an existing file; the finally block closes the stream
                // even if the export throws.
                doc = new FileStream(AFileName, FileMode.Create);
                ExportTo(doc);
            }
            finally
            {
                if (doc != null)
                {
                    doc.Close();
                }
            }
        }


        private int FPDFPageWidth;

        private int FPDFPageHeight;

        private Padding FPDFPadding;

        public int PDFPageWidth
        {
            get
            {
                return FPDFPageWidth;
            }
        }

        public int PDFPageHeight
        {
            get
            {
                return FPDFPageHeight;
            }
        }

        private pdfDocument _doc;

        internal pdfDocument PDFdoc
        {
            get
            {
                return _doc;
            }
        }

        internal override void ExportPrefix()
        {
            base.ExportPrefix();
            // Page size is converted to dots, minus one so the last dot stays on the page. Export
            // later overwrites these fields with the size of each pdfPage it adds.
            FPDFPageWidth = Convert.ToInt32(TExportCommon.UnitsToDot(Options.SizePageInPixels.Width, Options.Unit) - 1);
            FPDFPageHeight = Convert.ToInt32(TExportCommon.UnitsToDot(Options.SizePageInPixels.Height, Options.Unit) - 1);
            // Page padding in dots offsets every cell and defines the header and footer bands in
            // ExportPage.
            FPDFPadding = TExportCommon.PaddingTo(Options.PagePadding, Options.Unit, TMeasureUnits.muDot);
        }

        /// <summary>
        /// Creates a resource reference on the passed document for the specified Font
        /// </summary>
        /// <param name="ADoc">PDF Document</param>
        /// <param name="AFont">The font</param>
        private void AddFontToPDF(pdfDocument ADoc, Font AFont)
        {
            MemoryStream strm = null;
            byte[] bytes = null;

            // Raw TrueType data for the font comes either from the system or from the GetFontFile
            // event; see GetFontFileData.
            bytes = GetFontFileData(AFont);
            strm = new System.IO.MemoryStream(bytes);
            ADoc.addTrueTypeFont1(strm, AFont.Name);
        }

        /// <summary>
        /// Lets other code embed an extra font after InitPDF has created _doc.
        /// </summary>
        internal void AddFontToPDFdoc(Font AFont)
        {
            AddFontToPDF(_doc, AFont);
        }


        /// <summary>
        /// Each TPage gets its own pdfPage, stored in page.Tag before ExportPage runs, because
        /// ExportPage, ExportRow and ExportCell find their target page only through that Tag.
        /// </summary>
        internal override void Export(TComposition AComposition)
        {
            base.Export(AComposition);
            _ListPAGES = new List<pdfPage>();
            pdfPage pdfpage;
            foreach (TPage page in AComposition)
            {
                pdfpage = _doc.addPage(OLAPExport.Options.PageSize, OLAPExport.Options.PageOrientation);
                _ListPAGES.Add(pdfpage);
                FPDFPageWidth = pdfpage.width;
                FPDFPageHeight = pdfpage.height;
                page.Tag = pdfpage;
                ExportPage(page);
            }
        }

        /// <summary>
        /// Greedy word wrap on spaces: each line takes words until its measured width reaches
        /// ARect.Width, then the last word goes back to the queue. For example, with a width of
        /// 100, "A"=30 and "A B"=70 continue, while "A B C"=110 overflows, so C starts the next
        /// line. A single word wider than the rect stays alone on its line. MaxWidth is the widest
        /// line kept.
        /// </summary>
        internal void TextToLines(string AText, Font AFont, Rectangle ARect, out List<string> listDraw, out int MaxWidth)
        {
            listDraw = new List<string>();
            List<string> words = new List<string>();

            string[] words1 = AText.Split(' ');
            foreach (string word1 in words1)
            {
                words.Add(word1);
            }

            MaxWidth = 0;
            while (words.Count > 0)
            {
                string word = words[0];

                words.RemoveAt(0);
                List<string> lineWords = new List<string>();

                lineWords.Add(word);
                Size size = SizeOfLine(AFont, ARect, lineWords);

                bool sizeRevert = false;
                // The loop also stops when the width equals ARect.Width exactly; sizeRevert is
                // false then, so that line is kept whole.
                while (size.Width < ARect.Width && words.Count > 0)
                {
                    word = words[0];
                    words.RemoveAt(0);

                    lineWords.Add(word);
                    size = SizeOfLine(AFont, ARect, lineWords);
                    sizeRevert = size.Width > ARect.Width;
                }

                if (sizeRevert)
                {
                    lineWords.RemoveAt(lineWords.Count - 1);
                    words.Insert(0, word);
                }

                // Remeasured because size may still hold the width of the rejected word.
                size = SizeOfLine(AFont, ARect, lineWords);

                string lineDraw = this.ListToStr(lineWords);

                MaxWidth = Math.Max(MaxWidth, size.Width);
                listDraw.Add(lineDraw);
            }
        }


        internal string ListToStr(List<string> AList)
        {
            string[] strs = AList.ToArray();
            return String.Join(" ", strs);
        }

        internal Size SizeOfLine(Font AFont, Rectangle ARect, List<string> Alist)
        {
            // The width is int.MaxValue, so MeasureString skips its own wrapping branch; this
            // stops TextToLines and MeasureString from calling each other without end.
            return MeasureString(ListToStr(Alist), AFont, int.MaxValue);
        }

        /// <summary>
        /// Places a box of ATextSize inside ABaseRect. For example, centering 40 wide in X=10,
        /// Width=100 gives X=40. The vertical case works in bottom-up PDF coordinates, so Near puts
        /// the box against the top edge, at Y + Height - textHeight + ADec, and Far or the default
        /// puts it at the bottom Y.
        /// </summary>
        private static void AlignRect(TTextFormat ATF, Rectangle ABaseRect, int ADec, Size ATextSize, ref Rectangle AResRect)
        {
            StringAlignment align = ATF.AlignText;
            switch (align)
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


            // For Verdana only, every ch1 character is replaced by Latin 'e' before the text is
            // measured and drawn.
            if (ATF.Font.Name == "Verdana")
            {
                char ch1 = '\u0435';
                char ch2 = 'e';
                AText = AText.Replace(ch1, ch2);
            }

            pdfAbstractFont f = _doc.getFontReference(ATF.Font.Name);
            Size s1 = CellTextSize(AText, ATF.Font, GraphicsUnit.Point);

            Size s = MeasureString(AText, ATF.Font, int.MaxValue);

            int Wx = MeasureString(AText, ATF.Font, ARect.Width).Width;

            // The font metrics are scaled by the measured line height over capHeight, which
            // converts them to the same units as s.Height.
            int descender = Convert.ToInt32(f.fontDefinition.descender * (1f * s.Height / f.fontDefinition.capHeight));
            int ascender = Convert.ToInt32(f.fontDefinition.ascender * (1f * s.Height / f.fontDefinition.capHeight));
            List<string> widthList;
            int width;

            // The whole block is wrapped first so that its total size, widest line by line count ×
            // line height, can be aligned inside ARect as one unit.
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
                // Each line is aligned again inside the block, so centered or far-aligned text
                // works per line; only X is kept from this.
                AlignRect(ATF, RectBase, descender, lineSize, ref ResultRect);
                Rectangle ResultRectDraw = new Rectangle();
                ResultRectDraw.X = ResultRect.X;

                ResultRect.Y = RectBase.Y + (widthList.Count - index - 1) * s.Height;
                ResultRectDraw.Y = ResultRect.Y;

                // The baseline is shifted by the descender so that glyph descents stay inside the
                // rectangle.
                ResultRect.Y -= descender;
                ResultRectDraw.Size = lineSize;

                textElement txt = new textElement(
                    lineWords, ResultRect.Height, f,
                    ResultRect.X,
                    ResultRect.Y,
                    new pdfColor(AForeColor),
                    new TTextFormat[] { ATF });
                Apage.addText(txt);
            }
            ARect.Y -= descender;
        }
        internal override void ExportPage(TPage APage)
        {
            pdfPage doc = APage.Tag as pdfPage;
            TFormatOptionsPDF FormatPDF = OLAPExport.OptionsPDF;

            Size pageSize = OLAPExport.Options.SizePageInPixels;


            // Header band: the top padding strip, at pageSize.Height - Top because Y grows upward.
            // Inflate(-3,-3) leaves a 3-unit margin on every side.
            Rectangle HeaderRect = new Rectangle(FPDFPadding.Left, pageSize.Height - FPDFPadding.Top, pageSize.Width - FPDFPadding.Horizontal, FPDFPadding.Top);
            HeaderRect = Rectangle.Inflate(HeaderRect, -3, -3);
            DrawTextOnPDF(doc, FormatPDF.Header.Header, FormatPDF.Header, HeaderRect, FormatPDF.Header.ForeColor);

            // {0} in the page-number text receives the 1-based page index and {1} the number of
            // pages in the composition.
            string pagenumber = String.Format(FormatPDF.PageNumber.Text, APage.Index + 1, Composition.ItemsCount);
            // The footer band is the bottom padding strip, starting at Y=0.
            Rectangle FooterRect = new Rectangle(FPDFPadding.Left, 0, pageSize.Width - FPDFPadding.Horizontal, FPDFPadding.Bottom);
            FooterRect = Rectangle.Inflate(FooterRect, -3, -3);
            DrawTextOnPDF(doc, pagenumber, FormatPDF.PageNumber, FooterRect, FormatPDF.PageNumber.ForeColor);

            foreach (TRow row in APage)
            {
                // Passes the pdfPage down so that ExportCell can find where to draw.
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

        /// <summary>
        /// Wrapped size in PDF units: the GDI width is scaled by PDF font width over unwrapped GDI
        /// width, then DeltaX is added. For example, with GDI 200, PDF 180 and a wrapped GDI width
        /// of 100, the result is 90+DeltaX. Null or empty text gives Size.Empty.
        /// </summary>
        internal override Size MeasureString(string Atext, Font AFont, int AWidth)
        {
            if (String.IsNullOrEmpty(Atext))
            {
                return Size.Empty;
            }

            Size size = Size.Empty;

            size = base.MeasureString(Atext, AFont, AWidth);


            Size size1 = base.MeasureString(Atext, AFont, int.MaxValue);

            int n = 0;

                // Requires _doc from InitPDF and the font registered under AFont.Name.
                pdfAbstractFont F = _doc.getFontReference(AFont.Name);

                int Width = F.getWordWidth(Atext, size1.Height);

                float KoeffH = ((float)Width) / size1.Width;
                size.Width = Convert.ToInt32(size.Width * KoeffH);
                size.Width += DeltaX(AFont, ref size);

            // For a finite width, the lines come from TextToLines, the height becomes unwrapped
            // line height × line count and the width is capped at AWidth.
            if (AWidth < int.MaxValue)
            {
                List<string> widthList;
                int width;
                Rectangle r = new Rectangle(0, 0, AWidth, 0);
                TextToLines(Atext, AFont, r, out widthList, out width);
                n = widthList.Count;

                size.Width = Math.Min(size.Width, AWidth);

                size.Height = size1.Height * n;
            }

            return size;
        }

        internal override void ExportCell(TCell ACell)
        {
            if (ACell == null || ACell.View == null)
            {
                return;
            }

            // Cells whose Tag holds no pdfPage are skipped.
            pdfPage page = ACell.Tag as pdfPage;
            if (page == null)
            {
                return;
            }


            // Get a Cell Reference
            TCellView view = ACell.View;
            ICell cell = ACell.Cell;

            // Calculate the printable area rectangle
            Rectangle R = ACell.Bounds;
            // Set the printable area rectangle on the table
            R.Offset(FPDFPadding.Left,FPDFPadding.Top);

            // Corners are given as (left, bottom, right, top) after flipping Y with
            // FPDFPageHeight, so a cell at the top (Y=0) ends at the top of the page.
            rectangleElement rect = new rectangleElement(R.X, FPDFPageHeight - R.Y - R.Height, R.Right, FPDFPageHeight - R.Y, new pdfColor(OLAPExport.Options.Border), new pdfColor(view.BackColor));
            rect.Tag = ACell;

            page.addElement(rect);

            // Draw a group indent
            int Indent = 0;
            if (cell != null && cell.CellType == TCellType.ctMember)
            {
                // The indent is the member's level × OptionsPDF.Indent; for example, level 2 with
                // an option of 10 gives 20 dots.
                Indent = ((IMemberCell)cell).Indent * OLAPExport.OptionsPDF.Indent;
                Indent = Convert.ToInt32(TExportCommon.UnitsToDot(Indent, TMeasureUnits.muDot));
            }

            TRectUsial rect1 = new TRectUsial(R);
            // Only the text rectangle is shifted; the background rectangle above keeps the full
            // cell bounds.
            rect1.Left += Indent;
            R = rect1.RectSharp;

            // The text rectangle is flipped to bottom-up Y in the same way as the background, then
            // shrunk by 3 on each side.
            R.Y = FPDFPageHeight - R.Y - R.Height;
            R = Rectangle.Inflate(R, -3, -3);

            DrawTextOnPDF(page, ACell.Text, ACell.View, R, ACell.View.ForeColor);
        }

        private static int DeltaX(Font Font, ref Size size)
        {
            // Width padding grows with font size and line height; for example, 10pt × 20 / 200 =
            // 1.
            return Convert.ToInt32(Font.Size * size.Height *1f / 200);
        }

        private Size CellTextSize(TCell ACell)
        {
            return CellTextSize(ACell.Text, ACell.View.Font);
        }

        private Size CellTextSize(string AText, Font AFont, GraphicsUnit AUnit)
        {
            if (_Graphics == null)
                _Graphics = TCommon.CreateGraphics();

            // Measures with the shared graphics in Display units.
            _Graphics.PageUnit = GraphicsUnit.Display;

            return _Graphics.MeasureString(AText, AFont).ToSize();
        }

        private Size CellTextSize(string AText, Font AFont)
        {
            return CellTextSize(AText, AFont, GraphicsUnit.Display);
        }

        private Size CellTextSize(TCell ACell, GraphicsUnit AUnit)
        {
            if (_Graphics == null)
                _Graphics = TCommon.CreateGraphics();

            _Graphics.PageUnit = AUnit;

            return _Graphics.MeasureString(ACell.Text, ACell.View.Font).ToSize();
        }

        private byte[] GetFontFileData(Font AFont)
        {
            byte[] data = null;

            // If the caller has not attached a hook to return fonts for storage
            // then load the raw system font data
            if (OLAPExport.PresentEventGetFontFile == false)
            {
                // On platforms other than Windows NT, the font file is read from disk through
                // TCommon.SystemFontFile instead of GDI.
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
                        IntPtr oldFont = SelectObject(hdc, hfont);

                        // Table 0 asks GDI for the whole font file; the first call, with no
                        // buffer, returns its length.
                        long Size = GetFontDataSize(hdc, 0, 0, IntPtr.Zero, 0);

                        data = new byte[Size];
                        GetFontData(hdc, 0, 0, data, (int)Size);
                        // The previous font is restored and the DC released before hfont is
                        // deleted in the finally block.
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
                // Dynamically Load the font file via an event handler
                FileStream strm = null;
                try
                {
                    // The handler's returned path is opened read-only and read completely into the
                    // byte array.
                    String fn = OLAPExport.GetFontFile(new TEventGetFontFileArgs(AFont));
                    strm = new FileStream(fn, FileMode.Open, FileAccess.Read, FileShare.Read);

                    data = new byte[strm.Length];
                    strm.Read(data, 0, Convert.ToInt32(strm.Length));
                }
                finally
                {
                    if (strm != null)
                    {
                        strm.Close();
                    }
                }
            }

            return data;
        }
    }

    /// <summary>
    /// Event data for GetFontFile: carries the font whose TrueType file is needed and a settable
    /// FileName.
    /// </summary>
    public class TEventGetFontFileArgs : EventArgs
    {
        private Font _Font;

        private string _FileName;

        public TEventGetFontFileArgs(Font AFont)
            : base()
        {
            _Font = AFont;
        }

        public Font Font
        {
            get
            {
                return _Font;
            }
        }

        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }
        }
    }
}
