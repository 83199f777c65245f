namespace SydeMex.CommonChart
{
    /// <summary>
    /// Defines how the column drawing in TChart.
    /// </summary>
    public enum TColumnView { cvRect }

}
