namespace SydeMex.Common
{
    /// <summary>
    /// The unit of a control's sizes set in the designer (row header widths, grid line width).
    /// </summary>
    public enum TUnits
    {
        Pixel = 0
    }
}
