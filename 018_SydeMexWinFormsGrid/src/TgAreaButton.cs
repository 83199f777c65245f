/*
 * Draws a pivot-area button that shows a caption and leaves room on its left for a filter button
 * when its first child is one. The constructor builds draw data from the settings panel's
 * pivot-button settings and subscribes to the panel's change event, so a settings change repaints
 * the button and refreshes that draw data. Setting Caption measures the text and stores a
 * recommended size, which callers read through RecomendedSize. Dispose unsubscribes from the panel
 * and releases the draw data before the base disposal runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace SydeMex.WinForms.Grid
{
    internal class TgAreaButton : TgCustomButton, SydeMex.Common.IDrawAvaliable, IDisposable
    {
        private int FIndexInPanel;
        private SydeMex.Common.TDrawData FDrawData;
        /// <summary>
        /// Explicit interface implementation, so the draw data is reachable only through an
        /// IDrawAvaliable reference and not as a public member of the button.
        /// </summary>
        SydeMex.Common.IDrawData SydeMex.Common.IDrawAvaliable.DrawData { get { return FDrawData; } }

        /// <summary>
        /// Handler for the settings panel's OnChanged event: it queues a repaint and refreshes the
        /// draw data from the changed settings.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            this.Invalidate();
            FDrawData.Refresh(this, EventArgs.Empty);
        }

        private Size FRecomendedSize = new Size(0, 0);

        public TgAreaButton(TOLAPControlGeneral AGrid, SydeMex.Common.TLayoutArea TLA)
            : base(AGrid)
        {
            this.Direction = TSpanDirect.sdLeftright;
            FIndexInPanel = 0;

            if (TLA == SydeMex.Common.TLayoutArea.Row)
                this.Margin = new Padding(2, 2, 2, 2);
            else
                this.Margin = new Padding(2, 2, 2, 2);

            if (TLA == SydeMex.Common.TLayoutArea.Row)
                this.Padding = new Padding(2, 2, 2, 2);
            else
                this.Padding = new Padding(2, 2, 2, 2);

            FDrawData = new SydeMex.Common.TDrawData(FSettingsPanel.PivotButtons, true);
            FSettingsPanel.OnChanged += new EventHandler(SettingsChanged);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The rectangle is one pixel smaller than the control in each direction, so anything
            // drawn along its right and bottom edges stays inside the client area.
            Rectangle R = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            Graphics G = e.Graphics;
            FDrawData.Rect = R;
            FDrawData.ResetChanges();
            SydeMex.Common.IDrawData DD = FDrawData;
            // A button with no Tag is bound to no hierarchy, measure or measures object, and its
            // caption is drawn in a bold copy of the draw-data font.
            if (Tag == null)
            {
                DD.Font = new Font(DD.Font, FontStyle.Bold);
            }

            SydeMex.Common.TDrawRouting.DrawBackground(G, FDrawData);
            int Shift = 0;

            TgFilterButton FBtn = null;
            // Shift reserves the filter button's width plus a 2-pixel gap, but only when that
            // button's hierarchy allows filtering; for example, a 16-pixel filter button moves the
            // text rectangle to start at x = 18.
            if (Controls.Count > 0)
            {
                FBtn = (TgFilterButton)Controls[0];
                if (FBtn.Hierarhy != null)
                    if (FBtn.Hierarhy.AllowFilter)
                        Shift = FBtn.Width + 2;
            }

            Rectangle TextRect = new Rectangle(R.X + Shift, R.Y, R.Width - Shift, R.Height);
            // NoWrap together with EllipsisCharacter trimming keeps the caption on a single line
            // and cuts it with an ellipsis when it is too wide.
            StringFormat SF = new StringFormat(StringFormatFlags.NoWrap);
            SF.Alignment =SettingsPanel.PivotButtons.AlignText;
            SF.LineAlignment = StringAlignment.Center;
            SF.Trimming = StringTrimming.EllipsisCharacter;
            G.DrawString(this.Caption, DD.Font, (SydeMex.Common.DrawCaches.GetBrush(DD.ForeColor)), TextRect, SF);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Keeps the filter button 2 pixels from the left edge and centred vertically; for
            // example, a button 24 high with a 16-high child gives Top = 4.
            if (HasChildren)
            {
                TgFilterButton d = this.Controls[0] as TgFilterButton;
                if (d != null) {
                    d.Left = 2;
                    d.Top = (Height - d.Height) / 2;
                }
            }
        }

        /// <summary>
        /// Width includes the panel's BtnBound spacing; the size is zero when the button has no
        /// child controls.
        /// </summary>
        protected Size FilterBtnSize
        {
            get
            {
                if (this.Controls.Count > 0)
                {
                    TgFilterButton FBtn = this.Controls[0] as TgFilterButton;
                    return new Size(FBtn.Width + SettingsPanel.BtnBound, FBtn.Height);
                }
                return new Size(0, 0);
            }
        }



        public int IndexInPanel { get { return FIndexInPanel; } set { FIndexInPanel = value; } }
        public bool itsMeasures { get { return Tag is TMeasures; } }
        public bool itsMeasure { get { return Tag is TMeasure; } }
        public bool itsHierarhy { get { return Tag is THierarchy; } }
        public THierarchy Hierarhy { get { return (this.Tag as THierarchy); } }

        /// <summary>
        /// Hides the base Caption so that every caption change also recomputes the recommended
        /// size. For example, text measuring 60 wide plus a FilterBtnSize width of 20 gives 60 + 4
        /// + 20 = 84. The height is the larger of the text height plus the vertical constraints and
        /// the filter size plus 4 plus the horizontal constraints.
        /// </summary>
        public new string Caption
        {
            get
            {
                return base.Caption;
            }
            set
            {
                base.Caption = value;
                Padding P = FDrawData.Constrains;
                Size S = SizeCaption(SettingsPanel.PivotButtons.Font);

                S.Width += 4;
                S.Width += FilterBtnSize.Width;

                S.Height = Math.Max(S.Height + P.Vertical, SettingsGRID.ButtonFilterSize.Width + 4 + P.Horizontal);

                FRecomendedSize = S;
            }
        }

        internal Size RecomendedSize
        {
            get
            {
                return FRecomendedSize;
            }
        }

        public new void Dispose()
        {
            GC.SuppressFinalize(this);
            Close(true);
        }

        private void Close(bool disposing)
        {
            lock (this)
            {
                if (disposing)
                {
                    // Unsubscribing comes first because FDrawData is set to null next, and
                    // SettingsChanged would otherwise still run against it.
                    FSettingsPanel.OnChanged -= new EventHandler(SettingsChanged);
                    FDrawData.Dispose();
                    FDrawData = null;
                }
            }
            base.Dispose();
        }
    }
}
