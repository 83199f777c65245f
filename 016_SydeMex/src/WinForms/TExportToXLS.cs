/*
 * Builds an .xls workbook from a composed OLAP grid export, writing one worksheet per page. The
 * stream overload creates a fresh workbook, prepares the legend cell sets, runs the base export,
 * then writes the legends and saves. Export adds a worksheet for each page and stores it in the
 * page's Tag. ExportPage and ExportRow copy that Tag down to every row and cell, so ExportCell
 * knows which sheet to write into. Cell styles come from each cell's view, and data cells get a
 * number format picked from their measure's show mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

using SydeMex.Common;

namespace SydeMex.WinForms
{
    internal class TExportToXLS : TExportToExcel
    {
        /// <summary>
        /// Workbook being built. CreateExcelFile replaces it at the start of each stream export, so
        /// an export never adds to an earlier workbook. Export and ExportCell read it, so it must
        /// be created before any page is written.
        /// </summary>
        private ExcelFile _ExcelFile;

        /// <summary>
        /// Adds the indent from the PDF options to the base width, so a cell measured at 80 with an
        /// indent of 12 reports a width of 92.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override Size MeasureString(TCell ACell, Int32 AWidth)
        {
            Size size = base.MeasureString(ACell, AWidth);
            size.Width += GetIndentFor(ACell, OLAPExport.OptionsPDF.Indent);
            return size;
        }

#region Создание/Уничтожение объекта
        /// <summary>
        /// Measures in dots and draws in points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TExportToXLS(TCustomOLAPControl AGrid, TOLAPExportBase OE)
            : base(AGrid, OE)
        {
            Units = TMeasureUnits.muDot;
            _GraphicsUnit = GraphicsUnit.Point;
        }

#endregion
        
#region Методы базового класса TBaseExportToFormat
        /// <summary>
        /// Exports precomputed cells into a new workbook and returns a one-element list holding the
        /// saved workbook in a MemoryStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<Stream> ExportTo(TCells2Dim ACells2Dim, TComposition AComposition)
        {
            // Replacing the list means a second call returns only its own stream, not the streams
            // of earlier calls.
            _ListStreams = new List<Stream>();
            CreateExcelFile();
            ExportOnReadyData(ACells2Dim, AComposition);
            _stream = new MemoryStream();
            SaveExcelFile(_ExcelFile, _stream);
            _ListStreams.Add(_stream);
            return _ListStreams;
        }

        /// <summary>
        /// The order is required: the workbook must exist before the base export writes cells,
        /// legends are prepared before the grid is laid out and exported after it, and saving comes
        /// last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExportTo(Stream AStream)
        {
            CreateExcelFile();
            IEnumerable<ICellSet> legends = OLAPExport.GetLegendCellSets();
            PrepareForLegend(legends);
            
            base.ExportTo(AStream);
            
            ExportLegends(legends);

            SaveExcelFile(_ExcelFile, AStream);
        }

        /// <summary>
        /// Writes the workbook as an .xls file; the XLSX export writes the same workbook as .xlsx.
        /// </summary>
        protected virtual void SaveExcelFile(ExcelFile AFile, Stream AStream)
        {
            AFile.SaveXls(AStream);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateExcelFile()
        {
            _ExcelFile = new ExcelFile();
        }
        
        /// <summary>
        /// FileMode.Create creates or truncates the file. The finally block closes it even when the
        /// export throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExportTo(String AFileName)
        {
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(AFileName, FileMode.Create);
                ExportTo(fileStream);
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }
        }

#endregion

#region Методы TOLAPExport

        /// <summary>
        /// For each page, adds a sheet named from WorkSheetNameFormat, falling back to a resource
        /// string when the option is empty, then writes the page and sizes its columns and rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Export(TComposition AComposition)
        {
            base.Export(AComposition);
            foreach (var Page in AComposition)
            {
                var es = _ExcelFile.Worksheets;
                // IndexOf is zero-based and the name uses index + 1, so with a format of
                // "Sheet{0}" the third page is named "Sheet3".
                int index = AComposition.IndexOf(Page);

                string format = OLAPExport.OptionsXLS.WorkSheetNameFormat;
                if (string.IsNullOrEmpty(format))
                    format = RadarUtils.GetResStr("exprt_Worksheet");

                var e = es.Add(string.Format(format, index + 1));
                e.ViewOptions.ShowSheetHeaders = true;
                // ExportPage reads this Tag to route every row and cell of the page to this sheet.
                Page.Tag = e;

                ExportPage(Page);
                for (Int32 i = 0; i < Page.Cells2Dim.ColCount; i++)
                {
                    // Scales grid widths to sheet units. A column width of 100 becomes 100 * 1.2 *
                    // 1000 / 25 = 4800.
                    e.Columns[i].Width = Convert.ToInt32(Page.Cells2Dim.ColWidths[i] * 1.2 * 1000 / 25);
                }

                for (Int32 i = 0; i < Page.Cells2Dim.RowCount; i++)
                {
                    // A row height of 27 becomes 27 * 1.37037… * 1000 / 66 = 560.6, which
                    // Convert.ToInt32 rounds to 561.
                    e.Rows[i].Height = Convert.ToInt32(Page.Cells2Dim.RowHeights[i] * 1.370370370370370370 * 1000 / 66);
                }
            }

        }


        /// <summary>
        /// Joins the items with single spaces; an empty list gives an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string ListToStr(List<String> AList)
        {
            string[] arr = AList.ToArray();
            return String.Join(" ", arr);
        }

        /// <summary>
        /// ARect is not read. The joined line is measured with the largest possible width limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Size SizeOfLine(Font AFont, Rectangle ARect, List<String> Alist)
        {
            return MeasureString(ListToStr(Alist), AFont, Int32.MaxValue);
        }

        /// <summary>
        /// Places a line of size ALineSize inside ARect. For ARect.X 10, width 100 and a line width
        /// of 40: Center gives X 40, Far gives 70, anything else gives 10. For AlignLine, Near puts
        /// the line at the bottom plus LineSpacingFactor, Center puts it halfway, and anything else
        /// puts it at the top.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CalculatePosition(Common.TTextFormat AView, Rectangle ARect, Int32 LineSpacingFactor, Size ALineSize, ref Rectangle ANewRect)
        {
            switch (AView.AlignText)
            {
                case StringAlignment.Center:
                    ANewRect.X = ARect.X + (ARect.Width - ALineSize.Width) / 2;
                    break;
                case StringAlignment.Far:
                    ANewRect.X = ARect.Right - ALineSize.Width;
                    break;
                default:// StringAlignment.Near:
                    ANewRect.X = ARect.X;
                    break;
            }
            switch (AView.AlignLine)
            {
                case StringAlignment.Near:
                    ANewRect.Y = ARect.Y + ARect.Height - ALineSize.Height + LineSpacingFactor;
                    break;
                case StringAlignment.Center:
                    ANewRect.Y = ARect.Y + (ARect.Height - ALineSize.Height + LineSpacingFactor) / 2;
                    break;
                default:
                    ANewRect.Y = ARect.Y;
                    break;
            }
        }

        /// <summary>
        /// Copies the page's worksheet Tag to each row before exporting it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportPage(TPage APage)
        {
            var e = APage.Tag;
            foreach (var Row in APage)
            {
                Row.Tag = APage.Tag;
                ExportRow(Row);
            }
        }


        /// <summary>
        /// Copies the row's Tag, which holds the worksheet, to each cell so ExportCell can find its
        /// sheet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportRow(TRow ARow)
        {
            foreach (var Cell in ARow)
            {
                Cell.Tag = ARow.Tag;
                ExportCell(Cell);
            }
        }
        
        /// <summary>
        /// Far, and any other value, maps to Right.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private HorizontalAlignmentStyle GetHorizontalAlignment(StringAlignment alignment)
        {
            switch (alignment)
            {
                case StringAlignment.Near:
                    return HorizontalAlignmentStyle.Left;
                case StringAlignment.Center:
                    return HorizontalAlignmentStyle.Center;
                default:
                    return HorizontalAlignmentStyle.Right;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private VerticalAlignmentStyle GetVerticalAlignment(StringAlignment alignment)
        {
            switch (alignment)
            {
                case StringAlignment.Near:
                    return VerticalAlignmentStyle.Top;
                case StringAlignment.Center:
                    return VerticalAlignmentStyle.Center;
                default:
                    return VerticalAlignmentStyle.Bottom;
            }
        }
            
        /// <summary>
        /// Font size is stored in twentieths of a point, so 10 pt becomes 200. Weight is 700 for
        /// bold and 400 otherwise. Every cell gets a solid background and thin outside borders in
        /// the Options.Border color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private CellStyle ViewToFormat(TCellView AView)
        {
            var opt = new CellStyle {
                HorizontalAlignment = GetHorizontalAlignment(AView.AlignText),
                VerticalAlignment = GetVerticalAlignment(AView.AlignLine),
                Font = {
                    Name = AView.Font.Name,
                    Color = AView.ForeColor,
                    Size = Convert.ToInt32(AView.Font.SizeInPoints * 20)
                    }
            };
            opt.Font.Weight = AView.Font.Bold ? 700 : 400;
            opt.WrapText = true;
            opt.ShrinkToFit = true;
            opt.FillPattern.SetSolid(AView.Background);
            opt.Borders.SetBorders(MultipleBorders.Outside, Options.Border, LineStyle.Thin);
            return opt;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportCell(TCell ACell)
        {
            // Cells without a view produce no output.
            if (ACell == null || ACell.View == null)
                return;

            // If the Tag is not a worksheet, the cell goes to the first sheet. If the workbook has
            // no sheets, the cell is dropped.
            var e = ACell.Tag as ExcelWorksheet;
            if (e == null)
                e = _ExcelFile.Worksheets.Cast<ExcelWorksheet>().FirstOrDefault();
            if (e == null)
                return;

            var view = ACell.View;
            var cell = ACell.Cell;

            // Shift offsets grid coordinates to the cell's position on the sheet.
            int col = ACell.Col + Shift.X;
            int row = ACell.Row + Shift.Y;

            int indent = GetIndentFor(ACell, 1);

            var excelCell = e.Cells[row, col];

            // The displayed text is the default value. The data, export and total branches below
            // may replace it.
            excelCell.Value = ACell.Text;

            var format = ViewToFormat(view);
            format.Indent = indent;
            format.ShrinkToFit = true;
            // Starts with no number format, so cells that are not data cells keep the text as
            // shown.
            format.NumberFormat = "";

            var dataCell = cell as IDataCell;

            // Data cells with a show mode store the raw Data value. Percent modes use
            // PercentFormat, rank modes use "0", and other non-normal modes use FormatData.
            if (dataCell != null && dataCell.Address != null && dataCell.Address.MeasureMode != null)
            {
                var DefaultFormat = dataCell.Address.Measure.DefaultFormat;
                switch (dataCell.Address.MeasureMode.Mode)
                {
                    case Common.TMeasureShowModeType.smPercentRowTotal:
                    case Common.TMeasureShowModeType.smPercentColTotal:
                    case Common.TMeasureShowModeType.smPercentParentRowItem:
                    case Common.TMeasureShowModeType.smPercentParentColItem:
                    case Common.TMeasureShowModeType.smPercentGrandTotal:
                        format.NumberFormat = OLAPExport.OptionsXLS.PercentFormat;
                        excelCell.Value = dataCell.Data;
                        break;
                    case Common.TMeasureShowModeType.smRowRank:
                    case Common.TMeasureShowModeType.smColumnRank:
                        format.NumberFormat = "0";
                        excelCell.Value = dataCell.Data;
                        break;
                    case Common.TMeasureShowModeType.smNormal:
                    {
                        // Currency and Standard map to FormatData and Percent maps to
                        // PercentFormat. Any other filled format string is passed through as the
                        // Excel format; otherwise the format stays empty.
                        if (DefaultFormat == "Currency" || DefaultFormat == "Standard")
                        {
                            format.NumberFormat = OLAPExport.OptionsXLS.FormatData;
                        }
                        else if (DefaultFormat == "Percent")
                        {
                            format.NumberFormat = OLAPExport.OptionsXLS.PercentFormat;
                        }
                        else if (DefaultFormat.IsFill())
                        {
                            format.NumberFormat = DefaultFormat;
                        }
                        excelCell.Value = dataCell.Data;
                        break;
                    }
                    default:
                        format.NumberFormat = OLAPExport.OptionsXLS.FormatData;
                        excelCell.Value = dataCell.Data;
                        break;
                }
            }

            // Export cells take precedence over the data-cell branch, replacing both the format
            // and the value.
            var expCell = cell as Common.IExportCell;

            if (expCell != null)
            {
                format.NumberFormat = OLAPExport.OptionsXLS.FormatData;
                excelCell.Value = expCell.Value;
            }

            if (dataCell != null)
            {
                // The grid adjusts the font size per data cell. The cast throws if Grid is not a
                // TOLAPAnalysis.
                int factual_data_size = Convert.ToInt32(((WinForms.Analysis.TOLAPAnalysis) Grid).GetFontSizeFunc(format.Font.Size, dataCell));
                format.Font.Size = factual_data_size;
            }

            // When the text differs from the cell's value, the text is written again. If it parses
            // as a double in the current culture, such as "12.5", it is stored as a number;
            // otherwise as text. This overrides any value set above.
            if (IsTotalCanConvert(ACell))
            {
                double addressData;
                if (Double.TryParse(ACell.Text, out addressData))
                {
                    excelCell.Value = addressData;
                }
                else
                {
                    excelCell.Value = ACell.Text;
                }
            }

            // ChangeExcelCellFormat can still edit the format before it is assigned, so its
            // changes take effect.
            OLAPExport.ChangeExcelCellFormat(ACell, format, excelCell);
            excelCell.Style = format;
             

            // Spans are merged only when the MergeCell option is on. ColSpan 3 at column 2 covers
            // columns 2 to 4, and the style is reapplied to the whole merged range.
            if (ACell.ColSpan > 1 || ACell.RowSpan > 1)
            {
                if (OLAPExport.OptionsXLS.MergeCell)
                {
                    var c = e.Cells.GetSubrangeAbsolute(row, col, row + ACell.RowSpan - 1, col + ACell.ColSpan - 1);
                    c.Merged = true;
                    c.Style = format;
                }
            }
            
        }

        /// <summary>
        /// True when the displayed text and Cell.Value are unequal under the != operator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean IsTotalCanConvert(TCell Acell)
        {
            return Acell.Text != Acell.Cell.Value;
        }

#endregion

    }

}
