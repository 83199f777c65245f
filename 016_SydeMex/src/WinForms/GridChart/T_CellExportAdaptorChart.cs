namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// A chart of a chart grid exported as a table: the cell shows the chart's picture.
    /// </summary>
    internal class T_CellExportAdaptorChart : T_CellExportChartBase
    {
        public T_CellExportAdaptorChart(TCellSetExportTEMP ACellSet, ICell ACell, TExportPoints APoint, TChartGridZone AZone)
            : base(ACellSet, APoint, AZone)
        {
        }
    }
}
