// Stand-in (see README, "Stand-ins"): the spreadsheet component that the product's library carries
// under SydeMex.WinForms is not in this repository (only some of its record and option types are).
// These classes give the workbook model that the XLS/XLSX export calls, and save it through the
// NPOI package (HSSF for .xls, XSSF for .xlsx).
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A workbook: its worksheets, saved as an Excel 97-2003 (.xls) or an Office Open XML (.xlsx)
    /// file.
    /// </summary>
    internal class ExcelFile
    {
        private readonly ExcelWorksheetCollection _Worksheets = new ExcelWorksheetCollection();

        public ExcelWorksheetCollection Worksheets
        {
            get { return _Worksheets; }
        }

        public void SaveXls(Stream AStream)
        {
            Save(new HSSFWorkbook(), AStream);
        }

        public void SaveXlsx(Stream AStream)
        {
            Save(new XSSFWorkbook(), AStream);
        }

        void Save(IWorkbook AWorkbook, Stream AStream)
        {
            SpreadsheetWriter writer = new SpreadsheetWriter(AWorkbook);
            foreach (ExcelWorksheet ws in _Worksheets)
                writer.WriteSheet(ws);
            // NPOI closes the stream it writes to; the caller's stream must stay open.
            using (MemoryStream ms = new MemoryStream())
            {
                AWorkbook.Write(ms);
                byte[] data = ms.ToArray();
                AStream.Write(data, 0, data.Length);
            }
        }
    }
}
