/*
 * Panel for a pivot area that paints its background through a TDrawData, and its text too when the
 * panel settings enable it. The constructor subscribes to the settings' OnChanged event.
 * SettingsChanged re-reads the grid's current settings and moves the subscription to them, and
 * Close removes it and disposes the draw data. Setting Text recomputes the minimum size from the
 * measured text.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid {
    internal class TgAreaPanel : TgCustomPanel, IDrawAvaliable, IDisposable {
    
        private bool FItsMeasureArea;
        private bool FEnabledRePaint;
        private TDrawData FDrawData;

        public new Font Font {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.Font; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.Font = value; }
        }

        public IDrawData DrawData {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return FDrawData;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingsChanged(object sender, EventArgs e) {
            // A disposed panel ignores the notification.
            if (IsDisposed == false) {
                FSettingsPanel.OnChanged -= SettingsChanged;
                // The handler is detached first and then reattached to whatever object
                // Grid.OLAPPanelSettings now returns. A replaced settings object therefore keeps
                // notifying this panel, and the old one stops.
                FSettingsPanel = Grid.OLAPPanelSettings;
                FDrawData.Refresh(this, EventArgs.Empty);
                Invalidate();
                FSettingsPanel.OnChanged += SettingsChanged;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgAreaPanel(TOLAPControlGeneral AGrid, TLayoutArea ALA) : base(AGrid) {

            FLayoutArea = ALA;

            AutoSize = false;

            int v;
            
            // The minimum width is half the tree width, e.g. WidthTree 40 gives 20, with a fixed
            // minimum height of 14.
            v = (int)(SettingsPanel.WidthTree / 2);
            MinimumSize = new Size(v, 14);
            v = 2;

            // With v = 2, the padding is 3 on the left and top and 2 on the right and bottom.
            Padding = new Padding(v + 1, v + 1, v, v);

            FItsMeasureArea = false;
            FEnabledRePaint = true;

            // The draw data is built from the pivot area panel settings current at construction.
            FDrawData = new TDrawData(FSettingsPanel.PivotAreaPanels, true);
            
            FSettingsPanel.OnChanged += SettingsChanged;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e) {

            Graphics g = e.Graphics;

            // Width - 1 and Height - 1 keep the right and bottom edges inside the client area when
            // the rectangle is drawn.
            Rectangle R = new Rectangle(0, 0, Width - 1, Height - 1);

            FDrawData.Rect = R;

            // Changes are reset and the strings refreshed before drawing, so the draw data
            // reflects the current Text.
            FDrawData.ResetChanges();

            ((IDrawData)FDrawData).DrawingText = Text;
            FDrawData.RefreshStringOnce();
            FDrawData.RefreshStringLimited();
            
            TDrawRouting.DrawBackground(g, FDrawData);
            if (SettingsPanel.PivotAreaPanels.TextOnPivotPanels)
                TDrawRouting.DrawTextImage(g, FDrawData);
        }

        public bool ItsMeasureArea {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return FItsMeasureArea;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                FItsMeasureArea = value;
            }
        }

        public bool EnabledRePaint {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return FEnabledRePaint;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                FEnabledRePaint = value;
            }
        }

        public new string Text {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return base.Text;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                base.Text = value;
                // A 1x1 bitmap supplies a Graphics for measuring outside a paint event.
                using (Bitmap B = new Bitmap(1, 1))
                {
                    using (Graphics g = Graphics.FromImage(B))
                    {
                        Size S;
                        // Empty text is measured as the rsRowArea resource string, so an empty
                        // panel stays as large as that caption.
                        if (value.Length == 0)
                        {
                            SizeF sf = g.MeasureString(RadarUtils.GetResStr("rsRowArea"), SettingsPanel.PivotAreaPanels.Font);
                            S = sf.ToSize();
                        }
                        else
                        {
                            S = g.MeasureString(value, SettingsPanel.PivotAreaPanels.Font).ToSize();
                        }

                        // The minimum size adds BtnBound on each side; e.g. text measuring 60x13
                        // with BtnBound 3 gives 66x19.
                        MinimumSize = new Size(S.Width + 2 * SettingsPanel.BtnBound, S.Height + 2 * SettingsPanel.BtnBound);
                    }
                }

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() {
            GC.SuppressFinalize(this);
            Close(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Close(bool disposing) {
            lock (this) {
                if (disposing) {

                    // Unsubscribing stops SettingsChanged from reaching this panel after disposal,
                    // and FDrawData is nulled once disposed.
                    FSettingsPanel.OnChanged -= SettingsChanged;
                    ((IDisposable)FDrawData).Dispose();
                    FDrawData = null;
                    

                }
            }
            // base.Dispose runs outside the lock, whatever the disposing flag.
            base.Dispose();
        }


    }
}
