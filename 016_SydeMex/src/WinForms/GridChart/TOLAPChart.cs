using System;
using SydeMex.WinForms.Analysis;
using System.ComponentModel;
using System.Drawing;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// OLAP-Chart control
	/// </summary>
	/// <remarks>
	/// Control TOLAPChart is deprecated. Please use the <see cref="TOLAPAnalysis"/>. 
	/// </remarks>
    [Description("The control for displayng OLAP-slice as a set of charts")]
    [System.Obsolete("Please use TOLAPAnalysis")]
    [ToolboxBitmap(typeof(TOLAPChartObsolete), "TOLAPChart.bmp")]
	[DesignTimeVisible(false)]
    [DefaultProperty("Cube")]
    [Bindable(true)]
    public class TOLAPChart : TOLAPAnalysis     
	{
        /// <summary>
        /// Create instance of TOLAPChart
        /// </summary>
        public TOLAPChart()
            : base()
        {
            // forces to TOLAPChart type
            this.AnalysisType = AnalysisType.Chart;
        }

	}
}
