namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// What the chart cell set describes one of its axes with.
    /// </summary>
    public abstract class TDescriptor
    {
    }
}
