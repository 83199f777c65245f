/*
 * Bar styles numbered from 0, so the default is cpOnce, not cpNone.
 */
namespace SydeMex.CommonChart
{
    public enum TChartBarsStyles
    {
        cpOnce,
        cpNone,
        cpTwins,
        cpGrad,
        cpRoundTwins
    }

}
