namespace SydeMex.WinForms
{
    /// <summary>
    /// Whether to resize, hide or do nothing with row or column
    /// </summary>
    internal enum ResizeColumnMode
    {
        /// <summary>
        /// Change column width
        /// </summary>
        SizeWidth = 0,
        /// <summary>
        /// Change row height
        /// </summary>
        SizeHeight = 1,
        /// <summary>
        /// NO operation
        /// </summary>
        None = 2,
        /// <summary>
        /// Selecting another region
        /// </summary>
        Select = 3
    }
}
