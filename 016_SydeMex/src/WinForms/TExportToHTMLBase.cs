namespace SydeMex.WinForms
{
    using System;
    using System.IO;
    using System.Text;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Web;

    using SydeMex.Common;

    /// <summary>
    /// This class export OLAP data to HTML format.
    /// </summary>
    internal class TExportToHTMLBase : TExportBase
    {
        private Encoding _Encoding;
        private Boolean FTableOnly;
        private TPage _lastpage;
        /// <summary>
        /// The file written, when the export goes to a file; side files (pictures) go beside it.
        /// </summary>
        protected string _FileName;

        /// <summary>
        /// Create instance of this class.
        /// </summary>        
        /// <param name="AGrid">The control whose slice is exported.</param>
        /// <param name="OE">
        /// The one instance of TOLAPExport class from which you can read options or custom 
        /// formatting for export.
        /// </param>
        public TExportToHTMLBase(TCustomOLAPControl AGrid, TOLAPExportBase OE) : base(AGrid, OE)
        {
            // Start from the export's own encoding. Each check below reads the charset name
            // uppercased and by substring, and a later match overrides an earlier one. A name
            // matching none of them keeps the export's encoding.
            _Encoding = OE.Encoding;
            if (OE.OptionsHTML.Charset.ToUpper().Contains("UTF8")) { _Encoding = Encoding.UTF8; }
            if (OE.OptionsHTML.Charset.ToUpper().Contains("UTF32")) { _Encoding = Encoding.UTF32; }
            if (OE.OptionsHTML.Charset.ToUpper().Contains("ASCII")) { _Encoding = Encoding.ASCII; }
            if (OE.OptionsHTML.Charset.ToUpper().Contains("UTF7")) { _Encoding = Encoding.UTF7; }
        }

        /// <summary>
        /// Export data into the specified stream.
        /// </summary>
        /// <param name="AStream">
        /// The one instance of  System.IO.Stream   class.
        /// </param>
        public override void ExportTo(Stream AStream)
        {
            base.ExportTo(AStream);
        }

        /// <summary>
        /// Export data into specified file.
        /// </summary>
        /// <param name="AFileName">
        /// The one instance of  System.string  class.
        /// </param>
        public override void ExportTo(string AFileName)
        {
            // FileMode.Create truncates an existing file. The finally block closes the file even
            // if the export throws.
            FileStream fs = null;
            _FileName = AFileName;
            try
            {
                fs = new FileStream(AFileName, FileMode.Create);
                this.ExportTo(fs);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Export each page of the composition into its own stream.
        /// </summary>
        /// <param name="ACells2Dim">
        /// The one instance of  TCells2Dim   class.
        /// </param>
        /// <param name="AComposition">
        /// The one instance of  TComposition   class.
        /// </param>
        public override List<Stream> ExportTo(TCells2Dim ACells2Dim, TComposition AComposition)
        {
            // Each page gets its own MemoryStream with a full prefix and suffix. The streams are
            // returned open and positioned at their end, so callers must rewind before reading.
            _ListStreams = new List<Stream>();
            ItsMultiPageExport = true;
            Composition = AComposition;
            foreach (TPage page in Composition)
            {
                _stream = new MemoryStream();
                ExportPrefix();
                // This must be set before the suffix runs, because ExportSuffix prints the page
                // number of _lastpage.
                _lastpage = page;
                ExportPage(page);
                ExportSuffix();
                _ListStreams.Add(_stream);
            }
            return _ListStreams;
        }

        private int _Pictures;

        /// <summary>
        /// Saves the picture as a PNG in the "name.files" folder beside the exported file, and
        /// gives its path relative to the file.
        /// </summary>
        private string SavePicture(Image APicture)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(_FileName));
            string name = Path.GetFileNameWithoutExtension(_FileName) + ".files/picture" + (++_Pictures) + ".png";
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, name)));
            APicture.Save(Path.Combine(folder, name), ImageFormat.Png);
            return name;
        }

        /// <summary>
        /// Every line ends with the platform newline, so the line breaks in the output follow the
        /// machine that runs the export.
        /// </summary>
        private void WriteTextLine(String Text)
        {
            this.WriteText(Text + Environment.NewLine);
        }

        /// <summary>
        /// Text goes to _stream in the charset chosen in the constructor. An empty string writes
        /// nothing.
        /// </summary>
        private void WriteText(String Text)
        {
            byte[] Buf2;
            Buf2 = _Encoding.GetBytes(Text);
            if (Buf2.Length > 0)
                _stream.Write(Buf2, 0, Buf2.Length);
        }

        /// <summary>
        /// Only RGB is written and alpha is dropped. For example, R=255, G=128, B=0 gives
        /// "#FF8000".
        /// </summary>
        private static String ColorToHTML(System.Drawing.Color AColor)
        {
            StringBuilder sb = new StringBuilder(); 
            sb.Append((String.Format("#{0:X2}", (AColor.R & 0xff))));
            sb.Append((String.Format("{0:X2}", (AColor.G & 0xff))));
            sb.Append((String.Format("{0:X2}", (AColor.B & 0xff))));
            return sb.ToString();
        }

        /// <summary>
        /// With an empty AValue the element is still written, as an empty pair of tags.
        /// </summary>
        private void WriteTag(String ATag, String AValue, String AAttributes)
        {
            String Str = "";
            if (AAttributes.Length == 0)
                Str = "<" + ATag + ">";
            else
                Str = "<" + ATag + " " + AAttributes + ">";
            if (AValue != "")
                Str = Str + AValue;
            Str = Str + "</" + ATag + ">";
            this.WriteTextLine(Str);
        }

        private void WriteOpenTag(String ATag, String AAttributes)
        {
            this.WriteTextLine("<" + ATag + ((String.IsNullOrEmpty(AAttributes)) ? "" : " ") + AAttributes + ">");
        }

        private void WriteCloseTag(String ATag)
        {
            this.WriteTextLine("</" + ATag + ">");
        }

        /// <summary>
        /// FTableOnly suppresses the html, head and body wrapper so that only the table is emitted.
        /// The table and tbody opened here are closed by ExportSuffix.
        /// </summary>
        internal override void ExportPrefix()
        {
            TFormatOptionsHTML HT = OLAPExport.OptionsHTML;
            int Brder = HT.Border;
            int Sps = HT.CellSpacing;
            int Pdngs = HT.CellPadding;
            String Chrst = HT.Charset;
            String Ttle = HT.Title;

            if (!FTableOnly)
            {
                this.WriteOpenTag("html", "");
                this.WriteOpenTag("head", "");
                this.WriteTextLine("<style type=text/css></style>");
                if (Chrst.Length != 0)
                {
                    this.WriteTextLine("<meta http-equiv=\"content-Type\" content=" + String.Format("Text/html; charset={0}", Chrst) + "></meta>");
                }
                else
                {
                    this.WriteTextLine("<meta http-equiv=\"content-Type\" content=\"Text/html\"></meta>");
                }

                if (Ttle != "")
                {
                    this.WriteTag("title", Ttle, string.Empty);
                }

                this.WriteTextLine("</head>");
                this.WriteOpenTag("body", "");
            }

            // In multi-page export, the page header is formatted with the PDF header options and
            // the export background colour.
            if (ItsMultiPageExport)
                this.WriteTextLine(this.GetTextByFormat(OLAPExport.OptionsPDF.Header, OLAPExport.Options.Background, this.TextPageTitle()));

            this.WriteTextLine("<table border=\"" + Brder.ToString() + "\" cellspacing=\"" + Sps.ToString() + "\" cellpadding=\"" + Pdngs.ToString() + "\">");
            this.WriteTextLine("<tbody>");
        }

        /// <summary>
        /// Closing tags come in the reverse order of ExportPrefix. The page number goes after the
        /// table and inside the body.
        /// </summary>
        internal override void ExportSuffix()
        {
            this.WriteTextLine("</tbody>");
            this.WriteCloseTag("table");
            if (ItsMultiPageExport)
                this.WriteTextLine(this.GetTextByFormat(OLAPExport.OptionsPDF.PageNumber, OLAPExport.Options.Background, this.TextPageNumber(_lastpage)));

            if (!FTableOnly)
            {
                this.WriteCloseTag("body");
                this.WriteCloseTag("html");
            }
        }

        /// <summary>
        /// The caller's text is inserted as is, without HTML encoding.
        /// </summary>
        private String GetTextByFormat(TTextFormat ATF, System.Drawing.Color ABGColor, String AText)
        {
            StringBuilder attributes = new StringBuilder();
            switch (ATF.AlignText)
            {
                case StringAlignment.Center:
                    attributes.Append(" align=\"center\"");
                    break;
                case StringAlignment.Far:
                    attributes.Append(" align=\"right\"");
                    break;
                case StringAlignment.Near:
                    attributes.Append(" align=\"left\"");
                    break;
            }

            attributes.Append(" bgcolor=" + ColorToHTML(ABGColor));
            String Style = String.Empty;
            // This matches exact style combinations only. For example, Bold|Underline matches no
            // case, so no style tag is added.
            switch (ATF.Font.Style)
            {
                case FontStyle.Regular:
                    break;
                case FontStyle.Bold:
                    Style = "b";
                    break;
                case FontStyle.Italic:
                    Style = "i";
                    break;
                case FontStyle.Underline:
                    Style = "u";
                    break;
                case FontStyle.Bold | FontStyle.Italic:
                    break;
                case FontStyle.Strikeout:
                    Style = "s";
                    break;
            }

            if (!String.IsNullOrEmpty(Style))
                AText = String.Format("<{0}>{1}</{0}>", Style, AText);

            // Convert.ToInt32 rounds half to even, so a size of 10.5 becomes 10 and 11.5 becomes
            // 12.
            AText = String.Format("<font face=\"{0}, sans-serif\" size=\"{1}\" color=\"{2}\"{3}>{4}</font>", ATF.Font.FontFamily.Name, Convert.ToInt32(ATF.Font.Size), ColorToHTML(ATF.ForeColor), attributes.ToString(), AText);
            return AText;
        }

        /// <summary>
        /// Writes every page, one after another, into the single stream prepared by the base class.
        /// Only the last page ends up in _lastpage.
        /// </summary>
        internal override void Export(TComposition AComposition)
        {
            base.Export(AComposition);
            foreach (TPage page in AComposition)
            {
                _lastpage = page;
                ExportPage(page);
            }
        }

        internal override void ExportPage(TPage APage)
        {
            foreach (TRow row in APage)
            {
                this.WriteOpenTag("tr", "");
                this.ExportRow(row);
                this.WriteCloseTag("tr");
                // An extra blank line separates rows in the source text. It does not change the
                // rendered table.
                this.WriteTextLine(Environment.NewLine);
            }
        }

        internal override void ExportRow(TRow ARow)
        {
            foreach (TCell cell in ARow)
            {
                this.ExportCell(cell);
            }
        }

        internal override void ExportCell(TCell ACell)
        {
            // Empty cells and cells without a view produce no td element at all. The row and
            // column spans of neighbouring cells are expected to cover them.
            if ((ACell.Empty) || (ACell.View == null))
                return;
            ICell Cell = ACell.Cell;
            // The text is encoded before the entities are added, so the &nbsp; markup added below
            // is not escaped.
            string Str1 = HttpUtility.HtmlEncode(ACell.Text);
            TCellView View = ACell.View;

            // Each indent level of a member cell adds one non-breaking space. For example, Indent
            // 2 turns "Total" into "&nbsp;&nbsp;Total".
            if (Cell.CellType == TCellType.ctMember)
            {
                for (int I = 0; I < (Cell as IMemberCell).Indent; I++)
                    Str1 = "&nbsp;" + Str1;
            }

            // A cell with no text gets a non-breaking space, so the cell still renders with its
            // height and background.
            if (Str1.Length == 0)
                Str1 = "&nbsp;";

            StringBuilder attributes = new StringBuilder();
            switch (View.AlignText)
            {
                case StringAlignment.Center:
                    attributes.Append(" align=\"center\"");
                    break;
                case StringAlignment.Far:
                    attributes.Append(" align=\"right\"");
                    break;
                case StringAlignment.Near:
                    attributes.Append(" align=\"left\"");
                    break;
            }

            // The background is written as an unquoted hex value, such as bgcolor=#FF8000.
            attributes.Append(" bgcolor=" + ColorToHTML(View.Background));
            String Style = "";
            switch (View.Font.Style)
            {
                case FontStyle.Regular:
                    break;
                case FontStyle.Bold:
                    Style = "b";
                    break;
                case FontStyle.Italic:
                    Style = "i";
                    break;
                case FontStyle.Underline:
                    Style = "u";
                    break;
                case FontStyle.Bold | FontStyle.Italic:
                    break;
                case FontStyle.Strikeout:
                    Style = "s";
                    break;
            }
            if (!String.IsNullOrEmpty(Style))
                Str1 = "<" + Style + ">" + Str1 + "</" + Style + ">";

            // The style tag sits inside the font element, so the face, size and colour apply to it
            // as well.
            Str1 = "<font face=\"" + View.Font.FontFamily.Name + ", sans-serif\" " + "size=\"" + Convert.ToInt32(View.Font.Size) + "\" " + "color=\"" + ColorToHTML(View.ForeColor) + "\">" + Str1 + "</font>";
            // A picture of the cell (a chart, its axis) is saved beside the page and shown in the cell.
            if (ACell.Image != null && _FileName != null)
                Str1 = "<img src=\"" + SavePicture(ACell.Image) + "\">" + Str1;
            // Spans are always written, so a plain cell gets colspan="1" rowspan="1".
            WriteTag("td", Str1, "colspan=\"" + ACell.ColSpan.ToString() + "\" rowspan=\"" + ACell.RowSpan.ToString() + "\"" + attributes.ToString());
        }
    }
} 
