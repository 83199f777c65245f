/*
 * Builds a trend by handing the parent series' points to an interpolation object and sampling it
 * at evenly spaced x values between the smallest and largest source x. ConvertChartPointTo must
 * run first, because it sets Invert, MembersIndex and the point list that the later steps read.
 * The interpolator is initialised through reflection and then becomes the trend's function, so
 * Function evaluates it afterwards. Samples that land on a category index take that category's
 * value as X, and inverted charts get X and Y swapped back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SydeMex.CommonChart.MathLib.Interpolation.Algorithms;
using SydeMex.CommonChart.MathLib.Interpolation;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Trend Maker class
    /// </summary>
    class TrendMakerInterpolation : TrendMaker
    {
        /// <summary>
        /// Set once by the constructor; while it is null, Intepolator returns 0 for every x.
        /// </summary>
        IInterpolationMethod _Interpolator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double Intepolator(double x)
        {
            return (_Interpolator != null) ? _Interpolator.Interpolate(x) : 0; 
        }

        /// <summary>
        /// Constructor of the trend
        /// </summary>
        /// <param name="ATrend">Trend</param>
        /// <param name="AMethod">Algorithm</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrendMakerInterpolation(TTrend ATrend, IInterpolationMethod AMethod)
            : base(ATrend)
        {
            _Interpolator = AMethod;
        }

        /// <summary>
        /// Interpolator object
        /// </summary>
        internal IInterpolationMethod Interpolator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Interpolator; }
        }

        /// <summary>
        /// Fills Trend series of points
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void FillTrendSeries()
        {
            // Clearing first means an empty source leaves the trend with no points rather than
            // stale ones.
            Trend._Series.Clear();
            List<PointF> o = ConvertChartPointTo(Trend.ParentSeries);
            if (o.Count == 0)
                return;
            double[] xValue = new double[o.Count];
            double[] yValue = new double[o.Count];        
            for (int i = 0; i < o.Count; i++)
            {
                xValue[i] = o[i].X;
                yValue[i] = o[i].Y;
            }
            // Picks the first public method named Init that takes two parameters and passes it the
            // x and y arrays, for example the two-argument Init of TRationalPoleFreeInterpolation.
            MethodInfo m=null;
            MethodInfo[] aa = this.Interpolator.GetType().GetMethods();
            foreach (MethodInfo info in aa)
            {
                if ((info.Name == "Init") && (info.GetParameters().Length == 2))
                {
                    m = info;
                    break;
                }
            }
            m.Invoke(this.Interpolator, new Object[] { xValue, yValue });
            TChartPoint[] EndPoints =new TChartPoint[2];

            EndPoints[0] = new TChartPoint();
            EndPoints[0].XAsDouble = o[0].X;
            EndPoints[0].YAsDouble = 0;

            EndPoints[1] = new TChartPoint();
            EndPoints[1].XAsDouble = o[0].X;
            EndPoints[1].YAsDouble = 0;

            // Finds the smallest and largest x; both ends start at the first point's x so that any
            // point can replace them.
            for (int i = 0; i < o.Count; i++)
            {
                if (EndPoints[0].XAsDouble > xValue[i]) EndPoints[0].XAsDouble = o[i].X;
                if (EndPoints[1].XAsDouble < xValue[i]) EndPoints[1].XAsDouble = o[i].X;
            }
            // A continuous axis gets five samples; a category axis gets one sample per label.
            int PointCount = 5;
            TPlotAxisBase Axis = Invert ? Trend.ParentSeries.Adaptor.AxisY : Trend.ParentSeries.Adaptor.AxisX;
            if (!Axis.ItsContunues)
            {
                PointCount = Axis.RealLabels.Count;
            }

            // Spacing that puts the first and last samples on the two ends, e.g. x from 0 to 8
            // with 5 points gives dx 2 and samples at 0, 2, 4, 6, 8.
            Double dx = (EndPoints[1].XAsDouble - EndPoints[0].XAsDouble) / (PointCount-1);
            for (int i = 0; i < PointCount; i++)
            {
                TChartPoint Item = new TChartPoint();
                Item.XAsDouble = EndPoints[0].XAsDouble + i * dx;
                Item.YAsDouble = Intepolator(Item.XAsDouble + 0);
                this.Trend._Series.Add(Item);
            }
            _function = new TEventConversion(Intepolator);

            // A sample whose x rounds to a member's index takes that member object as X, so it
            // lines up with the category label.
            foreach (KeyValuePair<Object, int> Member in MembersIndex)
            {
                for (int i = 0; i < PointCount; i++)
                {
                    if (!Double.IsNaN(this.Trend._Series.List[i].XAsDouble) && (Member.Value == Convert.ToInt32(this.Trend._Series.List[i].XAsDouble)))
                        this.Trend._Series.List[i].X = Member.Key;                   
                }
            }

            // ConvertChartPointTo swapped the coordinates for inverted charts, so swapping here
            // puts each point back on the chart's own axes.
            if (Invert)
            {
                for (int i = 0; i < this.Trend._Series.List.Count; i++)
                {
                    Object t = this.Trend._Series.List[i].X;
                    this.Trend._Series.List[i].X = this.Trend._Series.List[i].Y;
                    this.Trend._Series.List[i].Y = t;
                }
            }
        }
    }
}
