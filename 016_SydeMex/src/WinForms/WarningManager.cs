namespace SydeMex.WinForms
{
    /// <summary>
    /// The event type.
    /// </summary>
    internal enum WarningManager
    {
        /// <summary>
        /// A conversion error.
        /// </summary>
        TypeConversion,
        /// <summary>
        /// Missing row or column.
        /// </summary>
        TableAttribute,
        /// <summary>
        /// Error in colors.
        /// </summary>
        Color,
        /// <summary>
        /// Error in formulas.
        /// </summary>
        Formulas
    }
}
