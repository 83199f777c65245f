using System.Drawing;

namespace SydeMex.CommonChart
{
    internal class TPlotSeriesesLines : TPlotDrawerSeries
    {
        internal TPlotSeriesesLines(TChartLayer ASeriesCollection) : base(ASeriesCollection) { }
        public override TChartView PlotView { get { return TChartView.pvPoint; } }
        public override void Draw(Graphics g) { }
    }
}
