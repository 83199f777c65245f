/*
 * Hosts a TChartZoomPanel in a tool strip with auto-sizing off and shows its zoom on construction;
 * Hidden is a plain flag for IHiddenableItem.
 */
using System.Windows.Forms;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	class TZoomPanel:ToolStripControlHost, IHiddenableItem
	{
		internal TZoomPanel(SliceChart AGrid):
			base(new TChartZoomPanel(AGrid))
		{
			AutoSize = false;
			((TChartZoomPanel)Control).ShowZoom();
		}

		internal TZoomPanel(TChartZoomPanel Panel)
			: base(Panel)
		{
			AutoSize = false;
			((TChartZoomPanel)Control).ShowZoom();
		}

		bool _hidden;
		public bool Hidden
		{
			get { return _hidden; }
			set { _hidden = value; }
		}
	}
}
