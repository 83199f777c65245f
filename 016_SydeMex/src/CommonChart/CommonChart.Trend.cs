/*
 * TTrend owns a separate chart layer and series that display a fitted trend for a parent series,
 * and TrendType chooses the TrendMaker subclass that computes the points. Changing the type only
 * marks the trend as invalid; FillTrendSeries then recomputes once and clears the flag. Each maker
 * first calls ConvertChartPointTo, which turns chart points into numeric pairs, gives category
 * values integer indices, and sets Invert, MembersIndex, IndexMembers, StartMember and
 * FinishMember for the fitting step to read. TRationalPoleFreeInterpolation supplies the
 * two-argument Init that TrendMakerInterpolation finds through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Base Trend class
    /// </summary>
    internal class TTrend : Common.IAssignable
    {
        internal TChartLayer Layer;
        internal TChartSeries ParentSeries;
        /// <summary>
        /// Holds the computed trend points; each maker clears and refills it.
        /// </summary>
        internal TChartSeries _Series;
        private TrendType? _TrendType;
        private TrendMaker _TrendMaker;
        private bool _IsAllSeriesUsing;
        private bool _Invalidated;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void FillTrendSeries()
        {
            // Recomputes only after Invalidate; the flag is then reset, so later calls reuse the
            // existing points until the next change.
            if (_Invalidated)
                _TrendMaker.FillTrendSeries();
            _Invalidated = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Invalidate()
        {
            _Invalidated = true;
        }

        /// <summary>
        /// The setter clears the stored type and maker and then assigns the old type back, so the
        /// TrendType setter builds a new maker and invalidates instead of returning early; when
        /// there was no type, it clears the points.
        /// </summary>
        public bool IsAllSeriesUsing { [MethodImpl(MethodImplOptions.NoInlining)]get { return _IsAllSeriesUsing; } [MethodImpl(MethodImplOptions.NoInlining)]set { TrendType? v = TrendType; _IsAllSeriesUsing = value; _TrendType = null; _TrendMaker = null; TrendType = v; } }

        #region Constructors
        /// <summary>
        /// Constructor of the Trend object
        /// </summary>
        /// <param name="ASeries"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TTrend(TChartSeries ASeries)
        {
            _IsAllSeriesUsing = false;
            ParentSeries = ASeries;
            // The trend lives on its own layer named Trend, drawn as a line chart with a 2-pixel
            // spline and no markers.
            Layer = new TChartLayer("Trend");
            Layer.Settings.OnPlotViewChanged += new EventHandler(Layer_OnPlotViewChanged);
            _Series = new TChartSeries();
            _Series.IsTrend = true;
            Layer.Add(_Series);
            _Series.Settings.Lines.View = TLinesView.Spline;
            _Series.Settings.Lines.Scale.WidthPixel = 2;
            _Series.Settings.Lines.Scale.WidthUnit = SydeMex.Common.TWidthUnit.Pixel;
            _Series.Settings.Lines.ShowMarker = false;
            _Series.Settings.Points.Width = 0;
            Layer.Settings.ChartView = TChartView.pvLine;
        }
        /// <summary>
        /// Any change to the layer's plot view redraws the layer image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Layer_OnPlotViewChanged(object sender, EventArgs e)
        {
            ((IChartAdapter)this.Layer).InvalidateImage();
        }

        #endregion

        /// <summary>
        /// Type of approximation of this Trend
        /// </summary>
        public TrendType? TrendType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TrendType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null clears the points and drops _TrendType and _TrendMaker, so setting a type
                // again builds a fresh maker and refills.
                if (!value.HasValue)
                {
                    _TrendType = null;
                    _TrendMaker = null;
                    _Invalidated = false;
                    _Series.Clear();
                    return;
                }
                // For the same type, the existing maker and points are kept.
                if (_TrendType == value.Value)
                    return;
                switch (value.Value)
                {
                    case SydeMex.CommonChart.TrendType.Line:
                        _TrendMaker = new TrendMakerLine(this);
                        break;
                    case SydeMex.CommonChart.TrendType.Quadre:
                        // The order is the coefficient count: 3 for a quadratic, 4 for a cubic.
                        _TrendMaker = new TrendMakerMatrix(this, 3);
                        break;
                    case SydeMex.CommonChart.TrendType.Cubic:
                        _TrendMaker = new TrendMakerMatrix(this, 4);
                        break;
                    default:
                        // Thrown before anything is assigned, so the previous type and maker stay
                        // in place.
                        throw new System.ArgumentException("Unexpected TTrendType value !");
                }
                // Points are not rebuilt here; the next FillTrendSeries call rebuilds them.
                Invalidate();
                _TrendType = value.Value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Assign(Object o)
        {
            System.Windows.Forms.MessageBox.Show("No present relize assing !");
        }
    }
}

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Rational pole free interpolation algorithmus
    /// </summary>
    class TRationalPoleFreeInterpolation : MathLib.Interpolation.Algorithms.RationalPoleFreeInterpolation
    {
        int FOrder;
        /// <summary>
        /// Constructor of the TRationalPoleFreeInterpolation
        /// </summary>
        /// <param name="AOrder"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TRationalPoleFreeInterpolation(int AOrder)
            : base()
        {
            FOrder = AOrder;
        }

        /// <summary>
        /// Fills Trend series of points using Rational pole free interpolation algorithmus
        /// </summary>
        /// <param name="t">list of T values</param>
        /// <param name="x">list of X values</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(IList<double> t, IList<double> x)
        {
            // Forwards to the base Init with the order given to the constructor, giving the
            // two-parameter Init that TrendMakerInterpolation invokes by reflection.
            this.Init(t, x, FOrder);
        }
    }
}

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Base class for Trend makers classes 
    /// </summary>
    abstract class TrendMaker
    {
        private TTrend _Trend;
        /// <summary>
        /// Set by ConvertChartPointTo; true when X is continuous and Y is categorical, in which
        /// case the points were swapped so that the category becomes x.
        /// </summary>
        private bool _invert;

        internal TTrend Trend { [MethodImpl(MethodImplOptions.NoInlining)]get { return _Trend; } }

        internal bool Invert { [MethodImpl(MethodImplOptions.NoInlining)]get { return _invert; } [MethodImpl(MethodImplOptions.NoInlining)]set { _invert = value; } }
        /// <summary>
        /// First and last distinct category values, in the order the points listed them.
        /// </summary>
        internal Object StartMember;
        internal Object FinishMember;

        /// <summary>
        /// MembersIndex maps each category value to its numeric coordinate; IndexMembers maps a
        /// label position back to its data for the axis used as x.
        /// </summary>
        internal Dictionary<Object, int> MembersIndex;
        internal Dictionary<int, Object> IndexMembers;
        /// <summary>
        /// Constructor of the TrendMaker
        /// </summary>
        /// <param name="ATrend"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TrendMaker(TTrend ATrend)
            : base()
        {
            _Trend = ATrend;
            _invert = false;
        }

        /// <summary>
        /// Converts chart points to list of X and Y values
        /// </summary>
        /// <param name="ASeries"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<System.Drawing.PointF> ConvertChartPointTo(TChartSeries ASeries)
        {
            List<System.Drawing.PointF> Res = new List<PointF>();
            // Returning an empty list makes every maker stop without adding points.
            if (!ASeries.IsTrendAvaliable)
                return Res;
            // Invert is worked out again on each call from the current axes.
            Invert = false;
            if ((ASeries.Adaptor.AxisX.ItsContunues) && (!ASeries.Adaptor.AxisY.ItsContunues))
                Invert = true;
            int ii = 0;
            // tx and ty mark category axes, whose values need numeric indices.
            bool tx = !ASeries.Adaptor.AxisX.ItsContunues;
            bool ty = !ASeries.Adaptor.AxisY.ItsContunues;
            TPlotAxisBase axisX = _Trend.ParentSeries.Adaptor.AxisX;
            TPlotAxisBase axisY = _Trend.ParentSeries.Adaptor.AxisY;
            MembersIndex = new Dictionary<object, int>();
            List<Object> v = new List<Object>();
            foreach (TChartPoint Item in ASeries)
            {
                System.Drawing.PointF c = new PointF();
                if (tx)
                {
                    // Each new value gets its label position counted from the end of RealLabels,
                    // e.g. with 4 labels, index 1 gives 2. Values without a label get the running
                    // counter ii, which also advances for labelled values. X and Y values share
                    // one dictionary.
                    if (!MembersIndex.ContainsKey(Item.X))
                    {
                        TChartLabel Label = axisX.FindByData(Item.X);
                        int div = axisX.RealLabels.list.IndexOf(Label);
                        if (div != -1)
                        {
                            MembersIndex.Add(Item.X, (axisX.RealLabels.Count - div - 1));
                            ii++;
                        }
                        else
                            MembersIndex.Add(Item.X, ii++);
                        v.Add(Item.X);
                    }
                    c.X = MembersIndex[Item.X];
                }
                else
                    c.X = Convert.ToSingle(Item.X);
                if (ty)
                {
                    if (!MembersIndex.ContainsKey(Item.Y))
                    {
                        TChartLabel Label = axisY.FindByData(Item.Y);
                        int div = axisY.RealLabels.list.IndexOf(Label);
                        if (div != -1)
                        {
                            MembersIndex.Add(Item.Y, (axisY.RealLabels.Count - div - 1));
                            ii++;
                        }
                        else
                            MembersIndex.Add(Item.Y, ii++);
                        v.Add(Item.Y);
                    }                    
                    c.Y = MembersIndex[Item.Y];
                }
                else
                    c.Y = Convert.ToSingle(Item.Y);
                // Swaps so the categorical Y values become x for the fit.
                if (Invert)
                {
                    float t = c.X;
                    c.X = c.Y;
                    c.Y = t;
                }
                Res.Add(c);
            }
            IndexMembers = new Dictionary<int, object>();
            if (tx && v.Count > 0)
            {
                StartMember = v[0];
                FinishMember = v[v.Count - 1];
                if (!Invert)
                {
                    // IndexMembers keys run from Count-1 down to 0 in label order, matching the
                    // positions that MembersIndex assigns.
                    int j = axisX.RealLabels.Count - 1;
                    foreach (TChartLabel l in axisX.RealLabels)
                    {
                        if (!IndexMembers.ContainsKey(j))
                            IndexMembers.Add(j--, l.Data);
                        else j--;
                    }
                }
            }
            if (ty && v.Count > 0)
            {
                StartMember = v[0];
                FinishMember = v[v.Count - 1];
                if (Invert)
                {
                    int j = axisY.RealLabels.Count - 1;
                    foreach (TChartLabel l in axisY.RealLabels)
                    {
                        if (!IndexMembers.ContainsKey(j))
                            IndexMembers.Add(j--, l.Data);
                        else j--;
                    }
                }
            }
            return Res;
        }

        /// <summary>
        /// Rebuilds TrendSeries from source
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void FillTrendSeries()
        {
        }

        /// <summary>
        /// Set by each maker after a fit; Function returns 0 until then.
        /// </summary>
        protected TEventConversion _function;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Function(double Arg)
        { return (_function != null) ? _function(Arg) : 0; }
    }
}
