namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// A point of a chart series as the Silverlight client receives it (ClientChartSeries.Details).
    /// </summary>
    public class ClientChartCellDetails
    {
    }
}
