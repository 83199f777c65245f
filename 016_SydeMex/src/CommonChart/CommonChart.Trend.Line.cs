/*
 * Fits a least-squares straight line to the parent series' points and stores it as a two-point
 * trend running from the smallest to the largest source x. The slope and intercept stay in fields
 * so the trend's Function can evaluate the line later. Category values and inverted axes are
 * mapped back the same way as in the other trend makers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Trend maker class
    /// </summary>
    class TrendMakerLine : TrendMaker
    {
        /// <summary>
        /// Intercept and slope of the fitted line, set by FillTrendSeries and read by RealFunc.
        /// </summary>
        private Double fi;
        private Double lambda;

        /// <summary>
        /// Constructor of the TrendMakerLine
        /// </summary>
        /// <param name="ATrend"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrendMakerLine(TTrend ATrend)
            : base(ATrend)
        { }

        /// <summary>
        /// Fills TrendSeries of points
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void FillTrendSeries()
        {
            
            Trend._Series.Clear();
            List<System.Drawing.PointF> Source = ConvertChartPointTo(Trend.ParentSeries);
            if ( Source.Count == 0) 
                return;
            Double[] xMas = new Double[Source.Count];
            Double[] yMas = new Double[Source.Count];
            Double MiX=0;
            Double MiY = 0;
            Double XY = 0;
            Double XX = 0;
            TChartPoint[] Res = new TChartPoint[2];
            Res[0] = new TChartPoint();
            Res[0].XAsDouble = Source[0].X;
            Res[0].YAsDouble = 0;
            Res[1] = new TChartPoint();
            Res[1].XAsDouble = Source[0].X;
            Res[1].YAsDouble = 0;
            for(int i=0;i<Source.Count;i++)
            {
                xMas[i] = Source[i].X;
                yMas[i]=Source[i].Y;
                MiX += xMas[i];
                MiY += yMas[i];
                XY += xMas[i] * yMas[i];
                XX += xMas[i] * xMas[i];

                if (Res[0].XAsDouble > xMas[i]) Res[0].XAsDouble = Source[i].X;
                if (Res[1].XAsDouble < xMas[i]) Res[1].XAsDouble = Source[i].X;
            }
            Int32 n = Source.Count;
            // Least-squares slope from the running sums; e.g. points (0,1), (1,3), (2,5) give
            // (3*13 - 3*9)/(3*5 - 9) = 2, and the intercept is then 3 - 2*1 = 1. If every x is
            // equal, the denominator is 0 and the slope becomes NaN or infinity.
            lambda = (n * XY - MiX * MiY) / (n * XX - MiX * MiX);
            fi = (MiY / n) - (lambda*(MiX / n));
            // Must be set before the two Function calls below, which return 0 while no function is
            // set.
            _function = new TEventConversion(RealFunc);
            Res[0].YAsDouble = Function(Res[0].XAsDouble);
            Res[1].YAsDouble = Function(Res[1].XAsDouble);

            // An end whose x rounds to a category index takes that category object as X.
            foreach (KeyValuePair<Object, int> Member in MembersIndex)
            {
                if (!Double.IsNaN(Res[0].XAsDouble) && (Member.Value == Convert.ToInt32(Res[0].XAsDouble)))
                    Res[0].X = Member.Key;
                if (!Double.IsNaN(Res[1].XAsDouble) && (Member.Value == Convert.ToInt32(Res[1].XAsDouble)))
                    Res[1].X = Member.Key;
            }
            if (Invert)
            {
                object a = Res[0].X;
                Res[0].X = Res[0].Y;
                Res[0].Y = a;
                a = Res[1].X;
                Res[1].X = Res[1].Y;
                Res[1].Y = a;
            }
            Trend._Series.Add(Res[0]);
            Trend._Series.Add(Res[1]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double RealFunc(Double Arg)
        {
            return fi + lambda * Arg;
        }
    }
}
