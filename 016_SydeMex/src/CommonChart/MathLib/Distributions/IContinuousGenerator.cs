namespace SydeMex.CommonChart.MathLib.Distributions
{
    /// <summary>
    /// NextDouble draws the next value. Replaying a sequence depends on CanReset.
    /// </summary>
    internal interface IContinuousGenerator
    {
        /// <summary>Returns random number.</summary>
        double NextDouble();

        /// <summary>
        /// Gets or sets a value indicating whether resetable set of numbers can be created (Reset method).
        /// Some processes could not have this set created, so property should be checked before using.
        /// </summary>
        /// <returns>Returns true, if resetable set of numbers can be created, otherwise - false.</returns>
        bool CanReset { get; }
        /// <summary>
        /// Check CanReset before calling.
        /// </summary>
        void Reset();
    }
}
