#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.Common
#endif
{
    /// <summary>
    /// What a chart layer is drawn for: a measure group on the Y axis or the measure on the X axis.
    /// </summary>
    public interface IChartable : IDescriptionable
    {
    }
}
