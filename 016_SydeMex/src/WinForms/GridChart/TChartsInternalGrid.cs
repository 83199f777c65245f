using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// The chart grid: lays out one plot per data cell of the chart cell set, with the axes,
    /// labels and zoom around them.
    /// </summary>
    internal class TChartsInternalGrid : TInternalGridGeneral
    {
    }
}
