/*
 * Paints the chart's series into an off-screen bitmap served through IImagable, hands out that
 * bitmap's Graphics, or paints the same series straight onto a caller's Graphics. Each paint runs
 * TPlotDrawerSeries.DrawBack first and then each layer's drawer in enumeration order. The bitmap
 * and its Graphics are created together on first use and kept until InvalidateImage or the
 * outermost EndInit drops them.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace SydeMex.CommonChart
{
    internal class TSeriesImageAdapter : IChartAdapter, SydeMex.Common.IImagable, ISupportInitialize
    {
        private TChartLayers _layers;
        private TRadarChartAdaptor _adaptor;
        private TPlotDrawerSeries _drawer;
        private System.Drawing.Size _size;
        private Image _image;
        private Graphics _graphics;
        private int _initCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSeriesImageAdapter()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSeriesImageAdapter(TRadarChartAdaptor AChartAdaptor) : this()
        {
            _adaptor = AChartAdaptor;
            _layers = AChartAdaptor.Layers;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DrawSeriesList(Graphics g)
        {
            // Without layers nothing is painted, not even the DrawBack pass.
            if (_layers == null)
            {
                return;
            }
            TPlotDrawerSeries.DrawBack(_adaptor, g);
            foreach (var layer in _layers)
                layer.Drawer.Draw(g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IChartAdapter.InvalidateImage()
        {
            _image = null;
            _graphics = null;
        }

        Image SydeMex.Common.IImagable.Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((_image != null))
                {
                    return _image;
                }
                _image = CreateImage();
                return _image;
            }
        }

        Graphics IChartAdapter.Graphics
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((_graphics != null))
                {
                    return _graphics;
                }
                // CreateImage sets both _graphics and _image, so asking for Graphics also builds
                // and paints the image.
                CreateImage();
                return _graphics;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Bitmap CreateImage()
        {
            System.Drawing.Size sizeX = _adaptor.AxisX.SizeNow;
            System.Drawing.Size sizeY = _adaptor.AxisY.SizeNow;
            Bitmap bmp = null;
            try
            {
                // The bitmap is one pixel larger than the X axis width and the Y axis height.
                // Bitmap throws ArgumentException for a zero or negative size, and a 100×100
                // bitmap is used then.
                bmp = new Bitmap((sizeX.Width + 1), (sizeY.Height + 1));
            }
            catch (ArgumentException)
            {
                bmp = new Bitmap(100, 100);
            }
            // The series are painted once, at creation, so later changes show only after the
            // cached image is dropped.
            _graphics = Graphics.FromImage(bmp);
            DrawSeriesList(_graphics);
            _image = bmp;
            return bmp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginInit()
        {
            _initCount++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndInit()
        {
            // Calls nest; only the EndInit that balances the first BeginInit clears the cached
            // image and Graphics.
            if ((--_initCount == 0))
            {
                _image = null;
                _graphics = null;
                _size = System.Drawing.Size.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IChartAdapter.Draw(Graphics g, System.Drawing.Rectangle Clip)
        {
            DrawSeriesList(g);
        }
    }
}
