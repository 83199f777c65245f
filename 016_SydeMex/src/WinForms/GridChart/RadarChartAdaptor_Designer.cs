/*
 * Grid-specific chart point and series types. TPlotCoupleGrid copies its X and Y from the cell
 * details it wraps and puts the details' Description in front of its text. TPlotSeriesGrid only
 * passes its arguments to the base series.
 */
using SydeMex.CommonChart;
using System.Drawing.Design;

namespace SydeMex.WinForms.GridChart
{
    internal class TPlotCoupleGrid : TPlotCouple<TChartCellDetails>
    {
        public TPlotCoupleGrid(TChartSeries ASeries, TChartCellDetails ADetais)
            : base(ASeries, ADetais)
        {
            X = ADetais.XValue;
            Y = ADetais.YValue;
        }

        /// <summary>
        /// When Detais is null, only the base text is returned, with no prefix.
        /// </summary>
        public override string ToString()
        {

            if (Detais != null)
                return Detais.Description + base.ToString();

            return base.ToString();
        }
    }

    internal class TPlotSeriesGrid : TPlotSeries<TOLAPChartSeries>
    {
        internal TPlotSeriesGrid(TRadarChartAdaptor AChartAdaptor, TOLAPChartSeries AChartSeries)
            : base(AChartAdaptor, AChartSeries)
        {
        }
    }
}
