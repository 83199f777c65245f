namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents the method that will handle the ExportToExcel event.
    /// </summary>
    internal delegate void ExportToExcelHandler(TCustomOLAPControl sender, ExportToExcelArgs e);
}
