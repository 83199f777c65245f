using System.Windows.Forms;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Connects the chart settings editor with the chart the settings belong to: the editor shows
    /// its changes on a preview chart and, when they are applied, on the target control.
    /// </summary>
    internal class CCSettingsAdapter : ICCSettingsAdapter
    {
        private readonly TChartControl FPreview = new TChartControl();
        private readonly Control FTarget;

        public CCSettingsAdapter(TChartSettingsAppearance ASettings, Control ATarget)
        {
            Settings = ASettings;
            FTarget = ATarget;
            if (ASettings != null)
                SettingsToControl(ASettings, FPreview);
        }

        public TChartSettingsAppearance Settings { get; set; }

        public Control PreviewControl { get { return FPreview; } }

        public Control TargetControl { get { return FTarget; } }

        /// <summary>
        /// The settings a chart control shows; the adapter's own settings for any other control.
        /// </summary>
        public TChartSettingsAppearance SettingsFromControl(Control control)
        {
            TChartControl chart = control as TChartControl;
            return chart != null ? chart.Settings : Settings;
        }

        /// <summary>
        /// Gives a chart control a copy of the settings; other controls are only redrawn.
        /// </summary>
        public void SettingsToControl(TChartSettingsAppearance settings, Control control)
        {
            if (settings == null || control == null)
                return;
            TChartControl chart = control as TChartControl;
            if (chart != null)
            {
                TChartSettingsAppearance copy = new TChartSettingsAppearance();
                copy.Assign(settings);
                chart.Settings = copy;
            }
            control.Invalidate();
        }
    }
}
