/*
 * Specializes the generic command-set base for command groups and string-keyed command
 * collections. It adds a settable chartable measure group and an ApplyToAllChart flag that starts
 * true.
 */
using System.Windows.Forms;


using SydeMex.Common;
using SydeMex.CommonChart;
using Drawing = System.Drawing;

namespace SydeMex.WinForms.GridChart
{
	internal class TChartCommandSet : TChartCommandSetBase<TChartCommandGroup,TChartCommandCollection>
	{
        IChartable measureGroup;

		public IChartable MeasureGroup
		{
            get { return measureGroup; }
            set { measureGroup = value; }
		}
		public bool ApplyToAllChart = true;

		public TChartCommandSet() 
        { }
	}
}
