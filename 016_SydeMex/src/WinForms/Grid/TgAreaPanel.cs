/*
 * A pivot area panel inside the grid that paints its background and, when enabled, its caption,
 * using draw data built from the panel settings. It subscribes to the settings' change event when
 * created. On each change it swaps in the grid's current OLAPPanelSettings, refreshes the draw
 * data and repaints. Close removes the subscription and releases the draw data. Setting Text
 * recomputes the minimum size so that the caption fits inside the button border.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using SydeMex.Common;
using System.Drawing;
using SydeMex.WinForms.Docking;

namespace SydeMex.WinForms.Grid
{
	internal class TgAreaPanel : TgCustomPanel, IDrawAvaliable
    {
        private bool FMeasureArea;
        private bool fEnabledRePaint;
        private TDrawData FDrawData;

        public new System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        public IDrawData DrawData
        {
            get { return FDrawData; }
        }

        private void SettingsPanel_Change(object a, EventArgs b)
        {
            if (this.IsDisposed)
            {
                return;
            }

            // Unsubscribes from the old settings object before replacing it and resubscribes on
            // the new one, so only the current settings can trigger this handler.
            SettingsPanel.OnChanged -= new EventHandler(SettingsPanel_Change);
            SettingsPanel = this.Grid.OLAPPanelSettings;
            FDrawData.Refresh(this, EventArgs.Empty);
            Invalidate();
            SettingsPanel.OnChanged += new EventHandler(SettingsPanel_Change);
        }

        public TgAreaPanel(TOLAPControlGeneral AGrid, TLayoutArea ALA) : base(AGrid)
        {
            FLayoutArea = ALA;
            AutoSize = false;
            // Minimum width is half the tree width, and the 14-pixel minimum height holds until
            // setting Text replaces it with a measured size.
            int halfWidthTree = SettingsPanel.WidthTree / 2;
            MinimumSize = new System.Drawing.Size(halfWidthTree, 14);
            int line = 2;
            Padding = new Padding(line + 1, line + 1, line, line);

            FMeasureArea = false;
            fEnabledRePaint = true;

            FDrawData = new TDrawData(SettingsPanel.PivotAreaPanels, true);
            SettingsPanel.OnChanged += new EventHandler(SettingsPanel_Change);
        }

        protected override void Close(bool disposing)
        {
            // Draw data is released only on a disposing close, under a lock on the panel, and
            // FDrawData is null afterwards.
            lock (this)
            {
                if (disposing)
                {
                    SettingsPanel.OnChanged -= new EventHandler(SettingsPanel_Change);
                    FDrawData.Dispose();
                    FDrawData = null;
                }
            }
            base.Close(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            Graphics graphics = e.Graphics;

            System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(0, 0, Width - 1, Height - 1);

            // Draw data is refreshed from the current size and Text on every paint, before
            // anything is drawn.
            FDrawData.Rect = rectangle;
            FDrawData.ResetChanges();

            FDrawData.DrawingText = Text;
            FDrawData.RefreshStringLimited();

            TDrawRouting.DrawBackground(graphics, FDrawData);

            if (SettingsPanel.PivotAreaPanels.TextOnPivotPanels)
            {
                TDrawRouting.DrawTextImage(graphics, FDrawData);
            }
        }

        public bool ItsMeasureArea
        {
            get
            {
                return FMeasureArea;
            }
            set
            {
                FMeasureArea = value;
            }
        }

        public bool EnabledRePaint
        {
            get
            {
                return fEnabledRePaint;
            }
            set
            {
                fEnabledRePaint = value;
            }
        }

        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;

                Graphics graphics = Graphics.FromImage(new Bitmap(1, 1));
                SizeF textSize;

                // An empty caption is measured using the rsRowArea resource string, so an untitled
                // panel still reserves room for that text.
                if (value.Length == 0)
                    textSize = graphics.MeasureString(RadarUtils.GetResStr("rsRowArea"), SettingsPanel.PivotAreaPanels.Font);
                else
                    textSize = graphics.MeasureString(value, SettingsPanel.PivotAreaPanels.Font);

                // Adds BtnBound on each side, so text measuring 60 by 13 with BtnBound 4 gives a
                // minimum size of 68 by 21.
                MinimumSize = new System.Drawing.Size((int)textSize.Width + 2 * SettingsPanel.BtnBound,
                                    (int)textSize.Height + 2 * SettingsPanel.BtnBound);
            }
        }

    }

}
