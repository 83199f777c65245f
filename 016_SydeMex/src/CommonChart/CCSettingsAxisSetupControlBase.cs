using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Non-generic base so the designer can work with a class that closes the generic setup control
    /// over TChartSettingAxis.
    /// </summary>
    internal class CCSettingsAxisSetupControlBase : CCSettingsCommonSetupControl<TChartSettingAxis>
    {
        protected CCSettingsAxisSetupControlBase()
        {
        }
    }
}
