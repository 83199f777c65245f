/*
 * Axes layout for an analysis grid that picks starting colours from the palette and mirrors its
 * foreground-colour axis item into the grid's view model.
 */
#region

using System.Linq;
using SydeMex.Common;
using SydeMex.WinForms.GridChart;

#endregion

namespace SydeMex.WinForms.Analysis
{
  public class AnalysisAxesLayout : TChartAxesLayout
	{
		
		public AnalysisAxesLayout(TOLAPAnalysis arg) : base(arg)
		{
			// A palette shorter than two entries leaves default colour values.
			SelectedColorBack = ColorList.FirstOrDefault();
			SelectedColorFore = ColorList.Skip(1).FirstOrDefault();
		}
		
		internal VM_ColorGradient SelectedColorFore { get; set; }
		
		internal IDescriptionable ColorForeAxisItem
		{
			get => fColorForeAxisItem;
			set
			{
				if (fColorForeAxisItem == value)
				{
					return;
				}

				fColorForeAxisItem = value;

				// Only a TOLAPAnalysis grid gets the mirrored item, tagged with the colour-fore
				// area; null clears it.
				if (fGrid is TOLAPAnalysis olapGrid)
				{
					if (value == null)
					{
						olapGrid.VM_AxisLayout.ColorForeAxisItem = null;
						return;
					}

					olapGrid.VM_AxisLayout.ColorForeAxisItem = new VM_Descriptionable(value, TLayoutArea.laColorFore);
				}
			}
		}
		
	}
}
