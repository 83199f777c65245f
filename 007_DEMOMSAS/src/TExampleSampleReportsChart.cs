/*
 * Reuses the general sample-reports example and changes only its description pages and grid mode.
 */
using SydeMex.WinForms.MSAS;
using SydeMex.WinForms.GridChart;

namespace DEMO.MSAS
{
    class TExampleSampleReportsChart : TExampleSampleReportsGeneral
    {
        public TExampleSampleReportsChart(TfmMain AGrid) : base(AGrid) { }

        public override string FileShortDescription
        {
            get { return @"html\descrSampleReportsChart.htm"; }
        }

        public override string FileDescription
        {
            get { return @"html\AllReportsChart.htm"; }
        }

        /// <summary>
        /// Returning false asks for chart mode instead of table mode.
        /// </summary>
        public override bool GridModeTable
        {
            get { return false; }
        }

    }
}
