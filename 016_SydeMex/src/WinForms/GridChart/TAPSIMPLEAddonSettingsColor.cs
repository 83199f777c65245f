/*
 * Shows one chart member as a list row with a small glare-shaded bubble icon in that member's
 * chart colour, taken from either its background or its foreground brush as chosen when the row is
 * built. The constructor fills the row with the member's converted cell value, as text or as an
 * image. CreateDrawData then renders the icon and reserves its width as the row's left margin.
 * OnDraw paints the base row and then the icon at its left edge. A double-click resets the
 * member's colour in the shared colours pool and redraws every chart and the list.
 */
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;
using System;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class TAPSIMPLEAddonSettingsColor : TAPSIMPLEChartListItem
    {
        private TDrawData fIconDrawData;
        /// <summary>
        /// Set once by the constructor: true takes the icon colour from the member's background
        /// brush, false from its foreground brush.
        /// </summary>
        private bool fBackColor;

        internal override SydeMex.Common.ISettings Settings
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return base.Settings;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TDrawData GetIconDrawData()
        {
            return this.fIconDrawData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetIconDrawData(TDrawData value)
        {
            this.fIconDrawData = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TAPSIMPLEAddonSettingsColor(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, TMember AData, bool BackColor)
            : base(AList, ADrawDataChange, AData)
        {
            this.fBackColor = BackColor;
            this.SetIconDrawData(new TDrawData(this.Settings));
            var _this = this as IAPContainer;
            // A string value becomes the row text. Anything else is treated as an image, and the
            // row's recommended size grows to the image's full size.
            var data = AData.FLevel.Grid.ConvertOLEToCell(AData.Data);
            if (data is string)
                _this.DrawData.TextSTART = data as string;
            else
            {
                _this.DrawData.Image = data as Image;
                _this.RecomendedSize = _this.DrawData.MinSizeFULL;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CreateDrawData()
        {
            base.CreateDrawData();
            this.CreateIcon();
            var _this = this;
            (_this as IPTPlacementGetSet).Height = (_this as IAPContainer).DrawData.MinSizeFULL.Height;
            (_this as IAPContainer).DrawData.MarginLeft = this.GetIconDrawData().MinSizeFULL.Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateIcon()
        {
            var _this = this as IAPContainer;
            // The icon scales with the font, for example an 8-point font gives
            // Convert.ToInt32(10.0) = 10 pixels square.
            var iconSize = Convert.ToInt32(1.25 * _this.DrawData.Font.Size);
            var l = new TChartSettingSeries();
            l.Points.Pseudo3d = TChartPseudo3dBubbles.cspGlare;
            l.Points.Scale.WidthUnit = TWidthUnit.Pixel;
            // The width is in fixed pixels and ignores chart zoom, so the bubble exactly fills the
            // square image requested below.
            l.Points.Scale.ScaleByZoom = false;
            l.Points.Scale.WidthPixel = iconSize;
            l.Points.View = TMarkerType.Bubble;
            var item = this as IAPDragItem;
            if (this.fBackColor)
            {
                // Brushes are looked up by the member's UniqueName, so the icon shows the same
                // colour the charts use for that member.
                l.Background = this.IOLAPChart.BrushManager.GetBrushBackground(((TMember)item.Data).UniqueName);
            }
            else
            {
                l.Background = this.IOLAPChart.BrushManager.GetBrushForeground(((TMember)item.Data).UniqueName);
            }
            Image image = TCommonGC.GetNewImage(GridChart.ChartsInternalGrid, TChartView.pvPoint, l, new Size(iconSize, iconSize), 1);
            GetIconDrawData().Image = image;
            GetIconDrawData().AlignText = StringAlignment.Near;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDraw(PaintEventArgs e)
        {
            base.OnDraw(e);
            // The icon is vertically centred on the row, for example a 20-pixel row and a 10-pixel
            // image put it 5 pixels below the row top.
            GetIconDrawData().Rect = new Rectangle(DrawData.Rect.X, DrawData.Rect.Y + (DrawData.Rect.Height - GetIconDrawData().Image.Height) / 2, 10, 10);
            TDrawRouting.DrawTextImage(e.Graphics, GetIconDrawData());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Clicks == 2)
            {
                var colorsPool = GridChart.ChartsInternalGrid.ColorsPool;
                var item = this as IAPDragItem;
                if (item != null)
                {
                    var key = item.Data as TMember;
                    if (key != null)
                    {
                        // Only a double-click on a row that holds a TMember resets its colour. All
                        // charts are then refreshed and the list is repainted to show the new
                        // bubble.
                        colorsPool.ResetColor(key);
                        GridChart.ChartsInternalGrid.RefreshAllCharts(true);
                        _List.Invalidate();
                    }
                }
            }
        }
    }
}
