using System.Collections.Generic;
using System.ComponentModel;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The control's axis layout views as the pivot list items ask for them (grid.VmAxisLayout()
    /// and the like); OLAPToVM_AxisConverter finds them.
    /// </summary>
    internal static class OLAPToVM_AxisExtensions
    {
        internal static INotifyPropertyChanged GetVM_NotifyPropertyChanged(this TCustomOLAPControl AGrid)
        {
            return OLAPToVM_AxisConverter.GetVM_NotifyPropertyChanged(AGrid);
        }

        internal static IVM_BackAxisLayout VmAxisLayout(this TCustomOLAPControl AGrid)
        {
            return OLAPToVM_AxisConverter.VmAxisLayout(AGrid);
        }

        internal static IVM_ForeAxisLayout VmForeAxisLayout(this TCustomOLAPControl AGrid)
        {
            return OLAPToVM_AxisConverter.VmForeAxisLayout(AGrid);
        }

        internal static IEnumerable<VM_ColorGradient> GetGradientCollection(this TOLAPControlGeneral AGrid)
        {
            return OLAPToVM_AxisConverter.GetGradientCollection(AGrid);
        }
    }
}
