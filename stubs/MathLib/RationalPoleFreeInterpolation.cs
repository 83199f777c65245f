// Stand-in for the rational pole-free interpolation of the math library that the chart's trend
// lines were written against (SydeMex.CommonChart.MathLib.Interpolation.Algorithms): the
// Floater-Hormann rational interpolation of the MathNet.Numerics package.
using System.Collections.Generic;
using MathNet.Numerics.Interpolation;

namespace SydeMex.CommonChart.MathLib.Interpolation.Algorithms
{
    /// <summary>Barycentric rational interpolation without poles (Floater-Hormann) of a given order.</summary>
    internal class RationalPoleFreeInterpolation
    {
        private IInterpolation fInterpolation;

        /// <summary>Interpolates the values x at the points t with the given order.</summary>
        public void Init(IList<double> t, IList<double> x, int order)
        {
            fInterpolation = Barycentric.InterpolateRationalFloaterHormann(t, x, order);
        }

        public double Interpolate(double t)
        {
            return fInterpolation.Interpolate(t);
        }
    }
}
