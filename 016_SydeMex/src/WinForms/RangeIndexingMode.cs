namespace SydeMex.WinForms
{
    /// <summary>
    /// Helps to decide how the range name was resolved
    /// </summary>
    internal enum RangeIndexingMode
    {
        /// <summary>
        /// Usual rectangular range. 32767 is the unstated value
        /// </summary>
        Rectangular = 0,
        /// <summary>
        /// Horizontal range, i.e. the first row is 0 and the second row is 32767
        /// </summary>
        Horizontal = 1,
        /// <summary>
        /// Vertical range, i.e. the first column is 0 and the second column is 32767
        /// </summary>
        Vertical = 2
    }
}
