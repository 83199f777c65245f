/*
 * A concrete command with no behaviour of its own. The second constructor copies the description,
 * display name and unique name from any IDescriptionable.
 */
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	internal class TChartCommandView : TChartCommand
	{

		public TChartCommandView()
			: base()
		{
		}

		public TChartCommandView(IDescriptionable AData)
			: this()
		{
			this.Description = AData.Description;
			this.DisplayName = AData.DisplayName;
			this.UniqueName = AData.UniqueName;
		}
	}
}
