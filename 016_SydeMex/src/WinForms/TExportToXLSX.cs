using System.IO;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The spreadsheet export in the Office Open XML format (.xlsx): the same workbook as the XLS
    /// export, saved as .xlsx.
    /// </summary>
    internal class TExportToXLSX : TExportToXLS
    {
        public TExportToXLSX(TCustomOLAPControl AGrid, TOLAPExportBase OE)
            : base(AGrid, OE)
        {
        }

        protected override void SaveExcelFile(ExcelFile AFile, Stream AStream)
        {
            AFile.SaveXlsx(AStream);
        }
    }
}
