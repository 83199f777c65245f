/*
 * Chart view flags that combine by OR; for example, pvPoint | pvLine is 0x03.
 */
using System;

namespace SydeMex.CommonChart
{
 [Flags]
    public enum TChartView
    {
        pvPoint = 0x01,
        pvLine = 0x02,
        pvBar = 0x04,
        pvPie = 0x08
    }
}
