/*
 * Fits a least-squares polynomial to the parent series' points by building and solving the normal
 * equations, then samples it between the smallest and largest source x. The order given to the
 * constructor is the number of coefficients, so 3 gives a quadratic and 4 a cubic. With two points
 * the code falls back to the exact line through them. With one point it produces no trend, and if
 * solving fails it reports the exception and adds no points. The number of samples is five fixed
 * steps on a continuous axis, or comes from the positions of the first and last category members
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Trend Maker class
    /// </summary>
    class TrendMakerMatrix : TrendMaker
    {
        /// <summary>
        /// Coefficient count used by the current fit; it drops to 2 for a two-point series, so
        /// FRequestedOrder keeps the constructor value and is restored at each fill.
        /// </summary>
        int FOrder;
        int FRequestedOrder;
        /// <summary>
        /// Column of coefficients, constant term first; null when no fit exists.
        /// </summary>
        MathLib.LinearAlgebra.Matrix Koeffs;

        /// <summary>
        /// Approximation Function
        /// </summary>
        /// <param name="Arg"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double ApproximationFunc(Double Arg)
        {
            if (Koeffs == null)
                return 0;
            // Builds the row [1, x, x^2, ...] and multiplies it by the coefficient column; e.g.
            // coefficients 1, 0, 2 at x = 3 give 1 + 0 + 18 = 19.
            MathLib.LinearAlgebra.Matrix X = new MathLib.LinearAlgebra.Matrix(1, FOrder);
            X[0, 0] = 1;
            for (int k = 1; k <= FOrder - 1; k++)
                X[0, k] = Math.Pow(Arg, k);
            return (X * Koeffs)[0, 0];
        }

        /// <summary>
        /// Constructor of the TrendMaker
        /// </summary>
        /// <param name="ATrend"></param>
        /// <param name="AOrder"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrendMakerMatrix(TTrend ATrend, int AOrder)
            : base(ATrend)
        {
            FOrder = AOrder;
            FRequestedOrder = AOrder;
        }

        /// <summary>
        ///  Fills TrendSeries of points
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void FillTrendSeries()
        {
            Trend._Series.Clear();
            FOrder = FRequestedOrder;
            List<System.Drawing.PointF> o = ConvertChartPointTo(Trend.ParentSeries);
            if (o.Count == 0)
                return;
            double[] xMas = new Double[o.Count];
            double[] yMas = new Double[o.Count];
            for (int i = 0; i < o.Count; i++)
            {
                xMas[i] = o[i].X;
                yMas[i] = o[i].Y;
            }
            MathLib.LinearAlgebra.Matrix A = new MathLib.LinearAlgebra.Matrix(FOrder, FOrder);
            MathLib.LinearAlgebra.Matrix B = new MathLib.LinearAlgebra.Matrix(FOrder, 1);
            TChartPoint[] EndPoints = new TChartPoint[2];

            EndPoints[0] = new TChartPoint();
            EndPoints[0].XAsDouble = o[0].X;
            EndPoints[0].YAsDouble = 0;

            EndPoints[1] = new TChartPoint();
            EndPoints[1].XAsDouble = o[0].X;
            EndPoints[1].YAsDouble = 0;

            int M = o.Count;
            // Holds powers up to 2*FOrder-1, enough for the largest sum x^(k+m) with k and m below
            // FOrder.
            double[] tempXS = new double[2 * FOrder];
            for (int i = 0; i < o.Count; i++)
            {
                if (EndPoints[0].XAsDouble > xMas[i]) EndPoints[0].XAsDouble = xMas[i];
                if (EndPoints[1].XAsDouble < xMas[i]) EndPoints[1].XAsDouble = xMas[i];

                tempXS[0] = 1;
                for (int j = 1; j < tempXS.Length; j++)
                    tempXS[j] = Math.Pow(xMas[i], j);
                for (int k = 0; k < FOrder; k++)
                {
                    for (int m = 0; m < FOrder; m++)
                    {
                        // A collects the sums of x^(k+m) and B the sums of x^k*y; together they
                        // form the normal equations of the fit.
                        A[k, m] += tempXS[k + m];
                    }
                    B[k, 0] += tempXS[k] * yMas[i];
                }
            }
            A[0, 0] = M;
            Koeffs = null;
            switch (o.Count)
            {
                case 1:
                    return;
                // Two points give the exact line through them, e.g. (1,2) and (3,6) give slope 2
                // and intercept 0; if both x values are equal, the method returns before any
                // points are added.
                case 2:
                    Koeffs = new MathLib.LinearAlgebra.Matrix(2, 1);
                    FOrder = 2;
                    if (o[1].X == o[0].X)
                        return;
                    Koeffs[1, 0] = (o[1].Y - o[0].Y) / (o[1].X - o[0].X);
                    Koeffs[0, 0] = o[0].Y - Koeffs[1, 0] * o[0].X;
                    break;
                default:
                    try
                    {
                        Koeffs = A.Solve(B);
                    }
                    catch (Exception e)
                    {
                        // Both branches return without adding points; a result other than OK also
                        // sets the coefficients to null, so ApproximationFunc returns 0.
                        if (Common.TCommon.ExceptionMessage(e) == DialogResult.OK)
                            return;
                        Koeffs = null;
                        return;
                    }
                    break;
            }
            int PointCount = 5;
            TPlotAxisBase Axis = Invert ? Trend.ParentSeries.Adaptor.AxisY : Trend.ParentSeries.Adaptor.AxisX;
            int Start = 0;
            int Finish = PointCount - 1;
            // On a category axis, Start and Finish become the positions of the first and last
            // members seen: their place in the label list when inverted, and their IndexX
            // otherwise.
            if (!Axis.ItsContunues)
            {
                PointCount = Axis.RealLabels.Count;
                PointCount = o.Count;
                if (Invert)
                {
                    foreach (TChartLabel Label in Axis.RealLabels)
                    {
                        if (Label.Data == FinishMember)
                            Finish = Axis.RealLabels.list.IndexOf(Label);
                        if (Label.Data == StartMember)
                            Start = Axis.RealLabels.list.IndexOf(Label);
                    }
                    PointCount = Finish-Start;
                }
                else
                {
                    foreach (TChartLabel Label in Axis.RealLabels)
                    {
                        if (Label.Data == FinishMember)
                            Finish = Label.IndexX;
                        if (Label.Data == StartMember)
                            Start = Label.IndexX;
                    }
                    PointCount = Finish - Start;
                }
            }            
            // Finish equal to Start makes the divisor 0, and dx becomes infinity or NaN.
            Double dx = (EndPoints[1].XAsDouble - EndPoints[0].XAsDouble) / (Finish - Start);
            // The loop includes both ends, so it makes Finish - Start + 1 samples; e.g. the
            // continuous default of 0 to 4 gives five.
            for (int i = Start; i <= Finish; i++)
            {
                TChartPoint Item = new TChartPoint();
                Item.XAsDouble = EndPoints[0].XAsDouble + (i - Start) * dx;
                Item.YAsDouble = ApproximationFunc(Item.XAsDouble + 0);
                // Maps an integer x back to its category value through IndexMembers where an entry
                // exists.
                int a = Convert.ToInt32(Item.X);
                if (IndexMembers.ContainsKey(a))
                    Item.X = IndexMembers[a];
                this.Trend._Series.Add(Item);
            }
            _function = new TEventConversion(ApproximationFunc);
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
