/*
 * Moves chart appearance settings between a TChartSettingsAppearance object and Windows Forms
 * controls. SettingsFromControl reads them out of a control and SettingsToControl writes them into
 * one. Settings holds the current value, and a separate preview control is exposed beside the
 * target.
 */
using System.Windows.Forms;

namespace SydeMex.CommonChart
{
    internal interface ICCSettingsAdapter
    {

        TChartSettingsAppearance SettingsFromControl(Control control);

        void SettingsToControl(TChartSettingsAppearance settings, Control control);

        TChartSettingsAppearance Settings { get; set; }
        Control PreviewControl { get; }

        /// <summary>
        /// Преобразуемый элемент управления, единственный для одного объекта.
        /// </summary>
        Control TargetControl { get; }
    }

}
