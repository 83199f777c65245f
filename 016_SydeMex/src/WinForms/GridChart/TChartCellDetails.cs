using System;
using System.Collections.Generic;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    public class TChartCellDetails
    {
    }
}
