using System;
using System.Collections.Generic;
using SydeMex.CommonChart.MathLib.Properties;

namespace SydeMex.CommonChart.MathLib.Interpolation.Algorithms
{
	/// <summary>
	/// Cubic spline interpolation (by solving tri-diagonal matrix equations)
	/// </summary>
	class CubicSplineInterpolation : IInterpolationMethod
	{

		/// <summary>
		/// Underlying interpolation method.
		/// </summary>
		CubicHermiteSplineInterpolation method;

		/// <summary>
		/// Initializes a new instance of the <see cref="CubicSplineInterpolation"/> class.
		/// </summary>
		public CubicSplineInterpolation ()
		{
			method = new CubicHermiteSplineInterpolation ();
		}

		/// <summary>
		/// Supports differentiation flag
		/// </summary>
		public bool SupportsDifferentiation
		{
			get { return method.SupportsDifferentiation; }
		}

		/// <summary>
		/// Supports integration flag
		/// </summary>
		public bool SupportsIntegration
		{
			get { return method.SupportsIntegration; }
		}

		/// <summary>
		/// Init method
		/// </summary>
		/// <param name="t">Vector of sample points</param>
		/// <param name="x">Vector of sample values</param>
		public void Init (IList<double> t, IList<double> x)
		{
			this.Init (	t, x,
						SplineBoundaryCondition.SecondDerivative, 
						0.0,
						SplineBoundaryCondition.SecondDerivative,
						0.0);
		}

		/// <summary>
		/// Thomas algorithm. a is the sub-diagonal, b the diagonal, c the super-diagonal and d the
		/// right-hand side, all the same length. a[0] and c[last] are never read. Each diagonal
		/// entry must stay nonzero after elimination, because it is used as a divisor.
		/// </summary>
		double [] SolveTridiagonal (double[] a, double[] b, double[] c, double[] d)
		{
			// Modify the coefficients.
			double [] x = new double [a.Length];
			for (int ix = 1; ix < a.Length; ix++)
			{
				// Forward elimination overwrites b and d in place, so the arrays passed in are
				// consumed.
				double xmult = a[ix] / b[ix - 1];
				b[ix] = b[ix] - xmult * c[ix - 1];
				d[ix] = d[ix] - xmult * d[ix - 1];
			}

			// Now back substitute.
			x[x.Length - 1] = d[d.Length - 1] / b[b.Length - 1];
			for (int ix = x.Length - 2; ix >= 0; ix--)
			{
				x[ix] = (d[ix] - c[ix] * x[ix + 1]) / b[ix];
			}

			return x;
		}

		/// <summary>
		/// Init method
		/// based on http://stackoverflow.com/questions/17466561/best-way-to-structure-a-tridiagonal-matrix-in-c-sharp
		/// </summary>
		public void Init (	IList<double> t, IList<double> x,
							SplineBoundaryCondition leftBoundaryCondition, double leftBoundary,
							SplineBoundaryCondition rightBoundaryCondition, double rightBoundary)
		{
			#region parameter checks
			if ( t == null )
				throw new ArgumentNullException("t");

			if (x == null)
				throw new ArgumentNullException("x");

			if (t.Count < 2)
				throw new ArgumentOutOfRangeException("t");

			if (t.Count != x.Count)
				throw new ArgumentException(Resources.ArgumentVectorsSameLengths, "x");
			#endregion

			int n = t.Count;

			// Work on copies so the sort below leaves the caller's lists in their own order.
			double [] sorted_t = new double [n];
			t.CopyTo (sorted_t, 0);

			double [] sorted_x = new double [n];
			x.CopyTo (sorted_x, 0);

			// Sample points must be distinct, because two equal points make a slope divisor zero
			// below.
			Sorting.Sort (sorted_t, sorted_x);

			// Special case step 1:
			if (n == 2 && leftBoundaryCondition == SplineBoundaryCondition.ParabolicallyTerminated && rightBoundaryCondition == SplineBoundaryCondition.ParabolicallyTerminated)
			{
				// With two points, both parabolic rows read k0 + k1 = 2 * slope, which is a
				// singular system. Both ends therefore fall back to a zero second derivative.
				leftBoundaryCondition = SplineBoundaryCondition.SecondDerivative;
				leftBoundary = 0.0;
				rightBoundaryCondition = SplineBoundaryCondition.SecondDerivative;
				rightBoundary = 0.0;
			}

			// Special case step 2:
			if (leftBoundaryCondition == SplineBoundaryCondition.NotAKnot)
			{
				// NotAKnot has no row of its own here. It is treated as an end with zero second
				// derivative.
				leftBoundaryCondition = SplineBoundaryCondition.SecondDerivative;
				leftBoundary = 0.0;
			}

			if (rightBoundaryCondition == SplineBoundaryCondition.NotAKnot)
			{
				rightBoundaryCondition = SplineBoundaryCondition.SecondDerivative;
				rightBoundary = 0.0;
			}

			double[] a, b, d, r;
			// Row i reads a[i]*k[i-1] + b[i]*k[i] + d[i]*k[i+1] = r[i], where k is the first
			// derivative at each sample point. Here d is the super-diagonal, not the right-hand
			// side it becomes in SolveTridiagonal.
			a = new double[n];
			b = new double[n];
			d = new double[n];
			r = new double[n];

			// First row depends on the boundary condition:
			switch (leftBoundaryCondition)
			{
			case SplineBoundaryCondition.ParabolicallyTerminated:
				a [0] = 0.0;
				b [0] = 1.0;
				d [0] = 1.0;
				// k0 + k1 = 2 * (x1 - x0) / (t1 - t0).
				r [0] = 2.0 * (sorted_x [1] - sorted_x [0]) / (sorted_t [1] - sorted_t [0]);
				break;

			case SplineBoundaryCondition.FirstDerivative:
				a [0] = 0.0;
				b [0] = 1.0;
				d [0] = 0.0;
				// Fixes k0 directly to the given slope.
				r [0] = leftBoundary;
				break;

			case SplineBoundaryCondition.SecondDerivative:
				a [0] = 0.0;
				b [0] = 2.0;
				d [0] = 1.0;
				// 2*k0 + k1 = 3 * slope - leftBoundary * h / 2, where h = t1 - t0 and leftBoundary
				// is the given second derivative.
				r [0] = 3.0 * (sorted_x [1] - sorted_x [0]) / (sorted_t [1] - sorted_t [0]) - 0.5 * leftBoundary * (sorted_t [1] - sorted_t [0]);
				break;

			default:
				throw new NotSupportedException (Resources.InvalidLeftBoundaryCondition);
			}

			// Construct the central rows of the tri-diagonal matrix M and
			// the right hand side r:
			for (int i = 1; i < (sorted_x.Length - 1); i++)
			{
				// Weights are h_i for k[i-1], 2(h_{i-1} + h_i) for k[i] and h_{i-1} for k[i+1].
				// With unit spacing the row becomes k[i-1] + 4k[i] + k[i+1] = 3 * (x[i+1] -
				// x[i-1]).
				a [i] = (sorted_t [i + 1] - sorted_t [i]);
				b [i] = 2.0 * (sorted_t [i + 1] - sorted_t [i - 1]);
				d [i] = (sorted_t [i] - sorted_t [i - 1]);
				
				r [i] = 3.0 * (sorted_x [i] - sorted_x [i - 1]) / (sorted_t [i] - sorted_t [i - 1]) * (sorted_t [i + 1] - sorted_t [i]) 
					+ 3.0 * (sorted_x [i + 1] - sorted_x [i]) / (sorted_t [i + 1] - sorted_t [i]) * (sorted_t [i] - sorted_t [i - 1]);
			}

			// Last row depends on the boundary condition:
			switch (rightBoundaryCondition)
			{
			// Mirrors the left end: k[n-2] + k[n-1] = 2 * last slope.
			case SplineBoundaryCondition.ParabolicallyTerminated:
				a [n - 1] = 1.0;
				b [n - 1] = 1.0;
				d [n - 1] = 0.0;
				r [n - 1] = 2.0 * (sorted_x [n - 1] - sorted_x [n - 2]) / (sorted_t [n - 1] - sorted_t [n - 2]);
				break;

			case SplineBoundaryCondition.FirstDerivative:
				a [n - 1] = 0.0;
				b [n - 1] = 1.0;
				d [n - 1] = 0.0;
				r [n - 1] = rightBoundary;
				break;

			case SplineBoundaryCondition.SecondDerivative:
				a [n - 1] = 1.0;
				b [n - 1] = 2.0;
				d [n - 1] = 0.0;
				// k[n-2] + 2*k[n-1] = 3 * last slope + rightBoundary * h / 2.
				r [n - 1] = 3.0 * (sorted_x [n - 1] - sorted_x [n - 2]) / (sorted_t [n - 1] - sorted_t [n - 2]) + 0.5 * rightBoundary * (sorted_t [n - 1] - sorted_t [n - 2]);
				break;

			default:
				throw new NotSupportedException (Resources.InvalidRightBoundaryCondition);
			}

			// Solve the linear set of equations:
			double [] k = SolveTridiagonal (a, b, d, r);

			// Delegate the actual construction of the spline to CubicHermiteSplineInterpolation
			method.InitInternal (sorted_t, sorted_x, k);
		}

		/// <summary>
		/// Interpolation method
		/// </summary>
		/// <param name="t">Point at which to interpolate</param>
		/// <returns>Interpolated value</returns>
		public double Interpolate (double t)
		{
			return method.Interpolate (t);
		}

		/// <summary>
		/// Differentiation method
		/// </summary>
		/// <param name="t">Point at which to differentiate</param>
		/// <param name="first">First derivative</param>
		/// <param name="second">Second derivative</param>
		/// <returns>Interpolated value</returns>
		public double Differentiate (double t, out double first, out double second)
		{
			return method.Differentiate (t, out first, out second);
		}

		/// <summary>
		/// Integration method
		/// </summary>
		/// <param name="t">Upper bound of the integration</param>
		/// <returns>Integral value</returns>
		public double Integrate (double t)
		{
			return method.Integrate (t);
		}

	}
}
