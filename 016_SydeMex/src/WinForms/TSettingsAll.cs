using System;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The whole look of an OLAP control, one settings object for each TSettingElement: what a
    /// skin builds and what the settings dialog edits. The panel and dock settings are held here;
    /// the pivot, grid and control settings come with the typed subclass.
    /// </summary>
    internal abstract class TSettingsAll : IDisposable
    {
        private readonly TOLAPControlGeneral FGrid;
        private readonly Dictionary<TSettingElement, object> FProperties = new Dictionary<TSettingElement, object>();

        protected TSettingsAll(TOLAPControlGeneral AGrid)
        {
            FGrid = AGrid;
            FProperties.Add(TSettingElement.Panel, new TOLAPPanelSettings());
            FProperties.Add(TSettingElement.Dock, new TOLAPDockSettings());
            if (AGrid != null)
            {
                CurrencyFormatString = AGrid.CurrencyFormatString;
                EmptyCellString = AGrid.EmptyCellString;
            }
        }

        /// <summary>The control the settings were made for.</summary>
        internal TOLAPControlGeneral Grid
        {
            get { return FGrid; }
        }

        internal Dictionary<TSettingElement, object> Properties
        {
            get { return FProperties; }
        }

        internal object this[TSettingElement AElement]
        {
            get { return FProperties[AElement]; }
        }

        internal TOLAPPanelSettings OLAPPanelSettings
        {
            get { return (TOLAPPanelSettings)FProperties[TSettingElement.Panel]; }
        }

        internal TOLAPDockSettings OLAPDockSettings
        {
            get { return (TOLAPDockSettings)FProperties[TSettingElement.Dock]; }
        }

        internal string CurrencyFormatString { get; set; }

        internal string EmptyCellString { get; set; }

        /// <summary>
        /// Takes the control's current panel and dock settings and format strings.
        /// </summary>
        public virtual void Assign(TOLAPControlGeneral AGrid)
        {
            OLAPPanelSettings.Assign(AGrid.OLAPPanelSettings, false);
            OLAPDockSettings.Assign(AGrid.OLAPDockSettings, false);
            CurrencyFormatString = AGrid.CurrencyFormatString;
            EmptyCellString = AGrid.EmptyCellString;
        }

        /// <summary>
        /// Writes the panel and dock settings and the format strings into the control.
        /// </summary>
        internal virtual void LoadTo(TOLAPControlGeneral AGrid)
        {
            AGrid.OLAPPanelSettings.Assign(OLAPPanelSettings, false);
            AGrid.OLAPDockSettings.Assign(OLAPDockSettings, false);
            AGrid.CurrencyFormatString = CurrencyFormatString;
            AGrid.EmptyCellString = EmptyCellString;
        }

        public void Dispose()
        {
            foreach (object item in FProperties.Values)
            {
                IDisposable d = item as IDisposable;
                if (d != null)
                    d.Dispose();
            }
            FProperties.Clear();
        }
    }
}
