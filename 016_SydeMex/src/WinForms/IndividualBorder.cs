namespace SydeMex.WinForms
{
    /// <summary>
    /// Describes the border which we are changing right now
    /// </summary>
    public enum IndividualBorder
    {
        /// <summary>
        /// Top border
        /// </summary>
        Top = 0,
        /// <summary>
        /// Bottom border
        /// </summary>
        Bottom = 1,
        /// <summary>
        /// Left border
        /// </summary>
        Left = 2,
        /// <summary>
        /// Right border
        /// </summary>
        Right = 3,
        /// <summary>
        /// Upward diagonal border
        /// </summary>
        DiagonalUp = 4,
        /// <summary>
        /// Downward diagonal border
        /// </summary>
        DiagonalDown = 5
    }
}
