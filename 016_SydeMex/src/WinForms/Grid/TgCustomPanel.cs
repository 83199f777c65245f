using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Base of the small panels and buttons the pivot areas are built of: it knows its control,
    /// the control's panel and grid settings, and the layout area it stands in.
    /// </summary>
    internal class TgCustomPanel : UserControl
    {
        private readonly TOLAPControlGeneral FGrid;
        private TOLAPPanelSettings FSettingsPanel;
        protected TLayoutArea FLayoutArea;

        public TgCustomPanel(TOLAPControlGeneral AGrid)
        {
            FGrid = AGrid;
            if (AGrid != null)
                FSettingsPanel = AGrid.OLAPPanelSettings;
            DoubleBuffered = true;
        }

        internal TOLAPControlGeneral Grid
        {
            get { return FGrid; }
        }

        internal TLayoutArea LayoutArea
        {
            get { return FLayoutArea; }
        }

        protected TOLAPPanelSettings SettingsPanel
        {
            get { return FSettingsPanel; }
            set { FSettingsPanel = value; }
        }

        protected TOLAPGridBaseSettings SettingsGRID
        {
            get { return FGrid.OLAPGridSettingsGeneral; }
        }

        /// <summary>
        /// Frees what the panel holds; runs once, when the panel is disposed.
        /// </summary>
        protected virtual void Close(bool disposing)
        {
            if (disposing)
                FSettingsPanel = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
                Close(true);
            base.Dispose(disposing);
        }
    }
}
