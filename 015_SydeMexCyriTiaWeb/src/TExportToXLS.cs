/*
 * Writes an OLAP grid's prepared composition into an Excel workbook, one worksheet per page. Each
 * ExportTo overload first creates a new workbook, runs the inherited export and then saves the
 * workbook to a stream. The Export override adds a sheet for each page, stores it in the page's
 * Tag and hands the page to ExportPage. ExportPage and ExportRow copy that Tag down to rows and
 * cells, and ExportCell writes each cell's value, style and merge into the sheet it finds there.
 * Column widths and row heights are set after a page's cells are written.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Printing;
using System.Web;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    internal class TExportToXLS : TExportBase
    {
        #region Fields
        /// <summary>
        /// Workbook being built. InitPDF replaces it at the start of every ExportTo, so one
        /// instance can export repeatedly without carrying over old sheets.
        /// </summary>
        private ExcelFile _doc;
        #endregion
        #region Constructor
        public TExportToXLS(TCustomOLAPGrid AGrid, TOLAPExport OE) : base( AGrid, OE )
        {
            this.Units = TMeasureUnits.muDot;
            this._GraphicsUnit = GraphicsUnit.Point;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Returns a one-item list holding a new MemoryStream with the saved workbook. The list
        /// replaces any earlier _ListStreams.
        /// </summary>
        public override List<Stream> ExportTo( TCells2Dim ACells2Dim, TComposition AComposition )
        {
            base._ListStreams = new List<Stream>();
            this.InitPDF();
            this.ExportOnReadyData( ACells2Dim, AComposition );
            base._stream = new MemoryStream();
            this._doc.SaveXls( base._stream );
            base._ListStreams.Add( base._stream );
            return base._ListStreams;
        }

        /// <summary>
        /// The workbook must exist before the inherited export fills it, and it is saved into the
        /// caller's stream only afterwards.
        /// </summary>
        public override void ExportTo( Stream AStream )
        {
            this.InitPDF();
            base.ExportTo( AStream );
            this._doc.SaveXls( AStream );
        }

        private void InitPDF()
        {
            this._doc = new ExcelFile();
        }

        public override void ExportTo( string AFileName )
        {
            FileStream stream = null;
            try
            {
                // FileMode.Create overwrites an existing file. The finally block closes the stream
                // even when the export throws.
                stream = new FileStream( AFileName, FileMode.Create );
                this.ExportTo( stream );
            }
            finally
            {
                if( stream != null )
                {
                    stream.Close();
                }

            }
        }

       
        #endregion
        #region Export

        internal override void ExportPrefix()
        {
 	        base.ExportPrefix();            
        }


        internal override void Export(TComposition AComposition)
        {
           
            base.Export(AComposition);
            foreach(TPage page in AComposition)
            {
                ExcelWorksheetCollection worksheets = this._doc.Worksheets;
                int index = AComposition.IndexOf(page);
                // The format receives the 1-based page number, so with "Sheet{0}" the third page
                // (index 2) becomes "Sheet3". An empty option falls back to a resource string.
                string sheetName = OLAPExport.OptionsXLS.WorkSheetNameFormat;
                if (string.IsNullOrEmpty(sheetName))
                {
                    sheetName = RadarUtils.GetResStr("xlsSheetDef");
                }
                ExcelWorksheet pageSheet = worksheets.Add(string.Format(sheetName, index + 1));
                pageSheet.ViewOptions.ShowSheetHeaders = true;
                // Set before ExportPage, because cells find their worksheet only through the Tag
                // handed down from the page.
                page.Tag = pageSheet;
                this.ExportPage(page);
                for (int i = 0; i < page.Cells2Dim.ColCount; i++ )
                {
                    // Example: a column width of 54 gives 54 * 1.2 * 1000 / 27 = 2400.
                    pageSheet.Columns[i].Width = Convert.ToInt32((page.Cells2Dim.ColWidths[i] * 1.2 * 1.0 * 1000 / 27)); 
                }
                for (int j = 0; j < page.Cells2Dim.RowCount; j++)
                {
                    // Example: a row height of 66 gives 66 * 1.3703... * 1000 / 66 ≈ 1370.4, which
                    // Convert.ToInt32 rounds to 1370.
                    pageSheet.Rows[j].Height = Convert.ToInt32((page.Cells2Dim.RowHeights[j] * 1.3703703703703705 * 1.0 * 1000 / 66));
                }
            }


            
        }

        /// <summary>
        /// An empty list yields an empty string.
        /// </summary>
        internal string ListToStr(List<string> AList)
        {
            string[] strArray = AList.ToArray();
            return string.Join(" ", strArray);

        }

        /// <summary>
        /// Joins the words with spaces and measures them as one string, passing int.MaxValue as the
        /// width limit.
        /// </summary>
        internal Size SizeOfLine(Font AFont, Rectangle ARect, List<string> Alist)
        {
            return MeasureString(ListToStr(Alist), AFont, int.MaxValue);
        }

        private static void AlignRect(TTextFormat ATF, Rectangle ABaseRect, int ADec, Size ATextSize, ref Rectangle AResRect)
        {
            // Center splits the spare width evenly: base X 10, width 100 and text width 40 give X
            // 40. Far aligns the right edges, and anything else keeps the left edge.
            switch (ATF.AlignText)
            {
                case StringAlignment.Center:
                    {
                        AResRect.X = ABaseRect.X + (ABaseRect.Width - ATextSize.Width) / 2;
                        break;
                    }
                case StringAlignment.Far:
                    {
                        AResRect.X = ABaseRect.Right - ATextSize.Width;
                        break;
                    }
                default:
                    {
                        AResRect.X = ABaseRect.X;
                        break;
                    }
            }
            // Center adds ADec before halving: Y 0, height 50, text height 20 and ADec 4 give Y
            // 17.
            switch (ATF.AlignLine)
            {
                case StringAlignment.Center:
                    {
                        AResRect.Y = ABaseRect.Y + (ABaseRect.Height - ATextSize.Height + ADec) / 2;
                        return;
                    }
                case StringAlignment.Near:
                    {
                        AResRect.Y = (ABaseRect.Y + ABaseRect.Height) - ATextSize.Height + ADec;
                        return;
                    }
                default:
                    {
                        AResRect.Y = ABaseRect.Y;
                        return;
                    }
            }            
        }
       
        #endregion
        #region Others

        internal override void ExportPage(TPage APage)
        {
            foreach(TRow row in APage)
            {
                row.Tag = APage.Tag;
                this.ExportRow(row);
            }
        }

        internal override void ExportRow(TRow ARow)
        {
            foreach (TCell cell in ARow)
            {
                cell.Tag = ARow.Tag;
                this.ExportCell(cell);
            }
        }

        internal override void ExportCell(TCell ACell)
        {
            // Cells with no view, or with no worksheet in their Tag, are skipped without writing
            // anything.
            if (ACell == null || ACell.View == null)
                return;
            ExcelWorksheet worksheet = ACell.Tag as ExcelWorksheet;
            if (worksheet == null)
                return;

            TCellView view = ACell.View;
            ICell cell = ACell.Cell;
            int indent = 0;
            // Only member cells carry an indent; all other cells get 0.
            if (cell != null && cell.CellType == TCellType.ctMember)
            {
                indent = (cell as IMemberCell).Indent;
            }
            ExcelCell worksheetCell = worksheet.Cells[ACell.Row, ACell.Col];
            // The displayed text is the default value. It is overwritten below for data cells with
            // a measure mode and for cells whose text differs from their Value.
            worksheetCell.Value = ACell.Text;

            // GetXLSStyle builds a new style on each call, so the per-cell indent and number
            // format set next do not leak to other cells.
            CellStyle style = GetXLSStyle(view);
            style.Indent = indent;
            style.ShrinkToFit = true;
            style.NumberFormat = "";
            #region функционал для форматирования даних измерений в Экспорте
            IDataCell dc = cell as IDataCell;
            // For data cells, the raw Data replaces the text so the sheet holds the value. Percent
            // modes use the configured percent format, rank modes use "0.##" and all other modes
            // use FormatData.
            if (dc != null && dc.Address != null && dc.Address.MeasureMode != null)
            {
                var measureMode = dc.Address.MeasureMode;
                switch (measureMode.Mode)
                {
                    case TMeasureShowModeType.smPercentRowTotal:
                    case TMeasureShowModeType.smPercentColTotal:
                    case TMeasureShowModeType.smPercentParentRowItem:
                    case TMeasureShowModeType.smPercentParentColItem:
                    case TMeasureShowModeType.smPercentGrandTotal:
                        style.NumberFormat = OLAPExport.OptionsXLS.PercentFormat;
                        worksheetCell.Value = dc.Data;
                        break;
                    case TMeasureShowModeType.smRowRank:
                    case TMeasureShowModeType.smColumnRank:
                        style.NumberFormat = "0.##";
                        worksheetCell.Value = dc.Data;
                        break;
                    default:
                        style.NumberFormat = OLAPExport.OptionsXLS.FormatData;
                        worksheetCell.Value = dc.Data;
                        break;
                }
            }           
            #endregion
            // When the shown text differs from the cell's Value, the text wins over the Data set
            // above. Numeric text such as "12.5" (parsed with the current culture) is stored as a
            // double; anything else is stored as a string.
            if (TextChangedByOnDrawCell(ACell))
            {
                double number;
                if (double.TryParse(ACell.Text, out number))
                {
                    worksheetCell.Value = number;
                }
                else
                {
                    worksheetCell.Value = ACell.Text;
                }
            }
            // Runs before the style is assigned, so any changes it makes to style are part of what
            // the cell gets.
            OLAPExport.ChangeExcelCellFormat(ACell, style);
            worksheetCell.Style = style;
            if (ACell.ColSpan > 1 || ACell.RowSpan > 1)
            {
                // The range is inclusive: a cell at row 4, column 1 with RowSpan 2 and ColSpan 3
                // merges rows 4–5 and columns 1–3.
                CellRange mergedRange = worksheet.Cells.GetSubrangeAbsolute(ACell.Row, ACell.Col, ACell.Row + ACell.RowSpan - 1, ACell.Col + ACell.ColSpan - 1);
                mergedRange.Merged = true;
                mergedRange.Style = style;
            }         
        }
      
        private bool TextChangedByOnDrawCell(TCell ACell)
        {
            // Compares the text prepared for the cell with the underlying ICell's Value. True
            // means they differ.
            return ACell.Text != ACell.Cell.Value;
        }

        private HorizontalAlignmentStyle SA2HAS(StringAlignment arg)
        {
            switch (arg)
            {
                case StringAlignment.Near:
                    return HorizontalAlignmentStyle.Left;                
                case StringAlignment.Center:
                    return HorizontalAlignmentStyle.Center;
                default:
                    // Far, and any other value, maps to Right.
                    return HorizontalAlignmentStyle.Right;                
            }
        }

        private VerticalAlignmentStyle SA2VAS(StringAlignment arg)
        {
            switch (arg)
            {
                case StringAlignment.Near:
                    return VerticalAlignmentStyle.Top;                
                case StringAlignment.Center:
                    return VerticalAlignmentStyle.Center;
                default:
                    // Far, and any other value, maps to Bottom.
                    return VerticalAlignmentStyle.Bottom;
            }
        }

        private CellStyle GetXLSStyle(TCellView AView)
        {
            CellStyle result = new CellStyle();

            result.HorizontalAlignment = SA2HAS(AView.AlignText);
            result.VerticalAlignment = SA2VAS(AView.AlignLine);
            result.Font.Name = AView.Font.Name;
            result.Font.Color = AView.ForeColor;
            // Point size times 20, so a 10 pt font gives 200.
            result.Font.Size = Convert.ToInt32(AView.Font.SizeInPoints * 20);
            result.WrapText = true;
            result.ShrinkToFit = true;
            result.FillPattern.SetSolid(AView.BackColor);
            // Every exported cell gets thin outside borders using Options.Border.
            result.Borders.SetBorders(MultipleBorders.Outside, Options.Border, LineStyle.Thin);
            return result;
        }
        #endregion
    }
}
