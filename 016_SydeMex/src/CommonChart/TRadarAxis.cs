/*
 * Keeps the chart control that owns an axis alongside the settings and axis list held by
 * TPlotAxisBase. One constructor also forwards a fixed min and max to the base.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

using SydeMex.Common;

namespace SydeMex.CommonChart
{
    internal abstract class TRadarAxis : TPlotAxisBase
    {
        private TChartControl _chartControl;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TRadarAxis(TChartControl AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis) : base(ASettings, AListAxis)
        {
            this._chartControl = AChartGrid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TRadarAxis(TChartControl AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis, double AMin, double AMax) : base(ASettings, AListAxis, AMin, AMax)
        {
            this._chartControl = AChartGrid;
        }

        /// <summary>
        /// May be null; TRadarAxisH then uses its own stored axis settings instead of the chart's.
        /// </summary>
        internal TChartControl ChartControl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._chartControl;
            }
        }
    }
}
