namespace SydeMex.Common
{
    /// <summary>
    /// The parts of the chart zoom panel that have their own settings.
    /// </summary>
    public enum TControlStyle
    {
        ZoomLabel,
        ZoomMarker,
        ZoomMin,
        ZoomNormal,
        ZoomSpace,
        ZoomFrame,
        ZoomPanel
    }
}
