namespace SydeMex.WinForms
{
    /// <summary>
    /// The plain image exporter, used to draw legend tables into pictures.
    /// </summary>
    internal class TExportToImageInstance : TExportToImageBase
    {
        public TExportToImageInstance(TCustomOLAPControl AGrid, TOLAPExportBase OE)
            : base(AGrid, OE)
        {
        }
    }
}
