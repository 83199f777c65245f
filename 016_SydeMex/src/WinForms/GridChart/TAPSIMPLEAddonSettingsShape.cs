/*
 * Shows one chart member as a list row with a bubble icon drawn in the marker shape that the
 * colours pool holds for that member, always filled blue so that only the shape tells members
 * apart. The constructor fills the row with the member's converted cell value as text or an image.
 * CreateDrawData renders the icon and reserves its width as the left margin. OnDraw renders the
 * icon again on every paint before drawing the row and placing the icon at its left edge. A single
 * static series object is shared by every row of this kind for rendering its icon.
 */
using SydeMex.Common;
using SydeMex.CommonChart;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class TAPSIMPLEAddonSettingsShape : TAPSIMPLEChartListItem
    {
        /// <summary>
        /// Shared by all instances. CreateIcon sets every property it relies on before each render,
        /// so the settings left by another row are overwritten.
        /// </summary>
        private static TChartSettingSeries fIconSeries = new TChartSettingSeries();

        private TDrawData fIconDrawData;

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
        public TAPSIMPLEAddonSettingsShape(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, TMember AData)
            : base(AList, ADrawDataChange, AData)
        {
            this.SetIconDrawData(new TDrawData(this.Settings));
            var _this = this as IAPContainer;
            // A string value becomes the row text. Otherwise it is taken as an image, and the
            // recommended size grows to fit it.
            var val = AData.FLevel.Grid.ConvertOLEToCell(AData.Data);
            if (val is string)
                _this.DrawData.TextSTART = val as string;
            else
            {
                _this.DrawData.Image = val as Image;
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
            var item = this as IAPDragItem;
            // For example, a 10-point font gives a 13-pixel icon, because Convert.ToInt32(12.5)
            // rounds to the even integer 12 only when the value is exactly halfway; 12.5 gives 12
            // and 12.75 gives 13.
            var iconSize = Convert.ToInt32(1.25 * _this.DrawData.Font.Size);
            fIconSeries.Points.Pseudo3d = TChartPseudo3dBubbles.cspGlare;
            fIconSeries.Points.Scale.WidthUnit = TWidthUnit.Pixel;
            fIconSeries.Points.Scale.ScaleByZoom = false;
            fIconSeries.Points.Scale.WidthPixel = iconSize;
            // The shape is read from the colours pool on each call, so a marker change for this
            // member appears at the next icon build.
            fIconSeries.Points.View = ColorsPool.GetMarker((TMember)item.Data);
            fIconSeries.Background = Color.Blue;
            fIconSeries.BorderWidth = 1f;
            Image image = TCommonGC.GetNewImage(GridChart.ChartsInternalGrid, TChartView.pvPoint, fIconSeries, new Size(iconSize, iconSize), 1);
            GetIconDrawData().Image = image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDraw(PaintEventArgs e)
        {
            var _this = this as IAPContainer;
            var imgR = _this.DrawData.Image;
            TAPSIMPLEAddonSettingsShape outerThis = this;
            // The icon is rebuilt on every paint so the current marker from the pool is shown. The
            // row's own image is saved before base.OnDraw and put back after it.
            outerThis.CreateIcon();
            _this.DrawData.AlignText = StringAlignment.Near;
            base.OnDraw(e);
            _this.DrawData.Image = imgR;
            // The icon is vertically centred on the row at its left edge, using the rendered image
            // height.
            GetIconDrawData().Rect = new Rectangle(DrawData.Rect.X, DrawData.Rect.Y + (DrawData.Rect.Height - GetIconDrawData().Image.Height) / 2, 10, 10);
            TDrawRouting.DrawTextImage(e.Graphics, GetIconDrawData());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }
    }
}
