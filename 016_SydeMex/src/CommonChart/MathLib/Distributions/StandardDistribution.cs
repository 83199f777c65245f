using System;
using SydeMex.CommonChart.MathLib.RandomSources;

namespace SydeMex.CommonChart.MathLib.Distributions
{
	/// <summary>
	/// Continuous univariate standard Normal distribution, also known as the Gaussian distribution.
	/// </summary>
	sealed class StandardDistribution : ContinuousDistribution
	{
		/// <summary>
		/// A buffer for the next value in the polar method.
		/// Null if no buffered value is available.
		/// </summary>
		double? v;

		/// <summary>
		/// Initializes a new instance of the <see cref="StandardDistribution"/> class.
		/// </summary>
		public StandardDistribution ()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StandardDistribution"/> class.
		/// </summary>
		/// <param name="random">The random number generator which is used to draw random samples. Use null to use the default random source.</param>
		public StandardDistribution ( RandomSource random )
			: base ( random )
		{
		}

		/// <summary>
		/// Gets the minimum value of this distribution.
		/// </summary>
		/// <value>The minimum value of this distribution.</value>
		public override double Minimum
		{
			// Unbounded support is reported as the extreme finite doubles, not as infinities.
			get { return Double.MinValue; }
		}

		/// <summary>
		/// Gets the maximum value of this distribution.
		/// </summary>
		/// <value>The maximum value of this distribution.</value>
		public override double Maximum
		{
			get { return Double.MaxValue; }
		}

		/// <summary>
		/// Gets the mean of this distribution.
		/// </summary>
		/// <value>The mean of this distribution.</value>
		public override double Mean
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the median of this distribution.
		/// </summary>
		/// <value>The median of this distribution.</value>
		public override double Median
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the variance of this distribution.
		/// </summary>
		/// <value>The variance of this distribution.</value>
		public override double Variance
		{
			get { return 1; }
		}

		/// <summary>
		/// Gets the skewness of this distribution.
		/// </summary>
		/// <value>The skewness of this distribution.</value>
		public override double Skewness
		{
			get { return 0; }
		}

		/// <summary>
		/// Calculates the probability density of the distribution at point <paramref name="x"/>.
		/// </summary>
		/// <param name="x">The location at which to compute the density.</param>
		/// <returns>the distribution's probability density at <paramref name="x"/>.</returns>
		public override double ProbabilityDensity ( double x )
		{
			// 1/sqrt(2 pi) * exp(-x^2 / 2). At x = 0 the density is about 0.3989.
			return 0.3989422804014327 * 
				Math.Exp ( x * x / -2.0 );
		}

		/// <summary>
		/// Gets the distribution's cumulative distribution function (cdf) at <paramref name="x"/>.
		/// </summary>
		/// <param name="x">The location at which to compute the cumulative distribution function.</param>
		/// <returns>the cdf evaluated at location <paramref name="x"/>.</returns>
		public override double CumulativeDistribution ( double x )
		{
			// Phi(x) = (1 + erf(x / sqrt 2)) / 2, with the multiplier being 1/sqrt 2. At x = 0
			// this gives 0.5.
			return 0.5 * ( 1 + Fn.Erf ( x * 0.7071067811865476 ) );
		}

		/// <summary>
		/// Gets the probability of a specific quantile of the standard normal CDF
		/// </summary>
		/// <param name="x">Given Value 0 ... 1</param>
		/// <returns>Actual quantile value</returns>
		public double InverseCumulativeDistribution ( double x )
		{
			// Inverse of the cdf: sqrt 2 * erfinv(2x - 1). x must lie in (0, 1), and x = 0.5 maps
			// to 0.
			return 1.4142135623730951 * 
				Fn.ErfInverse ( 2.0 * x - 1.0 );
		}

		/// <summary>
		/// Returns a random real number
		/// distributed using the Marsaglia polar method.
		/// </summary>
		/// <returns>A double-precision floating point number
		/// distributed as a standard normal distribution (mean=0, sd=1).
		/// </returns>
		public override double NextDouble ()
		{
			// Each accepted pair yields two normals. The second is buffered and returned by the
			// next call without drawing, so random draws happen only on every other call.
			if (v != null)
			{
				double ret = v.Value;
				v = null;
				return ret;
			}

			double result, S, u1, u2;

			// Keep only points strictly inside the unit circle. S == 0 is rejected because Log(0)
			// is infinite. About pi/4 of the pairs are accepted.
			do
			{
				u1 = ( 2 * RandomSource.NextDouble () ) - 1;
				u2 = ( 2 * RandomSource.NextDouble () ) - 1;
				S = ( u1 * u1 ) + ( u2 * u2 );
			} while ( S > 1 || S == 0 );

			// Factor sqrt(-2 ln S / S). u1 and u2 times this factor are the two standard normals.
			result = Math.Sqrt ( -2.0 * Math.Log ( S ) / S );
			v = u1 * result;

			return u2 * result;
		}

	}
}
