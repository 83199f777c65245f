/*
 * Empty base class that fixes the common setup control's settings type to
 * TOLAPChartSettingAppearance for derived controls.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SydeMex.CommonChart
{
	internal class CCSettingsChartBSetupControlBase : CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>
	{

		/// <summary>
		/// Protected, so only subclasses can construct it; NoInlining stops the JIT from inlining
		/// this constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CCSettingsChartBSetupControlBase() : base()
		{
		}

	}
}
