using System.IO;
using System.Text;

#if CYRITIA_WEB
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
using TOLAPExportBase = SydeMex.CyriTia.Web.TOLAPExport;
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Writes the exported cells as lines of text, one line per row, the cells of a row separated
    /// by BreakingSymbol (a tab here). A merged cell's text stands in its first column; the
    /// columns it covers stay empty.
    /// </summary>
    internal class TExportToText : TExportBase
    {
        private string _BreakingSymbol;
        private StreamWriter _Writer;

        public TExportToText(TCustomOLAPControl AGrid, TOLAPExportBase OE)
            : base(AGrid, OE)
        {
            _BreakingSymbol = "\t";
        }

        internal string BreakingSymbol
        {
            get { return _BreakingSymbol; }
            set { _BreakingSymbol = value; }
        }

        public override void ExportTo(Stream AStream)
        {
            _Writer = new StreamWriter(AStream, Encoding);
            base.ExportTo(AStream);
            _Writer.Flush();
        }

        internal override void Export(TComposition AComposition)
        {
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
            StringBuilder line = new StringBuilder();
            bool first = true;
            foreach (TCell ACell in ARow)
            {
                if (!first)
                    line.Append(_BreakingSymbol);
                first = false;
                line.Append(FieldText(ACell));
            }
            _Writer.WriteLine(line.ToString());
        }

        /// <summary>
        /// A text holding the separator, a quote or a line break is quoted, with its quotes
        /// doubled, so that the field reads back whole.
        /// </summary>
        string FieldText(TCell ACell)
        {
            if (ACell.Empty)
                return string.Empty;
            string s = ACell.Text ?? string.Empty;
            if (s.Contains(_BreakingSymbol) || s.Contains("\"") || s.Contains("\n") || s.Contains("\r"))
                s = "\"" + s.Replace("\"", "\"\"") + "\"";
            return s;
        }
    }
}
