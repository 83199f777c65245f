namespace SydeMex.CommonChart
{
    /// <summary>
    /// Defines how the lines drawing in TChart.
    /// </summary>
    public enum TLinesView { Line, Spline, Step }

}
