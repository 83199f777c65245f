namespace SydeMex.CommonChart.MathLib.Interpolation
{
    /// <summary>
    /// Natural is 0 and is the default. FirstDerivative and SecondDerivative need end values
    /// supplied by the caller.
    /// </summary>
    internal enum SplineBoundaryCondition
    {
        /// <summary>Spline curvature equal to zero at polygon ends.</summary>
        Natural,

        /// <summary>First spline segment has 3rd derivative equal zero, and last one also has 3rd derivative equal to zero.
        /// In this case spline curves at ends may differse from polygon ends.</summary>
        ParabolicallyTerminated,

        /// <summary>Spline has same 1st derivative as specified. Initial polygon can be given any 1st derivative.</summary>
        FirstDerivative,

        /// <summary>Spline has same 2nd derivative as specified. Initial polygon can be given any 2nd derivative.</summary>
        SecondDerivative
    }
}
