// Stand-in for the product's spreadsheet component (see ExcelFile.cs): copies the workbook model
// into an NPOI workbook, which writes the file.
using System;
using System.Collections.Generic;
using System.Drawing;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    internal class SpreadsheetWriter
    {
        private readonly IWorkbook _Workbook;
        private readonly Dictionary<string, NPOI.SS.UserModel.ICellStyle> _Styles = new Dictionary<string, NPOI.SS.UserModel.ICellStyle>();
        private readonly Dictionary<string, IFont> _Fonts = new Dictionary<string, IFont>();

        public SpreadsheetWriter(IWorkbook AWorkbook)
        {
            _Workbook = AWorkbook;
        }

        public void WriteSheet(ExcelWorksheet AWorksheet)
        {
            ISheet sheet = _Workbook.CreateSheet(WorkbookUtil.CreateSafeSheetName(AWorksheet.Name));
            sheet.DisplayRowColHeadings = AWorksheet.ViewOptions.ShowSheetHeaders;
            foreach (KeyValuePair<int, ExcelColumn> c in AWorksheet.Columns.Items)
                if (c.Value.Width > 0)
                    sheet.SetColumnWidth(c.Key, Math.Min(c.Value.Width, 255 * 256));
            foreach (KeyValuePair<int, ExcelRow> r in AWorksheet.Rows.Items)
                if (r.Value.Height > 0)
                    RowAt(sheet, r.Key).Height = (short)Math.Min(r.Value.Height, 8190);
            foreach (ExcelCell c in AWorksheet.CellsByPosition.Values)
            {
                NPOI.SS.UserModel.ICell cell = RowAt(sheet, c.Row).CreateCell(c.Column);
                SetValue(cell, c.Value);
                if (c.Style != null)
                    cell.CellStyle = StyleOf(c.Style);
            }
            foreach (CellRange m in AWorksheet.MergedRanges)
                if (m.LastRow > m.FirstRow || m.LastColumn > m.FirstColumn)
                    sheet.AddMergedRegion(new CellRangeAddress(m.FirstRow, m.LastRow, m.FirstColumn, m.LastColumn));
        }

        static IRow RowAt(ISheet ASheet, int AIndex)
        {
            return ASheet.GetRow(AIndex) ?? ASheet.CreateRow(AIndex);
        }

        static void SetValue(NPOI.SS.UserModel.ICell ACell, object AValue)
        {
            if (AValue == null || AValue is DBNull)
                ACell.SetCellType(CellType.Blank);
            else if (AValue is string)
                ACell.SetCellValue((string)AValue);
            else if (AValue is bool)
                ACell.SetCellValue((bool)AValue);
            else if (AValue is DateTime)
                ACell.SetCellValue((DateTime)AValue);
            else if (AValue is IConvertible && IsNumber(AValue))
                ACell.SetCellValue(Convert.ToDouble(AValue));
            else
                ACell.SetCellValue(AValue.ToString());
        }

        static bool IsNumber(object AValue)
        {
            switch (Type.GetTypeCode(AValue.GetType()))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Styles that look the same share one workbook style, since a workbook holds a limited
        /// number of them.
        /// </summary>
        NPOI.SS.UserModel.ICellStyle StyleOf(CellStyle AStyle)
        {
            string key = string.Join("|", AStyle.HorizontalAlignment, AStyle.VerticalAlignment, AStyle.Indent, AStyle.NumberFormat,
                AStyle.ShrinkToFit, AStyle.WrapText, AStyle.Font.Name, AStyle.Font.Color.ToArgb(), AStyle.Font.Size, AStyle.Font.Weight,
                AStyle.FillPattern.SolidColor.ToArgb(), AStyle.Borders.Sides, AStyle.Borders.LineColor.ToArgb(), AStyle.Borders.LineStyle);
            NPOI.SS.UserModel.ICellStyle s;
            if (_Styles.TryGetValue(key, out s))
                return s;
            s = _Workbook.CreateCellStyle();
            switch (AStyle.HorizontalAlignment)
            {
                case HorizontalAlignmentStyle.Left: s.Alignment = HorizontalAlignment.Left; break;
                case HorizontalAlignmentStyle.Center: s.Alignment = HorizontalAlignment.Center; break;
                case HorizontalAlignmentStyle.Right: s.Alignment = HorizontalAlignment.Right; break;
            }
            switch (AStyle.VerticalAlignment)
            {
                case VerticalAlignmentStyle.Top: s.VerticalAlignment = VerticalAlignment.Top; break;
                case VerticalAlignmentStyle.Center: s.VerticalAlignment = VerticalAlignment.Center; break;
                default: s.VerticalAlignment = VerticalAlignment.Bottom; break;
            }
            s.Indention = (short)Math.Max(0, Math.Min(AStyle.Indent, 15));
            s.WrapText = AStyle.WrapText;
            s.ShrinkToFit = AStyle.ShrinkToFit;
            if (!string.IsNullOrEmpty(AStyle.NumberFormat))
                s.DataFormat = _Workbook.CreateDataFormat().GetFormat(AStyle.NumberFormat);
            s.SetFont(FontOf(AStyle.Font));
            if (!AStyle.FillPattern.SolidColor.IsEmpty)
            {
                s.FillPattern = FillPattern.SolidForeground;
                SetColor(s, AStyle.FillPattern.SolidColor);
            }
            BorderStyle line = AStyle.Borders.LineStyle == LineStyle.Thick ? BorderStyle.Thick
                : AStyle.Borders.LineStyle == LineStyle.Medium ? BorderStyle.Medium
                : AStyle.Borders.LineStyle == LineStyle.Thin ? BorderStyle.Thin : BorderStyle.None;
            short border = ColorIndex(AStyle.Borders.LineColor);
            if ((AStyle.Borders.Sides & MultipleBorders.Top) != 0) { s.BorderTop = line; s.TopBorderColor = border; }
            if ((AStyle.Borders.Sides & MultipleBorders.Bottom) != 0) { s.BorderBottom = line; s.BottomBorderColor = border; }
            if ((AStyle.Borders.Sides & MultipleBorders.Left) != 0) { s.BorderLeft = line; s.LeftBorderColor = border; }
            if ((AStyle.Borders.Sides & MultipleBorders.Right) != 0) { s.BorderRight = line; s.RightBorderColor = border; }
            _Styles.Add(key, s);
            return s;
        }

        IFont FontOf(CellFont AFont)
        {
            string key = string.Join("|", AFont.Name, AFont.Color.ToArgb(), AFont.Size, AFont.Weight);
            IFont f;
            if (_Fonts.TryGetValue(key, out f))
                return f;
            f = _Workbook.CreateFont();
            f.FontName = AFont.Name;
            f.FontHeight = Math.Max(20, AFont.Size);
            f.Boldweight = (short)AFont.Weight;
            XSSFFont xf = f as XSSFFont;
            if (xf != null)
                xf.SetColor(new XSSFColor(new byte[] { AFont.Color.R, AFont.Color.G, AFont.Color.B }));
            else
                f.Color = ColorIndex(AFont.Color);
            _Fonts.Add(key, f);
            return f;
        }

        void SetColor(NPOI.SS.UserModel.ICellStyle AStyle, Color AColor)
        {
            XSSFCellStyle xs = AStyle as XSSFCellStyle;
            if (xs != null)
                xs.SetFillForegroundColor(new XSSFColor(new byte[] { AColor.R, AColor.G, AColor.B }));
            else
                AStyle.FillForegroundColor = ColorIndex(AColor);
        }

        /// <summary>
        /// The nearest colour of the workbook's palette (the XLS format has only its palette).
        /// </summary>
        short ColorIndex(Color AColor)
        {
            HSSFWorkbook hw = _Workbook as HSSFWorkbook;
            if (hw == null)
                return NPOI.HSSF.Util.HSSFColor.Black.Index;
            NPOI.HSSF.Util.HSSFColor c = hw.GetCustomPalette().FindSimilarColor(AColor.R, AColor.G, AColor.B);
            return c == null ? NPOI.HSSF.Util.HSSFColor.Black.Index : c.Indexed;
        }
    }
}
