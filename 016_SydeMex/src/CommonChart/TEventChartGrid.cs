/*
 * Grid event kinds; None is 0, so a default value means no event.
 */
namespace SydeMex.CommonChart
{
    internal enum TEventChartGrid
    {
        None,
        EndLoad,
        ChangePlotView,
        ChangeBarType
    }

}
