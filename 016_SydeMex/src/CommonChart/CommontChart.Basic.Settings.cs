using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Represents the CommonChart appearance settings setup control base class
    /// </summary>
    internal class CCSettingsSetupControlBase:CCSettingsCommonSetupControl<TChartSettingsAppearance>
    {	/// <summary>
        /// Represents the CommonChart appearance settings setup control base class constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CCSettingsSetupControlBase():base()
        {
        }
    }
}
