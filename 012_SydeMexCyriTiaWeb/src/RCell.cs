namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// A cell of the cellset as the Silverlight client receives it; the chart controls add their
    /// chart areas to it (InitChartAreas).
    /// </summary>
    public class RCell
    {
    }
}
