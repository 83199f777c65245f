/*
 * Builds the stacked title for a grid axis whose entries are measures, each shown with a small
 * marker image in front of its text. The constructor stores the grid and axis and subscribes to
 * the grid settings pool's icon-change event, which invalidates the cached image so markers are
 * rebuilt. Layout is adjusted by overriding the base draw data, and each entry's icon is produced
 * by rendering that measure's series as a single point and placing it on a 16 by 16 bitmap.
 */
namespace SydeMex.WinForms.GridChart
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;

    using SydeMex.Common;
    using SydeMex.CommonChart;

    using Padding = System.Windows.Forms.Padding;

    #endregion

    // Class TLabelGridTitleStack
    // -------------------------
    internal class TLabelGridTitleStack : TLabelTitleStack
    {
        #region Internal Fields

        // Fields
        // ------
        private readonly TPlotAxis _Axis;

        private readonly TChartsInternalGrid _Grid;

        private Size _Size;

        #endregion

        #region __Create_Destroy

        // Constructor TLabelGridTitleStack.Create
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TLabelGridTitleStack(TChartsInternalGrid AGrid, TPlotAxis Axis, IList<IDescriptionable> AList)
            : base(Axis.Settings.Title, AList)
        {
            this._Axis = Axis;
            this._Grid = AGrid;
            this._Size = Size.Empty;

            // Each icon change in the settings pool invalidates this stack's image, so the series
            // markers are redrawn with the new settings.
            this._Grid.SettingsPool.OnIconChanged += this.SettingsPool_OnIconChanged;
        }

        #endregion

        // Protected Methods
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override TDrawDataAdvanced GetDrawDataAdvanced(ISettings ASettings)
        {
            TDrawDataAdvanced result = base.GetDrawDataAdvanced(ASettings);
            // Lines are centred, text starts at the near edge, the image precedes the text, and
            // the text is padded 5 pixels on the left and 1 on the other sides.
            result.AlignLine = StringAlignment.Center;
            result.AlignText = StringAlignment.Near;
            result.ImagePosition = TImagePosition.Before;
            result.TextGap = new Padding(5, 1, 1, 1);

            return result;
        }

        // SettingsPool_OnIconChanged
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingsPool_OnIconChanged(object sender, EventArgs e)
        {
            this.InvalideImage();
        }

        // Protected Methods
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Image ConvertImage(IDescriptionable ADesc)
        {
            var measure = ADesc as TMeasure;
            if (measure == null)
            {
                // Only TMeasure entries can be turned into an icon; any other IDescriptionable
                // stops image building with this exception.
                throw new ArgumentOutOfRangeException("not a TMeasure !!!");
            }

            TChartSettingSeries series = this._Grid.SettingsPool.GetPlotSeriesSettingsFor(measure);
            // The marker view is switched to Point only while the 10 by 10 preview is rendered,
            // then restored, so the shared series settings keep the user's marker type.
            TMarkerType viewOld = series.Points.View;
            series.Points.View = TMarkerType.Point;

            var im = TCommonGC.GetNewImage(this._Grid, TChartView.DrawPlot, series, new Size(10, 10), 2);

            series.Points.View = viewOld;

            // The 10 by 10 preview is drawn at offset 3 on a 16 by 16 bitmap, leaving a 3-pixel
            // border on every side.
            var result = new Bitmap(16, 16);
            Graphics gr = Graphics.FromImage(result);
            gr.DrawImage(im, 3, 3);

            return result;
        }

        // InitImage
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitImage()
        {
            base.InitImage();
        }
    }
}
