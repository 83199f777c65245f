using System;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// The chart part of a TOLAPAnalysis (the grid part is SliceGrid).
    /// </summary>
    internal class SliceChart : TChartsInternalGrid
    {
        public SliceChart()
        {
        }
    }
}
