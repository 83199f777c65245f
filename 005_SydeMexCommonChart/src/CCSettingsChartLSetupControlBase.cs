/*
 * Specializes the common setup control for TOLAPChartSettingAppearance; the protected constructor
 * lets only derived classes create instances.
 */
using SydeMex.Common;
using System.Runtime.CompilerServices;
namespace SydeMex.CommonChart
{
    internal class CCSettingsChartLSetupControlBase:
        CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>
    {
        /// <summary>
        /// The JIT never inlines this constructor into derived constructors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CCSettingsChartLSetupControlBase()
            : base()
        {
        }
    }
}
