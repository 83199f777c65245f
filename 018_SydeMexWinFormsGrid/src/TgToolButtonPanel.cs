/*
 * A flow-layout panel for the grid's tool buttons that paints its own background from the pivot
 * tool panel settings. It subscribes to the panel settings' OnChanged event twice: once to refresh
 * its draw data and once to invalidate. Setting Text resizes MinimumSize to fit the measured
 * caption. Both Dispose paths go through Close, which under a lock detaches the invalidation
 * handler and releases the draw data once before calling the base Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SydeMex.WinForms.Grid
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using SydeMex.Common;
    using System.Runtime.CompilerServices;

    internal class TgToolButtonPanel : FlowLayoutPanel, IDisposable
    {

        private TOLAPGrid FGrid;
        private SydeMex.WinForms.Analysis.TOLAPGridSettingsAnalysis FSettingsGRID;

        private TOLAPPanelSettings FSettingsPanel;
        private bool FEnabledRePaint;

        /// <summary>
        /// Draw data built from the PivotToolPanel part of the panel settings; OnPaint uses it for
        /// the background.
        /// </summary>
        protected TDrawData FDrawData;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingsChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgToolButtonPanel(TOLAPGrid AGrid, FlowDirection AFlowDirection)
        {
            FGrid = AGrid;
            FSettingsGRID = FGrid.OLAPGridSettings;
            FSettingsPanel = FGrid.OLAPPanelSettings;
            
            // UserPaint together with AllPaintingInWmPaint means OnPaint draws the whole
            // background itself.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | 
                ControlStyles.StandardClick | ControlStyles.Selectable |
                ControlStyles.AllPaintingInWmPaint, true);
            FlowDirection = AFlowDirection;
            AutoSize = true;

            Padding = new Padding(1, 1, 1, 0);

            EnabledRePaint = true;

            FDrawData = new TDrawData(FSettingsPanel.PivotToolPanel, true);
            // Subscribed before SettingsChanged on the same settings object, so the draw data is
            // refreshed before the invalidation is queued.
            FGrid.OLAPPanelSettings.OnChanged += FDrawData.Refresh;
            FSettingsPanel.OnChanged += SettingsChanged;
        }
        
        public bool EnabledRePaint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FEnabledRePaint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FEnabledRePaint = value; }
        }
        
        public SydeMex.WinForms.Analysis.TOLAPGridSettingsAnalysis SettingsGRID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FSettingsGRID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FSettingsGRID = value; }
        }
        public TOLAPPanelSettings SettingsPanel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FSettingsPanel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FSettingsPanel = value; }
        }
        public TOLAPGrid Grid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FGrid; }
        }
        /// <summary>
        /// Hides the base Text so every assignment also recomputes MinimumSize.
        /// </summary>
        public new string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Text; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Text = value;
                Graphics G = this.CreateGraphics();
                
                Size Size;
                // An empty value is measured as the resource string rsRowArea instead, so the
                // panel still keeps a minimum size.
                if (value.Length == 0)
                {
                    Size = G.MeasureString(RadarUtils.GetResStr("rsRowArea"), this.SettingsPanel.PivotAreaPanels.Font).ToSize();
                }
                else
                {
                    Size = (G.MeasureString(value, this.SettingsPanel.PivotAreaPanels.Font)).ToSize();
                }

                // Adds BtnBound on each side. Example: a 60 x 13 caption with BtnBound 2 gives a
                // MinimumSize of 64 x 17.
                MinimumSize = new Size(Size.Width + 2 * this.SettingsPanel.BtnBound, Size.Height + 2 * this.SettingsPanel.BtnBound);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle R = new Rectangle(0, 0, Width, Height);

            // The background covers the full client rectangle.
            FDrawData.Rect = R;
            FDrawData.ResetChanges();
            TDrawRouting.DrawBackground(g, FDrawData);
        }

        #region IDisposable Members
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Suppresses finalization, then releases through Close, which ends in
            // base.Dispose(true).
            GC.SuppressFinalize(this);
            this.Close(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            this.Close(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Close(bool disposing)
        {
            // Locking on the instance serialises concurrent Close calls. The FDrawData null check
            // makes the release run once, while later calls still reach base.Dispose.
            Monitor.Enter(this);
            try
            {
                if (disposing && FDrawData != null)
                {
                    FSettingsPanel.OnChanged -= SettingsChanged;
                    FDrawData.Dispose();
                    FDrawData = null;
                    FGrid = null;
                    FSettingsGRID = null;
                    FSettingsPanel = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
