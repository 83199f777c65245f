/*
 * A chart form of the sample reports example: it takes all its behaviour from
 * TExampleSampleReportsGeneral and overrides only the two description paths and GridModeTable,
 * which returns false.
 */
using SydeMex.WinForms;
using SydeMex.WinForms.GridChart;
using SydeMex.CommonChart;
using SydeMex.Common;
using SydeMex.WinForms.Grid;
using System.Windows.Forms;

namespace DEMO.DESKTOP
{   class TExampleSampleReportsChart : TExampleSampleReportsGeneral
    {
        public TExampleSampleReportsChart(TfmMain AGrid)
            : base(AGrid)
        {
        }

        /// <summary>
        /// Unlike the bare FileDescription names of the chart examples, this path includes the html
        /// folder.
        /// </summary>
        public override string FileDescription
        {
            get
            {
                return @"html\AllReportsChart.htm";
            }
        }

        public override bool GridModeTable
        {
            get
            {
                   return false;
            }
        }

        
        public override string FileShortDescription
        {
            get
            {
                return @"html\descrSampleReportsChart.htm";
            }
        }
    }
}
