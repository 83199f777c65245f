/*
 * Shows one measure or member as a list row whose bubble icon is sized by that item's size
 * multiplier, so the list works as a legend for bubble sizes. The Value property works out the
 * item's multiplier and caches it in fValue: for a measure it comes from the row's position in the
 * list, spread across the measure's Min..Max range, and for a member it comes from the colours
 * pool. GetSizeImage turns that value, relative to the Addons range, into a bubble diameter and
 * puts it into a fixed-size transparent bitmap used as the icon. The context-menu builders add
 * 0..200 sliders whose handlers write new multiplier values back to the colours pool. Each handler
 * then refreshes the charts, clears fValue and invalidates the list, so the next paint rebuilds
 * the icon.
 */
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;
using System;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class TAPSIMPLEAddonSettingsSize : TAPSIMPLEChartListItem
    {
        /// <summary>
        /// Tracks a press-and-drag sequence. OnMouseDown turns Resizing into Pressed and otherwise
        /// returns to None.
        /// </summary>
        private enum TSizingState
        {
            None,
            Resizing,
            Pressed
        }

        /// <summary>
        /// Shared by all instances. GetSizeImage resets the properties it uses before each render.
        /// </summary>
        private static TChartSettingSeries fIconSeries = new TChartSettingSeries();

        private TDrawData fIconDrawData;

        internal TDrawData IconDrawData
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return this.fIconDrawData;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                this.fIconDrawData = value;
            }
        }

        public Image _Icon;
        /// <summary>
        /// A cached multiplier. It is null until Value first computes it and is cleared by the
        /// double-click reset and by each slider handler, so the icon is rebuilt on the next paint.
        /// </summary>
        private float? fValue;
        private TSizingState fState;
        private Point fMouseDownPoint;
        private Rectangle fSizeRect;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TAPSIMPLEAddonSettingsSize(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, IDescriptionable AData)
            : base(AList, ADrawDataChange, AData)
        {
            this.IconDrawData = new TDrawData(Settings);
            var _this = this as IAPContainer;
            // A TMember row shows its converted cell value, either as text or as an image with a
            // matching recommended size. Any other item returns early and shows its DisplayName
            // instead.
            var member = AData as TMember;
            if (member != null)
            {
                var val = member.FLevel.Grid.ConvertOLEToCell(member.Data);
                if (val is string)
                    _this.DrawData.TextSTART = val as string;
                else
                {
                    _this.DrawData.Image = val as Image;
                    _this.RecomendedSize = _this.DrawData.MinSizeFULL;
                }
                return;
            }
            _this.DrawData.TextSTART = AData.DisplayName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CreateDrawData()
        {
            base.CreateDrawData();
            var _this = this as IAPContainer;
            Rectangle rImage;
            Image imgR;
            // Builds the icon now so its width is known for the left margin set below.
            GetSizeImage(out rImage, out imgR);
            _this.Height = _this.DrawData.MinSize.Height;
            // The recommended height is the plain minimum height plus 4 pixels. The actual height
            // is then set to the full minimum height.
            _this.RecomendedSize = new Size(_this.RecomendedSize.Width, _this.Height + 4);
            _this.Height = _this.DrawData.MinSizeFULL.Height;
            _this.DrawData.MarginLeft = this.IconDrawData.MinSizeFULL.Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetSizeImage(out Rectangle AImageRect, out Image AImage)
        {
            IAPContainer _this = this;
            var w = GridChart.OLAPChartSettings.Series.Points.Scale.WidthPixel;
            // The bitmap side is sized for the largest bubble plus 2 pixels, for example a
            // 20-pixel chart bubble gives 26 + 2 = 28.
            int iSize = Convert.ToInt32(w * 1.3f) + 2;
            // A relative value of 0 gives a scale of 0.3 and a relative value of 1 gives almost
            // 1.3, so a 20-pixel bubble ranges from 6 to 26 pixels. A value of 0.5 gives 0.8 and a
            // 16-pixel bubble.
            float scale = 0.3f + 0.99999994f * GetRelativeValue();
            w = Convert.ToInt32(Math.Ceiling((double)(w * scale)));
            var percent = _this.DrawData.Constraints;
            AImageRect = new Rectangle(_this.Left + percent.Left + (_this.Height - w) / 3, _this.Top + (_this.Height - w) / 2, w, w);
            fIconSeries.Points.Pseudo3d = TChartPseudo3dBubbles.cspGlare;
            fIconSeries.Points.Scale.WidthUnit = TWidthUnit.Pixel;
            fIconSeries.Points.Scale.ScaleByZoom = false;
            fIconSeries.Points.Scale.WidthPixel = w;
            fIconSeries.Background = Color.Blue;
            AImage = TCommonGC.GetNewImage(GridChart.ChartsInternalGrid, TChartView.pvPoint, fIconSeries, new Size(w, w), 1);
            // The bubble is centred in a fixed-size transparent bitmap so that every row's icon
            // has the same width and the text lines up across rows.
            var bitmap = new Bitmap(iSize, iSize);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.FillRectangle(Brushes.Transparent, new Rectangle(Point.Empty, bitmap.Size));
                graphics.DrawImage(AImage, new Point((bitmap.Width - AImage.Width) / 2, (bitmap.Height - AImage.Height) / 2));
            }
            AImage = bitmap;
            IconDrawData.Image = AImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDraw(PaintEventArgs e)
        {
            Image imgR;
            // With no cached value the icon is rebuilt. Reading Value during the rebuild fills the
            // cache, so later paints reuse the icon until a handler clears fValue.
            if (!this.fValue.HasValue)
            {
                Rectangle rImage;
                GetSizeImage(out rImage, out imgR);
            }
            var _this = this as IAPContainer;
            // The row's own image is saved here and put back after base.OnDraw, so it is the same
            // after painting as before.
            imgR = _this.DrawData.Image;
            _this.DrawData.AlignText = StringAlignment.Near;
            base.OnDraw(e);
            _this.DrawData.Image = imgR;
            // Places the icon at the row's left edge, vertically centred by its rendered image
            // height.
            IconDrawData.Rect = new Rectangle(DrawData.Rect.X, DrawData.Rect.Y + (DrawData.Rect.Height - IconDrawData.Image.Height) / 2, 10, 10);
            TDrawRouting.DrawTextImage(e.Graphics, IconDrawData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private float GetRelativeValue()
        {
            // Maps the value into 0..1 of the Addons range, for example Min 0.5, Span 1.5 and
            // Value 1.25 give 0.5.
            return (this.Value - this.Addons.Min) / this.Addons.Span;
        }

        private float Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.fValue.HasValue)
                    return this.fValue.Value;
                // A measure row takes a value from its position in the list, so the rows show
                // evenly stepped sizes across the measure's Min..Max multiplier.
                var isMeasure = this.Descriptionable as TMeasure;
                if (isMeasure != null)
                {
                    var multi = ColorsPool.GetMultiply(isMeasure);
                    var index = this._List.APControls.IndexOf(this);
                    // A row not yet in the list returns 1 without caching, so the value is worked
                    // out again once the row is added.
                    if (index == -1)
                        return 1;
                    var last = this._List.APControls.Count - 1;
                    // Three rows with a multiplier Min of 1 and a Span of 2 get 1, 2 and 3 for
                    // indexes 0, 1 and 2. A single row (last = 0) gets Min.
                    this.fValue = last > 0 ? index * multi.Span / last + multi.Min : multi.Min;
                    return this.fValue.Value;
                }

                var isMember = this.Descriptionable as TMember;
                if (isMember != null)
                {
                    // A member row uses its own multiplier from the colours pool.
                    this.fValue = ColorsPool.GetMultiply(isMember);
                    return this.fValue.Value;
                }
                // Raised when the item is neither a measure nor a member.
                throw new Exception("UnAssigned _Value property!");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.fMouseDownPoint = e.Location;
            // A press while Resizing only moves the state to Pressed and skips the double-click
            // handling.
            if (this.fState == TSizingState.Resizing)
            {
                this.fState = TSizingState.Pressed;
                return;
            }
            if (e.Clicks == 2)
            {
                var isMeasure = this.Descriptionable as TMeasure;
                if (isMeasure != null)
                {
                    // A double-click on a measure row replaces its multiplier with a new
                    // TMultiply, clears the cached value and redraws charts and list. The state
                    // ends as None in every case except the early return.
                    ColorsPool.SetMultiply(isMeasure, new TMultiply());
                    this.fValue = default(float?);
                    GridChart.ChartsInternalGrid.RefreshAllCharts(true);
                    this._List.Invalidate();
                }
            }
            this.fState = TSizingState.None;
        }

        /// <summary>
        /// Adds two slider items to the menu, one for the measure multiplier's Min ("Bottom value")
        /// and one for its Max ("Top value scale"). Both use a 0..200 track over the Addons range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddMeasureScaleMenuItems(ContextMenuStrip AMenu)
        {
            var multi = ColorsPool.GetMultiply((TMeasure)this.Descriptionable);
            TrackBar trackBar = new TrackBar
            {
                TickFrequency = 20,
                Minimum = 0,
                Maximum = 200,
                Height = 24,
            };
            // The current Min is placed on the track by its relative position, for example 0.5 of
            // the range gives 0.5 × 200 + 0 = 100.
            var l = (multi.Min - Addons.Min) / Addons.Span;
            trackBar.Value = Convert.ToInt32(l * (trackBar.Maximum - trackBar.Minimum) + trackBar.Minimum);
            trackBar.Width = 150;
            trackBar.ValueChanged += new EventHandler(this.BottomValueTrackBar_ValueChanged);
            var label = new Label
            {
                Text = TCommonGC.GetStringCHART("Bottom value")
            };
            var flowLayoutPanel = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                // the slider stays under its caption (the margins make them taller than the panel)
                WrapContents = false
            };
            flowLayoutPanel.SuspendLayout();
            label.Parent = flowLayoutPanel;
            trackBar.Parent = flowLayoutPanel;
            flowLayoutPanel.Width = trackBar.Width;
            // The panel is one pixel taller than the label and slider together. Its size is then
            // fixed as its minimum so the menu host does not shrink it.
            flowLayoutPanel.Height = trackBar.Height + label.Height + 1;
            flowLayoutPanel.ResumeLayout(false);
            flowLayoutPanel.PerformLayout();
            flowLayoutPanel.MinimumSize = flowLayoutPanel.Size;
            // Wraps the panel so it can sit in the context menu. A click on it closes the menu
            // through MenuHost_Click.
            var item = new ToolStripControlHost(flowLayoutPanel);
            item.Click += new EventHandler(this.MenuHost_Click);
            AMenu.Items.Add(item);

            TrackBar trackBar2 = new TrackBar
            {
                TickFrequency = 20,
                Minimum = 0,
                Maximum = 200,
                Height = 32
            };
            // Same mapping as above, applied to the multiplier's Max.
            var del = (multi.Max - this.Addons.Min) / this.Addons.Span;
            trackBar2.Value = Convert.ToInt32(del * (trackBar2.Maximum - trackBar2.Minimum) + trackBar2.Minimum);
            trackBar2.Width = 150;
            trackBar2.ValueChanged += new EventHandler(this.TopValueTrackBar_ValueChanged);
            label = new Label
            {
                Text = TCommonGC.GetStringCHART("Top value scale")
            };
            flowLayoutPanel = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false
            };
            flowLayoutPanel.SuspendLayout();
            label.Parent = flowLayoutPanel;
            trackBar2.Parent = flowLayoutPanel;
            flowLayoutPanel.Width = trackBar2.Width;
            flowLayoutPanel.Height = trackBar2.Height + label.Height + 1;
            flowLayoutPanel.ResumeLayout(false);
            flowLayoutPanel.PerformLayout();
            flowLayoutPanel.MinimumSize = flowLayoutPanel.Size;
            item = new ToolStripControlHost(flowLayoutPanel);
            item.Click += new EventHandler(this.MenuHost_Click);
            AMenu.Items.Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TopValueTrackBar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar slider = (TrackBar)sender;
            TMeasure isMeasure = this.Descriptionable as TMeasure;
            if (isMeasure != null)
            {
                // With Minimum at 0 this is the slider's fraction of its track, for example 150
                // gives 0.75, which then becomes 0.75 × Span + Min in the Addons range.
                var scale = (float)slider.Value / (float)(slider.Maximum - slider.Minimum);
                scale = scale * Addons.Span + Addons.Min;
                ColorsPool.GetMultiply(isMeasure).Max = scale;
                GridChart.ChartsInternalGrid.RefreshAllCharts(true);
                (ModificatorsSettings.List.Dict[TAddonType.Size] as TAddonPanelChangerSettings).Grid_OnGridEventInner(this, new TGridEventArgs(GridChart, TGridEventType.gePivotAction));
                this.fValue = default(float?);
                this._List.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BottomValueTrackBar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar slider = (TrackBar)sender;
            TMeasure isMeasure = this.Descriptionable as TMeasure;
            if (isMeasure != null)
            {
                var scale = (float)slider.Value / (float)(slider.Maximum - slider.Minimum);
                scale = scale * Addons.Span + Addons.Min;
                // Writes the Min of the measure's multiplier. Unlike the top-value handler, this
                // one also calls GridChart.EndChange before notifying the Size addon panel.
                ColorsPool.GetMultiply(isMeasure).Min = scale;
                GridChart.ChartsInternalGrid.RefreshAllCharts(true);
                GridChart.EndChange(TGridEventType.gePivotAction);
                (ModificatorsSettings.List.Dict[TAddonType.Size] as TAddonPanelChangerSettings).Grid_OnGridEventInner(this, new TGridEventArgs(GridChart, TGridEventType.gePivotAction));
                this.fValue = default(float?);
                this._List.Invalidate();
            }
        }

        /// <summary>
        /// Adds one 0..200 slider that sets a member's own multiplier, starting at the row's
        /// current relative value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddMemberScaleMenuItem(ContextMenuStrip AMenu)
        {
            var trackBar = new TrackBar
            {
                TickFrequency = 20,
                Minimum = 0,
                Maximum = 200,
                Height = 32
            };
            trackBar.Value = Convert.ToInt32(this.GetRelativeValue() * (trackBar.Maximum - trackBar.Minimum) + trackBar.Minimum);
            trackBar.Width = 150;
            trackBar.ValueChanged += new EventHandler(this.ScaleTrackBar_ValueChanged);
            var label = new Label
            {
                Text = TCommonGC.GetStringCHART("Change scale")
            };
            var views = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false
            };
            views.SuspendLayout();
            label.Parent = views;
            trackBar.Parent = views;
            views.Width = trackBar.Width;
            views.Height = trackBar.Height + label.Height + 1;
            views.ResumeLayout(false);
            views.PerformLayout();
            views.MinimumSize = views.Size;
            var host = new ToolStripControlHost(views);
            host.Click += new EventHandler(this.MenuHost_Click);
            AMenu.Items.Add(host);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuHost_Click(object sender, EventArgs eventArgs)
        {
            var owner = sender as ToolStripControlHost;
            ((ToolStripDropDown)owner.Owner).Close(ToolStripDropDownCloseReason.AppFocusChange);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScaleTrackBar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar slider = (TrackBar)sender;
            TMember pType = this.Descriptionable as TMember;
            if (pType != null)
            {
                var scale = (float)slider.Value / (float)(slider.Maximum - slider.Minimum);
                // Maps the slider back into the Addons range, as the other handlers do, and stores
                // the result as the member's multiplier.
                scale = scale * Addons.Span + Addons.Min;
                ColorsPool.SetMultiply(pType, scale);
                GridChart.ChartsInternalGrid.RefreshAllCharts(true);
                this.fValue = default(float?);
                this._List.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }
    }
}
