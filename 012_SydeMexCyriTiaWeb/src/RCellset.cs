namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The cellset as the Silverlight client receives it; the chart controls add their series to
    /// it (InitChartCellset).
    /// </summary>
    public class RCellset
    {
    }
}
