using System;
using System.ComponentModel;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The look of the pivot area panels, and whether a panel shows its caption text.
    /// </summary>
    [Description("Tuning the pivot area panels")]
    internal class TPanelAreaSettings : TSettings
    {
        private bool FTextOnPivotPanels = true;

        public TPanelAreaSettings()
            : base()
        {
        }

        [DefaultValue(true)]
        public bool TextOnPivotPanels
        {
            get { return FTextOnPivotPanels; }
            set { FTextOnPivotPanels = value; }
        }

        public override void Assign(object o)
        {
            base.Assign(o);
            TPanelAreaSettings src = o as TPanelAreaSettings;
            if (src != null)
                FTextOnPivotPanels = src.FTextOnPivotPanels;
        }
    }
}
