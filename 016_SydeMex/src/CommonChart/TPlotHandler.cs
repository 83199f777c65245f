/*
 * Callback given a TPlotAxisBase axis, with no sender and no result.
 */
namespace SydeMex.CommonChart
{
    internal delegate void TPlotHandler(TPlotAxisBase axis);

}
