/*
 * Chart point whose X and Y come from a grid cell's details and whose text is prefixed with their
 * description.
 */
namespace SydeMex.WinForms.GridChart
{
	using SydeMex.CommonChart;

	internal class TPlotCoupleGrid : TPlotCouple<TChartCellDetails>
	{
		public TPlotCoupleGrid(TChartSeries ASeries, TChartCellDetails ADetais) : base(ASeries, ADetais)
		{
			this.X = ADetais.XValue;
			this.Y = ADetais.YValue;
		}
		public override string ToString()
		{
			if (this.Detais != null)
			{
				return this.Detais.Description + base.ToString();
			}
			return base.ToString();
		}
	}
}
