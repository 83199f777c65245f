namespace SydeMex.WinForms
{
    /// <summary>
    /// Text export whose fields are separated by the CSV options' break symbol.
    /// </summary>
    internal class TExportToCSV : TExportToText
    {
        public TExportToCSV(TCustomOLAPControl AGrid, TOLAPExportBase OE)
            : base(AGrid, OE)
        {
            BreakingSymbol = OE.OptionsCSV.BreakSymbol;
        }
    }
}
