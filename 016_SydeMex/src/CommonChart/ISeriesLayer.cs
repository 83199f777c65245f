/*
 * Named layer whose TChartView flags can be read and replaced.
 */
using System;

namespace SydeMex.CommonChart
{
    internal interface ISeriesLayer
    {
        TChartView PlotView { get;set; }
        String Name { get; }
    }
}
