/*
 * Groups chart series into one drawable layer. The layer owns an ordered list of series, and each
 * series points back to the layer. Its settings object holds the chart view, and that view picks
 * the drawer that renders the series. A layer has no drawing surface of its own. Once attached to
 * a TChartLayers root through PlotLayers, it borrows the root's image and graphics, runs its
 * drawer on them and caches both until InvalidateImage clears the cache. The drawer is rebuilt
 * lazily whenever the settings' view no longer matches the view the current drawer was built for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    public class TChartLayer : IList<TChartSeries>, IImagable, IChartAdapter
    {

        #region Ctors

        /// <summary>
        /// Creates an empty layer whose series collection is named __Default, so UniqueName reads
        /// that name until another one is given.
        /// </summary>
        public TChartLayer()
        {
            this.SeriesCollection = new TSeriesCollectionUnique();
            this.SeriesCollection.Name = __Default;
            this.Settings = new TChartSettingLayer();
        }

        internal TChartLayer(String AName)
        {
            this.SeriesCollection = new TSeriesCollectionUnique();
            this.SeriesCollection.Name = AName;
            this.Settings = new TChartSettingLayer();
        }

        /// <summary>
        /// Runs the named constructor first, which builds default settings, and then replaces those
        /// settings with APSL.
        /// </summary>
        internal TChartLayer(TChartSettingLayer APSL, String AName)
            : this(AName)
        {
            this.Settings = APSL;
        }

        internal TChartLayer(TChartSettingLayer APSL) : this(APSL, __Default)
        {
            this.Settings = APSL;
        }

        #endregion

        #region Properties

        public TChartSettingLayer Settings { get; set; }

        internal TChartLayers PlotLayers { get; set; }

        /// <summary>
        /// Exposes the same list that the IList members and the enumerator work on, so a change
        /// made through either is seen by both.
        /// </summary>
        public List<TChartSeries> Series
        {
            get { return this.SeriesCollection.Series; }
            set { this.SeriesCollection.Series = value; }
        }

        #endregion

        #region Interface Impl

        public IEnumerator<TChartSeries> GetEnumerator()
        {
            return this.SeriesCollection.Series.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.SeriesCollection.Series.GetEnumerator();
        }

        #endregion

        #region Drawer

        internal event EventHandler OnDrawerInited;

        /// <summary>
        /// Builds the drawer lazily and rebuilds it when the settings' ChartView has changed since
        /// the last build. pvBar, pvLine and pvPie each get their own drawer, and any other view
        /// falls back to scatters. OnDrawerInited fires after every rebuild and never on a cached
        /// return. A drawer assigned through the setter stays in use only while its PlotView equals
        /// ChartView.
        /// </summary>
        internal TPlotDrawerSeries Drawer
        {
            get
            {
                if (InvalideDrawer())
                {
                    switch (this.ChartView)
                    {
                        case TChartView.pvBar:
                            this._Drawer = new TPlotSeriesesBar(this);
                            break;
                        case TChartView.pvLine:
                            this._Drawer = new TPlotSeriesesLines(this);
                            break;
                        case TChartView.pvPie:
                            this._Drawer = new TPlotSeriesesPie(this);
                            break;
                        default:
                            this._Drawer = new TPlotSeriesesScatters(this);
                            break;
                    }
                    if (OnDrawerInited != null)
                        OnDrawerInited(this, EventArgs.Empty);
                }
                return this._Drawer;
            }
            set
            {
                this._Drawer = value;
            }
        }

        /// <summary>
        /// True when there is no drawer yet or when its PlotView differs from ChartView. For
        /// example, it returns true for a line drawer after ChartView was set to pvBar.
        /// </summary>
        internal bool InvalideDrawer()
        {
            if (_Drawer == null) return true;
            return _Drawer.PlotView != this.ChartView;
        }

        internal void Sort(Comparison<TChartSeries> comparison)
        {
            this.SeriesCollection.Series.Sort(comparison);
        }

        internal String UniqueName
        {
            get
            {
                return SeriesCollection.Name;
            }
        }

       
        internal TChartView ChartView
        {
            get { return this.Settings.ChartView; }
            set { this.Settings.ChartView = value; }
        }

        public TChartSettingAllBars SettingAllBars
        {
            get { return this.Settings.AllBars; }
            set { this.Settings.AllBars = value; }
        }

        #endregion

        #region IImagable

        internal event EventHandler _OnPlotViewChanged;

        #endregion

        #region IChartAdapter

        /// <summary>
        /// Drops only the cached references, so the next Image or Graphics read redraws this layer
        /// onto the root's current surface.
        /// </summary>
        void IChartAdapter.InvalidateImage()
        {
            _ImageReal = null;
            _GraphicsReal = null;
        }

        /// <summary>
        /// Returns null while the layer is not attached to a root, because there is no surface to
        /// draw on. Otherwise the first read draws the layer, and later reads return the cached
        /// image.
        /// </summary>
        Image IImagable.Image
        {
            get
            {
                if (_ImageReal != null) return _ImageReal;
                if (PlotLayers == null) return null;

                PrepareDrawGraphics();
                return _ImageReal;
            }
        }

        Graphics IChartAdapter.Graphics
        {
            get
            {
                if (_GraphicsReal != null) return _GraphicsReal;
                if (PlotLayers == null) return null;

                PrepareDrawGraphics();
                return _GraphicsReal;
            }
        }

        /// <summary>
        /// The image and graphics come from the root, so every layer of the same root draws onto
        /// one shared bitmap instead of a bitmap of its own. The drawer runs once per cache refill.
        /// </summary>
        private void PrepareDrawGraphics()
        {
            IChartAdapter root = PlotLayers;
            _ImageReal = root.Image;
            _GraphicsReal = root.Graphics;

            this.Drawer.Draw(_GraphicsReal);
        }

        /// <summary>
        /// Ignores Clip and draws onto the caller's graphics, leaving the cached image and graphics
        /// untouched.
        /// </summary>
        void IChartAdapter.Draw(Graphics g, Rectangle Clip)
        {
            this.Drawer.Draw(g);
        }

        #endregion

        #region IList<TChartSeries> Members

        /// <summary>
        /// Attaches the series to this layer before the duplicate check. Adding a series that is
        /// already present therefore only refreshes its back-reference and leaves the list
        /// unchanged.
        /// </summary>
        public void Add(TChartSeries item)
        {
            if (item.PlotLayer != this)
                item.PlotLayer = this;
            if (!SeriesCollection.Series.Contains(item))
                SeriesCollection.Series.Add(item);
            
        }

        /// <summary>
        /// Detaches every series first, so that none still points at this layer once the list is
        /// empty.
        /// </summary>
        public void Clear()
        {
            foreach (TChartSeries item in SeriesCollection.Series)
                item.PlotLayer = null;
            SeriesCollection.Series.Clear();
        }

        /// <summary>
        /// Compares each series with the == operator instead of going through the list's Contains.
        /// </summary>
        public bool Contains(TChartSeries item)
        {
            foreach (TChartSeries ser in SeriesCollection.Series)
                if (item == ser)
                    return true;
            return false;
        }

        public void CopyTo(TChartSeries[] array, int arrayIndex)
        {
            Series.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return Series.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool Remove(TChartSeries item)
        {
            return Series.Remove(item);
        }

        #endregion

        #region IList<TChartSeries> Members

        public int IndexOf(TChartSeries item)
        {
            return Series.IndexOf(item);
        }

        public void Insert(int index, TChartSeries item)
        {
            Series.Insert(index, item);
        }

        /// <summary>
        /// An index at or past Count is ignored instead of throwing. For example, RemoveAt(3) on a
        /// layer holding three series does nothing.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (Series.Count > index)
                Series.RemoveAt(index);
        }

        public TChartSeries this[int index]
        {
            get
            {
                return Series[index];
            }
            set
            {
                Series[index] = value;
            }
        }
        #endregion

        #region Internal Members

        private TSeriesCollectionUnique SeriesCollection;
        /// <summary>
        /// When true, GetCount reports this layer's own series count instead of the adaptor's
        /// GetMaxCountSeries.
        /// </summary>
        internal bool ChartMode = false;
        internal TPlotDrawerSeries _Drawer;
        private Image _ImageReal;
        private Graphics _GraphicsReal;

        #endregion

        #region Internal Utilites

        /// <summary>
        /// Needs PlotLayers to be set when ChartMode is false, because in that case the count is
        /// read through the root's Adaptor.
        /// </summary>
        internal Int32 GetCount()
        {
            if (ChartMode)
                return Series.Count;
            return PlotLayers.Adaptor.GetMaxCountSeries;
        }

        /// <summary>
        /// Name given to layers created without one. It is a mutable static, so changing it affects
        /// only layers built afterwards.
        /// </summary>
        internal static String __Default = "Default";

        #endregion

    }

    internal class TSeriesCollectionUnique
    {

        public TSeriesCollectionUnique()
        {
            this.Series = new List<TChartSeries>();
        }

        public String Name { get; set; }

        internal List<TChartSeries> Series { get; set; }

        public override string ToString()
        {
            return this.Name;
        }

    }
}
