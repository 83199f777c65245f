using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.WinForms.GridChart;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>Represents the control that displays the list of modifiers in OLAP Chart.</summary>
	[DefaultProperty("Grid")]
	[ToolboxItem(true)]
	[Description("The control displaying the list of modifiers for TOLAPChart.")]
	[ToolboxBitmap(typeof(LegendContainer), "Modificators.bmp")]
	public class LegendContainer : TCommonPivotControl
	{
		/// <summary>
		/// This panel type makes the shared pivot control base build the modifier list.
		/// </summary>
		internal override TPivotPanelType GetPivotPanelType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return TPivotPanelType.pptChangerAny; }
		}
		
		/// <summary>Initializes a new instance of the class.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LegendContainer()
		{
			// Init is given the type from the override, so a subclass that overrides it changes
			// what gets built.
			Init(this.GetPivotPanelType);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InitLayout()
		{
			base.InitLayout();
		}

	}
}
