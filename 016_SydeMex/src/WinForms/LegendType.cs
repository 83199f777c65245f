namespace SydeMex.WinForms
{
    /// <summary>
    /// Describes the kind of a legend
    /// </summary>
    internal enum LegendType
    {
        /// <summary>
        /// Filters legend
        /// </summary>
        Filters = 0,
        /// <summary>
        /// Background color legend
        /// </summary>
        Color = 1,
        /// <summary>
        /// Foreground color legend
        /// </summary>
        ColorFore = 2,
        /// <summary>
        /// Size legend
        /// </summary>
        Size = 3,
        /// <summary>
        /// Shape legend
        /// </summary>
        Shape = 4,
        /// <summary>
        /// Details legend
        /// </summary>
        Details = 5
    }
}
