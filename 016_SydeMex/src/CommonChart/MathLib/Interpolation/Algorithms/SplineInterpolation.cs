using System;
using System.Collections.Generic;

namespace SydeMex.CommonChart.MathLib.Interpolation.Algorithms
{
	/// <summary>
	/// Spline interpolation (by solving tri-diagonal matrix equations)
	/// </summary>
	class SplineInterpolation : IInterpolationMethod
	{

		/// <summary>
		/// The t.
		/// </summary>
		IList<double> t;

		/// <summary>
		/// The c.
		/// </summary>
		IList<double> c;

		/// <summary>
		/// The n.
		/// </summary>
		int n;

		/// <summary>
		/// Initializes a new instance of the <see cref="SplineInterpolation"/> class.
		/// </summary>
		public SplineInterpolation ()
		{
		}

		/// <summary>
		/// Supports differentiation flag
		/// </summary>
		public bool SupportsDifferentiation
		{
			get { return true; }
		}

		/// <summary>
		/// Supports integration flag
		/// </summary>
		public bool SupportsIntegration
		{
			get { return true; }
		}

		/// <summary>
		/// Init method
		/// </summary>
		/// <param name="t">Vector of sample points</param>
		/// <param name="c">Spline coefficients, four per segment</param>
		public void Init (IList<double> t, IList<double> c)
		{
			#region parameter checks
			if ( t == null )
				throw new ArgumentNullException("t");

			if (c == null)
				throw new ArgumentNullException("c");

			if (t.Count < 2)
				throw new ArgumentOutOfRangeException("t");

			// c holds four coefficients per segment, in powers of (t - t[i]) and starting at
			// c[4i]. n points give n - 1 segments, so 3 points need 8 coefficients.
			if (c.Count != 4 * (t.Count - 1))
				throw new ArgumentOutOfRangeException("c");
			#endregion
			
			// The lists are kept by reference, so later changes to them change the spline.
			this.t = t;
			this.c = c;
			this.n = t.Count;
		}

		/// <summary>
		/// Interpolation method
		/// </summary>
		/// <param name="t">Point at which to interpolate</param>
		/// <returns>Interpolated value</returns>
		public double Interpolate (double t)
		{
			int left = 0;
			int right = this.n - 1;
			int i;

			// Bisection keeps t[left] <= t < t[right] for points inside the range. Points below
			// t[0] use segment 0, and points at or past the last sample use the last segment, so
			// both extrapolate.
			while (left != right - 1)
			{
				int middle = (left + right) / 2;
				if (this.t [middle] > t)
					right = middle;
				else
					left = middle;
			}

			t -= this.t [left];
			// Segment start is left * 4, so segment 3 starts at c[12].
			i = left << 2;

			return c [i] + t * (c [i + 1] + t * (c [i + 2] + t * c [i + 3]));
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
			int left = 0;
			int right = this.n - 1;
			int i;

			while (left != right - 1)
			{
				int middle = (left + right) / 2;
				if (this.t [middle] > t)
					right = middle;
				else
					left = middle;
			}

			t -= this.t [left];
			i = left << 2;

			// Derivatives of c0 + c1 s + c2 s^2 + c3 s^3 in the local offset s.
			first = c [i + 1] + 2 * t * c [i + 2] + 3 * t * t * c [i + 3];
			second = 2 * c [i + 2] + 6 * t * c [i + 3];

			return c [i] + t * (c [i + 1] + t * (c [i + 2] + t * c [i + 3]));
		}

		/// <summary>
		/// Integration method
		/// </summary>
		/// <param name="t">Upper bound of the integration</param>
		/// <returns>Integral value</returns>
		public double Integrate (double t)
		{
			int left = 0;
			int right = this.n - 1;
			double sum;
			int i, ci;

			while (left != right - 1)
			{
				int middle = (left + right) / 2;
				if (this.t [middle] > t)
					right = middle;
				else
					left = middle;
			}

			// The integral is measured from t[0]. Whole segments before left are summed with
			// antiderivative weights 1, 1/2, 1/3 and 1/4, then the partial segment is added. A
			// segment of width 2 with only c0 = 1 contributes 2.
			sum = 0.0;
			for (i = 0, ci = 0; i < left; i++)
			{
				double h = this.t [i + 1] - this.t [i];
				sum += h * (c [ci] + h * (c [ci + 1] * 0.5 + h * (c [ci + 2] / 3.0 + h * c [ci + 3] * 0.25)));
				ci += 4;
			}

			t -= this.t [left];
			i = left << 2;

			return sum + t * (c [i] + t * (c [i + 1] * 0.5 + t * (c [i + 2] / 3.0 + t * c [i + 3] * 0.25)));
		}

	}
}
