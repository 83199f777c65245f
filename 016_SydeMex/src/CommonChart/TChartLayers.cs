/*
 * Holds the ordered layers of one chart and composes them into a single bitmap for the adaptor the
 * root was built with. Add and the internal Remove keep each layer's PlotLayers back-reference in
 * step with membership, and that reference is how a layer reaches the shared surface. Both
 * rendering paths draw the background first. They then attach every trend's layer for the duration
 * of the pass, render all layers and detach the trend layers again. InvalidateImage cascades from
 * the root to each layer and each trend layer, so the next read redraws everything.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    public class TChartLayers : IList<TChartLayer>, IImagable, IChartAdapter
    {

        #region Ctors

        /// <summary>
        /// The adaptor supplies the axis sizes, bounds, trends and trunc-mode switch that are read
        /// during drawing.
        /// </summary>
        internal TChartLayers(TRadarChartAdaptor Adaptor)
        {
            this.Adaptor = Adaptor;
            this._Layers = new List<TChartLayer>();
        }

        #endregion

        #region Methods

        internal TRadarChartAdaptor Adaptor { get; private set; }

        /// <summary>
        /// Setting PlotLayers is what gives the layer access to this root's image and graphics.
        /// Membership is not checked, so adding the same layer twice lists it twice.
        /// </summary>
        public void Add(TChartLayer ASC)
        {
            _Layers.Add(ASC);
            ASC.PlotLayers = this;
        }

        /// <summary>
        /// Returns early for a layer not held here, so a layer belonging elsewhere keeps its own
        /// PlotLayers.
        /// </summary>
        internal void Remove(TChartLayer ASC)
        {
            if (!_Layers.Contains(ASC))
                return;
            _Layers.Remove(ASC);
            ASC.PlotLayers = null;
        }

        #endregion

        #region IEnumerable Members

        private IEnumerator<TChartLayer> GetEnumerator()
        {
            return this._Layers.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._Layers.GetEnumerator();
        }

        #endregion

        #region ICollection<TChartLayers> Members

        public int Count
        {
            get { return this._Layers.Count; }
        }

        internal void Clear()
        {
            this._Layers.Clear();
            
        }

        #endregion

        #region IChartAdapter

        /// <summary>
        /// Clears the root's cached bitmap and graphics, then the caches of each layer and each
        /// trend layer, so no layer keeps a reference to the old surface.
        /// </summary>
        void IChartAdapter.InvalidateImage()
        {
            TruncedBitmap.InvalidateImage();
            _Graphics = null;

            foreach (TChartLayer SC in _Layers)
                ((IChartAdapter)SC).InvalidateImage();
            foreach (TTrend SC in Adaptor.Trends.Values)
                ((IChartAdapter)SC.Layer).InvalidateImage();
        }

        #region GraphicCode

        System.Drawing.Image IImagable.Image
        {
            get
            {
                if (this.TruncedBitmap.Image == null)
                    PrepareDrawGraphics();
                return TruncedBitmap.Image;
            }
        }

        /// <summary>
        /// In trunc mode the adaptor's graphics are returned as they are, and nothing is prepared
        /// or cached here.
        /// </summary>
        Graphics IChartAdapter.Graphics
        {
            get
            {
                if (this.Adaptor.IsTruncMode)
                    return Adaptor.GetGraphics();
                if (_Graphics == null)
                    PrepareDrawGraphics();
                return _Graphics;
            }
        }

        /// <summary>
        /// Created lazily with a 10 by 10 visible window.
        /// </summary>
        internal TTruncedBitmap TruncedBitmap
        {
            get
            {
                if (_TruncedBitmap == null)
                    _TruncedBitmap = new TTruncedBitmap(10, 10);
                return _TruncedBitmap;
            }
        }

        /// <summary>
        /// The bitmap is one pixel larger than the axes in each direction; for example, axes of 400
        /// and 300 pixels give a 401 by 301 image. When the Bitmap constructor rejects the size
        /// with ArgumentException, as it does for a zero or negative width, a 10 by 10 bitmap is
        /// used instead.
        /// </summary>
        private void PrepareDrawGraphics()
        {
            Size sizex = Adaptor.AxisX.SizeNow;
            Size sizey = Adaptor.AxisY.SizeNow;
            Rectangle srcVRect = Adaptor.GetVisibleRect();
            Rectangle srcA = Adaptor.Bounds;
            TruncedBitmap.Load(srcVRect, srcA);
            Bitmap image;
            try
            {
                image = new Bitmap(sizex.Width + 1, sizey.Height + 1);
            }
            catch (System.ArgumentException)
            {
                image = new Bitmap(10, 10);
            }

            // The image and graphics must be stored before any layer is asked for its Image. A
            // layer fetches them back from this root, and if either were still null that read
            // would call PrepareDrawGraphics again.
            TruncedBitmap._ImageReal = image;

            _Graphics = Graphics.FromImage(image);

            TPlotDrawerSeries.DrawBack(Adaptor, _Graphics);
            Point VisiblePoint = Point.Empty;

            // Trend layers join only for this pass and are removed afterwards, and the removal
            // also resets their PlotLayers to null.
            if (Adaptor.Trends.Any())
                foreach (TTrend TR in Adaptor.Trends.Values)
                {
                    TR.FillTrendSeries();
                    Add(TR.Layer);
                }

            // Reading Image makes each layer run its drawer on demand, and layers that return no
            // image are skipped.
            foreach (IChartAdapter SC in this._Layers)
                if (SC.Image != null)
                    _Graphics.DrawImage(SC.Image, VisiblePoint);

            if (Adaptor.Trends.Count > 0)
                foreach (TTrend TR in Adaptor.Trends.Values)
                    Remove(TR.Layer);
        }

        /// <summary>
        /// Shifts the origin to the adaptor's top-left corner so drawers work in adaptor-local
        /// coordinates. For example, with bounds at (40, 20), a point drawn at (0, 0) lands at (40,
        /// 20). The previous transform is restored at the end.
        /// </summary>
        void IChartAdapter.Draw(Graphics g, Rectangle Clip)
        {
            Point P = Adaptor.Bounds.Location;
            System.Drawing.Drawing2D.Matrix matrixOld = g.Transform;
            g.TranslateTransform(P.X, P.Y);

            TPlotDrawerSeries.DrawBack(Adaptor, g);

            if (Adaptor.Trends.Count > 0)
                foreach (TTrend TR in Adaptor.Trends.Values)
                {
                    TR.FillTrendSeries();
                    Add(TR.Layer);
                }

            // draw layers
            foreach (TChartLayer LAY in this._Layers)
                ((IChartAdapter)LAY).Draw(g, Clip);


            if (Adaptor.Trends.Count > 0)
                foreach (TTrend TR in Adaptor.Trends.Values)
                    Remove(TR.Layer);

            g.ResetTransform();
            g.Transform = matrixOld;
        }

        #endregion

        #endregion

        #region IEnumerable Members

        IEnumerator<TChartLayer> IEnumerable<TChartLayer>.GetEnumerator()
        {
            return this._Layers.GetEnumerator();
        }

        #endregion

        #region IList<TChartLayer> Members

        public int IndexOf(TChartLayer item)
        {
            return this._Layers.IndexOf(item);
        }

        public void Insert(int index, TChartLayer item)
        {
            this._Layers.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            this._Layers.RemoveAt(index);
        }

        public TChartLayer this[int index]
        {
            get
            {
                return this._Layers[index];
            }
            set
            {
                this._Layers[index] = value;
            }
        }

        #endregion

        #region ICollection<TChartLayer>

        /// <summary>
        /// The explicit ICollection members act on the list directly and leave PlotLayers on the
        /// layers unchanged.
        /// </summary>
        void ICollection<TChartLayer>.Clear()
        {
            this._Layers.Clear();
        }

        public bool Contains(TChartLayer item)
        {
            return this._Layers.Contains(item);
        }

        public void CopyTo(TChartLayer[] array, int arrayIndex)
        {
            this._Layers.CopyTo(array, arrayIndex);
        }

        int ICollection<TChartLayer>.Count
        {
            get { return this._Layers.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<TChartLayer>.Remove(TChartLayer item)
        {
            return this._Layers.Remove(item);
        }

        #endregion

        #region Utilites

        private List<TChartLayer> _Layers;
        private TTruncedBitmap _TruncedBitmap;
        private Graphics _Graphics;

        #endregion

    }

    /// <summary>
    /// Holds the bitmap the root composes into, together with rectangles for the visible, truncated
    /// and adaptor windows.
    /// </summary>
    internal class TTruncedBitmap : IImagable
    {

        #region IImagable Members

        public Image _ImageReal;
        public Rectangle WindowVisible, WindowTrunc, WindowAdaptor;
        public Point Offset;

        public TTruncedBitmap(int w, int h)
        {
            this.WindowVisible = new Rectangle(0, 0, w, h);
        }

        public Image Image
        {
            get
            {
                return _ImageReal;
            }
        }

        /// <summary>
        /// Empties the visible and truncated windows along with the image, and keeps WindowAdaptor.
        /// </summary>
        public void InvalidateImage()
        {
            _ImageReal = null;
            WindowVisible = Rectangle.Empty;
            WindowTrunc = Rectangle.Empty;
        }

        #endregion

        #region GraphicCode

        internal void Load(Rectangle VisiblityRect, Rectangle AdaptorBounds)
        {
            
        }

        /// <summary>
        /// Reports truncation whenever the truncated window differs from the adaptor window. This
        /// includes the state right after InvalidateImage has emptied WindowTrunc while
        /// WindowAdaptor is not empty.
        /// </summary>
        internal bool IsTrunced { get { return WindowTrunc != WindowAdaptor; } }
        #endregion

    }
}
