using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.WinForms.GridChart;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>Represents the control that displays the list of modifiers' settings in OLAP Chart.</summary>
	[DefaultProperty("Grid")]
	[ToolboxItem(true)]
	[Description("The control displaying the list of modifiers' settings for TOLAPChart.")]
	[ToolboxBitmap(typeof(LegendContainer), "ModificatorsSettings.bmp")]
	public class LegendContainerSettings : TCommonPivotControl
	{
		/// <summary>
		/// This panel type makes the shared pivot control base build the modifier settings list.
		/// </summary>
		internal override TPivotPanelType GetPivotPanelType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return TPivotPanelType.pptChangerAnySetting; }
		}
		
		/// <summary>Initializes a new instance of the class.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LegendContainerSettings()
		{
			// Uses the settings panel type, so this control shows settings rather than the
			// modifiers themselves.
			Init(this.GetPivotPanelType);
		}
	}
}
