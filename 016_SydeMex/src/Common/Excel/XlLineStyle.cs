#pragma warning disable 1591

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common.Excel
#else
namespace SydeMex.Common.Excel
#endif
{
    /// <summary>
    /// The line of a cell border in an XML spreadsheet.
    /// </summary>
    public enum XlLineStyle
    {
        None = 0,
        Continuous = 1,
        Dash = 2,
        DashDot = 3,
        DashDotDot = 4,
        Dot = 5,
        Double = 6,
        SlantDashDot = 7
    }
}
